/*
 * Directional exchange rate between two currency codes. Create checks only that the rate is above
 * zero, and it does not require the two codes to differ or to be registered in CurrencyCatalog.
 */
using SYRENO.Primitives.Results;

namespace SYRENO.Finance;

public readonly record struct FxRate
{
    public CurrencyCode From { get; }
    public CurrencyCode To { get; }
    public decimal Rate { get; }

    private FxRate(CurrencyCode from, CurrencyCode to, decimal rate)
        => (From, To, Rate) = (from, to, rate);

    public static Result<FxRate> Create(CurrencyCode from, CurrencyCode to, decimal rate)
    {
        if (rate <= 0)
            return Result.Failure<FxRate>(Errors.FxRate.RateMustBePositive);

        return Result.Success(new FxRate(from, to, rate));
    }

    /// <summary>
    /// Bypasses both the code format check and the positive-rate check.
    /// </summary>
    public static FxRate FromUnsafe(string from, string to, decimal rate)
        => new(CurrencyCode.FromUnsafe(from), CurrencyCode.FromUnsafe(to), rate);
}
