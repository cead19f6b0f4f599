/*
 * Turns Elsalix measurements and inspections into m_values rows. GetMValue picks a branch by the
 * measurement's Info.Name and builds one or more rows, each with a type_id for that measurement
 * kind. For each row it calls FillCommonValues first, looks up named results with GetResult, hands
 * each found result to a kind-specific mapper, and usually sets the result text from the
 * measurement status with FillResult. Branches differ in whether a row is added when its result is
 * missing. They also differ in whether FillResult runs before or after the mapper, which decides
 * which write to result is kept. The three inspection methods each build a single type 15 row
 * whose result comes from the inspection's PASS/FAIL text.
 */
using Ion.Sdk.Ddr;
using Ion.Sdk.Idi;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapCommon
    {
        /// <summary>
        /// Returns an empty list when Info is null, when the name matches no branch, or when
        /// Results is empty and skip_empty_results is on. Otherwise it returns the rows the
        /// matching branch builds, in the order they were added. Mapper calls are awaited one at a
        /// time, so rows are filled sequentially.
        /// </summary>
        public static async Task<List<m_values>> GetMValue(Measurement ms, AppSettings appSettings)
        {
            var res = new List<m_values>();
            // mv is reused across branches and loops; several lookups pass it to GetResult before
            // a new row is made, so at that point it may be null or still hold the previous row.
            m_values mv = null;

            // A measurement without Info cannot be routed to a branch, so nothing is produced.
            if (ms?.Info == null) { return res; }
            // Only a Results count of zero combined with the skip flag drops the measurement here.
            // With the flag off, an empty measurement still runs its branch. Example: R_ISO_INST
            // with no results still yields one row carrying the placeholder result from
            // FillCommonValues.
            if (ms?.Results?.Count() == 0 && appSettings.Settings.MetersSettings.MetersElsalixSettings.skip_empty_results) { return res; }

            // Branch selection compares names exactly and case-sensitively with ==; names matching
            // no branch fall through to an empty result.
            if (ms?.Info?.Name == "R_ISO_INST")
            {
                mv = null;

                // The circuit set in this initializer is replaced by FillCommonValues, which
                // writes circuit from the measurement; this holds for every row below built the
                // same way.
                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 3
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                var Results = ms.Results;
                MeasurementResult result = MapCommon.GetResult(Results, mv, "R_ISO");
                if (result != null)
                {
                    // Status is applied before MapRiso.Map, so any result text the mapper writes
                    // is the one kept.
                    MapCommon.FillResult(ms.Status, mv);
                    await MapRiso.Map(ms, result, mv);
                }

                // The row is added even when R_ISO is absent, carrying the placeholder result.
                res.Add(mv);
            }
            else if (ms?.Info?.Name == "R_ISO_INST_ALL")
            {
                // All three results feed the same row, so an R_ISO_INST_ALL measurement yields
                // exactly one row whichever of them are present.
                var PossibleResults = new List<string>
                {
                    "Rln",
                    "Rlpe",
                    "Rnpe"
                };

                mv = null;

                var Results = ms.Results;

                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 3
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);
                    if (result != null)
                    {
                        // FillResult runs again before each later mapper call, so result text
                        // written by an earlier MapRisoAll call is reset to the status value
                        // before the next result is mapped.
                        MapCommon.FillResult(ms.Status, mv);
                        await MapRisoAll.Map(ms, result, mv);
                    }
                }

                res.Add(mv);
            }
            else if (ms?.Info?.Name == "Voltage_INST")
            {
                mv = null;

                var Results = ms.Results;

                // The row count follows the result entries rather than a fixed list: three voltage
                // results give three type 22 rows.
                foreach (var r in Results)
                {
                    // The lookup uses the entry's own name, so it finds that entry unless an
                    // earlier entry shares the name, in which case the earlier one is mapped
                    // again.
                    MeasurementResult result = MapCommon.GetResult(Results, mv, r.Info.Name);

                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 22
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    if (result != null)
                    {
                        await MapVoltage.Map(ms, result, mv);
                        // The mapper runs first and FillResult second here, so the status-based
                        // text replaces any result the mapper wrote.
                        MapCommon.FillResult(ms.Status, mv);
                    }

                    res.Add(mv);
                }
            }
            else if (ms?.Info?.Name == "Harmonics")
            {
                // Always adds two rows, THDU then THDI; a missing one still adds a row with the
                // placeholder result.
                var PossibleResults = new List<string>
                {
                    "THDU",
                    "THDI",
                };

                mv = null;

                var Results = ms.Results;
                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 22
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);

                    if (result != null)
                    {
                        MapCommon.FillResult(ms.Status, mv);
                        await MapHarmonics.Map(ms, result, mv);
                    }

                    res.Add(mv);
                }
            }
            else if (ms?.Info?.Name == "Zs_rcd_INST")
            {
                mv = null;

                var Results = ms.Results;

                // Z is looked up before the row is created, and one type 4 row is added whether or
                // not Z exists.
                MeasurementResult result = MapCommon.GetResult(Results, mv, "Z");
                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 4
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                if (result != null)
                {
                    MapCommon.FillResult(ms.Status, mv);
                    await MapSwz.Map(ms, result, mv);
                }

                res.Add(mv);
            }
            else if (ms?.Info?.Name == "Z_LOOP_INST" || ms?.Info?.Name == "Z_LOOP_4W_INST")
            {
                mv = null;

                var Results = ms.Results;

                // Both loop variants map exactly like Zs_rcd_INST: Z into one type 4 row through
                // MapSwz, added even when Z is missing.
                MeasurementResult result = MapCommon.GetResult(Results, mv, "Z");
                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 4
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                if (result != null)
                {
                    MapCommon.FillResult(ms.Status, mv);
                    await MapSwz.Map(ms, result, mv);
                }

                res.Add(mv);
            }
            else if (ms?.Info?.Name == "Z_LINE_INST" || ms?.Info?.Name == "Z_LINE_4W_INST")
            {
                mv = null;

                var Results = ms.Results;

                // Both line variants use the same single Z row as the loop tests.
                MeasurementResult result = MapCommon.GetResult(Results, mv, "Z");
                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 4
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                if (result != null)
                {
                    MapCommon.FillResult(ms.Status, mv);
                    await MapSwz.Map(ms, result, mv);
                }

                res.Add(mv);
            }
            else if (ms?.Info?.Name == "Z_auto_INST")
            {
                mv = null;

                var Results = ms.Results;

                // ZLPE_Auto and ZLN_Auto each get their own type 4 row only when present, giving
                // zero to two rows. FillResult is not called, so result keeps whatever
                // FillCommonValues or MapSwz left there.
                MeasurementResult result = MapCommon.GetResult(Results, mv, "ZLPE_Auto");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 4
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapSwz.Map(ms, result, mv);

                    res.Add(mv);
                }

                result = MapCommon.GetResult(Results, mv, "ZLN_Auto");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 4
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapSwz.Map(ms, result, mv);

                    res.Add(mv);
                }
            }
            else if (ms?.Info?.Name == "AUTO_TT_INST")
            {
                mv = null;

                var Results = ms.Results;

                // Same two optional rows as Z_auto_INST, in the same order.
                MeasurementResult result = MapCommon.GetResult(Results, mv, "ZLPE_Auto");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 4
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapSwz.Map(ms, result, mv);

                    res.Add(mv);
                }

                result = MapCommon.GetResult(Results, mv, "ZLN_Auto");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 4
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapSwz.Map(ms, result, mv);

                    res.Add(mv);
                }
            }
            else if (ms?.Info?.Name == "AUTO_IT_INST")
            {
                mv = null;

                var Results = ms.Results;

                // Unlike the other automatic tests, a single row is prepared before any result is
                // looked up.
                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 4
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                // IMD_R1, IMD_I1 and ZLN_Auto fill their own columns of the one row, which is
                // added once when any of them is present.
                var found = false;
                var res0 = MapCommon.GetResult(Results, mv, "IMD_R1");
                if (res0 != null) { await MapSwz.Map(ms, res0, mv); found = true; }

                res0 = MapCommon.GetResult(Results, mv, "IMD_I1");
                if (res0 != null) { await MapSwz.Map(ms, res0, mv); found = true; }

                res0 = MapCommon.GetResult(Results, mv, "ZLN_Auto");
                if (res0 != null) { await MapSwz.Map(ms, res0, mv); found = true; }

                if (found) { res.Add(mv); }
            }
            else if (ms?.Info?.Name == "AUTO_TN_rcd_INST")
            {
                mv = null;

                var Results = ms.Results;

                // Builds up to three rows, each added only if its result is present: ZLPE_Auto and
                // ZLN_Auto as type 4 through MapSwz, then R_PE as a type 11 row through MapPochr.
                MeasurementResult result = MapCommon.GetResult(Results, mv, "ZLPE_Auto");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 4
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapSwz.Map(ms, result, mv);

                    res.Add(mv);
                }

                result = MapCommon.GetResult(Results, mv, "ZLN_Auto");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 4
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapSwz.Map(ms, result, mv);

                    res.Add(mv);
                }

                result = MapCommon.GetResult(Results, mv, "R_PE");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 11
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapPochr.Map(ms, result, mv);

                    res.Add(mv);
                }
            }
            else if (ms?.Info?.Name == "AUTO_TN_INST")
            {
                mv = null;

                var Results = ms.Results;

                // Same three optional rows as AUTO_TN_rcd_INST, in the same order.
                MeasurementResult result = MapCommon.GetResult(Results, mv, "ZLPE_Auto");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 4
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapSwz.Map(ms, result, mv);

                    res.Add(mv);
                }

                result = MapCommon.GetResult(Results, mv, "ZLN_Auto");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 4
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapSwz.Map(ms, result, mv);

                    res.Add(mv);
                }

                result = MapCommon.GetResult(Results, mv, "R_PE");

                if (result != null)
                {
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 11
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);
                    await MapPochr.Map(ms, result, mv);

                    res.Add(mv);
                }
            }
            else if (ms?.Info?.Name == "RCD_AutoTest_INST" || ms?.Info?.Name == "RCD_I_INST" || ms?.Info?.Name == "RCD_t_INST")
            {
                // Rows follow this list's order, one per name found in Results, whichever of the
                // three RCD test names matched.
                var PossibleResults = new List<string>
                {
                    "tIdN_x1_P",
                    "tIdN_x1_M",
                    "tIdN_x2_P",
                    "tIdN_x2_M",
                    "tIdN_x5_P",
                    "tIdN_x5_M",
                    "tIdN_x_0_p_5_P",
                    "tIdN_x_0_p_5_M",
                    "t_dN",
                    "Id_P",
                    "Id_M",
                    "Id",

                };

                // Uc starts at 0, so when no Uc result exists every row below gets value4 = 0
                // rather than null.
                double? Uc = 0;
                mv = null;

                var Results = ms.Results;

                MeasurementResult result = MapCommon.GetResult(Results, mv, "Uc");
                if (result != null)
                {
                    // The cleaned Uc value is shared by every row built in the loop below.
                    Uc = ElsalixHelper.GetCleanValue(result.Value);
                }

                foreach (var possibleResult in PossibleResults)
                {
                    // Each listed name present in Results gives its own type 5 row.
                    result = MapCommon.GetResult(Results, mv, possibleResult);

                    // For RCD_I_INST, Id_P and Id_M are skipped when IsAvailable is true and kept
                    // when it is false or null; every other name or test kind is kept whenever
                    // found. Example: RCD_I_INST with Id_P available makes the inner test true, ==
                    // false turns it false, and no row is added. For RCD_t_INST the inner test is
                    // false, so a row is added.
                    if (result != null && ((ms?.Info?.Name == "RCD_I_INST" && (possibleResult == "Id_P" || possibleResult == "Id_M") && result?.IsAvailable == true) == false))
                    {
                        mv = new m_values
                        {
                            circuit = Resources.string_elsalix_no_results_info,
                            type_id = 5
                        };

                        MapCommon.FillCommonValues(ms, mv, appSettings);
                        // value4 is set before MapRcd.Map runs, so any value the mapper writes to
                        // value4 wins.
                        mv.value4 = Uc;
                        await MapRcd.Map(ms, result, mv);
                        // Runs after the mapper, so the status-based text replaces any result the
                        // mapper wrote.
                        MapCommon.FillResult(ms.Status, mv);
                        res.Add(mv);
                    }
                }
            }
            else if (ms?.Info?.Name == "RCD_Uc_INST")
            {

                var PossibleResults = new List<string>
                {
                    "Uc",
                    "Rl",
                };


                var Results = ms.Results;

                // Uc and Rl both go into one type 12 row, which is added even if neither is
                // present.
                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 12
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);

                    if (result != null)
                    {
                        await MapRcdUc.Map(ms, result, mv);
                    }
                    // Runs on every pass, found or not, so the row's result always ends as the
                    // status-based text.
                    MapCommon.FillResult(ms.Status, mv);
                }
                res.Add(mv);
            }
            else if (ms?.Info?.Name == "R_PE_INST")
            {
                // A one-name list, so the loop is a single R_PE lookup; the type 11 row is always
                // added.
                var PossibleResults = new List<string>
                {
                    "R_PE",
                };


                var Results = ms.Results;

                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 11
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);
                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);

                    if (result != null)
                    {
                        await MapPochr.Map(ms, result, mv);
                        MapCommon.FillResult(ms.Status, mv);
                    }
                }
                res.Add(mv);
            }
            else if (ms?.Info?.Name == "RLOW_INST" || ms?.Info?.Name == "RLOW_4W_INST" || ms?.Info?.Name == "Cont_7mA_INST")
            {
                // All three continuity test names share one mapping: R_cont into a type 32 row,
                // which is always added.
                var PossibleResults = new List<string>
                {
                    "R_cont",
                };

                var Results = ms.Results;

                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 32
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);
                    if (result != null)
                    {
                        await MapRlo.Map(ms, result, mv);
                        MapCommon.FillResult(ms.Status, mv);
                    }
                }
                res.Add(mv);
            }
            else if (ms?.Info?.Name == "CURRENTS_2CH_INST")
            {
                mv = null;

                var Results = ms.Results;
                // Only I1 is looked up, and MapCurrents2Ch.Map receives that one result for the
                // single type 22 row.
                MeasurementResult result = MapCommon.GetResult(Results, mv, "I1");

                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 22
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                if (result != null)
                {
                    await MapCurrents2Ch.Map(ms, result, mv);
                    MapCommon.FillResult(ms.Status, mv);
                }

                res.Add(mv);
            }
            else if (ms?.Info?.Name == "Power_INST")
            {
                // Always adds five type 22 rows, one per listed quantity in this order; quantities
                // that are missing keep the placeholder result.
                var PossibleResults = new List<string>
                {
                    "P",
                    "S",
                    "Q",
                    "PF",
                    "THDU",
                };

                mv = null;

                var Results = ms.Results;
                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);
                    mv = new m_values
                    {
                        circuit = Resources.string_elsalix_no_results_info,
                        type_id = 22
                    };

                    MapCommon.FillCommonValues(ms, mv, appSettings);

                    if (result != null)
                    {
                        await MapPower.Map(ms, result, mv);
                        MapCommon.FillResult(ms.Status, mv);
                    }

                    res.Add(mv);
                }
            }
            else if (ms?.Info?.Name == "Earth_RE_INST" || ms?.Info?.Name == "Earth_2_clamp_INST")
            {
                // Both earth tests map Re into one type 14 row, which is always added; FillResult
                // runs before MapUziom.Map.
                var PossibleResults = new List<string>
                {
                    "Re",
                };

                mv = null;

                var Results = ms.Results;

                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 14
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);

                    if (result != null)
                    {
                        MapCommon.FillResult(ms.Status, mv);
                        await MapUziom.Map(ms, result, mv);
                    }
                }

                res.Add(mv);
            }
            else if (ms?.Info?.Name == "Ro_INST")
            {
                // Ro goes into one type 28 row, which is always added, with status applied before
                // the mapper.
                var PossibleResults = new List<string>
                {
                    "Ro",
                };

                mv = null;

                var Results = ms.Results;

                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 28
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);

                    if (result != null)
                    {
                        MapCommon.FillResult(ms.Status, mv);
                        await MapRo.Map(ms, result, mv);
                    }
                }

                res.Add(mv);
            }
            else if (ms?.Info?.Name == "Illumination_INST")
            {
                // E_lux goes into one type 8 row, which is always added, with status applied
                // before the mapper.
                var PossibleResults = new List<string>
                {
                    "E_lux",
                };

                mv = null;

                var Results = ms.Results;

                mv = new m_values
                {
                    circuit = Resources.string_elsalix_no_results_info,
                    type_id = 8
                };

                MapCommon.FillCommonValues(ms, mv, appSettings);

                foreach (var possibleResult in PossibleResults)
                {
                    MeasurementResult result = MapCommon.GetResult(Results, mv, possibleResult);

                    if (result != null)
                    {
                        MapCommon.FillResult(ms.Status, mv);
                        await MapOsw.Map(ms, result, mv);
                    }
                }

                res.Add(mv);
            }
            else if (ms?.Info?.Name == "WINDING_RESISTANCE_3ph_DTA")
            {
                mv = null;
                var Results = ms.Results;

                // Nothing is added when Results is null or empty, whatever skip_empty_results
                // says.
                if (Results?.Any() == true)
                {
                    // Side_to_measure_DTA selects the rows by exact match. Both gives two rows (H,
                    // then X), H or X gives one, and any other value or a missing parameter gives
                    // none.
                    var side = ElsalixHelper.GetParameterValue(ms?.Parameters, "Side_to_measure_DTA");
                    if (side == "Both" || side == "H")
                    {
                        mv = new m_values
                        {
                            type_id = 27
                        };
                        MapCommon.FillCommonValues(ms, mv, appSettings);
                        // Set after FillCommonValues, which would otherwise overwrite it; this
                        // fixed label marks the H-side row.
                        mv.circuit = "Uzwojenia górnego napięcia";
                        // The three phase results fill one row through successive mapper calls. A
                        // missing phase makes GetResult return null, and that null is passed on as
                        // is.
                        await MapSntrru.Map(ms, MapCommon.GetResult(Results, mv, "RHA_DTA"), mv);
                        await MapSntrru.Map(ms, MapCommon.GetResult(Results, mv, "RHB_DTA"), mv);
                        await MapSntrru.Map(ms, MapCommon.GetResult(Results, mv, "RHC_DTA"), mv);
                        // TryParse leaves tap at 0 on failure, so value1 is set only for a
                        // positive integer. "3" sets value1 to 3, while "0", "-1", text or a
                        // missing parameter leave it as the mapper left it.
                        Int32.TryParse(ElsalixHelper.GetParameterValue(ms?.Parameters, "TAP_name_DTA")?.ToString(), out int tap);
                        if (tap > 0) { mv.value1 = tap; }
                        MapCommon.FillResult(ms.Status, mv);
                        res.Add(mv);
                    }
                    if (side == "Both" || side == "X")
                    {
                        mv = new m_values
                        {
                            type_id = 27
                        };
                        MapCommon.FillCommonValues(ms, mv, appSettings);
                        // Fixed label marking the X-side row; it is written after FillCommonValues
                        // for the same reason as on the H side.
                        mv.circuit = "Uzwojenia dolnego napięcia";
                        await MapSntrru.Map(ms, MapCommon.GetResult(Results, mv, "RXA_DTA"), mv);
                        await MapSntrru.Map(ms, MapCommon.GetResult(Results, mv, "RXB_DTA"), mv);
                        await MapSntrru.Map(ms, MapCommon.GetResult(Results, mv, "RXC_DTA"), mv);
                        Int32.TryParse(ElsalixHelper.GetParameterValue(ms?.Parameters, "TAP_name_DTA")?.ToString(), out int tap);
                        if (tap > 0) { mv.value1 = tap; }
                        MapCommon.FillResult(ms.Status, mv);
                        res.Add(mv);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Builds one type 15 row per predefined inspection, with isgroup 1 when it has children.
        /// The value text is upper-cased, so "pass", "Pass" and "PASS" all give the yes text and
        /// any spelling of FAIL gives no. A null value or any other text gives none. The circuit
        /// comes from MapInsp.GetInspCircuit applied to Info.Name.
        /// </summary>
        public static async Task<m_values> GetInspMValue(PredefinedInspection i, AppSettings appSettings)
        {
            var mv = new m_values { type_id = 15, isgroup = i.Children.Count > 0 ? 1 : 0, circuit = MapInsp.GetInspCircuit(i.Info.Name) };

            switch (i?.Value?.GetText(null)?.ToUpper())
            {
                case "PASS":
                    mv.result = Resources.string_common_result_yes;
                    break;
                case "FAIL":
                    mv.result = Resources.string_common_result_no;
                    break;
                default:
                    mv.result = Resources.string_common_result_none;
                    break;
            }
            return mv;
        }

        /// <summary>
        /// Same mapping as GetInspMValue, except the circuit is taken from the inspection's Name
        /// instead of Info.Name.
        /// </summary>
        public static async Task<m_values> GetCustomInspMValue(CustomInspection i, AppSettings appSettings)
        {
            var mv = new m_values { type_id = 15, isgroup = i.Children.Count > 0 ? 1 : 0, circuit = MapInsp.GetInspCircuit(i.Name) };

            switch (i?.Value?.GetText(null)?.ToUpper())
            {
                case "PASS":
                    mv.result = Resources.string_common_result_yes;
                    break;
                case "FAIL":
                    mv.result = Resources.string_common_result_no;
                    break;
                default:
                    mv.result = Resources.string_common_result_none;
                    break;
            }

            return mv;
        }

        /// <summary>
        /// Same mapping as GetCustomInspMValue, applied to a validated custom inspection.
        /// </summary>
        public static async Task<m_values> GetValidCustomInspMValue(ValidCustomInspection i, AppSettings appSettings)
        {
            var mv = new m_values { type_id = 15, isgroup = i.Children.Count > 0 ? 1 : 0, circuit = MapInsp.GetInspCircuit(i.Name) };

            switch (i?.Value?.GetText(null)?.ToUpper())
            {
                case "PASS":
                    mv.result = Resources.string_common_result_yes;
                    break;
                case "FAIL":
                    mv.result = Resources.string_common_result_no;
                    break;
                default:
                    mv.result = Resources.string_common_result_none;
                    break;
            }

            return mv;
        }

        /// <summary>
        /// A linear scan returning the first result whose Info.Name equals Name by ordinal,
        /// case-sensitive comparison. Entries with a null result, Info or name are skipped. Null is
        /// returned when nothing matches, and callers test for that. Example: for results Z, Uc, Z,
        /// asking for Z returns the first Z.
        /// </summary>
        public static MeasurementResult GetResult(IEnumerable<MeasurementResult> Results, m_values mv, string Name)
        {
            MeasurementResult result = null;
            foreach (var r in Results)
            {
                if (r?.Info?.Name?.Equals(Name) == true)
                {
                    result = r;
                    break;
                }
            }

            return result;
        }


        public static void FillCommonValues(Measurement ms, m_values mv, AppSettings appSettings = null)
        {
            // Defaults are applied first so that the circuit, symbol and result written after them
            // are the values kept.
            SollaVex.Business.Helpers.DefaultValuesHelper.SetDefaultMValues(mv, appSettings);
            // Item1 is the circuit and Item2 the symbol, both derived from the measurement and the
            // settings.
            var cs = ElsalixHelper.GetCircuitAndSymbolFromResult(ms, appSettings);
            var circuit = cs.Item1;
            var symbol = cs.Item2;

            mv.symbol = symbol;
            mv.circuit = circuit;
            // Placeholder result text that stays unless FillResult or a mapper overwrites it
            // later.
            mv.result = "Brak wyników";
        }

        public static void FillResult(GeneralStatus Status, m_values mv)
        {
            // Finished, ExpertApproved, ModerativeApproved and ModerativeDisapproved give the yes
            // text, and every other status gives none. Only Status is read, so repeated calls
            // always give the same text.
            switch (Status)
            {
                case GeneralStatus.Finished:
                case GeneralStatus.ExpertApproved:
                case GeneralStatus.ModerativeApproved:
                case GeneralStatus.ModerativeDisapproved:
                    mv.result = Resources.string_common_result_yes;
                    break;
                default:
                    mv.result = Resources.string_common_result_none;
                    break;
            }
        }
    }
}
