/*
 * Maps one loop-impedance or insulation-monitor measurement result onto an m_values record, then
 * runs CalculateValue.Calculate on it and returns the same instance. The Z, ZLPE_Auto and ZLN_Auto
 * results pick a protocol kind and value slot from the measurement name and line type, extend the
 * circuit label and copy fuse data. IMD_I1 and IMD_R1 results only set value8 or value9. The
 * record is changed in place, so one instance passed across several results keeps fields from
 * earlier calls.
 */
using Ion.Sdk.Ddr;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Meters.Elsalix.Map;
using System;
using System.Threading.Tasks;
using IonSdk = Ion.Sdk;

namespace SollaVex.Meters.Elsalix
{
    public static class MapSwz
    {
        public static async Task<m_values> Map(IonSdk.Idi.Measurement ms, IonSdk.Idi.MeasurementResult mr, m_values mv)
        {
            if (mr?.Info?.Name == "Z" ||
                mr?.Info?.Name == "ZLPE_Auto" ||
                mr?.Info?.Name == "ZLN_Auto")
            {
                var valueZ = (mr?.Value).GetCleanValue();
                double? valueIs = null;

                var fuseZt = (ms?.Parameters).GetParameterValueDouble("Fuse_t");
                var fuseIr = (ms?.Parameters).GetParameterValueDouble("Fuse_Ir");
                var PSCfactor = (ms?.Parameters).GetParameterValueDouble("Isc_factor");
                var zs = (ms?.Parameters).GetParameterValue("Protection_Zs");
                var fuseType = (ms?.Parameters).GetParameterValue("FuseType");
                var zLoop = (ms?.Parameters).GetParameterValue("Zloop_Test");
                var Uc_p = (ms?.Parameters).GetParameterValue("Uc_p");
                var I_test = (ms?.Parameters).GetParameterValue("I_test");
                var circuit_phase = (ms?.Parameters).GetParameterValue("Phase_Z_auto");
                var Z_LineType = (ms?.Parameters).GetParameterValue("Zline_test");

                valueIs = (ms?.Limits).GetLimitValue("Fuse_Ia").GetCleanTextValue();

                string circuitName = mr?.Info?.Name;
                // The label joins any existing circuit text, the result name and the phase. For
                // example, circuit "C1", name "Z" and phase "L1" give "C1 Z L1". Each call appends
                // to mv.circuit again.
                if (!string.IsNullOrEmpty(mv.circuit)) { circuitName = $"{mv.circuit} {circuitName}"; }
                if (!string.IsNullOrEmpty(circuit_phase) && circuit_phase != "-") { circuitName = $"{circuitName} {circuit_phase}"; }
                mv.circuit = circuitName;

                if (ms?.Info?.Name == "Z_LINE_INST")
                {
                    // Only these three line-to-line pairs use the SWZL kind, with slots value7,
                    // value8 or value9. Any other Zline_test value, including null, falls back to
                    // SWZ with value3.
                    if (Z_LineType == "L1/L2" || Z_LineType == "L1/L3" || Z_LineType == "L2/L3")
                    {
                        mv.type_id = (int)ProtKind.ProtKindSWZL;
                        if (Z_LineType == "L1/L2")
                        {
                            mv.value7 = valueZ;
                        } else if (Z_LineType == "L1/L3")
                        {
                            mv.value8 = valueZ;
                        } else
                        {
                            mv.value9 = valueZ;
                        }
                    } else
                    {
                        mv.type_id = (int)ProtKind.ProtKindSWZ;
                        mv.value3 = valueZ;
                    }
                } else
                {
                    mv.type_id = (int)ProtKind.ProtKindSWZ;
                    mv.value3 = valueZ;
                }

                // Fuse fields are written only when a fuse type is set and both the time and the
                // rated current are above zero. Otherwise string1, value1, value2 and value6 keep
                // their earlier contents.
                if (!string.IsNullOrEmpty(fuseType) && fuseZt > 0 && fuseIr > 0)
                {
                    mv.string1 = $"Typ {fuseType}";
                    mv.ref1 = null;
                    mv.value1 = (double?)fuseIr;
                    mv.value2 = valueIs;
                    mv.value6 = (double?)fuseZt;
                }
            } else if(mr?.Info?.Name == "IMD_I1")
            {
                var value = (mr?.Value).GetCleanValue();
                mv.value8 = value;
            } else if (mr?.Info?.Name == "IMD_R1")
            {
                var value = (mr?.Value).GetCleanValue();
                // A reading shown in kOhm is scaled to ohms, so 2.5 becomes 2500.
                if (mr?.Value?.GetText()?.Contains("kOhm") == true) { value = value * 1000; }
                mv.value9 = value;
            }

            // This runs for every result, including names that match no branch above.
            CalculateValue.Calculate(mv);

            return mv;
        }
    }
}
