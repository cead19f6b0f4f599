/*
 * Provides small helpers for mapping meter data. IncString advances a trailing number in a label,
 * GetTableTitle turns a numeric protocol kind into its resource title, and CalcProtIa scales a
 * current by a factor chosen from a type string. The three methods share no state and do not call
 * each other.
 */
using SollaVex.Business.ProtDefinition;
using System;

namespace SollaVex.Meters.Elsalix.Map
{
    public static class MapStringsHelper
    {
        /// <summary>
        /// Increments the trailing digits of a label, or appends "1" when there are none. For
        /// example, "L9" gives "L10", "abc" gives "abc1", and null or "" gives "1", since null +
        /// "1" is "1". "007" gives "8" because the int round trip drops leading zeros.
        /// </summary>
        public static string IncString(string S)
        {
            string S1 = S + "1";
            string num = "";
            string txt = "";

            if (string.IsNullOrEmpty(S))
                return S1;

            // Walks back from the end while the characters are digits. On exit, i is the index of
            // the last non-digit, or -1 when the whole string is digits, so Substring(0, i + 1) is
            // the prefix and may be empty.
            int i = S.Length - 1;
            for (; i >= 0; i--)
            {
                if (!char.IsDigit(S[i]))
                    break;

                num = S[i] + num;
            }

            txt = S.Substring(0, i + 1);

            int N = 0;

            if (!string.IsNullOrEmpty(num))
            {
                try
                {
                    // A digit run too long for int, such as "X99999999999", throws
                    // OverflowException. The catch logs it and sets N to 1, which gives "X1".
                    N = int.Parse(num) + 1;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    N = 1;
                }

                // Only the trailing run changes, so digits earlier in the label stay as they are:
                // "A1B2" gives "A1B3".
                S1 = txt + N.ToString();
            }

            return S1;
        }

        /// <summary>
        /// Maps a protocol kind id to its title from Language.Resources. The int? is cast to the
        /// nullable ProtKind enum, so null, or any number that matches none of the listed members,
        /// falls to the default. The default is the literal "Not defined", which does not come from
        /// the resources.
        /// </summary>
        public static string GetTableTitle(int? type_id)
        {
            string title = "";


            // Each case pairs a ProtKind member with the resource of the same suffix, except TNS
            // and TNC, which use the ritns and ritnc resources.
            switch ((SollaVex.Business.ProtDefinition.ProtKind?)type_id)
            {
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindINSP:
                    title = Language.Resources.string_prots_struct_insp;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindRIURZ:
                    title = Language.Resources.string_prots_struct_riurz;
                    break;
                // ProtKindTNS uses string_prots_struct_ritns, and there is no tns resource here,
                // so keep this pairing when editing cases.
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindTNS:
                    title = Language.Resources.string_prots_struct_ritns;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindTNC:
                    title = Language.Resources.string_prots_struct_ritnc;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSWZ:
                    title = Language.Resources.string_prots_struct_swz;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindRCD:
                    title = Language.Resources.string_prots_struct_rcd;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindKABLE:
                    title = Language.Resources.string_prots_struct_kable;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindODBRCD:
                    title = Language.Resources.string_prots_struct_odbrcd;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindODGR:
                    title = Language.Resources.string_prots_struct_odgr;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindUZIOM:
                    title = Language.Resources.string_prots_struct_uziom;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindPOCHR:
                    title = Language.Resources.string_prots_struct_pochr;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindOSW:
                    title = Language.Resources.string_prots_struct_osw;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindTOOLS:
                    title = Language.Resources.string_prots_struct_tools;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSPAW:
                    title = Language.Resources.string_prots_struct_spaw;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindLAN:
                    title = Language.Resources.string_prots_struct_lan;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindRWEZY:
                    title = Language.Resources.string_prots_struct_rwezy;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSTYCZ:
                    title = Language.Resources.string_prots_struct_stycz;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindWYL:
                    title = Language.Resources.string_prots_struct_wyl;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindRiZWARTE:
                    title = Language.Resources.string_prots_struct_rizwarte;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindRiPODLOG:
                    title = Language.Resources.string_prots_struct_ripodlog;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindPAT:
                    title = Language.Resources.string_prots_struct_pat;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindPPE:
                    title = Language.Resources.string_prots_struct_ppe;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindOSWT:
                    title = Language.Resources.string_prots_struct_oswt;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindOSWL:
                    title = Language.Resources.string_prots_struct_oswl;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSNTRRI:
                    title = Language.Resources.string_prots_struct_sntrri;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSNTRRU:
                    title = Language.Resources.string_prots_struct_sntrru;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSNUK:
                    title = Language.Resources.string_prots_struct_snuk;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSNUR:
                    title = Language.Resources.string_prots_struct_snur;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindRO:
                    title = Language.Resources.string_prots_struct_ro;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSWZL:
                    title = Language.Resources.string_prots_struct_swzl;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindRLO:
                    title = Language.Resources.string_prots_struct_rlo;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindPNK:
                    title = Language.Resources.string_prots_struct_pnk;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindSPR:
                    title = Language.Resources.string_prots_struct_spr;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindPV:
                    title = Language.Resources.string_prots_struct_pv;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindAKU:
                    title = Language.Resources.string_prots_struct_aku;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindTRRI:
                    title = Language.Resources.string_prots_struct_trri;
                    break;
                case SollaVex.Business.ProtDefinition.ProtKind.ProtKindDoc:
                    title = Language.Resources.string_prots_struct_doc;
                    break;
                // This branch is reached for null, and for any ProtKind value without a case
                // above, including a member added later without a matching case.
                default:
                    title = "Not defined";
                    break;
            }

            return title;
        }

        /// <summary>
        /// Multiplies Ir by a factor picked from Type: B 5, C 10, D 20, gG 8, NV 8, K 10. Any other
        /// string, including null, returns Ir unchanged. For example, Type "C" with Ir 16 gives
        /// 160.
        /// </summary>
        public static double CalcProtIa(string Type, double Ir, double T)
        {
            double Ia = Ir;
            // These are ordinal, case-sensitive string comparisons, so "b" or "gg" match nothing
            // and fall through to the unchanged Ir.
            if (Type == "B")
            {
                Ia = Ir * 5;
            }
            else if (Type == "C")
            {
                Ia = Ir * 10;
            }
            else if (Type == "D")
            {
                Ia = Ir * 20;
            }
            else if (Type == "gG")
            {
                // gG and NV use the same factor of 8, so both give 128 for Ir 16.
                Ia = Ir * 8;
            }
            else if (Type == "NV")
            {
                Ia = Ir * 8;
            }
            else if (Type == "K")
            {
                // K uses the same factor as C, so both give 160 for Ir 16.
                Ia = Ir * 10;
            }

            // Ia starts as Ir, so an unmatched type keeps a factor of 1: Type "X" with Ir 16
            // returns 16.
            return Ia;
        }

    }
}
