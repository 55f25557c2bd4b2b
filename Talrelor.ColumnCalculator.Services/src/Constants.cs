/*
 * Holds fixed numeric constants, visible only inside this assembly because the class defaults to
 * internal access.
 */
namespace Talrelor.ColumnCalculator.Services
{
    static class Constants
    {
        #region Constants
        internal const double PROPORTIONALITY_FACTOR = 1125;

        internal const double TargetMethodSlopeCoefficient = -0.000335;
        internal const double OriginalMethodSlopeCoefficient = -0.00118;

        internal const double ROOM_TEMPERATURE = 18;
        #endregion
    }
}
