/*
 * One norm returned by GetOsw, with its reference, a licdate string and nested groups that point
 * back through norm_id.
 */
using System.Collections.Generic;

namespace SollaVex.Internet.Rest
{
    public class RestOswNorm
    {
        public string id { get; set; }
        public string description { get; set; }
        public string reference { get; set; }
        public string licdate { get; set; }
        public List<RestOswGroup> groups { get; set; }
    }
}
