/*
 * Errors that the Money factories and arithmetic return: not-found for a code missing from
 * CurrencyCatalog, conflict for mixed currencies, and failure for amounts outside the long range.
 */
using SYRENO.Primitives.Results;

namespace SYRENO.Finance;

internal static partial class Errors
{
    public static class Money
    {
        public static Error UnsupportedCurrency(string code) => Error.NotFound("Money.UnsupportedCurrency",
            $"Валюта {code} не поддерживается.");

        public static readonly Error CurrencyMismatch =
            Error.Conflict("Money.CurrencyMismatch", "Операция должна проводиться в одной валюте.");

        /// <summary>
        /// Shares its message with Overflow, so callers can tell a conversion range failure from an
        /// arithmetic overflow only by the error code.
        /// </summary>
        public static readonly Error TooLargeAmount =
            Error.Failure("Money.TooLargeAmount", "Слишком большое значение.");

        public static readonly Error Overflow =
            Error.Failure("Money.Overflow", "Слишком большое значение.");

    }
}
