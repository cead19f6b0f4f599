using SollaVex.Business.Core;
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    /// <summary>
    /// Report layout options. The constructor sets every property, so a new instance never relies
    /// on type defaults.
    /// </summary>
    [Serializable]
    public class DocumentSettings
    {
        public DocumentSettings()
        {
            PrintToc = false;
            PrintTocDetails = true;
            PrintStampPlace = false;
            PrintNewPage = false;
            PrintNoparseNumber = false;
            // Stamp height defaults to 2 and the stamp place height to 5. Neither value is
            // validated here, so zero or negative values pass through to whatever consumes them.
            PrintStampHeight = 2;
            PrintHeaderOnEveryPage = false;
            // PrintStampPlaceHeight is an int, while PrintStampHeight is a double, so whole
            // numbers only are stored for the place height.
            PrintStampPlaceHeight = 5;

        }
        /// <summary>
        /// Opredelja dali storno seznam se prikazuje pri analizi in shranjevanju dokumentov
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_document_print_toc")]
        public bool PrintToc { get; set; }


        /// <summary>
        /// Opredelja dali podatki v stornu (num vt,pdz,zk) pri analizi in saveu
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_document_print_toc_details")]
        public bool PrintTocDetails { get; set; }


        /// <summary>
        /// Prikaz žiga v dokumentu pri saveu dokumenta
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_document_print_stamp_place")]
        public bool PrintStampPlace { get; set; }


        /// <summary>
        /// Nastavitev višine žiga v dokumentu, glede na velikost streh
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_options_document_print_stamp_height")]
        public double PrintStampHeight { get; set; }


        /// <summary>
        /// Nastavitev višine žiga v dokumentu, mesto kjer se bo vstavil stamp   {P1:F3} (3 decimalke ) od vrha dokumenta
        /// če je nastavljen PrintStampHeight na false
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 5)]
        [LocalizeDisplayName(typeof(Resources), "string_options_document_print_stamp_place_height")]
        public int PrintStampPlaceHeight { get; set; }


        /// <summary>
        /// Ali se skače na novo stran pri analiz 
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 6)]
        [LocalizeDisplayName(typeof(Resources), "string_options_document_print_new_page")]
        public bool PrintNewPage { get; set; }


        /// <summary>
        /// določa, ali se pri renderiranju posameznega elementa (node) doda celičen prikaz "NOPARSE" oziroma "NEOBDELANO". Če je to nastavljeno, se ne doda (privzeta nastavitev je false).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 7)]
        [LocalizeDisplayName(typeof(Resources), "string_options_document_print_noparse_number")]
        public bool PrintNoparseNumber { get; set; }

        /// <summary>
        /// Ali se prikazuje header header na vsaki strani dokumenta
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 8)]
        [LocalizeDisplayName(typeof(Resources), "string_options_document_print_headers_everypage")]
        public bool PrintHeaderOnEveryPage { get; set; }


        /// <summary>
        /// Returns null, like the other settings groups.
        /// </summary>
        public override string ToString()
        {
            return null;
        }
    }
}
