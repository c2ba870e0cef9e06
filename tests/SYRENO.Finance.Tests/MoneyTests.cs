/*
 * Covers Money built from minor and major amounts, half-to-even rounding, range and currency
 * checks, same-currency arithmetic and ToMajor, pairing each throwing factory with a Try variant
 * that returns an Error code.
 */
namespace SYRENO.Finance.Tests;

public class MoneyTests
{
    private static readonly CurrencyCode Usd = CurrencyCode.Create("USD").Value;
    /// <summary>
    /// Passes Create's format check but has no catalog scale, so it drives the unsupported-currency
    /// paths.
    /// </summary>
    private static readonly CurrencyCode Unknown = CurrencyCode.Create("XYZ").Value;

    [Fact]
    public void FromMinor_and_TryFromMinor_reject_an_unregistered_currency()
    {
        Assert.Equal(5, Money.FromMinor(5, Usd).MinorAmount);
        // The throwing factory surfaces the catalog's KeyNotFoundException, where TryFromMinor
        // returns Money.UnsupportedCurrency.
        Assert.Throws<KeyNotFoundException>(() => Money.FromMinor(5, Unknown));
        Assert.Equal(5, Money.TryFromMinor(5, Usd).Value.MinorAmount);
        Assert.Equal("Money.UnsupportedCurrency", Money.TryFromMinor(5, Unknown).Error!.Code);
    }

    [Fact]
    public void FromMajor_and_TryFromMajor_round_half_to_even()
    {
        // USD has 2 decimals, so 2.345 becomes 234.5 minor units and rounds to the even 234, while
        // 235.5 rounds up to 236.
        Assert.Equal(234, Money.FromMajor(2.345m, Usd).MinorAmount);
        Assert.Equal(236, Money.FromMajor(2.355m, Usd).MinorAmount);
        Assert.Equal(234, Money.TryFromMajor(2.345m, Usd).Value.MinorAmount);
        Assert.Equal(236, Money.TryFromMajor(2.355m, Usd).Value.MinorAmount);
    }

    [Fact]
    public void FromMajor_and_TryFromMajor_reject_amounts_outside_the_long_range()
    {
        // 92233720368547758.07 times 100 is exactly long.MaxValue; one more cent is out of range,
        // so FromMajor throws ArgumentException.
        Assert.Equal(long.MaxValue, Money.FromMajor(92233720368547758.07m, Usd).MinorAmount);
        Assert.Throws<ArgumentException>(() => Money.FromMajor(92233720368547758.08m, Usd));
        Assert.Equal("Money.TooLargeAmount", Money.TryFromMajor(decimal.MaxValue, Usd).Error!.Code);
        Assert.Equal("Money.UnsupportedCurrency", Money.TryFromMajor(1m, Unknown).Error!.Code);
    }

    [Fact]
    public void TryAdd_and_TrySubtract_combine_amounts_of_one_currency()
    {
        Assert.Equal(1300, Money.TryAdd(Money.FromMinor(1234, Usd), Money.FromMinor(66, Usd)).Value.MinorAmount);
        Assert.Equal(1168, Money.TrySubtract(Money.FromMinor(1234, Usd), Money.FromMinor(66, Usd)).Value.MinorAmount);
    }

    [Fact]
    public void TryAdd_and_TrySubtract_reject_mixed_currencies_and_overflow()
    {
        var eur = Money.FromMinor(1, CurrencyCode.Create("EUR").Value);
        var one = Money.FromMinor(1, Usd);

        Assert.Equal("Money.CurrencyMismatch", Money.TryAdd(one, eur).Error!.Code);
        Assert.Equal("Money.CurrencyMismatch", Money.TrySubtract(one, eur).Error!.Code);
        // long.MaxValue + 1 and long.MinValue - 1 leave the long range and come back as
        // Money.Overflow.
        Assert.Equal("Money.Overflow", Money.TryAdd(Money.FromMinor(long.MaxValue, Usd), one).Error!.Code);
        Assert.Equal("Money.Overflow", Money.TrySubtract(Money.FromMinor(long.MinValue, Usd), one).Error!.Code);
    }

    [Fact]
    public void ToMajor_divides_by_the_currency_scale()
    {
        Assert.Equal(12.34m, Money.FromMinor(1234, Usd).ToMajor());
        // CLP has scale 0, so 500 minor units are 500 major units.
        Assert.Equal(500m, Money.FromMinor(500, CurrencyCode.Create("CLP").Value).ToMajor());
    }

    [Fact]
    public void FromUnsafe_keeps_an_unregistered_code_that_ToMajor_then_rejects()
    {
        // Money.FromUnsafe skips the catalog check, so the unknown lower-case code stays until
        // ToMajor needs its scale.
        var money = Money.FromUnsafe(5, "xyz");

        Assert.Equal("xyz", money.Currency.Value);
        Assert.Throws<KeyNotFoundException>(() => money.ToMajor());
    }
}
