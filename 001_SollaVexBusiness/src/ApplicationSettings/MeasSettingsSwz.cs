/*
 * Settings for SWZ measurements: the IT leakage method, a flag for applying changes to all
 * circuits at once, the default disconnection time ta, and whether the Tt Ud column is shown.
 * Writes to ta are restricted to a fixed list of values, and anything else falls back to 0.4.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using System.Xml.Serialization;
using System.IO.Compression;
using System.Xml.XPath;

namespace SollaVex.Business.ApplicationSettings
{
    public class MeasSettingsSwz
    {
        private double _swzDefaultTa;
        /// <summary>
        /// Allowed ta values in seconds. Contains compares doubles exactly, so only these literal
        /// values are accepted.
        /// </summary>
        private List<double> SwzDefaultTaValues = new List<double> { 0.1, 0.2, 0.4, 1, 4, 5 };

        /// <summary>
        /// The constructor writes _swzDefaultTa directly and does not go through the setter.
        /// </summary>
        public MeasSettingsSwz()
        {
            // domyślnie ustawimy wyłączanie po współczynniku UR/R
            SwzItLeakageMethod = SwzItLeakageMethod.Ud_R;

            // domyślny czas wyłączania ta = 0.4s
            _swzDefaultTa = 0.4;

            // flaga stosowania wprowadzonych zmian od razu dla wszystkich obw.
            SetDefault = true;

            // The Tt Ud column starts hidden.
            ShowColumnTtUd = false;
        }

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_swz_it_method")]
        public SwzItLeakageMethod SwzItLeakageMethod { get; set; }

        [Display(Order = 2)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_set_default")]
        public bool SetDefault { get; set; }

        [Display(Order = 3)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_swz_default_ta")]
        public double SwzDefaultTa {
            get { return _swzDefaultTa; }
            set {
                // Any value not in the list is replaced by 0.4. For example, setting 1 keeps 1,
                // while setting 0.3 or 0.40000001 stores 0.4.
                if (SwzDefaultTaValues.Contains(value))
                {
                    try
                    {
                        _swzDefaultTa = value;
                    }
                    catch (Exception)
                    {
                        _swzDefaultTa = 0.4;
                    }
                }
                else
                { _swzDefaultTa = 0.4; }
            }
        }

        /// <summary>
        /// Order 41 places this setting after the three above it.
        /// </summary>
        [Display(Order = 41)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_swz_tt_show_ud")]
        public bool ShowColumnTtUd { get; set; }

        public override string ToString()
        {
            return null;
        }
    }

}
