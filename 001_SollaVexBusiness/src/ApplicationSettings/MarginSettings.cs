/*
 * Holds four page margins that are filled with defaults when the object is constructed. The class
 * is marked serializable, and each margin carries a display order (left, top, right, bottom) and a
 * localized display-name resource key.
 */
using SollaVex.Language;
using System;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable()]
    public class MarginSettings
    {
        #region Constructor

        public MarginSettings()
        {
            // Init is public, so calling it after construction also resets all four margins and
            // overwrites any edited values.
            Init();
        }

        public void Init()
        {
            // The left margin defaults to 1.5 and the other three to 1, so the left side starts
            // wider than the rest.
            LeftMargin = 1.5;
            TopMargin = 1;
            RightMargin = 1;
            BottomMargin = 1;
        }

        #endregion

        #region Fields

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_margin_left")]
        public double LeftMargin { get; set; }

        [Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_margin_top")]
        public double TopMargin { get; set; }

        [Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_margin_right")]
        public double RightMargin { get; set; }

        [Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_options_margin_bottom")]
        public double BottomMargin { get; set; }

        #endregion

        #region Methods

        public override string ToString()
        {
            return null;
        }

        #endregion
    }
}
