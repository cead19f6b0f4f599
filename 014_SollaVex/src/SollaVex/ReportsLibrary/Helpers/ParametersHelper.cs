using Telerik.Reporting.Processing;

namespace SollaVex.ReportsLibrary.Helpers
{
    public static class ParametersHelper
    {
        public static double GetDouble(Report report, string name, double defaultValue)
        {
            double result = defaultValue;
            try
            {
                if (!report.Parameters.ContainsKey(name)) return result;
                if (report.Parameters[name].Value == null) return defaultValue;
                if (report.Parameters[name].Value.GetType() != typeof(double)) return defaultValue;
                result = (double)report.Parameters[name].Value;
            }
            catch (System.Exception ex)
            {
                result = defaultValue;
            }
            return result;
        }
        public static int GetInt(Report report, string name, int defaultValue)
        {
            int result = defaultValue;
            try
            {
                if (!report.Parameters.ContainsKey(name)) return result;
                if (report.Parameters[name].Value == null) return defaultValue;
                if (
                    report.Parameters[name].Value.GetType() != typeof(long)
                    && report.Parameters[name].Value.GetType() != typeof(int)
                    && report.Parameters[name].Value.GetType() != typeof(short)
                )
                    return defaultValue;
                result = System.Convert.ToInt32(report.Parameters[name].Value);
            }
            catch (System.Exception ex)
            {
                result = defaultValue;
            }
            return result;
        }
        public static T GetValue<T>(Report report, string name, T defaultValue)
        {
            T result = defaultValue;
            try
            {
                if (!report.Parameters.ContainsKey(name)) return result;
                if (report.Parameters[name].Value == null) return defaultValue;
                result = (T)report.Parameters[name].Value;
            }
            catch (System.Exception ex)
            {
                result = defaultValue;
            }
            return result;
        }
    }
}
