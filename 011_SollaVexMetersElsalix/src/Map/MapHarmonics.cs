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
    /// <summary>
    /// Maps only THDU and THDI; any other name yields null so the reading is skipped.
    /// </summary>
    public static class MapHarmonics
    {
        public static async Task<m_values?> Map(Measurement ms, MeasurementResult? mr, m_values mv)
        {
            var mrs = new List<string>();
            mrs.Add("THDU");
            mrs.Add("THDI");
            mv.type_id = 22;

            // A null result or one without info is skipped before mr and mr.Info are dereferenced.
            if (mr?.Info == null)
                return null;
            double? value = ElsalixHelper.GetCleanValue(mr.Value);
            if (mrs.Contains(mr.Info.Name))
            {
                if (mr?.Info?.Name?.Equals("THDU") ?? false)
                {
                    mv.value1 = value;
                    mv.string2 = "<=";
                    // Both harmonic records carry a fixed limit of at most 5 %, and the pass flag
                    // reflects whether the value stays within it.
                    mv.value2 = 5;
                    mv.circuit = "Zawartość harmonicznych w napięciu";
                    mv.string1 = "%";
                    mv.result = value > 5 ? "Nie" : "Tak";
                }
                else
                if (mr?.Info?.Name?.Equals("THDI") ?? false)
                {
                    mv.value1 = value;
                    mv.string2 = "<=";
                    mv.value2 = 5;
                    mv.circuit = "Zawartość harmonicznych w prądzie";
                    mv.string1 = "%";
                    mv.result = value > 5 ? "Nie" : "Tak";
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
