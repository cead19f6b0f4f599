/*
 * One group within a norm, linked to its parent through norm_id and holding its list of values.
 * Identifiers are kept as strings.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;

namespace SollaVex.Internet.Rest
{
    public class RestOswGroup
    {
        public string id { get; set; }
        public string description { get; set; }
        public string reference { get; set; }
        public string norm_id { get; set; }
        public List<RestOswValue> values { get; set; }
    }
}
