/*
 * Maps a WizardType to a protocol title and to the starting list of m_values rows for that
 * protocol, using localized texts from Resources. GetTitle and GetValues are independent: each
 * runs its own if-chain over the same wizard types, and neither keeps any state between calls.
 * GetValues fills each row's circuit text and, for some types, a comparison sign, a number and a
 * unit text. An optional string parameter changes the rows only for PATSpaw, PATPrzedluzacz and
 * TrruResistance. Two private helpers supply derived rows: CalculateRpe turns a length text into a
 * resistance bound, and CreateRcdTimeValues expands one current multiple into time rows.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Language;
using System;
using System.Collections.Generic;

namespace SollaVex.Prots.Helpers
{
    /// <summary>
    /// All members are static and every call builds new strings, rows and lists, so a caller can
    /// change a returned list without affecting later calls.
    /// </summary>
    public static class WizardHelper
    {
        /// <summary>
        /// Returns the localized title for a wizard type, or the caller's title when the type's
        /// entry is set to null; the title argument is ignored whenever a resource text is found.
        /// </summary>
        public static string GetTitle(WizardType wizard, string title = null)
        {
            // The empty-string start matters: a WizardType missing from the chain below leaves
            // result empty rather than null, so the fallback to title is skipped and an empty
            // string is returned.
            var result = string.Empty;
            // Types assigned null here, such as PATClassI or Cable4Wire, have no resource title of
            // their own and rely on the fallback below. Adding a title for one of them means
            // replacing its null with a resource string.
            if (wizard == WizardType.INSPStandard)
                result = Resources.string_prots_insp_standard;
            else if (wizard == WizardType.INSPTest)
                result = Resources.string_prots_insp_test;
            else if (wizard == WizardType.INSPInitialVerificationStandard)
                result = Resources.string_prots_insp_initial_verification;
            else if (wizard == WizardType.INSPBkrVerificationStandard)
                result = Resources.string_prots_insp_bkrverification;
            else if (wizard == WizardType.PATVDE0751)
                result = Resources.string_prots_pat_vde0751;
            else if (wizard == WizardType.PATVDE0701)
                result = Resources.string_prots_pat_vde0701;
            else if (wizard == WizardType.PATClassI)
                result = null;
            else if (wizard == WizardType.PATClassII)
                result = null;
            else if (wizard == WizardType.PATClassIII)
                result = null;
            else if (wizard == WizardType.PATMedEndoskop)
                result = Resources.string_prots_pat_endoskop;
            else if (wizard == WizardType.PATMedInsuflator)
                result = null;
            else if (wizard == WizardType.PATMedElektrochirurg)
                result = Resources.string_prots_pat_elektrochirurg;
            else if (wizard == WizardType.SilnikUzwojeniaZwarte)
                result = Resources.string_prots_pat_silnik;
            else if (wizard == WizardType.Cable4Wire)
                result = null;
            else if (wizard == WizardType.Cable4WirePe)
                result = null;
            else if (wizard == WizardType.Cable5Wire)
                result = null;
            else if (wizard == WizardType.IsolationSntrri)
                result = null;
            else if (wizard == WizardType.IsolationTrriYyn)
                result = null;
            else if (wizard == WizardType.PATSpaw)
                result = Resources.string_prots_pat_spaw;
            else if (wizard == WizardType.PATPrzedluzacz)
                result = Resources.string_prots_pat_przedluzacz;
            else if (wizard == WizardType.TrruResistance)
                result = null;
            else if (wizard == WizardType.RcdFulltest)
                result = null;


            // Only an explicit null triggers the fallback. For PATClassII called with title "My
            // test", the result is "My test"; with no title given, the result is null.
            if (result == null)
                result = title;

            return result;
        }

        /// <summary>
        /// Builds the initial rows for a protocol wizard, in display order. Rows with isgroup = 1
        /// start a group, and the rows after them belong to it until the next such row. Only
        /// PATSpaw, PATPrzedluzacz and TrruResistance read parameter.
        /// </summary>
        public static List<m_values> GetValues(WizardType wizard, string parameter = null)
        {
            // A WizardType not handled by any branch gets this empty list back, not null.
            var result = new List<m_values>();
            if (wizard == WizardType.INSPStandard)
            {
                // These seven rows carry only circuit text, with no sign, number or unit.
                result.Add(new m_values() { circuit = Resources.string_wizard_inspstandard_1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_inspstandard_2 });
                result.Add(new m_values() { circuit = Resources.string_wizard_inspstandard_3 });
                result.Add(new m_values() { circuit = Resources.string_wizard_inspstandard_4 });
                result.Add(new m_values() { circuit = Resources.string_wizard_inspstandard_5 });
                result.Add(new m_values() { circuit = Resources.string_wizard_inspstandard_6 });
                result.Add(new m_values() { circuit = Resources.string_wizard_inspstandard_7 });
            }
            else if (wizard == WizardType.INSPTest)
            {
                // INSPTest is split into four groups headed by the _01, _11, _21 and _31 texts.
                // They hold 6, 3, 5 and 7 rows, so the list has 25 rows in all.
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_01, isgroup = 1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_02 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_03 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_04 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_05 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_06 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_07 });

                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_11, isgroup = 1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_12 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_13 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_14 });

                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_21, isgroup = 1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_22 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_23 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_24 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_25 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_26 });

                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_31, isgroup = 1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_32 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_33 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_34 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_35 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_36 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_37 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insptest_38 });
            }
            else if (wizard == WizardType.INSPInitialVerificationStandard)
            {
                // Five rows, each with circuit text only.
                result.Add(new m_values() { circuit = Resources.string_wizard_initialverification_1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_initialverification_2 });
                result.Add(new m_values() { circuit = Resources.string_wizard_initialverification_3 });
                result.Add(new m_values() { circuit = Resources.string_wizard_initialverification_4 });
                result.Add(new m_values() { circuit = Resources.string_wizard_initialverification_5 });
            }
            else if (wizard == WizardType.INSPBkrVerificationStandard)
            {
                // Six rows, each with circuit text only.
                result.Add(new m_values() { circuit = Resources.string_wizard_bkrverification_1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_bkrverification_2 });
                result.Add(new m_values() { circuit = Resources.string_wizard_bkrverification_3 });
                result.Add(new m_values() { circuit = Resources.string_wizard_bkrverification_4 });
                result.Add(new m_values() { circuit = Resources.string_wizard_bkrverification_5 });
                result.Add(new m_values() { circuit = Resources.string_wizard_bkrverification_6 });
            }
            else if (wizard == WizardType.PATVDE0751)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_01 });
                // Rows in this pattern carry a comparison sign in string2, a number in value2 and
                // a unit text in string1. This one holds "<", 1 and "Ω".
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_02, string2 = "<", value2 = 1, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_03, string2 = ">", value2 = 1, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_04, string2 = "<", value2 = 1, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_05, string2 = "<", value2 = 1, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_06, string2 = "<", value2 = 1, string1 = "mA" });
                // Rows 07 to 09 set only a unit, so no sign or number is prefilled. Rows 01 and 10
                // are plain text, giving ten rows in total.
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_07, string1 = "A" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_08, string1 = "kW" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_09, string1 = "V" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0751_10 });
            }
            else if (wizard == WizardType.PATVDE0701)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_01 });
                // Same layout as PATVDE0751, but with 0.3 instead of 1 for the "Ω" row and one
                // fewer "mA" row, so there are nine rows.
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_02, string2 = "<", value2 = 0.3, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_03, string2 = ">", value2 = 1, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_04, string2 = "<", value2 = 1, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_05, string2 = "<", value2 = 1, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_06, string1 = "A" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_07, string1 = "kW" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_08, string1 = "V" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patvde0701_09 });
            }
            else if (wizard == WizardType.PATClassI)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_i_01 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_i_02 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_i_03 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_i_04, string2 = ">", value2 = 1, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_i_05, string2 = "<", value2 = 0.5, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_i_06 });
            }
            else if (wizard == WizardType.PATClassII)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_ii_01 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_ii_02 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_ii_03 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_ii_04, string2 = ">", value2 = 2, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_ii_05, string2 = "<", value2 = 0.5, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_ii_06 });
            }
            else if (wizard == WizardType.PATClassIII)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_iii_01 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_iii_02 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_iii_03 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_iii_04, string2 = ">", value2 = 0.25, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_patclass_iii_05 });
            }
            else if (wizard == WizardType.PATMedEndoskop)
            {
                // Fourteen rows, each with circuit text only.
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_01 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_02 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_03 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_04 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_05 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_06 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_07 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_08 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_09 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_10 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_11 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_12 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_13 });
                result.Add(new m_values() { circuit = Resources.string_wizard_patendoskop_14 });
            }
            else if (wizard == WizardType.PATMedInsuflator)
            {
                // Rows 01 to 13 are plain. Rows 14 to 16 each carry "<" 0.5 "mA", rows 17 to 19
                // carry only a unit, and row 20 is plain.
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_01 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_02 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_03 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_04 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_05 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_06 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_07 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_08 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_09 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_10 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_11 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_12 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_13 });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_14, string2 = "<", value2 = 0.5, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_15, string2 = "<", value2 = 0.5, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_16, string2 = "<", value2 = 0.5, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_17, string1 = "A" });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_18, string1 = "kW" });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_19, string1 = "V" });
                result.Add(new m_values() { circuit = Resources.string_wizard_insuflator_20 });
            }
            else if (wizard == WizardType.PATMedElektrochirurg)
            {
                // Rows 01 to 09 form an ungrouped block ahead of the group that starts at row 10.
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_01 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_02 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_03 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_04 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_05 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_06 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_07 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_08 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_09 });

                // Header for the ten measurement rows 11 to 20. Note the two "Ω" rows use
                // different numbers: 0.3 on row 11 and 5 on row 16.
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_10, isgroup = 1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_11, string2 = "<", value2 = 0.3, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_12, string2 = ">", value2 = 100, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_13, string2 = "<", value2 = 0.5, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_14, string2 = "<", value2 = 0.5, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_15, string2 = "<", value2 = 0.5, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_16, string2 = "<", value2 = 5, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_17, string1 = "A" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_18, string1 = "kW" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_19, string1 = "V" });
                result.Add(new m_values() { circuit = Resources.string_wizard_elektrochirurg_20 });
            }
            else if (wizard == WizardType.SilnikUzwojeniaZwarte)
            {
                // Every motor row except the last sets only a unit, with no sign or number, so any
                // values shown for them come from later input.
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_01, string1 = "V" });
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_02, string1 = "kW" });
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_03, string1 = "°C" });
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_04, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_05, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_06, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_07, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_08, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_silnik_09 });
            }
            else if (wizard == WizardType.Cable4Wire)
            {
                // Each cable wizard type gets a single row.
                result.Add(new m_values() { circuit = Resources.string_wizard_cable_4wiere_01 });
            }
            else if (wizard == WizardType.Cable4WirePe)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_cable_4wierepe_01 });
            }
            else if (wizard == WizardType.Cable5Wire)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_cable_5wiere_01 });
            }
            else if (wizard == WizardType.IsolationSntrri)
            {
                // All three rows share value5 = 1.2 and leave the sign, number and unit fields
                // unset.
                result.Add(new m_values() { circuit = Resources.string_wizard_sntrri_isolation_01, value5 = 1.2 });
                result.Add(new m_values() { circuit = Resources.string_wizard_sntrri_isolation_02, value5 = 1.2 });
                result.Add(new m_values() { circuit = Resources.string_wizard_sntrri_isolation_03, value5 = 1.2 });
            }
            else if (wizard == WizardType.IsolationTrriYyn)
            {
                // Two groups: header 01 followed by three rows, then header 05 followed by four
                // rows, for nine rows in total.
                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_01, isgroup = 1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_02 });
                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_03 });
                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_04 });

                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_05, isgroup = 1 });
                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_06 });
                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_07 });
                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_08 });
                result.Add(new m_values() { circuit = Resources.string_wizard_trri_isolation_09 });
            }
            else if (wizard == WizardType.PATSpaw)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_01 });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_02, string2 = "<", value2 = 0.3, string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_03, string2 = ">", value2 = 5, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_04, string2 = ">", value2 = 2.5, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_05, string2 = ">", value2 = 2.5, string1 = "MΩ" });
                // Row 06 depends on parameter: "0" gives "<" 5 "mA", "1" or "2" gives "<" 10 "mA",
                // and "3" gives "<" 10 "%". Any other value, including null, adds no row 06, so
                // the list has 12 rows instead of 13.
                if (parameter == "0")
                    result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_06, string2 = "<", value2 = 5, string1 = "mA" });
                else if (parameter == "1" || parameter == "2")
                    result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_06, string2 = "<", value2 = 10, string1 = "mA" });
                else if (parameter == "3")
                    result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_06, string2 = "<", value2 = 10, string1 = "%" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_07, string2 = "<", value2 = 10, string1 = "mA" });
                // Rows 08 to 11 set a sign and a unit but no value2, so their number is left for
                // later input.
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_08, string2 = "<", string1 = "Vac" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_09, string2 = "<", string1 = "Vdc" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_10, string2 = "<", string1 = "Vac" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_11, string2 = "<", string1 = "Vdc" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_12 });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_spaw_13 });
            }
            else if (wizard == WizardType.PATPrzedluzacz)
            {
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_przedluzacz_01 });
                // The label embeds the raw parameter text. With parameter "20" it reads as the
                // resource text, then "20 m"; a null parameter formats as empty text, leaving two
                // spaces before "m".
                var circuit = string.Format("{0} {1} m", Resources.string_wizard_pat_przedluzacz_02, parameter);
                // The number is derived from the same parameter by CalculateRpe. If the text does
                // not parse, the bound is computed for 3 m while the label above still shows the
                // raw text.
                result.Add(new m_values() { circuit = circuit, string2 = "<", value2 = CalculateRpe(parameter), string1 = "Ω" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_przedluzacz_03, string2 = ">", value2 = 1, string1 = "MΩ" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_przedluzacz_04, string2 = "<", value2 = 1, string1 = "mA" });
                result.Add(new m_values() { circuit = Resources.string_wizard_pat_przedluzacz_05 });
            }
            else if (wizard == WizardType.TrruResistance)
            {
                var val = 0;
                // TryParse sets val to 0 on null or non-numeric input, and then the loop adds no
                // numbered rows.
                Int32.TryParse(parameter, out val);
                result.Add(new m_values() { circuit = Resources.string_wizard_trru_resistance_01, isgroup = 1 });
                // One row per count in parameter. With "3", three rows are added with value1 set
                // to 1, 2 and 3; a zero or negative count adds none.
                for (int i = 0; i < val; i++)
                {
                    // The circuit text here is a fixed literal, not a resource, so it is the same
                    // for every numbered row and in every language.
                    result.Add(new m_values() { circuit = "SN, R1(1V-1W) R2(1U-1V) R3(1U-1W)", value1 = i + 1 });
                }
                // The second group always holds exactly one fixed row, whatever the parameter.
                result.Add(new m_values() { circuit = Resources.string_wizard_trru_resistance_02, isgroup = 1 });
                result.Add(new m_values() { circuit = "nn, R1(2U-2N) R2(2V-2N) R3(2W-2N)" });
            }
            else if (wizard == WizardType.RcdFulltest)
            {
                // These fixed locals make the RCD list independent of parameter. The same name,
                // type and 30 are copied into every row, giving 1 + 4 × 2 + 1 = 10 rows, because
                // usePhase yields two rows per multiple.
                var usePhase = true;
                var rcdName = "P304";
                var rcdType = RcdType.AC;
                var rcdIdn = 30d;

                // The first row alone takes its string3 from Resources.string_common_result_yes;
                // all later rows use the "Nie dotyczy" literal.
                result.Add(new m_values() { circuit = Resources.string_prot_rcd_test_test, string1 = rcdName, string2 = rcdType.ToString(), string3 = Resources.string_common_result_yes, value1 = rcdIdn });
                // Multiples are added in ascending order, 0.5, 1, 2 and 5, and each yields a 0°
                // row followed by a 180° row, so the time rows follow that sequence.
                result.AddRange(CreateRcdTimeValues(rcdName, rcdType, rcdIdn, 0.5, usePhase));
                result.AddRange(CreateRcdTimeValues(rcdName, rcdType, rcdIdn, 1d, usePhase));
                result.AddRange(CreateRcdTimeValues(rcdName, rcdType, rcdIdn, 2d, usePhase));
                result.AddRange(CreateRcdTimeValues(rcdName, rcdType, rcdIdn, 5d, usePhase));
                // The closing row repeats the name, type and value1 of the first row, with its own
                // circuit text.
                result.Add(new m_values() { circuit = Resources.string_prot_rcd_test_current, string1 = rcdName, string2 = rcdType.ToString(), string3 = "Nie dotyczy", value1 = rcdIdn });
            }

            return result;
        }

        /// <summary>
        /// Builds the time rows for one multiple rcdI of rcdIdn. It returns one row when usePhase
        /// is false, or two rows (0° then 180°) when it is true. The rows are identical apart from
        /// the suffix on circuit.
        /// </summary>
        private static List<m_values> CreateRcdTimeValues(string rcdName, RcdType rcdType, double rcdIdn, double rcdI, bool usePhase)
        {
            var result = new List<m_values>();

            // value2 is the product of the multiple and rcdIdn; for 0.5 and 30 it is 15, and for 5
            // and 30 it is 150. rcdI is formatted with the current culture, so the label may show
            // "0,5" instead of "0.5".
            var rcd = new m_values() { circuit = string.Format("{0} {1} x IΔN", Resources.string_prot_rcd_test_time, rcdI), string1 = rcdName, string2 = rcdType.ToString(), string3 = "Nie dotyczy", value1 = rcdIdn, value2 = rcdI * rcdIdn };
            // value3 is set only for multiples strictly below 0.5. GetValues passes 0.5 and above,
            // so none of its rows get -0.004 here.
            if (rcdI < 0.5)
                rcd.value3 = -0.004;
            // The phase suffix is added only in phase mode, so with usePhase false the circuit
            // text ends at "x IΔN".
            if (usePhase)
                rcd.circuit = string.Format("{0} {1}", rcd.circuit, "0°");
            result.Add(rcd);

            if (usePhase)
            {
                // A new object is needed here because the first row is already in the list;
                // changing the same instance would rewrite that row's circuit and leave two
                // references to one object.
                rcd = new m_values() { circuit = string.Format("{0} {1} x IΔN", Resources.string_prot_rcd_test_time, rcdI), string1 = rcdName, string2 = rcdType.ToString(), string3 = "Nie dotyczy", value1 = rcdIdn, value2 = rcdI * rcdIdn };
                rcd.circuit = string.Format("{0} {1}", rcd.circuit, "180°");
                if (rcdI < 0.5)
                    rcd.value3 = -0.004;
                result.Add(rcd);
            }

            return result;
        }

        /// <summary>
        /// Converts a length text into an "Ω" bound: 0.3 below 5, 1.0 above 52.5, and linear in
        /// between. The result is rounded up to two decimals.
        /// </summary>
        private static double CalculateRpe(string lenValue)
        {
            var m = 3d;
            var R = 0.3d;
            try
            {
                // double.Parse uses the current culture, so whether "7.5" or "7,5" is accepted
                // depends on the machine's settings.
                m = double.Parse(lenValue);
            }
            catch (Exception)
            {
                // A null, empty or unparsable length is treated as 3, which falls in the lowest
                // band and gives 0.3.
                m = 3;
            }
            // Between 5 and 52.5, every 7.5 of length adds 0.1. For example, 20 gives 0.3 + 0.1 ×
            // (15 / 7.5) = 0.5, and the upper edge 52.5 gives about 0.933. Anything above 52.5
            // jumps straight to 1.0.
            if (m < 5)
                R = 0.3;
            else if (m > 52.5)
                R = 1.0;
            else
                R = 0.3 + (0.1 * ((m - 5.0) / 7.5));
            // Rounds up, never down, to two decimals: length 10 gives 0.3667, which becomes 0.37,
            // and 52.5 gives 0.94.
            R = Math.Ceiling(R * 100) / 100;
            return R;
        }
    }
}
