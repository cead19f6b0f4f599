/*
 * Stores an R_ISO result in one field of a ProtKindTNS row, chosen by the text of the Type_Riso
 * parameter. Other result names leave the row with only type_id set.
 */
using Ion.Sdk.Idi;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using System;
using System.Threading.Tasks;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapRiso
    {
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            mv.type_id = ((int)ProtKind.ProtKindTNS);
            // The value is cleaned before the name check but used only for R_ISO.
            var value = ElsalixHelper.GetCleanValue(mr.Value);
            if (mr?.Info?.Name == "R_ISO")
            {
                var type = ms?.Parameters?.Get("Type_Riso")?.Value?.GetText();
                // When Type_Riso is missing or empty, the value falls back to value1.
                if (!String.IsNullOrEmpty(type))
                {
                    // Generic and phase-specific names share a field: L/PE and L1/PE both go to
                    // value4, L/N and L1/N to value7, and L/L and L1/L2 to value1. An unlisted
                    // type stores nothing.
                    if (type.Equals("L/PE"))
                        mv.value4 = value;
                    else if (type.Equals("L/N"))
                        mv.value7 = value;
                    else if (type.Equals("N/PE"))
                        mv.value10 = value;
                    else if (type.Equals("L/L"))
                        mv.value1 = value;
                    else if (type.Equals("L1/L2"))
                        mv.value1 = value;
                    else if (type.Equals("L1/L3"))
                        mv.value3 = value;
                    else if (type.Equals("L2/L3"))
                        mv.value2 = value;
                    else if (type.Equals("L1/N"))
                        mv.value7 = value;
                    else if (type.Equals("L2/N"))
                        mv.value8 = value;
                    else if (type.Equals("L3/N"))
                        mv.value9 = value;
                    else if (type.Equals("L1/PE"))
                        mv.value4 = value;
                    else if (type.Equals("L2/PE"))
                        mv.value5 = value;
                    else if (type.Equals("L3/PE"))
                        mv.value6 = value;
                }
                else
                    mv.value1 = value;
            }
            return mv;
        }
    }
}
