/*
 * Maps one power-analysis result onto the shared record as type 22. Results named P, S, Q, PF or
 * THDU get the cleaned value, a circuit label, a unit and a fixed result flag. Any other name
 * returns null, so the caller can drop that result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ion.Sdk.Idi;
using Ion.Sdk.Ddr;
using SDK=Ion.Sdk;
using SollaVex.Business.Domain;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapPower
    {
        public static async Task<m_values?> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            var mrs = new List<string> { "P", "S", "Q", "PF", "THDU" };
            mv.type_id = 22;

            // The value is cleaned before the name is checked. Both mr and mr.Info must be
            // non-null here, because Info.Name is read without a null check.
            double? value = ElsalixHelper.GetCleanValue(mr.Value);
            if (mrs?.Contains(mr.Info.Name) ?? false)
            {
                if (mr?.Info?.Name?.Equals("P") ?? false)
                {
                    mv.value1 = value;
                    // The unit comes from the raw text. A prefixed unit is searched for first and
                    // the base unit is the fallback; for example, "12.5 kW" gives kW and "300 W"
                    // gives W. Contains is case-sensitive, so "kw" would fall through to W.
                    if (mr?.Value?.GetText(null).Contains("MW") ?? false)
                        mv.string1 = "MW";
                    else
                    if (mr?.Value?.GetText(null).Contains("kW") ?? false)
                        mv.string1 = "kW";
                    else
                        mv.string1 = "W";
                    
                    mv.circuit = "Moc czynna P";
                    mv.result = "Tak";
                }
                else
                if (mr?.Info?.Name?.Equals("S") ?? false)
                {
                    mv.value1 = value;
                    mv.circuit = "Moc pozorana S";
                    // "MVA" is only tested in the S branch, so a reactive "MVAr" text never
                    // reaches it.
                    if (mr?.Value?.GetText(null).Contains("MVA") ?? false)
                        mv.string1 = "MVA";
                    else
                    if (mr?.Value?.GetText(null).Contains("kVA") ?? false)
                        mv.string1 = "kVA";
                    else
                        mv.string1 = "VA";
                    mv.result = "Tak";
                }
                else
                if (mr?.Info?.Name?.Equals("Q") ?? false)
                {
                    mv.value1 = value;
                    mv.circuit = "Moc bierna Q";
                    // The MVAr test runs before the kVAr test, and any text with neither gives the
                    // base unit VAr.
                    if (mr?.Value?.GetText(null).Contains("MVAr") ?? false)
                        mv.string1 = "MVAr";
                    else
                    if (mr?.Value?.GetText(null).Contains("kVAr") ?? false)
                        mv.string1 = "kVAr";
                    else
                        mv.string1 = "VAr";
                    mv.result = "Tak";
                }
                else
                if (mr?.Info?.Name?.Equals("PF") ?? false)
                {
                    mv.value1 = value;
                    mv.circuit = "Współczynnik mocy PF";
                    // The power factor has no unit, so a dash fills the unit field.
                    mv.string1 = "-";
                    mv.result = "Tak";
                }
                else
                if (mr?.Info?.Name?.Equals("THDU") ?? false)
                {
                    mv.value1 = value;
                    // Unlike the harmonics mapper, this branch stores no limit and always sets the
                    // same result flag.
                    mv.circuit = "Zawartość harmonicznych w napięciu THDU";
                    mv.string1 = "%";
                    mv.result = "Tak";
                }
            }
            else
            {
                mv = null;
                return mv;
            }
            return mv;
        }
    }
}
