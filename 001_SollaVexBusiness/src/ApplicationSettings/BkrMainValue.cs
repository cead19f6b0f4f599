/*
 * Selects one of three Bkr values, each with a localized description; implicit values run 0 to 2
 * in declaration order.
 */
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public enum BkrMainValue
{
    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_meas_bkr_p))]
    BkrP,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_meas_bkr_c))]
    BkrC,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_meas_bkr_q))]
    BkrQ
}
