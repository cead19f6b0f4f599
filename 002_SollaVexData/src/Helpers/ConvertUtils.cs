using System;

namespace SollaVex.Data.Helpers
{
    public static class ConvertUtils
    {
        private static readonly DateTime SqlDateTimeMin = new DateTime(1753, 1, 1);

        /// <summary>
        /// A date from an old (Access) database as the SQL Server datetime column takes it: a date
        /// before 1753, which Access keeps and datetime can't hold, gives null.
        /// </summary>
        public static DateTime? ParseDateTime(DateTime? value)
        {
            return value >= SqlDateTimeMin ? value : null;
        }
    }
}
