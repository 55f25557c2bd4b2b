using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// IValueConverter to convers between an enumerator and Boolean.
    /// </summary>
    public class EnumToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Converts the value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Converted enum or bool value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns true when value has every bit of parameter set, and always true for a
            // zero-valued parameter. Both must be the same enum type, or HasFlag throws.
            return ((Enum)value).HasFlag((Enum)parameter);
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A value of the enum valued was convert from a boolean value or <see cref="Binding.DoNothing" />
        /// if the binding should do nothing.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a true value writes the parameter back. False returns DoNothing, so unchecking
            // one option leaves the source unchanged until another option is checked.
            if (value.Equals(true))
            {
                return parameter;
            }

            return Binding.DoNothing;
        }
    }
}
