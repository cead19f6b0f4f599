/*
 * Holds one text style for the report: font size, optional padding and font colour. As in
 * MainWindowSettings, the colour is stored in SelectedColor, which XmlSerializer ignores. The int
 * Color property carries it to and from XML as an ARGB value.
 */
using SollaVex.Language;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SollaVex.Business.ApplicationSettings
{
    //Nastavitve stilov pisave in barve za nastavljanje poročila
    [Serializable]
    public class ReportStyle
    {
        public ReportStyle()
        {
            FontSize = 10;
            Color = System.Drawing.Color.Black.ToArgb();
            // A null Padding means no padding value was chosen, which is different from 0.
            Padding = null;
        }


        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_font_size")]
        public float FontSize { get; set; }


        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_style_padding")]
        public float? Padding { get; set; }


        /// <summary>
        /// Barva pisave streznika
        /// </summary>
        [Browsable(false)]
        public int Color
        {
            get
            {
                return this.SelectedColor.ToArgb();
            }
            set
            {
                // Unlike MainColor, this setter has no fallback, so any int that is read back
                // becomes the colour as it is. Black is stored as 0xFF000000.
                this.SelectedColor = System.Drawing.Color.FromArgb(value);
            }
        }

        [XmlIgnore]
        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_font_color")]
        public System.Drawing.Color SelectedColor { get; set; }



        public override string ToString()
        {
            return null;
        }
    }
}
