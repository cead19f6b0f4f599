using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    /// <summary>
    /// Footer content options for the report.
    /// </summary>
    [Serializable]
    public class FooterSettings
    {
        public FooterSettings()
        {
            PrintPageNumber = true;
            PrintPageCount = true;
            PrintReportNumber = true;
            PrintMeasDate = false;
            // FooterTextBoxWidth is a double with no range check here; the default is 4.
            FooterTextBoxWidth = 4;
        }
        /// <summary>
        /// Določa, ali se v nogi poročila izpisuje številka strani.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_footer_page_numbers")]
        public bool PrintPageNumber { get; set; }

        /// <summary>
        /// Ali se v nogi poročila izpisuje število strani.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_footer_page_count")]
        public bool PrintPageCount { get; set; }

        /// <summary>
        /// Ali se v nogi poročila izpisuje številka meritve.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_footer_report_number")]
        public bool PrintReportNumber { get; set; }

        /// <summary>
        /// Ali se v nogi poročila izpisuje datum meritve.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_options_footer_meas_date")]
        public bool PrintMeasDate { get; set; }


        /// <summary>
        /// dolzina teksta v textboxih v nogi poročila
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 5)]
        [LocalizeDisplayName(typeof(Resources), "string_options_footer_textbox_width")]
        public double FooterTextBoxWidth { get; set; }



        public override string ToString()
        {
            return null;
        }
    }
}
