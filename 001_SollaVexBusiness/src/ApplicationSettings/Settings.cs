/*
 * Root of the settings tree that AppSettings reads from and writes to XML. It holds program,
 * measurement and meter settings, the user record, recent connections and an MdbConverted flag.
 * Members marked Browsable(false) are hidden from property displays, but because they are public,
 * XmlSerializer still writes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using SollaVex.Language;
using SollaVex.Languages.Helpers;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public class Settings
{
    [Browsable(false)] public ProtonUser ProtonUser;

    [Browsable(false)] public bool MdbConverted;

    public Settings()
    {
        ProtonUser = new ProtonUser();
        ProgramSettings = new ProgramSettings();

        MeasSettings = new MeasSettings();
        MetersSettings = new MetersSettings();

        LastConnections = new List<ProtonConnection>();

        MdbConverted = false;
    }

    [Display(Order = 1)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_programsettings_title))]
    public ProgramSettings ProgramSettings { get; set; }

    [Display(Order = 2)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_title))]
    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_meassettings_title_desc))]
    public MeasSettings MeasSettings { get; set; }

    [Display(Order = 3)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meterssettings_title))]
    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_meterssettings_title_desc))]
    public MetersSettings MetersSettings { get; set; }

    [Browsable(false)] public List<ProtonConnection> LastConnections { get; set; }

    public void Encrypt()
    {
    }

    public void Decrypt()
    {
    }

    /// <summary>
    /// Replaces the stored HardwareId with the value computed for the current machine. AppSettings
    /// calls this after each successful parse, so a file copied from another machine takes this
    /// machine's value in memory.
    /// </summary>
    public void UpdateHardwareId()
    {
        ProtonUser.HardwareId = HardwareHelper.GetHardwareIdString();
    }
}
