/*
 * Validation errors that CurrencyCode.Create returns: one for null, empty or whitespace input, and
 * one for input that fails the format pattern after normalization.
 */
using SYRENO.Primitives.Results;

namespace SYRENO.Finance;

internal static partial class Errors
{
    public static class CurrencyCode
    {
        public static readonly Error EmptyValue =
            Error.Validation("CurrencyCode.EmptyValue", "Передано пустое значение кода валюты.");

        public static readonly Error InvalidFormat =
            Error.Validation("CurrencyCode.InvalidFormat", "Передан некорректный формат кода валюты.");
    }
}
