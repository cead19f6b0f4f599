namespace SollaVex.Business.Core
{
    /// <summary>
    /// The licensee's registration data and licence code, kept in settings.xml; LicenseHelper
    /// checks the code against it and the hardware id.
    /// </summary>
    public class ProtonUser
    {
        public string HardwareId { get; set; }

        public string ProtonCode { get; set; }

        public string UserName1 { get; set; }

        public string UserName2 { get; set; }

        public string UserStreet { get; set; }

        public string UserZip { get; set; }

        public string UserPost { get; set; }

        public string UserNip { get; set; }

        public ProtonConnectionType ProtonConnectionType { get; set; }

        public string ProtonConnectionDbServer { get; set; }
    }
}
