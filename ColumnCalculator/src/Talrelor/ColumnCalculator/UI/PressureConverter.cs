/*
 * Formats a pressure stored in bar for a multi-binding. The value is converted to the chosen unit
 * through MathHelper, then shown with no decimals and the unit's resource label.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Talrelor.ColumnCalculator.UI.Properties;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Shows a pressure held in bar (first value) in the chosen UnitsOfPressure (second value),
    /// rounded to whole units, as the printout does.
    /// </summary>
    public class PressureConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An unset or null binding value fails the type test and shows an empty string,
            // instead of throwing on the cast below.
            if (!(values[0] is double) || !(values[1] is UnitsOfPressure))
            {
                return String.Empty;
            }

            double bar = (double)values[0];
            switch ((UnitsOfPressure)values[1])
            {
                case UnitsOfPressure.psi:
                    // With en-US culture, 200 bar becomes 2900.75 psi, shown as "2,901 psi".
                    return MathHelper.BarToPsi(bar).ToString("N0", culture) + " " + Resources.PressureUnit_psi;
                case UnitsOfPressure.kPa:
                    return MathHelper.BarTokPa(bar).ToString("N0", culture) + " " + Resources.PressureUnit_kPa;
                default:
                    // Bar, and any other enum value, is shown as the stored number itself.
                    return bar.ToString("N0", culture) + " " + Resources.PressureUnit_bar;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; edits cannot be turned back into bar.
            throw new NotSupportedException();
        }
    }
}
