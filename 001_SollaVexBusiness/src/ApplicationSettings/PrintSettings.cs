/*
 * Print and report options: numbering, margins, header, footer, named profiles with one active
 * profile, document, styles and preview settings. The constructor creates every part but leaves
 * Profiles empty and ActiveProfile null. InitProfiles, which AppSettings calls after a successful
 * load, then supplies a default profile and an active one.
 */
namespace SollaVex.Business.ApplicationSettings;

using SollaVex.Business.Core;
using SollaVex.Language;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

[Serializable]
public class PrintSettings
{
    public PrintSettings()
    {
        NumberingSettings = new NumberingSettings();
        MarginSettings = new MarginSettings();
        HeaderSettings = new HeaderSettings();
        FooterSettings = new FooterSettings();
        Profiles = new ObservableCollection<ProfileSettings>();
        DocumentSettings = new DocumentSettings();
        ReportStyles = new ReportStyles();
        PrintPreviewSettings = new PrintPreviewSettings();
    }

    [Display(Order = 1)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_reports_numbering))]
    public NumberingSettings NumberingSettings { get; set; }

    [Display(Order = 2)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_reports_margins))]
    public MarginSettings MarginSettings { get; set; }

    [Display(Order = 3)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_reports_header))]
    public HeaderSettings HeaderSettings { get; set; }

    [Display(Order = 4)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_reports_footer))]
    public FooterSettings FooterSettings { get; set; }

    [Browsable(false)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_profile_active))]
    public ProfileSettings ActiveProfile { get; set; }

    [Display(Order = 5)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_profiles))]
    public ObservableCollection<ProfileSettings> Profiles { get; set; }

    [Display(Order = 6)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_reports_document))]
    public DocumentSettings DocumentSettings { get; set; }

    [Display(Order = 7)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_styles))]
    public ReportStyles ReportStyles { get; set; }

    [Display(Order = 8)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_printpreview))]
    public PrintPreviewSettings PrintPreviewSettings { get; set; }

    /// <summary>
    /// Adds a default profile only when Profiles exists and is empty. Its header comes from the
    /// user's fields: UserName2 "A", street "S", zip "Z" and post "P" give "A\nS Z P", and a null
    /// user yields a newline and two spaces. ActiveProfile is then cleared so the next step selects
    /// the new item. When Profiles is null the count test is false and ActiveProfile stays null.
    /// </summary>
    public void InitProfiles(ProtonUser protonUser)
    {
        if (Profiles?.Count == 0)
        {
            var profileSettingsDefault = new ProfileSettings();
            profileSettingsDefault.Name = $"{Resources.string_options_profile} 1";
            profileSettingsDefault.HeaderText = $"{protonUser?.UserName2}\n{protonUser?.UserStreet} {protonUser?.UserZip} {protonUser?.UserPost}";

            Profiles.Add(profileSettingsDefault);

            ActiveProfile = null;
        }

        // With existing profiles and no active one, the first profile in the list becomes active;
        // the step above guarantees a non-null list here is not empty.
        if (ActiveProfile == null)
        {
            ActiveProfile = Profiles?.First();
        }
    }

    public override string ToString()
    {
        return null;
    }
}
