/*
 * Currency code value type: Create trims and upper-cases the input, then accepts only three to ten
 * ASCII letters or digits, so " usdt " becomes "USDT". Failures come back as Result errors rather
 * than exceptions.
 */
using SYRENO.Primitives.Results;
using System.Text.RegularExpressions;

namespace SYRENO.Finance;

public readonly record struct CurrencyCode
{
    private static readonly Regex CodeRegex =
        new(@"^[A-Z0-9]{3,10}$", RegexOptions.Compiled);

    public string Value { get; }

    private CurrencyCode(string value) => Value = value;

    public static Result<CurrencyCode> Create(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return Result.Failure<CurrencyCode>(Errors.CurrencyCode.EmptyValue);

        value = value.Trim().ToUpperInvariant();

        if (!CodeRegex.IsMatch(value))
            return Result.Failure<CurrencyCode>(Errors.CurrencyCode.InvalidFormat);

        return Result.Success(new CurrencyCode(value));
    }

    /// <summary>
    /// Skips trimming, casing and the format check, and equality compares Value ordinally, so "usd"
    /// made here differs from "USD" made by Create.
    /// </summary>
    public static CurrencyCode FromUnsafe(string value) => new(value);

    public override string ToString() => Value;

    public static implicit operator string(CurrencyCode code) => code.Value;
}
