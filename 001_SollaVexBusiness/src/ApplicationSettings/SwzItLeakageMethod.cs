/*
 * Two choices, Ud_R and Uf_55k, each with a localized description and stored as 0 and 1 in
 * declaration order.
 */
using SollaVex.Language;
using System;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public enum SwzItLeakageMethod
{
    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_meas_swz_ud_r))]
    Ud_R,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_meas_swz_uf_55k))]
    Uf_55k
}
