/*
 * Builds the list of access levels offered for selection, each entry an anonymous object with an
 * `Id` from `AccessLevelType` and a localized `Name`, so a bound list can show `Name` and store
 * `Id`.
 */
using SollaVex.Business.Helpers;
using SollaVex.Language;
using System.Collections.Generic;

namespace SollaVex.Infrastructure.Helpers
{
    public static class AccessLevelsHelper
    {
        /// <summary>
        /// With `getAll` left true, an extra "all" entry comes first; passing false leaves only the
        /// four concrete levels. The entries are produced lazily, so each enumeration builds new
        /// objects and reads the resource strings again.
        /// </summary>
        public static IEnumerable<object> Get(bool getAll = true)
        {
            if (getAll)
            {
                yield return new
                {
                    Id = AccessLevelType.All,
                    Name = Resources.string_acl_all
                };
            }
            yield return new
            {
                Id = AccessLevelType.Admin,
                Name = Resources.string_acl_admin
            };
            yield return new
            {
                Id = AccessLevelType.Manager,
                Name = Resources.string_acl_manager
            };
            yield return new
            {
                Id = AccessLevelType.Master,
                Name = Resources.string_acl_master
            };
            yield return new
            {
                Id = AccessLevelType.Worker,
                Name = Resources.string_acl_worker
            };
        }
    }
}
