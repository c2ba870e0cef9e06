/*
 * Holds a currency amount as a whole number of minor units in a long, so additions and
 * subtractions are exact. Conversions to and from major amounts look up the currency's scale in
 * CurrencyCatalog and turn it into a power-of-ten multiplier through GetMinorPerUnit. Most
 * operations come as a throwing form and a Try form that returns Result. Arithmetic requires both
 * operands to have equal currency codes.
 */
using SYRENO.Primitives.Results;

namespace SYRENO.Finance;

public readonly record struct Money
{
    public long MinorAmount { get; }
    public CurrencyCode Currency { get; }

    private Money(long minorAmount, CurrencyCode currency) =>
        (MinorAmount, Currency) = (minorAmount, currency);

    public static Money FromMinor(long minorAmount, CurrencyCode currency)
    {
        // The scale is discarded, and the lookup is there only to throw KeyNotFoundException for
        // an unregistered currency.
        _ = CurrencyCatalog.GetScale(currency);
        return new(minorAmount, currency);
    }

    public static Result<Money> TryFromMinor(long minorAmount, CurrencyCode currency)
    {
        if (!CurrencyCatalog.TryGetScale(currency, out _))
            return Result.Failure<Money>(Errors.Money.UnsupportedCurrency(currency));
        return new Money(minorAmount, currency);
    }

    public static Money FromMajor(decimal majorAmount, CurrencyCode currency)
    {
        var scale = CurrencyCatalog.GetScale(currency);

        var minorPerUnit = GetMinorPerUnit(scale);
        // Banker's rounding to the scale: with scale 2, 1.005 becomes 1.00 and 1.015 becomes 1.02,
        // which give 100 and 102 minor units.
        var rounded = Math.Round(majorAmount, scale, MidpointRounding.ToEven);

        // The range check runs before ToMinor, because its cast to long would throw
        // OverflowException for values outside the long range. It divides the bounds (exactly, by a
        // power of ten) rather than multiplying the amount, which could overflow decimal itself.
        if (rounded > long.MaxValue / (decimal)minorPerUnit || rounded < long.MinValue / (decimal)minorPerUnit)
            throw new ArgumentException("Too large amount");

        var minor = ToMinor(rounded, minorPerUnit);

        return FromMinor(minor, currency);
    }

    public static Result<Money> TryFromMajor(decimal majorAmount, CurrencyCode currency)
    {
        // Follows the same steps as FromMajor, but an unknown currency or an out-of-range amount
        // gives a failure Result instead of an exception.
        if (!CurrencyCatalog.TryGetScale(currency, out var scale))
            return Result.Failure<Money>(Errors.Money.UnsupportedCurrency(currency));

        var minorPerUnit = GetMinorPerUnit(scale);
        var rounded = Math.Round(majorAmount, scale, MidpointRounding.ToEven);

        if (rounded > long.MaxValue / (decimal)minorPerUnit || rounded < long.MinValue / (decimal)minorPerUnit)
            return Result.Failure<Money>(Errors.Money.TooLargeAmount);

        var minor = ToMinor(rounded, minorPerUnit);
        return new Money(minor, currency);
    }

    public static Result<Money> TryAdd(Money left, Money right)
    {
        if (left.Currency != right.Currency)
            return Result.Failure<Money>(Errors.Money.CurrencyMismatch);

        try
        {
            // checked turns long overflow, such as long.MaxValue plus one minor unit, into
            // OverflowException, which the catch maps to Errors.Money.Overflow.
            var sum = checked(left.MinorAmount + right.MinorAmount);
            return Result.Success(new Money(sum, left.Currency));
        }
        catch (OverflowException)
        {
            return Result.Failure<Money>(Errors.Money.Overflow);
        }
    }

    public static Result<Money> TrySubtract(Money left, Money right)
    {
        if (left.Currency != right.Currency)
            return Result.Failure<Money>(Errors.Money.CurrencyMismatch);

        try
        {
            var result = checked(left.MinorAmount - right.MinorAmount);
            return Result.Success(new Money(result, left.Currency));
        }
        catch (OverflowException)
        {
            return Result.Failure<Money>(Errors.Money.Overflow);
        }
    }

    /// <summary>
    /// Divides in decimal, so 12345 minor units of a scale-2 currency give 123.45, and it throws
    /// KeyNotFoundException for a currency that is not in the catalog, which FromUnsafe allows.
    /// </summary>
    public decimal ToMajor()
    {
        var scale = CurrencyCatalog.GetScale(Currency);
        var minorPerUnit = GetMinorPerUnit(scale);
        return (decimal)MinorAmount / minorPerUnit;
    }

    /// <summary>
    /// Callers pass an amount that is already rounded to the scale, so the product is whole and
    /// this rounding only drops zero fractional digits. Callers must check the range first, because
    /// the cast to long throws outside that range.
    /// </summary>
    private static long ToMinor(decimal major, int minorPerUnit)
    {
        var minorDecimal = major * minorPerUnit;
        return (long)Math.Round(minorDecimal, 0, MidpointRounding.ToEven);
    }

    /// <summary>
    /// Scale 6 maps to 1000000, so one major unit equals a million minor units.
    /// </summary>
    private static int GetMinorPerUnit(int scale) => scale switch
    {
        0 => 1,
        1 => 10,
        2 => 100,
        3 => 1000,
        4 => 10000,
        5 => 100000,
        6 => 1000000,

        _ => throw new ArgumentOutOfRangeException(nameof(scale), scale, "Unsupported currency scale.")
    };

    /// <summary>
    /// Skips both code validation and the catalog check.
    /// </summary>
    public static Money FromUnsafe(long minorAmount, string currencyCode) =>
                new(minorAmount, CurrencyCode.FromUnsafe(currencyCode));
}
