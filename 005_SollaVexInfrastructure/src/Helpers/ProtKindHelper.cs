using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using System.Collections.Generic;

namespace SollaVex.Infrastructure.Helpers
{
    /// <summary>
    /// Protocol kinds for a circuit's kind_id, Id being the ProtKind value as an int. Kind 1
    /// (ProtKindUNI) marks circuits offered for every kind, so it is named "all".
    /// </summary>
    public static class ProtKindHelper
    {
        public static IEnumerable<object> Get()
        {
            yield return Item(ProtKind.ProtKindUNI, Resources.string_acl_all);
            yield return Item(ProtKind.ProtKindTNC, Resources.string_prots_struct_ritnc);
            yield return Item(ProtKind.ProtKindTNS, Resources.string_prots_struct_ritns);
            yield return Item(ProtKind.ProtKindSWZ, Resources.string_prots_struct_swz);
            yield return Item(ProtKind.ProtKindRCD, Resources.string_prots_struct_rcd);
            yield return Item(ProtKind.ProtKindODGR, Resources.string_prots_struct_odgr);
            yield return Item(ProtKind.ProtKindKABLE, Resources.string_prots_struct_kable);
            yield return Item(ProtKind.ProtKindOSW, Resources.string_prots_struct_osw);
            yield return Item(ProtKind.ProtKindTOOLS, Resources.string_prots_struct_tools);
            yield return Item(ProtKind.ProtKindSPAW, Resources.string_prots_struct_spaw);
            yield return Item(ProtKind.ProtKindPOCHR, Resources.string_prots_struct_pochr);
            yield return Item(ProtKind.ProtKindODBRCD, Resources.string_prots_struct_odbrcd);
            yield return Item(ProtKind.ProtKindLAN, Resources.string_prots_struct_lan);
            yield return Item(ProtKind.ProtKindUZIOM, Resources.string_prots_struct_uziom);
            yield return Item(ProtKind.ProtKindINSP, Resources.string_prots_struct_insp);
            yield return Item(ProtKind.ProtKindRIURZ, Resources.string_prots_struct_riurz);
            yield return Item(ProtKind.ProtKindRWEZY, Resources.string_prots_struct_rwezy);
            yield return Item(ProtKind.ProtKindSTYCZ, Resources.string_prots_struct_stycz);
            yield return Item(ProtKind.ProtKindWYL, Resources.string_prots_struct_wyl);
            yield return Item(ProtKind.ProtKindRiZWARTE, Resources.string_prots_struct_rizwarte);
            yield return Item(ProtKind.ProtKindRiPODLOG, Resources.string_prots_struct_ripodlog);
            yield return Item(ProtKind.ProtKindPAT, Resources.string_prots_struct_pat);
            yield return Item(ProtKind.ProtKindPPE, Resources.string_prots_struct_ppe);
            yield return Item(ProtKind.ProtKindOSWT, Resources.string_prots_struct_oswt);
            yield return Item(ProtKind.ProtKindOSWL, Resources.string_prots_struct_oswl);
            yield return Item(ProtKind.ProtKindSNTRRI, Resources.string_prots_struct_sntrri);
            yield return Item(ProtKind.ProtKindSNTRRU, Resources.string_prots_struct_sntrru);
            yield return Item(ProtKind.ProtKindRO, Resources.string_prots_struct_ro);
            yield return Item(ProtKind.ProtKindSNUK, Resources.string_prots_struct_snuk);
            yield return Item(ProtKind.ProtKindSNUR, Resources.string_prots_struct_snur);
            yield return Item(ProtKind.ProtKindSWZL, Resources.string_prots_struct_swzl);
            yield return Item(ProtKind.ProtKindRLO, Resources.string_prots_struct_rlo);
            yield return Item(ProtKind.ProtKindPNK, Resources.string_prots_struct_pnk);
            yield return Item(ProtKind.ProtKindSPR, Resources.string_prots_struct_spr);
            yield return Item(ProtKind.ProtKindPV, Resources.string_prots_struct_pv);
            yield return Item(ProtKind.ProtKindTRRI, Resources.string_prots_struct_trri);
            yield return Item(ProtKind.ProtKindAKU, Resources.string_prots_struct_aku);
            yield return Item(ProtKind.ProtKindBKR, Resources.string_prots_struct_bkr);
            yield return Item(ProtKind.ProtKindSPD, Resources.string_prots_struct_spd);
            yield return Item(ProtKind.ProtKindFELV, Resources.string_prots_struct_kable_felv);
        }

        private static object Item(ProtKind kind, string name)
        {
            return new
            {
                Id = (int)kind,
                Name = name
            };
        }
    }
}
