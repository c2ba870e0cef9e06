/*
 * Checks CurrencyCode parsing, CurrencyCatalog scale lookups for registered and unregistered
 * codes, and FxRate validation, each through the values or Error codes they return.
 */
namespace SYRENO.Finance.Tests;

public class CurrencyTests
{
    [Fact]
    public void CurrencyCode_Create_trims_and_upper_cases()
    {
        var code = CurrencyCode.Create(" usd ");

        Assert.True(code.IsSuccess);
        Assert.Equal("USD", code.Value.Value);
    }

    [Fact]
    public void CurrencyCode_Create_rejects_blank_and_malformed_values()
    {
        Assert.Equal("CurrencyCode.EmptyValue", CurrencyCode.Create("   ").Error!.Code);
        // Whitespace alone counts as empty, in line with the trimming above, while a non-letter
        // character gives InvalidFormat.
        Assert.Equal("CurrencyCode.InvalidFormat", CurrencyCode.Create("U$D").Error!.Code);
    }

    [Fact]
    public void CurrencyCatalog_finds_registered_codes_in_any_case()
    {
        // Built with FromUnsafe instead of Create, which upper-cases its input, so the catalog
        // must still match this lower-case code.
        var lower = CurrencyCode.FromUnsafe("usdt");

        // A scale of 2 means 1234 USD minor units read as 12.34, as MoneyTests shows.
        Assert.Equal(2, CurrencyCatalog.GetScale(CurrencyCode.Create("USD").Value));
        Assert.Equal(6, CurrencyCatalog.GetScale(lower));
        Assert.True(CurrencyCatalog.TryGetScale(lower, out var scale));
        Assert.Equal(6, scale);
        Assert.True(CurrencyCatalog.Exists(lower));
    }

    [Fact]
    public void CurrencyCatalog_does_not_find_unregistered_codes()
    {
        // XYZ passes Create's format check yet has no catalog entry.
        var unknown = CurrencyCode.Create("XYZ").Value;

        // Only GetScale throws for an unknown code; TryGetScale and Exists report false.
        Assert.Throws<KeyNotFoundException>(() => CurrencyCatalog.GetScale(unknown));
        Assert.False(CurrencyCatalog.TryGetScale(unknown, out _));
        Assert.False(CurrencyCatalog.Exists(unknown));
    }

    [Fact]
    public void FxRate_Create_keeps_a_positive_rate_and_rejects_zero()
    {
        var usd = CurrencyCode.Create("USD").Value;
        var eur = CurrencyCode.Create("EUR").Value;

        var rate = FxRate.Create(usd, eur, 0.92m).Value;

        Assert.Equal((usd, eur, 0.92m), (rate.From, rate.To, rate.Rate));
        Assert.Equal("FxRate.RateMustBePositive", FxRate.Create(usd, eur, 0m).Error!.Code);
    }
}
