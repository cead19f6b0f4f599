using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    /// <summary>
    /// Duplicate-skipping rules for imports. All three are on by default, so an import skips
    /// matching reports unless the user turns a rule off.
    /// </summary>
    [Serializable]
    public class ImportSettings
    {
        public ImportSettings()
        {
            SkipSameNumberAndDate = true;
            SkipAndCustomer = true;
            SkipAndObject = true;
        }
        /// <summary>
        /// Pri importu, določa ali se preskoči poročilo z isto tančno številko in datumom
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_import_skip")]
        public bool SkipSameNumberAndDate { get; set; }

        /// <summary>
        /// Pri importu, določa ali se preskoči poročilo iz enakim strankom
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_import_skip_customer")]
        public bool SkipAndCustomer { get; set; }
        /// <summary>
        /// Pri importu, določa ali se preskoči poročilo iz enakim objektom
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_import_skip_object")]
        public bool SkipAndObject { get; set; }



        public override string ToString()
        {
            return null;
        }
    }
}
