namespace SollaVex.Infrastructure.Helpers
{
    public static class TextHelper
    {
        /// <summary>
        /// A section title without its leading measurement symbol, as the report's data source
        /// strips it: "SWZ - badanie impedancji" gives "badanie impedancji" when " - " stands within
        /// the first ten characters; any other title comes back as it is.
        /// </summary>
        public static string RemoveSymbolFromTitle(string title)
        {
            var separator = title?.IndexOf(" - ") ?? -1;
            return separator > 0 && separator < 10 ? title.Substring(separator + 3) : title;
        }
    }
}
