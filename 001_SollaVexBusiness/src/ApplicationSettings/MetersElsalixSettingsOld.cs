/*
 * Holds the options for the old Elsalix meter format. These map the object, block, fuse and
 * connection levels to struct functions and set the text that describes the block, fuse and
 * connection levels. The object level is fixed at Prot, while the other three default to Struct
 * and stay editable. The descriptions start from localized Resources strings, and
 * LevelDescriptionChange starts as true.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    /// <summary>
    /// Settings kept for the older Elsalix meter format. The constructor supplies every default, so
    /// a freshly created or partly deserialized instance always has all four struct functions and
    /// level descriptions filled.
    /// </summary>
    [Serializable]
    public class MetersElsalixSettingsOld
    {
        public MetersElsalixSettingsOld()
        {
            // This is the only assignment of this get-only property, so it is always Prot.
            // XmlSerializer skips get-only properties, so a saved file can neither store this
            // value nor change it.
            ElsalixStructFunctionObject = ElsalixStructFunctionType.Prot;
            ElsalixStructFunctionBlock = ElsalixStructFunctionType.Struct;
            ElsalixStructFunctionFuse = ElsalixStructFunctionType.Struct;
            ElsalixStructFunctionConnection = ElsalixStructFunctionType.Struct;

            LevelDescriptionChange = true;
            // These defaults are read from Resources when the object is built, so they follow the
            // UI language active at that moment. Values read back from XML replace them.
            LevelBlockDescription = Resources.string_options_meters_elsalix_old_level_block_default;
            LevelFuseDescription = Resources.string_options_meters_elsalix_old_level_fuse_default;
            LevelConnectionDescription = Resources.string_options_meters_elsalix_old_level_connection_default;
        }

        /// <summary>
        /// Editable(false) marks the property read-only for the editor, which matches its missing
        /// setter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [System.ComponentModel.DataAnnotations.Editable(false)]
        public ElsalixStructFunctionType ElsalixStructFunctionObject { get; }
        
        /// <summary>
        /// Block, fuse and connection use LocalizeDescription instead of LocalizeDisplayName, so
        /// each carries a description keyed into Resources rather than a localized label.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDescription(typeof(Resources), "string_elsalix_block_function")]
        public ElsalixStructFunctionType ElsalixStructFunctionBlock { get; set; }
        
        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDescription(typeof(Resources), "string_elsalix_fuse_function")]
        public ElsalixStructFunctionType ElsalixStructFunctionFuse { get; set; }
        
        [System.ComponentModel.DataAnnotations.Display(Order = 4)]
        [LocalizeDescription(typeof(Resources), "string_elsalix_connection_function")]
        public ElsalixStructFunctionType ElsalixStructFunctionConnection { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 5)]
        [LocalizeDisplayName(typeof(Resources), "string_options_meters_elsalix_old_level_descritpion_change")]
        public bool LevelDescriptionChange { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 6)]
        [LocalizeDisplayName(typeof(Resources), "string_options_meters_elsalix_old_level_block_descritpion")]
        public string LevelBlockDescription { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 7)]
        [LocalizeDisplayName(typeof(Resources), "string_options_meters_elsalix_old_level_fuse_descritpion")]
        public string LevelFuseDescription { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 8)]
        [LocalizeDisplayName(typeof(Resources), "string_options_meters_elsalix_old_level_connection_descritpion")]
        public string LevelConnectionDescription { get; set; }


        public override string ToString()
        {
            return null;
        }
    }
}
