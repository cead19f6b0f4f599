/*
 * Numbers prot kinds, structure node types and catalogue kinds in one enum, split into bands so no
 * two groups share a value: prot kinds count up from 1, structure types from 1000, and catalogue
 * kinds from 2000. IProtKindRepository.GetNormList takes lists of these values, so any member from
 * any band can reach it.
 */
namespace SollaVex.Business.ProtDefinition {
    public enum ProtKind {
        /// <summary>
        /// Starting at 1 leaves 0 outside the prot kinds, so a default ProtKind is none of them;
        /// each later member adds one, which makes ProtKindFELV 42, and inserting a member mid-run
        /// renumbers every member after it.
        /// </summary>
        ProtKindUNI = 0x1,
        ProtKindTNC,
        ProtKindTNS,
        ProtKindSWZ,
        ProtKindRCD,
        ProtKindODGR,
        ProtKindKABLE,
        ProtKindOSW,
        ProtKindTOOLS,
        ProtKindSPAW,
        ProtKindPOCHR,
        ProtKindODBRCD,
        ProtKindLAN,
        ProtKindUZIOM,
        ProtKindINSP,
        ProtKindRIURZ,
        ProtKindRWEZY,
        ProtKindSTYCZ,
        ProtKindWYL,
        ProtKindRiZWARTE,
        ProtKindRiPODLOG,
        ProtKindPAT,
        ProtKindPPE,
        ProtKindOSWT,
        ProtKindOSWL,
        ProtKindSNTRRI,
        ProtKindSNTRRU,
        ProtKindRO,
        ProtKindSNUK,
        ProtKindSNUR,
        ProtKindSWZL,
        ProtKindRLO,
        ProtKindPNK,
        ProtKindSPR,
        ProtKindPV,
        ProtKindTRRI,
        ProtKindAKU,
        ProtKindDoc,
        ProtKindBKR,
        ProtKindSPD,
        ProtKindJPG,
        ProtKindFELV,


        /// <summary>
        /// Structure types form their own band: Building through Object take 1001 to 1005 by
        /// counting on from Root, while Trafo is pinned at 1101, apart from them.
        /// </summary>
        StructTypeRoot = 1000,
        StructTypeBuilding,
        StructTypeFloor,
        StructTypeFlat,
        StructTypeRoom,
        StructTypeObject,
        StructTypeTrafo = 1101,

        /// <summary>
        /// Kinds the norm catalogue of ProtKindRepository names. No definition builds them, so they
        /// stand above the struct types and the seeder does not add them as report kinds.
        /// </summary>
        odbiorczy_rsuodc = 2000,
        /// <summary>
        /// Each catalogue kind after the first adds one, so ustalenie_warunkow_dostepu closes the
        /// band at 2031.
        /// </summary>
        odbiorowy_linii_kablowych_nn,
        odbiorowy_linii_napowietrznych_nn,
        odbiorowy_linii_napowietrznych15kV,
        odbiorowy_stacji_transformatorowej,
        protokol_przyjecia_linii_kablowej_nn,
        protokol_przyjecia_linii_napowietrznej_nn,
        protokol_przyjecia_linii_napowietrznej_15kV,
        protokol_przyjecia_stacji_transformatorowej,
        protokol_pomiaru_linii_kablowej_dc,
        protokol_pomiaru_linii_kablowej_nn,
        protokol_pomiaru_linii_napowietrznej_dc,
        protokol_pomiaru_linii_napowietrznej_nn,
        protokol_pomiaru_linii_napowietrznej15kV_dc,
        protokol_pomiaru_linii_napowietrznej15kV_sn,
        protokol_pomiaru_stacji_transformatorowej_dc,
        protokol_pomiaru_stacji_transformatorowej_sn,
        protokol_pomiaru_instalacji_odgromowej,
        protokol_pomiaru_instalacji_trakcyjnej_dc,
        protokol_pomiaru_instalacji_trakcyjnej_sn,
        protokol_pradow_zwarciowych,
        protokol_pomiaru_transformatora_mocy,
        protokol_pomiaru_silnika_dc_sn,
        protokol_pomiaru_silnika_ac_sn,
        protokol_pomiaru_generatora,
        protokol_roboczy_pomiarow_dc,
        protokol_roboczy_pomiarowy_sn,
        protokol_roboczy_pomiarowy_nn,
        protokol_roboczy_badan_odbiorczych_sn,
        protokol_roboczy_badan_odbiorczych_nn,
        protokol_nn_likwidacja_zagrozen,
        ustalenie_warunkow_dostepu,
    }
}
