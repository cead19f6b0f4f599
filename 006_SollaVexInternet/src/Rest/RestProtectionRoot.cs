/*
 * Wrapper for protection replies, also used to read the SendProtection reply, where only status is
 * checked.
 */
using System.Collections.Generic;

namespace SollaVex.Internet.Rest
{
    public class RestProtectionRoot
    {
        public List<RestProtectionManufacturer> manufacturers { get; set; }
        public string status { get; set; }
    }
}
