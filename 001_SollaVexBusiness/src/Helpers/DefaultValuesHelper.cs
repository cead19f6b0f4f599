/*
 * Fills newly created protocol and measurement-value records with starting values. SetDafaultProt
 * writes fixed electrical and environmental defaults onto a prot, and only picture_view is taken
 * from the application settings. SetDefaultMValues clears result and then chooses defaults by the
 * record's type_id. Some cases copy numbers from the passed prot and fall back to literals when
 * none is passed; these fallbacks (230, 400, 20, 1, TNS) match what SetDafaultProt writes, so a
 * value record gets the same numbers with or without its prot. Type ids outside the switch only
 * have result cleared.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Language;
using System;

namespace SollaVex.Business.Helpers
{
    public static class DefaultValuesHelper
    {
        /// <summary>
        /// Overwrites each listed field unconditionally, so calling it on an existing prot replaces
        /// those user values. appSettings may be null, and it only affects picture_view, which then
        /// becomes 0.
        /// </summary>
        public static void SetDafaultProt(prot selectedProt, AppSettings appSettings = null)
        {
            selectedProt.meas_weather_id = 1;
            // Stored as the enum's int; SetDefaultMValues casts it back to NetKindType for type 4.
            selectedProt.net_id = (int)NetKindType.TNS;
            selectedProt.earth_kr = 1;
            selectedProt.itneutral = 0;
            selectedProt.voltage_uo = 230;
            selectedProt.voltage_ul = 50;
            selectedProt.voltage_uff = 400;
            selectedProt.voltage_ufn = 230;
            selectedProt.meas_temp = 20;
            selectedProt.voltage_prob = 1000;
            selectedProt.voltage_probkable = 2500;
            selectedProt.wspwk = 1;
            selectedProt.kableLcalc = 0;
            selectedProt.kableTcalc = 0;
            selectedProt.printformat = 0;
            // Evaluates to 1 only when every link of the settings chain exists and
            // SymbolColumnVisible is true; any null link gives 0.
            selectedProt.picture_view = (appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.SymbolColumnVisible == true) ? 1 : 0;
        }

        /// <summary>
        /// Only assigns fields for the matched type_id, and the other fields of mValue keep their
        /// current values. For type 4 on a TN network, appSettings and its settings chain are
        /// dereferenced directly, so they must be non-null there; the other cases accept null.
        /// </summary>
        public static void SetDefaultMValues(m_values mValue,
            AppSettings appSettings,
            prot selectedProt = null,
            prot_struct protStruct = null)
        {
            // Cleared first so that only type 15 can end with a result. For every other type id
            // result is null afterwards, and for 15 it is also null if the settings chain is
            // missing.
            mValue.result = null;

            switch (mValue.type_id)
            {
                case 15:
                    mValue.result = appSettings?.Settings?.MeasSettings?.MeasCommonSettings?.ResultYes;
                    break;
                case 2:
                case 3:
                case 16:
                case 20:
                    // Falls back to 1 when any link of the settings chain yields null.
                    mValue.value11 = appSettings?.Settings?.MeasSettings?.MeasSettingsIso?.IZORwValue ?? 1;
                    break;
                case 21:
                    mValue.value2 = selectedProt != null ? selectedProt.meas_temp : 20;
                    mValue.value3 = 75;
                    mValue.value10 = 0.05;
                    mValue.value11 = appSettings?.Settings?.MeasSettings?.MeasSettingsIso?.IZORwValue ?? 1;
                    break;
                case 4:
                    // Without a prot the network is taken as TNS. With one, net_id must hold a
                    // value, since .Value on an empty nullable throws.
                    var netKind = (NetKindType)(selectedProt != null ? selectedProt.net_id.Value : (int)NetKindType.TNS);
                    // TN variants get voltage_uo and, optionally, the configured default. TT gets
                    // 0.2, IT gets 0.4 plus the none result text, and any other kind sets only
                    // value10 below.
                    if (netKind == NetKindType.TNS || netKind == NetKindType.TNC || netKind == NetKindType.TNCS)
                    {
                        mValue.value5 = selectedProt != null ? selectedProt.voltage_uo : 230;
                        // When SetDefault is false, value6 keeps whatever it held before the call.
                        if (appSettings.Settings.MeasSettings.MeasSettingsSwz.SetDefault)
                        {
                            mValue.value6 = appSettings.Settings.MeasSettings.MeasSettingsSwz.SwzDefaultTa;
                        }
                    }
                    else if (netKind == NetKindType.TT)
                    {
                        mValue.value6 = 0.2;
                    }
                    else if (netKind == NetKindType.IT)
                    {
                        mValue.value6 = 0.4;
                        mValue.string2 = Resources.string_common_result_none;
                    }
                    mValue.value10 = 1;
                    break;
                case 31:
                    mValue.value5 = selectedProt != null ? selectedProt.voltage_uff : 400;
                    mValue.value10 = 1;
                    break;
                case 14:
                    mValue.value4 = 10;
                    break;
                case 5:
                    mValue.vinteger1 = 1;
                    mValue.value1 = 30;
                    mValue.value4 = 1;
                    mValue.value6 = 0.4;
                    mValue.value8 = 0;
                    mValue.string2 = Resources.string_common_result_yes;
                    break;
                case 12:
                    mValue.value4 = 10;
                    break;
                case 6:
                    mValue.value2 = selectedProt != null ? selectedProt.earth_kr : 1;
                    mValue.value4 = 30;
                    mValue.string1 = Resources.string_common_result_yes;
                    break;
                case 7:
                    mValue.string1 = Resources.string_common_result_yes;
                    mValue.value5 = appSettings?.Settings?.MeasSettings?.MeasSettingsIso?.IZORwValue ?? 1;
                    // Takes the third comma-separated entry, the same list and index
                    // KableIsoTypesHelper uses for KableIsoTypes value 2. The resource must exist
                    // and hold at least three entries, or the indexing throws.
                    var items = Resources.string_prots_kable_istype_items?.Split(',');
                    mValue.string2 = items[2];
                    break;
                case 42:
                    mValue.string1 = Resources.string_common_result_yes;
                    mValue.value5 = appSettings?.Settings?.MeasSettings?.MeasSettingsIso?.IZORwValue ?? 1;
                    var items1 = Resources.string_prots_kable_istype_items?.Split(',');
                    mValue.string2 = items1[2];
                    break;
                case 24:
                    mValue.value2 = 60;
                    break;
                case 9:
                    mValue.string1 = "II";
                    mValue.value2 = 2;
                    mValue.string2 = Resources.string_common_result_yes;
                    mValue.string3 = Resources.string_common_result_yes;
                    mValue.string4 = Resources.string_common_result_yes;
                    break;
                case 10:
                    mValue.string1 = Resources.string_common_result_yes;
                    mValue.string2 = Resources.string_common_result_yes;
                    mValue.string3 = Resources.string_common_result_yes;
                    mValue.string4 = Resources.string_common_result_yes;
                    mValue.value6 = 2;
                    mValue.value8 = 5;
                    mValue.value10 = 2.5;
                    mValue.value12 = 2.5;
                    mValue.value14 = 2.5;
                    break;
                case 11:
                    var pochrTypes = Resources.string_prots_pochr_type_items?.Split(',');
                    // Needs the resource to be non-null, because a null list makes this indexing
                    // throw.
                    mValue.string3 = pochrTypes[0];
                    mValue.value3 = 50;
                    mValue.value5 = 1;
                    mValue.value6 = 5;
                    break;
                case 17:
                    mValue.string1 = Resources.string_common_result_yes;
                    mValue.value2 = 1000000;
                    break;
                case 32:
                    mValue.value2 = 1;
                    break;
                case 26:
                    mValue.value5 = 1.2;
                    break;
                case 36:
                    mValue.value5 = 1.2;
                    break;
                case 34:
                    mValue.value7 = 6;
                    mValue.string3 = "A2";
                    mValue.value8 = 2.5;
                    mValue.value9 = 2.5;
                    mValue.vinteger1 = 1;
                    mValue.value6 = 0.4;
                    mValue.string4 = Resources.string_common_result_yes;
                    mValue.value14 = 30;
                    mValue.string2 = Resources.string_common_result_yes;
                    break;
            }
        }
    }
}
