/*
 * Maps each supported currency code to its scale, the number of minor-unit decimal places that
 * Money uses to convert between major and minor amounts. The table is built once when the type
 * initializes and is then frozen, so lookups only read it and need no locking. Keys match without
 * regard to case.
 */
using System.Collections.Frozen;
using System.Collections.Generic;

namespace SYRENO.Finance;

public static class CurrencyCatalog
{
    /// <summary>
    /// Every scale here must stay between 0 and 6, because Money.GetMinorPerUnit throws for any
    /// other value.
    /// </summary>
    private static readonly FrozenDictionary<string, byte> _scales = new Dictionary<string, byte>(StringComparer.OrdinalIgnoreCase)
    {
        ["USDT"] = 6,

        ["RUB"] = 2,
        ["KGS"] = 2,
        ["TJS"] = 2,
        ["AZN"] = 2,
        ["UZS"] = 2,
        ["AMD"] = 2,
        ["VND"] = 0,
        ["TRY"] = 2,
        ["MMK"] = 2,
        ["INR"] = 2,
        ["IDR"] = 2,
        ["PKR"] = 2,
        ["ARS"] = 2,
        ["RWF"] = 0,
        ["CDF"] = 2,
        ["KES"] = 2,
        ["XOF"] = 0,
        ["UGX"] = 0,
        ["NGN"] = 2,
        ["TZS"] = 2,
        ["XAF"] = 0,
        ["ZMW"] = 2,
        ["EGP"] = 2,
        ["GHS"] = 2,
        ["ZAR"] = 2,
        ["GMD"] = 2,
        ["KZT"] = 2,
        ["USD"] = 2,
        ["BRL"] = 2,
        ["COP"] = 2,
        ["EUR"] = 2,
        ["PEN"] = 2,
        ["CLP"] = 0
    }.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Throws KeyNotFoundException for a code that is not in the table, where TryGetScale returns
    /// false instead.
    /// </summary>
    public static byte GetScale(CurrencyCode code) =>
        _scales.TryGetValue(code.Value, out var scale)
            ? scale
            : throw new KeyNotFoundException($"Currency '{code.Value}' is not registered.");

    public static bool TryGetScale(CurrencyCode code, out byte scale) =>
        _scales.TryGetValue(code.Value, out scale);

    public static bool Exists(CurrencyCode code) =>
        _scales.ContainsKey(code.Value);
}
