/*
 * License record sent by the server, of which Activate reads only Code. Every field, including
 * LicenseDate, stays a string with no parsing here. The Serializable attribute lets it be used
 * with serializers that require it.
 */
using System;

namespace SollaVex.Internet.Rest
{
    [Serializable]
    public class RestLicenseDetails
    {
        public string deviceid { get; set; }
        public string app { get; set; }
        public string Code { get; set; }
        public string UserName1 { get; set; }
        public string UserName2 { get; set; }
        public string UserStreet { get; set; }
        public string UserZip { get; set; }
        public string UserPost { get; set; }
        public string UserNip { get; set; }
        public string LicenseDate { get; set; }

    }
}
