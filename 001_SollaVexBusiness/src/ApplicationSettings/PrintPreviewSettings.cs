using Telerik.ReportViewer.Wpf;
using SollaVex.Language;

namespace SollaVex.Business.ApplicationSettings
{
    //nastavitev prikaza tiskanja
    public class PrintPreviewSettings
    {
        /// <summary>
        /// Print preview zoom options. The defaults are fit to page width, with 100 as the percent
        /// value.
        /// </summary>
        public PrintPreviewSettings()
        {
            // ZoomMode is the Telerik WPF ReportViewer enum, so the stored values follow that
            // library's member names.
            ZoomMode = ZoomMode.PageWidth;
            ZoomPercent = 100;
        }
        /// <summary>
        /// Nastavitve zooma za prikaz dokumenta, ki so se uporabile na zadnjem prikazu seznama
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_preview_zomm_mode")]
        public ZoomMode ZoomMode { get; set; }

        /// <summary>
        /// Nastavitve zooma po procentih za prikaz dokumenta, ki so se uporabile na zadnjem prikazu seznama
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_preview_zoom_percent")]
        public double ZoomPercent { get; set; }

       

        public override string ToString()
        {
            return null;
        }
    }
}
