using SollaVex.Language;
using System;
using System.ComponentModel;
using SollaVex.Languages.Helpers;

namespace SollaVex.Business.ApplicationSettings
{
    /// <summary>
    /// General program options. Username, Password and the language properties have no defaults
    /// here, so the strings stay null and the languages take the enum's default value until loaded
    /// or set.
    /// </summary>
    [Serializable]
    public class ProgramCommonSettings
    {
        public ProgramCommonSettings()
        {
            // The view shown at program start defaults to the Expert license view.
            FunctionView = LicenseType.Expert;
            FunctionStickers = true;
            ShowMainmenu = true;
            ShowRibbon = false;
            AskBeforeCloseApp = true;
            AddNewRowInGridOnArrowDown = false;

        }

        /// <summary>
        /// dostop do pelrivik streznika
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = -1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_pelrivik_username")]
        public string Username { get; set; }

        /// <summary>
        /// dostop do pelrivik streznika
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 0)]
        [PasswordPropertyText(true)]
        [LocalizeDisplayName(typeof(Resources), "string_options_pelrivik_password")]
        public string Password { get; set; }

        /// <summary>
        /// naslov pelrivik streznika; brez vrednosti velja naslov, ki ga navaja program
        /// </summary>
        [Browsable(false)]
        public string Server { get; set; }


        /// <summary>
        ///Izbira jezika
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_language_title")]
        public LanguageType Language { get; set; }

        /// <summary>
        ///Ali naj program prikazuje dodaten izbirani drugi jezik
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_options_language_second_use_title")]
        public bool LanguageSecondUse { get; set; }

        /// <summary>
        ///Izbira drugega jezika
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_options_language_second_title")]
        public LanguageType LanguageSecond { get; set; }



        /// <summary>
        /// Opredelja kakšen pogled naj prikažat pri zagonu programa
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_options_version_view")]
        public LicenseType FunctionView { get; set; }

        /// <summary>
        /// Prikazuje oz. ne prikazovanje stickerjev
        /// </summary>
        [Browsable(false)]
        [System.ComponentModel.DataAnnotations.Display(Order = 5)]
        [LocalizeDisplayName(typeof(Resources), "string_options_show_stickers")]
        public bool FunctionStickers { get; set; }



        /// <summary>
        ///  Ali se prikaz ribbon menu pri zagonu programa
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 6)]
        [LocalizeDisplayName(typeof(Resources), "string_options_show_ribbon")]
        public bool ShowRibbon { get; set; }

        /// <summary>
        ///  Ali se prikaz mainmenu stripa pri zagonu programa
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 7)]
        [LocalizeDisplayName(typeof(Resources), "string_options_show_toolbars")]
        public bool ShowMainmenu { get; set; }

        /// <summary>
        /// ali se naj pri tabeli avtomatsko doda nova vrstica, ko se zeli navigirat za 1
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 7)]
        [LocalizeDisplayName(typeof(Resources), "string_options_add_new_row_on_arrow_down")]
        public bool AddNewRowInGridOnArrowDown { get; set; }

        /// <summary>
        /// ali se naj pri izhodu iz programa vpraša uporabnika. Če je false se program s ESC zapre. True pa ne.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 8)]
        [LocalizeDisplayName(typeof(Resources), "string_options_asck_before_close_app")]
        public bool AskBeforeCloseApp { get; set; }


        public override string ToString()
        {
            return null;
        }
    }
}
