/*
 * Converts a System.Drawing.Color to its packed ARGB integer and back, passing null through
 * unchanged; targetType, parauser and culture are ignored.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace SollaVex.Business.ApplicationSettings
{
    public class ColorToIntConverter 
    {
        public object Convert(object value, Type targetType, object parauser, CultureInfo culture)
        {
            if (value == null)
                return null;


            // The unboxing cast throws InvalidCastException unless value is a Color. For example,
            // Color.Red gives -65536 (0xFFFF0000).
            return ((Color)value).ToArgb();
        }

        public object ConvertBack(object value, Type targetType, object parauser, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // value must be a boxed int, or the cast throws.
            return Color.FromArgb((int)value);
        }
     }
}
