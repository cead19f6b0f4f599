/*
 * Holds two circuit options, defaulting to appending without asking. Display Order and
 * LocalizeDisplayName set where each appears and the localized label it shows.
 */
using SollaVex.Language;
using System;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.ApplicationSettings;

[Serializable]
public class CircuitsSettings
{
    public CircuitsSettings()
    {
        AppendCircuit = true;
        AppendCircuitAsk = false;
    }

    [Display(Order = 1)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_circuits_add))]
    public bool AppendCircuit { get; set; }

    [Display(Order = 2)]
    [LocalizeDisplayName(typeof(Resources), nameof(Resources.string_options_circuits_ask))]
    public bool AppendCircuitAsk { get; set; }

    public override string ToString()
    {
        return null;
    }
}
