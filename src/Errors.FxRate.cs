/*
 * Validation error that FxRate.Create returns when the supplied rate is zero or negative.
 */
using SYRENO.Primitives.Results;

namespace SYRENO.Finance;

internal static partial class Errors
{
    public static class FxRate
    {
        public static readonly Error RateMustBePositive =
            Error.Validation("FxRate.RateMustBePositive", "Курс должен быть больше нуля.");
    }
}
