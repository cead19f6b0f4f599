namespace SollaVex.Business.Helpers
{
    public static class UtilityHelper
    {
        /// <summary>
        /// Reads a public instance property by name, so values of anonymous types can be taken
        /// apart; null when the object is null or has no such property.
        /// </summary>
        public static object GetPropertyValue(object obj, string propertyName)
        {
            return obj?.GetType().GetProperty(propertyName)?.GetValue(obj);
        }
    }
}
