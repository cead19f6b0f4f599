/*
 * Groups measurement settings into nine sub-objects: one common group and eight further groups,
 * listed in Display order 1 to 9 under localized names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SollaVex.Language;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public class MeasSettings
{
    /// <summary>
    /// Creates every group up front, so a new instance has no null child. XmlSerializer also runs
    /// this constructor before reading and replaces only the groups present in the file, so a group
    /// missing from an older file keeps its defaults.
    /// </summary>
    public MeasSettings()
    {
        MeasCommonSettings = new MeasCommonSettings();
        MeasSettingsDoc = new MeasSettingsDoc();
        MeasSettingsIso = new MeasSettingsIso();
        MeasSettingsSwz = new MeasSettingsSwz();
        MeasSettingsRcd = new MeasSettingsRcd();
        MeasSettingsOdgr = new MeasSettingsOdgr();
        MeasSettingsPochr = new MeasSettingsPochr();
        MeasSettingsOsw = new MeasSettingsOsw();
        MeasSettingsBkr = new MeasSettingsBkr();
    }

    /// <summary>
    /// Order 1 lists the shared options ahead of the eight specific groups.
    /// </summary>
    [Display(Order = 1)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_common_title))]
    public MeasCommonSettings MeasCommonSettings { get; set; }

    [Display(Order = 2)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_doc))]
    public MeasSettingsDoc MeasSettingsDoc { get; set; }

    [Display(Order = 3)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_riso))]
    public MeasSettingsIso MeasSettingsIso { get; set; }

    [Display(Order = 4)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_swz))]
    public MeasSettingsSwz MeasSettingsSwz { get; set; }

    [Display(Order = 5)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_rcd))]
    public MeasSettingsRcd MeasSettingsRcd { get; set; }

    [Display(Order = 6)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_odgr))]
    public MeasSettingsOdgr MeasSettingsOdgr { get; set; }

    [Display(Order = 7)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_pochr))]
    public MeasSettingsPochr MeasSettingsPochr { get; set; }

    [Display(Order = 8)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_osw))]
    public MeasSettingsOsw MeasSettingsOsw { get; set; }

    [Display(Order = 9)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_bkr))]
    public MeasSettingsBkr MeasSettingsBkr { get; set; }

    public override string ToString()
    {
        return null;
    }
}
