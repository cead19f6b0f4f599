/*
 * Groups the meter options into three nested settings objects: common, Elsalix and Fluke.
 */
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable]
    public class MetersSettings
    {
        public MetersSettings()
        {
            // Creating all three objects here means a new instance never has a null group. When an
            // instance is read back by XmlSerializer, any group missing from the XML keeps this
            // fresh default object.
            MetersCommonSettings = new MetersCommonSettings();
            MetersElsalixSettings = new MetersElsalixSettings();
            MetersFlukeSettings = new MetersFlukeSettings();
        }

        /// <summary>
        /// Display Order sets the position of the three groups in the options editor: common first,
        /// then Elsalix, then Fluke.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_meters_common")]
        public MetersCommonSettings MetersCommonSettings { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_meters_elsalix")]
        public MetersElsalixSettings MetersElsalixSettings { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_meters_fluke")]
        public MetersFlukeSettings MetersFlukeSettings { get; set; }


        public override string ToString()
        {
            return null;
        }
    }
}
