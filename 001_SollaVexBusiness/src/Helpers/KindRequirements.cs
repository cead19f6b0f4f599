/*
 * Plain holder pairing a ProtKind with a LicenseType and a SupportTime number, all set by the
 * constructor and settable afterwards.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.ProtDefinition;

namespace SollaVex.Business.Helpers
{
    public class KindRequirements
    {
        public KindRequirements(ProtKind protKind, LicenseType LicenseType, int SupportTime)
        {
            this.ProtKind = protKind;
            this.LicenseType = LicenseType;
            this.SupportTime = SupportTime;
        }

        public ProtKind ProtKind { get; set; }
        public LicenseType LicenseType { get; set; }
        public int SupportTime { get; set; }
    }
}
