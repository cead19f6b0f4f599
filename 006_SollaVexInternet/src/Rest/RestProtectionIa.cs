/*
 * One row of a protection's ias list, linked by protection_id. The t_ fields and @in, serialized
 * as "in", are strings passed through unchanged.
 */
namespace SollaVex.Internet.Rest
{
    public class RestProtectionIa
    {
        public string id { get; set; }
        public string protection_id { get; set; }
        public string @in { get; set; }
        public string t_01 { get; set; }
        public string t_02 { get; set; }
        public string t_04 { get; set; }
        public string t_1 { get; set; }
        public string t_4 { get; set; }
        public string t_5 { get; set; }

    }
}
