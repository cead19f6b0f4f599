/*
 * Fills a ProtKindODBRCD row from a Uc or Rl result. Uc sets value5 and a label built from the
 * Type_RCD and I_dN parameters. Rl sets value7 plus a fixed 10 in value4. Both set result to
 * "Tak".
 */
using Ion.Sdk.Idi;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapRcdUc
    {
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            var delimit = new List<String> { "Uc", "Rl" };
            mv.type_id = ((int)ProtKind.ProtKindODBRCD);
            // The value is read through null-conditional access, so a null mr still reaches the
            // name check below.
            var value = ElsalixHelper.GetCleanValue(mr?.Value);
            if (delimit.Contains(mr?.Info?.Name))
            {
                if (mr?.Info?.Name?.Equals("Uc") == true)
                {
                    mv.value5 = value;
                    mv.result = "Tak";
                   
                    var circuit = string.Format("{0} {1}",
                        ElsalixHelper.GetParameterValue(ms?.Parameters, "Type_RCD"),
                        ElsalixHelper.GetParameterValue(ms?.Parameters, "I_dN"));
                    mv.string1 = circuit;
                }
                else if (mr?.Info?.Name?.Equals("Rl") == true)
                {
                    mv.value7 = value;
                    mv.value4 = 10;
                    mv.result = "Tak";
                }
            }
            // Any other result name returns mv with only type_id changed, not null as MapRcd does.
            return mv;
        }
    }
}
