/*
 * One protection under a manufacturer, linked by manufacturer_id, that SendProtection serializes
 * to JSON. The @ prefix lets the reserved word in serve as a property named "in".
 */
using System.Collections.Generic;

namespace SollaVex.Internet.Rest
{
    public class RestProtection
    {
        public string id { get; set; }
        public string manufacturer_id { get; set; }
        public string description { get; set; }
        public List<RestProtectionIa> ias { get; set; }
        public string type { get; set; }
        public string @in { get; set; }
    }
}
