/*
 * Converts a Font to a colon-separated string of family, size, style, unit, GDI character set and
 * vertical flag, and parses that form back.
 */
using System;
using System.Drawing;

namespace SollaVex.Business.Helpers
{
    [System.ComponentModel.TypeConverterAttribute(typeof(FontConverter))]
    public static class FontSerializationHelper
    {
        /// <summary>
        /// Returns null instead of throwing when the input is null, has fewer than six parts or has
        /// any part that fails to parse. A family name containing ':' shifts all later parts.
        /// </summary>
        public static Font FromString(string value)
        {
            Font retVal = null;

            try
            {
                string[] values = value.Split(':');

                retVal = new Font(
                    values[0],
                    float.Parse(values[1]),
                    EnumSerializationHelper.FromString<FontStyle>(values[2]),
                    EnumSerializationHelper.FromString<GraphicsUnit>(values[3]),
                    byte.Parse(values[4]),
                    bool.Parse(values[5]));
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }

        public static string ToString(Font font)
        {
            // Size is written with the current culture, as float.Parse reads it, so a value like
            // '12,5' may not parse under another culture. A combined style is written as 'Bold,
            // Italic', which Enum.Parse reads back.
            return
                font.FontFamily.Name + ":" +
                font.Size.ToString() + ":" +
                font.Style.ToString() + ":" +
                font.Unit.ToString() + ":" +
                font.GdiCharSet.ToString() + ":" +
                font.GdiVerticalFont.ToString();
        }
    }
}
