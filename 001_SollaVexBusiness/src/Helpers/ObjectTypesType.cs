/*
 * Enumerates object kinds, each labelled by a LocalizeDescription resource key; None is -1, so the
 * named kinds run from 0 to 3 and a default value of 0 means Building.
 */
using SollaVex.Business.ApplicationSettings;

namespace SollaVex.Business.Helpers {


    public enum ObjectTypesType {
        [LocalizeDescription(typeof(Language.Resources), "string_common_noname")]
        None = -1,
        [LocalizeDescription(typeof(Language.Resources), "string_objects_type_building")]
        Building = 0,
        [LocalizeDescription(typeof(Language.Resources), "string_objects_type_portable")]
        Portable = 1,
        [LocalizeDescription(typeof(Language.Resources), "string_objects_type_trafo")]
        Trafo = 2,
        [LocalizeDescription(typeof(Language.Resources), "string_objects_type_machine")]
        Machine = 3
    }
}
