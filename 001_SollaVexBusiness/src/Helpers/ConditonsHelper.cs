/*
 * Decides which measurement conditions apply to a protocol and turns them into text.
 * ConditionIsUsed answers whether one condition field is relevant for a protocol kind, and for two
 * fields also for a network type. GetStandardCondition looks at the kinds found under the first
 * measurement struct of a prot and collects the matching ConditionType values. It then prints one
 * line per distinct type in a fixed order, reading each value from the prot itself. Both methods
 * keep no state and share only the ProtKind, NetKindType and ConditionType enumerations.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Business.Helpers
{
    public static class ConditonsHelper
    {
        /// <summary>
        /// Returns true only when fieldName is one of the listed names and kind is in that name's
        /// set; any other name, including one that differs only in letter case, gives false.
        /// netKindType matters only for earth_kr and itneutral, and its default of TNS makes both
        /// false for SWZ unless a type is passed. For example, ConditionIsUsed("earth_kr",
        /// ProtKind.ProtKindSWZ) is false, while adding NetKindType.TT makes it true.
        /// </summary>
        public static bool ConditionIsUsed(string fieldName, ProtKind kind, NetKindType netKindType = NetKindType.TNS)
        {
            bool conditionIsUsed = false;

            if (fieldName == "net_id")
            {
                if (kind == ProtKind.ProtKindTNC || kind == ProtKind.ProtKindTNS || kind == ProtKind.ProtKindSWZ || kind == ProtKind.ProtKindRIURZ || kind == ProtKind.ProtKindRiZWARTE || kind == ProtKind.ProtKindODBRCD)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "voltage_uo")
            {
                if (kind == ProtKind.ProtKindSWZ || kind == ProtKind.ProtKindODBRCD)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "voltage_uff")
            {
                if (kind == ProtKind.ProtKindSWZL)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "voltage_ul")
            {
                if (kind == ProtKind.ProtKindSWZ)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "wspwk")
            {
                if (kind == ProtKind.ProtKindSWZ || kind == ProtKind.ProtKindSWZL)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "earth_kr")
            {
                // ODGR needs the earthing factor in any network; SWZ and ODBRCD need it only in a
                // TT network.
                if ((kind == ProtKind.ProtKindSWZ && netKindType == NetKindType.TT)
                      || (kind == ProtKind.ProtKindODBRCD && netKindType == NetKindType.TT)
                      || kind == ProtKind.ProtKindODGR)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "meas_temp")
            {
                if (kind == ProtKind.ProtKindTNC || kind == ProtKind.ProtKindTNS || kind == ProtKind.ProtKindRiZWARTE || kind == ProtKind.ProtKindKABLE || kind == ProtKind.ProtKindFELV || kind == ProtKind.ProtKindSNTRRI || kind == ProtKind.ProtKindTRRI || kind == ProtKind.ProtKindRiPODLOG)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "voltage_prob")
            {
                if (kind == ProtKind.ProtKindTNC || kind == ProtKind.ProtKindTNS || kind == ProtKind.ProtKindRIURZ || kind == ProtKind.ProtKindRiZWARTE || kind == ProtKind.ProtKindRiPODLOG)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "voltage_probkable")
            {
                if (kind == ProtKind.ProtKindKABLE || kind == ProtKind.ProtKindFELV || kind == ProtKind.ProtKindSNTRRI || kind == ProtKind.ProtKindTRRI)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "kableFELV")
            {
                if (kind == ProtKind.ProtKindKABLE)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "kableLcalc")
            {
                if (kind == ProtKind.ProtKindKABLE)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "kableTcalc")
            {
                if (kind == ProtKind.ProtKindKABLE)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "meas_weather_id")
            {
                if (kind == ProtKind.ProtKindODGR)
                {
                    conditionIsUsed = true;
                }
            }
            else if (fieldName == "itneutral")
            {
                if (kind == ProtKind.ProtKindSWZ && netKindType == NetKindType.IT)
                {
                    conditionIsUsed = true;
                }

            }
            else if (fieldName == "condition")
            {
                // The general condition field covers more kinds than any single value field above;
                // KABLE and FELV are not among them.
                if (kind == ProtKind.ProtKindTNC || kind == ProtKind.ProtKindTNS || kind == ProtKind.ProtKindSWZ || kind == ProtKind.ProtKindSWZL || kind == ProtKind.ProtKindRIURZ || kind == ProtKind.ProtKindRiZWARTE || kind == ProtKind.ProtKindODBRCD || kind == ProtKind.ProtKindRiPODLOG || kind == ProtKind.ProtKindODGR || kind == ProtKind.ProtKindSNTRRI || kind == ProtKind.ProtKindTRRI)
                {
                    conditionIsUsed = true;
                }
            }

            return conditionIsUsed;
        }


        /// <summary>
        /// Builds the newline-separated standard condition text for p. Each kind found adds
        /// ConditionType entries to typeList, and these may repeat, since TNS and TNC both add
        /// VoltageIsoTest. The output stage tests each type once with Contains, so every line
        /// appears at most once and in the order of the blocks below, not in the order the kinds
        /// were found.
        /// </summary>
        public static string GetStandardCondition(prot p)
        {
            string condition = string.Empty;
            List<ConditionType> typeList = new List<ConditionType>();
            // The first measurement struct is used, as the reports print only the first root. Null
            // is returned when p or prot_struct is null or there is no measurement struct.
            List<int?> types = p?.prot_struct?.Where(e => e.type == (int)ProtStructType.TypeMeasurement)?.FirstOrDefault()?.Flatten()?.Select(ps => ps.type)?.ToList();
            // A missing prot, prot_struct or measurement struct gives an empty string, not the
            // no-condition text at the end.
            if (types == null)
            {
                return condition;
            }
            // From here on p is non-null, because types could not have been built otherwise.
            if (types.Contains((int)ProtKind.ProtKindTNS))
            {
                typeList.Add(ConditionType.VoltageIsoTest);
            }
            if (types.Contains((int)ProtKind.ProtKindINSP))
            {
                typeList.Add(ConditionType.VoltageIsoTest);
            }
            if (types.Contains((int)ProtKind.ProtKindTNC))
            {
                typeList.Add(ConditionType.VoltageIsoTest);
            }
            if (types.Contains((int)ProtKind.ProtKindRIURZ))
            {
                typeList.Add(ConditionType.VoltageIsoTest);
            }
            if (types.Contains((int)ProtKind.ProtKindSWZ))
            {
                // SWZ adds network type, Uo, the correction factor wk and, in TT only, the
                // earthing factor kr; ODBRCD below adds the same set except wk.
                typeList.Add(ConditionType.NetworkDescription);
                typeList.Add(ConditionType.VoltageUo);
                // For SWZ and ODBRCD, the earthing factor is added only in a TT network. ODGR adds
                // it unconditionally.
                if (p.net_id == (int)NetKindType.TT)
                {
                    typeList.Add(ConditionType.EarthKr);
                }
                typeList.Add(ConditionType.SwzWspK);
            }
            if (types.Contains((int)ProtKind.ProtKindSWZL))
            {
                typeList.Add(ConditionType.VoltageUff);
            }
            if (types.Contains((int)ProtKind.ProtKindODGR))
            {
                typeList.Add(ConditionType.WeatherDescription);
                typeList.Add(ConditionType.EarthKr);
            }
            if (types.Contains((int)ProtKind.ProtKindODBRCD))
            {
                typeList.Add(ConditionType.NetworkDescription);
                typeList.Add(ConditionType.VoltageUo);
                if (p.net_id == (int)NetKindType.TT)
                {
                    typeList.Add(ConditionType.EarthKr);
                }
            }
            // KABLE and SNTRRI use the cable test voltage instead of the general test voltage,
            // together with the temperature.
            if (types.Contains((int)ProtKind.ProtKindKABLE))
            {
                typeList.Add(ConditionType.VoltageIsoCableTest);
                typeList.Add(ConditionType.TemperatureMeasuring);
            }
            if (types.Contains((int)ProtKind.ProtKindSNTRRI))
            {
                typeList.Add(ConditionType.VoltageIsoCableTest);
                typeList.Add(ConditionType.TemperatureMeasuring);
            }
            if (types.Contains((int)ProtKind.ProtKindRiPODLOG))
            {
                typeList.Add(ConditionType.VoltageIsoTest);
                typeList.Add(ConditionType.TemperatureMeasuring);
            }

            string typeCondition;
            // Worked example: a measurement struct with TNS and SWZ in a TT network gives typeList
            // [VoltageIsoTest, NetworkDescription, VoltageUo, EarthKr, SwzWspK]. The blocks below
            // then print net system, Uo, wk, test voltage and kr, in that order, on five lines.
            if (typeList.Contains(ConditionType.NetworkDescription))
            {
                var protNet = (NetKindType)p.net_id;
                typeCondition = $"{Resources.string_conditions_net_system}: {protNet.ToFriendlyString()}";
                // The separator is added only after existing text, so lines are joined by a single
                // "\n" with none leading or trailing; every block below repeats this pattern.
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += "\n";
                }
                condition += typeCondition;
            }
            if (typeList.Contains(ConditionType.VoltageUo))
            {
                // Values are inserted as they stand, with no format specifier, rounding or unit
                // conversion.
                typeCondition = $"{Resources.string_conditions_voltage_uo} Uo={p.voltage_uo}[V]";
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += "\n";
                }
                condition += typeCondition;
            }
            if (typeList.Contains(ConditionType.SwzWspK))
            {
                typeCondition = $"{Resources.string_conditions_zs_correction} wk={p.wspwk}";
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += "\n";
                }
                condition += typeCondition;
            }
            if (typeList.Contains(ConditionType.VoltageIsoTest))
            {
                typeCondition = $"{Resources.string_conditions_voltage_prob}: {p.voltage_prob}[V]";
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += "\n";
                }
                condition += typeCondition;
            }
            if (typeList.Contains(ConditionType.VoltageIsoCableTest))
            {
                typeCondition = $"{Resources.string_conditions_voltage_prob_cable}: {p.voltage_probkable}[V]";
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += "\n";
                }
                condition += typeCondition;
            }
            if (typeList.Contains(ConditionType.TemperatureMeasuring))
            {
                typeCondition = $"{Resources.string_conditions_temperature_meas}: {p.meas_temp}[°C]";
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += "\n";
                }
                condition += typeCondition;
            }

            if (typeList.Contains(ConditionType.WeatherDescription))
            {
                // Sunny is the starting value, so a meas_weather_id other than 1, 2 or 3 still
                // prints sunny.
                var weather = Resources.string_protweathers_sunny;
                if (p.meas_weather_id == 1)
                {
                    weather = Resources.string_protweathers_sunny;
                }
                else if (p.meas_weather_id == 2)
                {
                    weather = Resources.string_protweathers_cloudy;
                }
                else if (p.meas_weather_id == 3)
                {
                    weather = Resources.string_protweathers_rainy;
                }
                typeCondition = $"{Resources.string_conditions_weather_meas}: {weather.ToString()}";
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += "\n";
                }
                condition += typeCondition;
            }
            // The earthing factor is always printed last, after the weather, whichever kind asked
            // for it.
            if (typeList.Contains(ConditionType.EarthKr))
            {
                typeCondition = $"{Resources.string_conditions_earthing_factor}: kr={p.earth_kr}";
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += "\n";
                }
                condition += typeCondition;
            }

            // The no-condition text is used only when no standard line was produced and
            // add_conditions is null or empty. If add_conditions has text, an empty string is
            // returned instead. For example, a struct holding only RCD kinds with empty
            // add_conditions returns the no-condition resource followed by a period.
            if (string.IsNullOrEmpty(condition) && string.IsNullOrEmpty(p.add_conditions))
            {
                condition = $"{Resources.string_conditions_no_condition}.";
            }
            return condition;
        }
    }

}
