/*
 * Holds the report header options, which here are only the header height. The constructor sets it
 * to 2, so a new instance starts with a 2 cm header.
 */
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable]
    public class HeaderSettings
    {
        public HeaderSettings()
        {
            HeaderHeight = 2;
        }
        /// <summary>
        /// Višina glave poročila v centimetrih.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_header_height")]
        public double HeaderHeight { get; set; }



        public override string ToString()
        {
            return null;
        }
    }
}
