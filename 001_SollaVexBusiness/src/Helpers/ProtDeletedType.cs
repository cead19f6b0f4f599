/*
 * Gives three deletion states, 0 to 2, each with a localized label key; Normal is 0, so an unset
 * value reads as not deleted.
 */
using SollaVex.Business.ApplicationSettings;

namespace SollaVex.Business.Helpers {


    public enum ProtDeletedType {
        [LocalizeDescription(typeof(Language.Resources), "string_prot_deleted_status_normal")]
        Normal = 0,
        [LocalizeDescription(typeof(Language.Resources), "string_prot_deleted_status_archived")]
        Archived = 1,
        [LocalizeDescription(typeof(Language.Resources), "string_prot_deleted_status_deleted")]
        Deleted = 2
    }
}
