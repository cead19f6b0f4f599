/*
 * Serializable option groups for meters and measurements, each built with its defaults set in its
 * constructor. Every property carries a Display order and a LocalizeDisplayName attribute, and the
 * attribute looks up its label by resource key at read time. Every class here returns null from
 * ToString.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;

namespace SollaVex.Business.ApplicationSettings
{
    /// <summary>
    /// Common meter settings holding only the last serial name used.
    /// </summary>
    [Serializable()]
    public class MetersCommonSettings
    {
        public MetersCommonSettings()
        {
            // No serial name is chosen until one is set, so readers of LastSerialName must accept
            // null.
            LastSerialName = null;
        }

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_common_serialname")]
        public string LastSerialName { get; set; }

        public override string ToString()
        {
            return null;
        }
    }

    /// <summary>
    /// Fluke settings for three levels, each a pair of a description and a skip flag.
    /// </summary>
    [Serializable()]
    public class MetersFlukeSettings
    {
        public MetersFlukeSettings()
        {
            // All three levels start with the same localized text from the current resource
            // culture and are not skipped. The text is copied at construction, so a later change
            // of culture does not rename existing instances.
            Level1Description = Language.Resources.string_prots_struct_object;
            Level1Skip = false;
            Level2Description = Language.Resources.string_prots_struct_object;
            Level2Skip = false;
            Level3Description = Language.Resources.string_prots_struct_object;
            Level3Skip = false;
        }

        /// <summary>
        /// Orders 1 to 6 alternate description and skip, so each level's two settings sit next to
        /// each other.
        /// </summary>
        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_fluke_level_1_descritpion")]
        public string Level1Description { get; set; }

        [Display(Order = 2)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_fluke_level_1_skip")]
        public bool Level1Skip { get; set; }

        [Display(Order = 3)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_fluke_level_2_descritpion")]
        public string Level2Description { get; set; }

        [Display(Order = 4)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_fluke_level_2_skip")]
        public bool Level2Skip { get; set; }

        [Display(Order = 5)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_fluke_level_3_descritpion")]
        public string Level3Description { get; set; }

        [Display(Order = 6)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_fluke_level_3_skip")]
        public bool Level3Skip { get; set; }

        public override string ToString()
        {
            return null;
        }
    }

    /// <summary>
    /// Elsalix settings: four flags plus a nested group of settings of type
    /// MetersElsalixSettingsOld.
    /// </summary>
    [Serializable()]
    public class MetersElsalixSettings
    {
        public MetersElsalixSettings()
        {
            // By default the protocol level node is off, and the other three flags are on.
            prot_level_node = false;
            datetime_as_symbol = true;
            autoseq_grouping = true;
            skip_empty_results = true;

            // The nested group is created here, so a default-constructed instance never has it
            // null.
            MetersElsalixSettingsOld = new MetersElsalixSettingsOld();
        }

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_elsalix_prot_node_level")]
        public bool prot_level_node { get; set; }

        [Display(Order = 2)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_elsalix_skip_empty_results")]
        public bool skip_empty_results { get; set; }

        [Display(Order = 3)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_elsalix_datetime_as_symbol")]
        public bool datetime_as_symbol { get; set; }

        [Display(Order = 4)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_elsalix_autoseq_grouping")]
        public bool autoseq_grouping { get; set; }

        /// <summary>
        /// Order 5 places the nested group after the four flags.
        /// </summary>
        [Display(Order = 5)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meters_elsalix_old_strut_function")]
        public MetersElsalixSettingsOld MetersElsalixSettingsOld { get; set; }

        public override string ToString()
        {
            return null;
        }
    }

    /// <summary>
    /// ODGR measurement settings; the cont value is shown by default.
    /// </summary>
    [Serializable()]
    public class MeasSettingsOdgr
    {
        public MeasSettingsOdgr()
        {
            ShowOdgrCont = true;
        }

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_odgr_cont_show")]
        public bool ShowOdgrCont { get; set; }

        public override string ToString()
        {
            return null;
        }
    }

    [Serializable()]
    public class MeasSettingsRcd
    {
        /// <summary>
        /// RCD settings; unlike MeasSettingsPochr, which starts with ShowColumnUd false, the Ud
        /// column is shown by default here.
        /// </summary>
        public MeasSettingsRcd()
        {
            // domyślnie pokaż kolumnę UD
            ShowColumnUd = true;
        }

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_rcd_show_ud")]
        public bool ShowColumnUd { get; set; }

        public override string ToString()
        {
            return null;
        }
    }

    /// <summary>
    /// Pochr settings. Its Ud column is hidden by default, the opposite of the RCD default.
    /// </summary>
    [Serializable()]
    public class MeasSettingsPochr
    {
        public MeasSettingsPochr()
        {
            ShowColumnUd = false;
        }

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_pochr_show_ud")]
        public bool ShowColumnUd { get; set; }

        public override string ToString()
        {
            return null;
        }
    }

    /// <summary>
    /// Defaults for OSW measurements: Ku starts at 1.0, and the UGRL, Ra and luminance checks start
    /// as NotTested.
    /// </summary>
    [Serializable()]
    public class MeasSettingsOsw
    {
        public MeasSettingsOsw()
        {
            DefaultKu = 1.0;
            DefaultUgrl = VerificationType.NotTested;
            DefaultRa = VerificationType.NotTested;
            DefaultLum = VerificationType.NotTested;
        }

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_osw_ku")]
        public double DefaultKu { get; set; }

        [Display(Order = 2)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_osw_ugrl")]
        public VerificationType DefaultUgrl { get; set; }


        [Display(Order = 3)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_osw_ra")]
        public VerificationType DefaultRa { get; set; }

        [Display(Order = 4)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meassettings_osw_lum")]
        public VerificationType DefaultLum { get; set; }

        public override string ToString() {
            return null;
        }
    }

    /// <summary>
    /// BKR settings choosing which value is the main one.
    /// </summary>
    [Serializable()]
    public class MeasSettingsBkr
    {
        public MeasSettingsBkr()
        {
            // The property and its enum type share the name BkrMainValue. C# resolves
            // BkrMainValue.BkrP to the enum member, so this sets the default to BkrP.
            BkrMainValue = BkrMainValue.BkrP;
        }

        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Language.Resources), "string_options_meas_bkr_main_value")]
        public BkrMainValue BkrMainValue { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
