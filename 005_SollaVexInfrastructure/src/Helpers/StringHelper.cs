namespace SollaVex.Infrastructure.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// The next label in a numbered series: the trailing number goes up by one and keeps its
        /// width, so "Z000009" gives "Z000010" and "L9" gives "L10". Text without a trailing number
        /// gets "1" appended; null or "" gives "1".
        /// </summary>
        public static string IncString(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "1";
            }

            var start = value.Length;
            while (start > 0 && value[start - 1] >= '0' && value[start - 1] <= '9')
            {
                start--;
            }
            if (start == value.Length)
            {
                return value + "1";
            }

            // Adds one to the digits from the right, carrying as in written addition.
            var digits = value.Substring(start).ToCharArray();
            var i = digits.Length - 1;
            while (i >= 0 && digits[i] == '9')
            {
                digits[i] = '0';
                i--;
            }
            if (i >= 0)
            {
                digits[i]++;
            }
            return value.Substring(0, start) + (i < 0 ? "1" : "") + new string(digits);
        }
    }
}
