/*
 * Format strings used for report numbering and for measurement and next dates. Both date formats
 * default to the .NET custom pattern "MMMM yyyy", which gives the full month name followed by a
 * four-digit year.
 */
using SollaVex.Business.Core;
using SollaVex.Language;
using System;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public class NumberingSettings
{
    public NumberingSettings()
    {
        NumberFormat = "#/yyyy";
        MeasDateFormat = "MMMM yyyy";
        NextDateFormat = "MMMM yyyy";
    }

    [Display(Order = 1)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_reports_numbering_format))]
    public string NumberFormat { get; set; }

    [Display(Order = 2)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_reports_meas_date_format))]
    public string MeasDateFormat { get; set; }

    [Display(Order = 3)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_reports_next_date_format))]
    public string NextDateFormat { get; set; }

    public override string ToString()
    {
        return null;
    }
}
