/*
 * Reply to the license request; error_description supplies the exception text when status isn't
 * "ok".
 */
namespace SollaVex.Internet.Rest
{
    public class RestLicense
    {
        public RestLicenseDetails license { get; set; }
        public string status { get; set; }
        public string error_description { get; set; }

    }
}
