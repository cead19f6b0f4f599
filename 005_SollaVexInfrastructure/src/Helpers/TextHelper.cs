namespace SollaVex.Infrastructure.Helpers
{
    public static class TextHelper
    {
        /// <summary>
        /// A section title without its leading measurement symbol: "SWZ - badanie impedancji" gives
        /// "badanie impedancji". A title without " - " comes back as it is; null gives null.
        /// </summary>
        public static string RemoveSymbolFromTitle(string title)
        {
            var separator = title?.IndexOf(" - ") ?? -1;
            return separator < 0 ? title : title.Substring(separator + 3).Trim();
        }
    }
}
