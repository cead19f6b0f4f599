/*
 * Six static mappers each copy one measured result into the caller's m_values record, setting a
 * type_id and putting the cleaned number into a valueN slot picked by the result's name. Numbers
 * go through ElsalixHelper.GetCleanValue, and limit texts go through GetLimitValue and then
 * GetCleanTextValue. Callers pass mv in and should use the returned reference: MapRisoAll and
 * MapVoltage return null for names outside their lists, while MapSntrru and MapUziom return mv
 * unchanged for names they do not handle. No method awaits anything, so each one runs
 * synchronously and returns a completed task.
 */
using Ion.Sdk.Idi;
using SollaVex.Business.Domain;
using SollaVex.Language;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapRisoAll
    {
        /// <summary>
        /// type_id 3 is written to the caller's object before the name check, so a rejected result
        /// still changes the record's type_id before null is returned. A null mv throws at the
        /// assignment.
        /// </summary>
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            // Modelowanie wyniku
            int type_id = 3;
            mv.type_id = type_id;

            // A null mr passes null here, and the name check below then sends it to the null
            // branch.
            double? value = ElsalixHelper.GetCleanValue(mr?.Value);
            List<string> availables = new()
            {
                "Rln",
                "Rlpe",
                "Rnpe",
            };
            // A null name is not in the list, so Contains returns false and the record is dropped.
            if (availables.Contains(mr?.Info?.Name))
            {
                switch (mr?.Info?.Name)
                {
                    // Each name fills its own slot: Rln goes to value7, Rlpe to value4 and Rnpe to
                    // value10. Calling once per name with the same mv therefore collects all three
                    // into one record.
                    case "Rln":
                        mv.value7 = value;
                        break;
                    case "Rlpe":
                        mv.value4 = value;
                        break;
                    case "Rnpe":
                        mv.value10 = value;
                        break;
                }
            }
            else
            {
                // This only clears the local reference; the caller's object keeps type_id 3.
                mv = null;
            }

            return mv;
        }
    }

    public static class MapPochr
    {
        /// <summary>
        /// mr.Value below is read without a null check, so mr must not be null. Every call sets
        /// type_id 11 and value4.
        /// </summary>
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            // Modelowanie wyniku
            int type_id = 11;
            mv.type_id = type_id;

            // Pobranie podstawowych danych
            double? value = ElsalixHelper.GetCleanValue(mr.Value);

            mv.value4 = value;

            // Pobranie wybranego zmiennego parametru
            string parameter = ElsalixHelper.GetParameterValue(ms?.Parameters, "Bonding_type");
            // Only the Rpe and Local bonding types set string3. Any other or missing parameter
            // leaves string3 as it arrived.
            if (parameter == "Rpe")
            {
                mv.string3 = "Przewód ochronny";
            }
            else if (parameter == "Local")
            {
                mv.string3 = "Połączenie wyrównawcze";
            }

            // Pobranie wprowadzonych limitów
            if (ms?.HasLimits == true)
            {
                // The limit is read only when HasLimits is true. Otherwise value5 keeps its
                // earlier content.
                string limit = ElsalixHelper.GetLimitValue(ms?.Limits, "Limit_Rlow");
                mv.value5 = ElsalixHelper.GetCleanTextValue(limit);
            }

            return mv;
        }
    }

    public static class MapRo
    {
        /// <summary>
        /// Every call sets type_id 28 and stores the reading in value1. value2 gets the Limit_Ro
        /// limit only when limits are present.
        /// </summary>
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            // Modelowanie wyniku
            int type_id = 28;
            mv.type_id = type_id;

            // Pobranie podstawowych danych
            double? value = ElsalixHelper.GetCleanValue(mr?.Value);

            mv.value1 = value;

            // Pobranie wprowadzonych limitów
            if (ms?.HasLimits == true)
            {
                string limit = ElsalixHelper.GetLimitValue(ms?.Limits, "Limit_Ro");
                mv.value2 = ElsalixHelper.GetCleanTextValue(limit);
            }

            return mv;
        }
    }

    public static class MapSntrru
    {
        /// <summary>
        /// No type_id is set, so the record keeps whatever type_id it arrived with. Unmatched names
        /// return mv untouched.
        /// </summary>
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            // The RH names store the reading as is into value3, value4 and value5. The RX names
            // use the same three slots, so a later RX call for the same phase overwrites the RH
            // value.
            if (mr?.Info?.Name == "RHA_DTA")
            {
                double? value = ElsalixHelper.GetCleanValue(mr?.Value);
                mv.value3 = value;
            }
            else if (mr?.Info?.Name == "RHB_DTA")
            {
                double? value = ElsalixHelper.GetCleanValue(mr?.Value);
                mv.value4 = value;
            }
            else if (mr?.Info?.Name == "RHC_DTA")
            {
                double? value = ElsalixHelper.GetCleanValue(mr?.Value);
                mv.value5 = value;
            } 
            else if (mr?.Info?.Name == "RXA_DTA")
            {
                double? value = ElsalixHelper.GetCleanValue(mr?.Value);
                // The RX readings are divided by 1000, so 2500 becomes 2.5. A null reading stays
                // null through the lifted division.
                mv.value3 = value / 1000; 
            }
            else if (mr?.Info?.Name == "RXB_DTA")
            {
                double? value = ElsalixHelper.GetCleanValue(mr?.Value);
                mv.value4 = value / 1000;
            }
            else if (mr?.Info?.Name == "RXC_DTA")
            {
                double? value = ElsalixHelper.GetCleanValue(mr?.Value);
                mv.value5 = value / 1000;
            }

            return mv;
        }
    }

    public static class MapUziom
    {
        /// <summary>
        /// Only a result named Re changes the record. Any other name returns mv as it came in, not
        /// null.
        /// </summary>
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            // Tylko poprawny rodzaj pomiaru
            if (mr?.Info?.Name == "Re")
            {
                // Pobranie podstawowych danych
                double? value = ElsalixHelper.GetCleanValue(mr?.Value);

                // Pobranie wprowadzonych limitów
                string limit = ElsalixHelper.GetLimitValue(ms?.Limits, "Limit_Rearth");
                // Unlike the other mappers, the limit is looked up without checking HasLimits
                // first.
                double? limitValue = ElsalixHelper.GetCleanTextValue(limit);

                // Modelowanie wyniku
                int type_id = 14;
                mv.type_id = type_id;
                mv.value1 = value;
                // A lifted comparison with null is false, so a missing, zero or negative limit
                // leaves value4 unchanged.
                if (limitValue > 0)
                {
                    mv.value4 = limitValue;
                }
            }

            return mv;
        }
    }

    public static class MapVoltage
    {
        /// <summary>
        /// type_id 22 is set before the name check, as in MapRisoAll, so a rejected name still
        /// alters the caller's record before null is returned.
        /// </summary>
        public static async Task<m_values> Map(Measurement ms, MeasurementResult mr, m_values mv)
        {
            // Modelowanie wyniku
            int type_id = 22;
            mv.type_id = type_id;

            // Pobranie podstawowych danych
            double? value = ElsalixHelper.GetCleanValue(mr?.Value);
            List<string> availables = new()
            {
                "Uln",
                "Ulpe",
                "Unpe",
                "Freq_V",
                "Rot_F",
                "U12",
                "U13",
                "U23",
                "U12_IT",
                "U1pe_IT",
                "U2pe_IT"
            };
            // The list holds eleven names, and anything else ends in the null branch.
            if (availables.Contains(mr?.Info?.Name))
            {
                // Each case fills the same four fields: value1, circuit, string1 and result. Only
                // the circuit text differs between cases.
                switch (mr?.Info?.Name)
                {
                    case "Uln":
                        mv.value1 = value;
                        // The circuit text is the voltage label followed by the raw name, for
                        // example the label plus " U12".
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "Ulpe":
                        mv.value1 = value;
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "Unpe":
                        mv.value1 = value;
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "U12":
                        mv.value1 = value;
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "U13":
                        mv.value1 = value;
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "U23":
                        mv.value1 = value;
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "U12_IT":
                        mv.value1 = value;
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "U1pe_IT":
                        mv.value1 = value;
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "U2pe_IT":
                        mv.value1 = value;
                        mv.circuit = $"{Resources.string_elsalix_common_voltage} {mr?.Info?.Name}";
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    case "Freq_V":
                        mv.value1 = value;
                        // Frequency uses its own label with no name appended.
                        mv.circuit = Resources.string_elsalix_common_frequency;
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                    // Rot_F is in the accepted list but has no case of its own, so it lands here.
                    // Its circuit is the bare name "Rot_F".
                    default:
                        mv.value1 = value;
                        mv.circuit = mr?.Info?.Name;
                        mv.string1 = mr?.Info?.Unit?.DisplayValue;
                        mv.result = Resources.string_common_result_yes;
                        break;
                }
            }
            else
            {
                // Like MapRisoAll, this only clears the local reference and returns null to the
                // caller.
                mv = null;
            }

            return mv;
        }
    }
}
