using SollaVex.Business.Helpers;
using SollaVex.Language;
using System.Collections.Generic;

namespace SollaVex.Infrastructure.Helpers
{
    public static class VerificationHelper
    {
        public static IEnumerable<object> Get()
        {
            yield return new
            {
                Id = VerificationType.NotTested,
                Name = Resources.string_options_meas_verification_none
            };
            yield return new
            {
                Id = VerificationType.verified,
                Name = Resources.string_options_meas_verification_verified
            };
            yield return new
            {
                Id = VerificationType.notVerified,
                Name = Resources.string_options_meas_verification_notVerified
            };
        }
    }
}
