using System;
using System.Globalization;
using System.Windows.Data;

namespace SollaVex.Infrastructure.Converters
{
    /// <summary>
    /// Shows a protocol grid cell's value as text; edited text goes back unchanged.
    /// </summary>
    public class ProtGridViewDropDownConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToString(value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
