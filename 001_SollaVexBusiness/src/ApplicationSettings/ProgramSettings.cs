/*
 * Top-level program options, one sub-object per area: common, backup, alarms, print, folders,
 * circuits, Protlist, main window and import. Display Order with localized names decides how the
 * groups are listed.
 */
using SollaVex.Language;
using SollaVex.Languages.Helpers;
using System;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public class ProgramSettings
{
    /// <summary>
    /// New settings start with the user name "proton" and Polish as the language. A settings file
    /// read later replaces these values with its own.
    /// </summary>
    public ProgramSettings()
    {
        ProgramCommonSettings = new ProgramCommonSettings
        {
            Username = "proton",
            Language = LanguageType.LanguagePolish
        };
        PrintSettings = new PrintSettings();

        CircuitsSettings = new CircuitsSettings();

        FoldersSettings = new FoldersSettings();

        BackupSettings = new BackupSettings();

        AlarmsSettings = new AlarmsSettings();

        ProtlistSettings = new ProtlistSettings();

        MainWindowSettings = new MainWindowSettings();

        ImportSettings = new ImportSettings();
    }

    /// <summary>
    /// Order -2 places the common group ahead of every other group, whose orders start at 9.
    /// </summary>
    [Display(Order = -2)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_program_common))]
    public ProgramCommonSettings ProgramCommonSettings { get; set; }

    [Display(Order = 9)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_data_sefety))]
    public BackupSettings BackupSettings { get; set; }

    [Display(Order = 10)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_alarms_header))]
    public AlarmsSettings AlarmsSettings { get; set; }

    [Display(Order = 11)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_print_header))]
    public PrintSettings PrintSettings { get; set; }

    [Display(Order = 12)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_folders_header))]
    public FoldersSettings FoldersSettings { get; set; }

    [Display(Order = 13)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_circuits_header))]
    public CircuitsSettings CircuitsSettings { get; set; }

    [Display(Order = 14)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_protlist_header))]
    public ProtlistSettings ProtlistSettings { get; set; }

    [Display(Order = 15)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_mainwindow_header))]
    public MainWindowSettings MainWindowSettings { get; set; }

    /// <summary>
    /// Shares Order 15 with MainWindowSettings, so Order alone does not decide which of the two
    /// comes first.
    /// </summary>
    [Display(Order = 15)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_import_settings))]
    public ImportSettings ImportSettings { get; set; }

    public override string ToString()
    {
        return null;
    }
}
