/*
 * Groups ten ReportStyle entries, one for each part of a report: header, number, customer, point,
 * the table title, header, values and legend, standard text, and footer. The constructor fills
 * every entry through Init with a font size, plus padding for table values. Each property is
 * marked for serialization and carries a display order and a localized display-name key.
 */
using SollaVex.Language;
using System;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable()]
    public class ReportStyles
    {
        #region Constructor

        public ReportStyles()
        {
            // Without this call every style property would stay null until a caller assigned it.
            Init();
        }

        #endregion

        #region Fields

        /// <summary>
        /// The display order numbers 1 to 10 set how the styles are listed, and they follow a
        /// different sequence from the assignments in Init.
        /// </summary>
        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_protheadertext")]
        public ReportStyle ReportStyleProtHeaderText { get; set; }

        [Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_protnumber")]
        public ReportStyle ReportStyleProtNumber { get; set; }

        [Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_protcustomer")]
        public ReportStyle ReportStyleProtCustomer { get; set; }

        [Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_pointnumber")]
        public ReportStyle ReportStyleProtPoint { get; set; }

        [Display(Order = 5)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_prottabletitletext")]
        public ReportStyle ReportStyleProtTableTitleText { get; set; }

        [Display(Order = 6)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_prottableheader")]
        public ReportStyle ReportStyleProtTableHeader { get; set; }

        [Display(Order = 7)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_prottablevalue")]
        public ReportStyle ReportStyleProtTableValue { get; set; }

        [Display(Order = 8)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_prottablelegend")]
        public ReportStyle ReportStyleProtTableLegend { get; set; }

        [Display(Order = 9)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_protstandardtext")]
        public ReportStyle ReportStyleProtStandardText { get; set; }

        [Display(Order = 10)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_protfootertext")]
        public ReportStyle ReportStyleProtFooterText { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Each call builds new ReportStyle instances and replaces the existing ones, so references
        /// to the old styles held elsewhere no longer change these settings. Properties not set
        /// here keep ReportStyle's own defaults.
        /// </summary>
        public void Init()
        {
            // The sizes run from 12 for the number down to 6 for the table legend, with 10 for
            // header and footer text and 9 for body-level text.
            ReportStyleProtNumber = new ReportStyle()
            {
                FontSize = 12
            };

            ReportStyleProtPoint = new ReportStyle()
            {
                FontSize = 9
            };

            ReportStyleProtHeaderText = new ReportStyle()
            {
                FontSize = 10
            };

            ReportStyleProtFooterText = new ReportStyle()
            {
                FontSize = 10
            };

            ReportStyleProtCustomer = new ReportStyle()
            {
                FontSize = 9
            };

            ReportStyleProtStandardText = new ReportStyle()
            {
                FontSize = 9
            };

            ReportStyleProtTableTitleText = new ReportStyle()
            {
                FontSize = 9
            };

            // Table values are the only style given a Padding value, here 1, together with the
            // table's font size of 7.
            ReportStyleProtTableValue = new ReportStyle()
            {
                FontSize = 7,
                Padding = 1
            };

            ReportStyleProtTableHeader = new ReportStyle()
            {
                FontSize = 7
            };

            ReportStyleProtTableLegend = new ReportStyle()
            {
                FontSize = 6
            };
        }

        public override string ToString()
        {
            return null;
        }

        #endregion
    }
}
