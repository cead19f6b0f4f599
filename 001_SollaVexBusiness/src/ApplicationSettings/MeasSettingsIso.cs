/*
 * Options for the Iso measurement group: a nullable IZORwValue, an automatic-units switch, Rand
 * base, percent, decimal-count and first-column settings, and a maximum print value. Display Order
 * 1 to 7 sets their sequence.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SollaVex.Language;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public class MeasSettingsIso
{
    /// <summary>
    /// A new instance starts with IZORwValue 1.0, Rand base 100 and percent 30, zero Rand decimals,
    /// and MaxPrintValue 0.
    /// </summary>
    public MeasSettingsIso()
    {
        IZORwValue = 1.0;
        RandValueBase = 100;
        RandFirstColumnBase = false;
        RandValuePercent = 30;
        RandValueDecimals = 0;
        UnitsAuto = true;
        MaxPrintValue = 0;
    }

    [Display(Order = 1)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_riso_rw))]
    public double? IZORwValue { get; set; }

    [Display(Order = 2)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_riso_unit_auto))]
    public bool UnitsAuto { get; set; }

    [Display(Order = 3)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_riso_base))]
    public double RandValueBase { get; set; }

    [Display(Order = 4)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_riso_fircolumn_base))]
    public bool RandFirstColumnBase { get; set; }

    [Display(Order = 5)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_riso_percent))]
    public double RandValuePercent { get; set; }

    [Display(Order = 6)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_riso_rand_decimals))]
    public int RandValueDecimals { get; set; }

    [Display(Order = 7)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_meassettings_riso_max_printvalue))]
    public int MaxPrintValue { get; set; }

    public override string ToString()
    {
        return null;
    }
}
