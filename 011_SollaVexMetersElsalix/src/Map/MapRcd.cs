/*
 * Turns one RCD measurement result into a protocol row. Trip-time results (tIdN_… and t_dN) and
 * trip-current results (Id, Id_P, Id_M) fill the same fields of mv, differing in value2, value3
 * and vinteger1; any other result name yields null. Map reads the device parameters and derives a
 * phase from the result name when none is given. It then calls GetCircuitString for the row label
 * and ElsalixRcdToProtonRcdType for the numeric RCD type code.
 */
using Ion.Sdk.Idi;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapRcd
    {
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            // Result names handled as trip-time tests; the x1/x2/x5/x_0_p_5 part sets the current
            // multiple, and the _P/_M suffix picks (+) or (-) in the label.
            var tIdN = new List<String> { "tIdN_x1_P", "tIdN_x1_M", "tIdN_x2_P", "tIdN_x2_M", "tIdN_x5_P", "tIdN_x5_M", "tIdN_x_0_p_5_P", "tIdN_x_0_p_5_M", "t_dN" };
            mv.type_id = ((int)ProtKind.ProtKindRCD);
            // The cleaned measured number goes to value3 for a trip time and to value2 for a trip
            // current.
            var value = ElsalixHelper.GetCleanValue(mr.Value);
            
            var type_RCD = ElsalixHelper.GetParameterValue(ms.Parameters, "type_RCD");
            var I_dN = ElsalixHelper.GetParameterValue(ms.Parameters, "I_dN");
            var x_IdN = ElsalixHelper.GetCleanTextValue(I_dN);
            var RCD_Selectivity = ElsalixHelper.GetParameterValue(ms.Parameters, "RCD_Selectivity");
            var Phase = ElsalixHelper.GetParameterValue(ms.Parameters, "Phase");
            var x_xIdN = ElsalixHelper.GetCleanTextValue((ElsalixHelper.GetParameterValue(ms.Parameters, "x_IdN")));

            // Without a Phase parameter, the polarity comes from the result name's suffix, and a
            // name with neither suffix is used as it stands.
            if (String.IsNullOrEmpty(Phase))
            {
                if (mr?.Info?.Name?.EndsWith("_P") == true)
                    Phase = "(+)";
                else if (mr?.Info?.Name?.EndsWith("_M") == true)
                    Phase = "(-)";
                else
                    Phase = mr.Info.Name;
            }

            if (tIdN.Contains(mr.Info.Name))
            {
                mv.circuit = GetCircuitString(mv.circuit, mr?.Info?.Name, x_xIdN, Phase);
                mv.string1 = string.Format("RCD {0}", I_dN);
                mv.string2 = "Tak";
                mv.value8 = ElsalixRcdToProtonRcdType(type_RCD, RCD_Selectivity);
                mv.value1 = x_IdN;
                mv.value3 = value;
                // value2 holds the test current, found as the name's multiple times the rated
                // current: x_IdN 30 with tIdN_x2_M gives 60, and tIdN_x_0_p_5_P gives 15. For t_dN
                // the multiple comes from the x_IdN parameter instead.
                if (mr?.Info?.Name?.Equals("tIdN_x_0_p_5_P") == true || mr?.Info?.Name?.Equals("tIdN_x_0_p_5_M") == true)
                    mv.value2 = 0.5 * x_IdN;
                else if (mr?.Info?.Name?.Equals("tIdN_x1_P") == true || mr?.Info?.Name?.Equals("tIdN_x1_M") == true)
                    mv.value2 = 1.0 * x_IdN;
                else if (mr?.Info?.Name?.Equals("tIdN_x2_P") == true || mr?.Info?.Name?.Equals("tIdN_x2_M") == true)
                    mv.value2 = 2.0 * x_IdN;
                else if (mr?.Info?.Name?.Equals("tIdN_x5_P") == true || mr?.Info?.Name?.Equals("tIdN_x5_M") == true)
                    mv.value2 = 5.0 * x_IdN;
                else if (mr?.Info?.Name?.Equals("t_dN") == true)
                    mv.value2 = x_IdN * x_xIdN;
                // vinteger1 tells the two row kinds apart: 0 for a trip time, 1 for a trip
                // current.
                mv.vinteger1 = 0;
            }
            else if (mr?.Info?.Name == "Id_P" || mr?.Info?.Name == "Id_M" || mr?.Info?.Name == "Id")
            {
                mv.circuit = GetCircuitString(mv.circuit, mr?.Info?.Name, x_xIdN, Phase);
                mv.string1 = string.Format("RCD {0}", I_dN);
                mv.string2 = "Tak";
                mv.value8 = ElsalixRcdToProtonRcdType(type_RCD, RCD_Selectivity);
                mv.value1 = x_IdN;
                mv.value2 = value;
                mv.vinteger1 = 1;
            }
            else
                mv = null;

            return mv;
        }

        /// <summary>
        /// Builds the label from a localized time or current prefix, the current multiple and the
        /// polarity. For t_dN the multiple is the x_IdN argument and the sign is always (-). The Id
        /// labels carry no multiple.
        /// </summary>
        private static string GetCircuitString(string circuit, string name, double? x_IdN, string phase)
        {
            var circuit_string = circuit;

            if (name == "tIdN_x_0_p_5_P")
                circuit_string = string.Format("{0} 0.5xIn (+)", Resources.string_prots_rcd_meas_time);
            else if (name == "tIdN_x_0_p_5_M")
                circuit_string = string.Format("{0} 0.5xIn (-)", Resources.string_prots_rcd_meas_time);
            else if (name == "tIdN_x1_P")
                circuit_string = string.Format("{0} 1xIn (+)", Resources.string_prots_rcd_meas_time);
            else if (name == "tIdN_x1_M")
                circuit_string = string.Format("{0} 1xIn (-)", Resources.string_prots_rcd_meas_time);
            else if (name == "tIdN_x2_P")
                circuit_string = string.Format("{0} 2xIn (+)", Resources.string_prots_rcd_meas_time);
            else if (name == "tIdN_x2_M")
                circuit_string = string.Format("{0} 2xIn (-)", Resources.string_prots_rcd_meas_time);
            else if (name == "tIdN_x5_P")
                circuit_string = string.Format("{0} 5xIn (+)", Resources.string_prots_rcd_meas_time);
            else if (name == "tIdN_x5_M")
                circuit_string = string.Format("{0} 5xIn (-)", Resources.string_prots_rcd_meas_time);
            else if (name == "t_dN")
                circuit_string = string.Format("{0} {1}xIn (-)", Resources.string_prots_rcd_meas_time, x_IdN);
            else if (name == "Id_P")
                circuit_string = string.Format("{0} (+)", Resources.string_prots_rcd_meas_current);
            else if (name == "Id_M")
                circuit_string = string.Format("{0} (-)", Resources.string_prots_rcd_meas_current);
            else if (name == "Id")
                circuit_string = string.Format("{0}", Resources.string_prots_rcd_meas_current);

            // A non-empty incoming circuit stays in front: "L1" with tIdN_x1_P gives "L1", then
            // the time text, then "1xIn (+)".
            if (!String.IsNullOrEmpty(circuit))
                circuit_string = string.Format("{0} {1}", circuit, circuit_string);

            return circuit_string;
        }

        //    0=AC
        //    1=A
        //    2=B
        //    3=B+
        //    4=F
        //    5=EV RCD
        //    6=Miniature RCD
        //    7=Uniwersalny
        //    8=AC S
        //    9=A S
        //    10=B S
        //    11=F S
        private static double ElsalixRcdToProtonRcdType(string type_RCD, string RCD_Selectivity)
        {
            // Both strings are compared exactly. Any type not listed, including B+ and null, keeps
            // 0, the same code as AC. Only AC, A, F and B have a separate S code, while EV RCD and
            // MI RCD ignore selectivity.
            double ret = 0.0;

            if (type_RCD == "AC")
                ret = RCD_Selectivity == "S" ? 8 : 0;
            else if (type_RCD == "A")
                ret = RCD_Selectivity == "S" ? 9 : 1;
            else if (type_RCD == "F")
                ret = RCD_Selectivity == "S" ? 11 : 4;
            else if (type_RCD == "B")
                ret = RCD_Selectivity == "S" ? 10 : 2;
            else if (type_RCD == "EV RCD")
                ret = 5;
            else if (type_RCD == "MI RCD")
                ret = 6;

            return ret;
        }
    }
}
