/*
 * Common measurement options: the texts shown for positive and negative results, plus
 * symbol-column visibility, column widths and grid row height. Assigning either result text also
 * writes it to a static field on CalculateValue, so whichever instance set it last decides the
 * text used there.
 */
using SollaVex.Business.Core;
using SollaVex.Language;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public class MeasCommonSettings
{
    [Browsable(false)]
    private string _resultYes;

    [Browsable(false)]
    private string _resultNo;

    /// <summary>
    /// Result texts default to the localized resources active at construction time; a later XML
    /// load overwrites them through the setters.
    /// </summary>
    public MeasCommonSettings()
    {
        ResultYes = Resources.string_common_result_yes;
        ResultNo = Resources.string_common_result_no;

        SymbolColumnVisible = true;
        SymbolColumnWidth = 1.5;
        ResultColumnWidth = 1.5;
        RowHeight = 28;
    }

    [Display(Order = 1)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_result_yes))]
    public string ResultYes
    {
        get
        {
            return _resultYes;
        }

        set
        {
            // Every assignment also updates CalculateValue.ResultYes, including assignments made
            // by XmlSerializer while loading a file.
            _resultYes = value;
            CalculateValue.ResultYes = value;
        }
    }

    [Display(Order = 2)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_result_no))]
    public string ResultNo
    {
        get
        {
            return _resultNo;
        }

        set
        {
            // Same write-through as ResultYes, here into CalculateValue.ResultNo.
            _resultNo = value;
            CalculateValue.ResultNo = value;
        }
    }

    [Display(Order = 3)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_symbol_show))]
    public bool SymbolColumnVisible { get; set; }

    [Display(Order = 4)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_symbol_width))]
    public double SymbolColumnWidth { get; set; }

    [Display(Order = 5)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_result_width))]
    public double ResultColumnWidth { get; set; }

    [Display(Order = 6)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_grid_row_height))]
    public int RowHeight { get; set; }

    public override string ToString()
    {
        return null;
    }
}
