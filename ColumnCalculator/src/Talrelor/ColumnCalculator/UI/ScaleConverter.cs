using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Shows a value the view model holds in one unit in another: the converter parameter is the
    /// factor (10 for cm to mm, 10000 for cm to µm, 1000 for mL to µL).
    /// </summary>
    public class ScaleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value * Factor(parameter);
        }

        /// <summary>
        /// Text that is not a number leaves the source unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double number;
            if (!Double.TryParse(value as string, NumberStyles.Float | NumberStyles.AllowThousands, culture, out number))
            {
                return DependencyProperty.UnsetValue;
            }
            return number / Factor(parameter);
        }

        private static double Factor(object parameter)
        {
            return Double.Parse((string)parameter, CultureInfo.InvariantCulture);
        }
    }
}
