/*
 * One entry in a norm group, linked through group_id. The four value_ fields hold numbers as
 * strings exactly as sent, so any numeric conversion falls to the calling code.
 */
using SollaVex.Business.Domain;

namespace SollaVex.Internet.Rest
{
    public class RestOswValue
    {
        public string id { get; set; }
        public string description { get; set; }
        public string reference { get; set; }
        public string group_id { get; set; }
        public string notes { get; set; }
        public string value_E { get; set; }
        public string value_UGRL { get; set; }
        public string value_RA { get; set; }
        public string value_UY { get; set; }
    }
}
