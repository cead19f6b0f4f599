/*
 * One template from GetTemplates; active stays a string, so callers interpret its value
 * themselves.
 */
namespace SollaVex.Internet.Rest
{
    public class RestTemplate
    {
        public string id { get; set; }
        public string kind { get; set; }
        public string title { get; set; }
        public string details { get; set; }
        public string active { get; set; }
    }
}
