/*
 * Manufacturer entry from GetProtections that groups its protections under one id and description.
 */
using System.Collections.Generic;

namespace SollaVex.Internet.Rest
{
    public class RestProtectionManufacturer
    {
        public string id { get; set; }
        public string description { get; set; }
        public List<RestProtection> protections { get; set; }
    }
}
