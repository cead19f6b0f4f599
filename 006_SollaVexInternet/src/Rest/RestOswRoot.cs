/*
 * Wrapper for the norms reply; GetOsw returns norms only when status is "ok".
 */
using System.Collections.Generic;

namespace SollaVex.Internet.Rest
{
    public class RestOswRoot
    {
        public List<RestOswNorm> norms { get; set; }
        public string status { get; set; }
    }
}
