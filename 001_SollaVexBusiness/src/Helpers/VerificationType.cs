/*
 * Holds verification states, each with a localized label key; NotTested is 0, so a default or
 * unset value means untested rather than failed.
 */
using SollaVex.Business.ApplicationSettings;

namespace SollaVex.Business.Helpers {
    public enum VerificationType {
        [LocalizeDescription(typeof(Language.Resources), "string_options_meas_verification_none")]
        NotTested = 0,
        [LocalizeDescription(typeof(Language.Resources), "string_options_meas_verification_verified")]
        verified = 1,
        [LocalizeDescription(typeof(Language.Resources), "string_options_meas_verification_notVerified")]
        notVerified = 2
    }
}
