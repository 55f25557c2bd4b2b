using System;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// The units pressures are shown in. Each unit is its own bit, because EnumToBooleanConverter
    /// checks the option with HasFlag.
    /// </summary>
    [Flags]
    public enum UnitsOfPressure
    {
        psi = 1,
        bar = 2,
        kPa = 4
    }
}
