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

            // Dereferences mr and mr.Info before the name check, so a null result throws here
            // despite the null-conditional checks below.
            double? value = ElsalixHelper.GetCleanValue(mr.Value);
            if (mrs.Contains(mr.Info.Name))
            {
                if (mr?.Info?.Name?.Equals("THDU") ?? false)
                {
                    mv.value1 = value;
                    mv.string2 = "<=";
                    // Both harmonic records carry a fixed limit of at most 5 %, yet the pass flag
                    // is always "Tak" regardless of the value.
                    mv.value2 = 5;
                    mv.circuit = "Zawartość harmonicznych w napięciu";
                    mv.string1 = "%";
                    mv.result = "Tak";
                }
                else
                if (mr?.Info?.Name?.Equals("THDI") ?? false)
                {
                    mv.value1 = value;
                    mv.string2 = "<=";
                    mv.value2 = 5;
                    mv.circuit = "Zawartość harmonicznych w prądzie";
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
