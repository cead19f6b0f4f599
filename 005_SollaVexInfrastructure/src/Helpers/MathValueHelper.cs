using System;
using System.Globalization;

namespace SollaVex.Infrastructure.Helpers
{
    public static class MathValueHelper
    {
        private static readonly Random Random = new Random();

        /// <summary>
        /// A random value between baseValue - deviation and baseValue + deviation, rounded to the
        /// given number of decimals.
        /// </summary>
        public static double GetRandValue(double baseValue, double deviation, int decimals)
        {
            var value = baseValue + (Random.NextDouble() * 2 - 1) * deviation;
            return Math.Round(value, decimals);
        }

        /// <summary>
        /// Reads a number written with a dot or a comma as the decimal separator; null when the
        /// text is empty or not a number.
        /// </summary>
        public static double? GetDouble(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            if (double.TryParse(value.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                return result;
            }
            return null;
        }
    }
}
