namespace SollaVex.Business.ProtDefinition {
    /// <summary>
    /// Report kinds count up implicitly from 1, so ProtKindFELV is 42; inserting a member shifts
    /// every value after it.
    /// </summary>
    public enum ProtKind {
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
        /// Structure node types start at 1000 so they never overlap report kinds.
        /// </summary>
        StructTypeRoot = 1000,
        StructTypeBuilding,
        StructTypeFloor,
        StructTypeFlat,
        StructTypeRoom,
        StructTypeObject,
        /// <summary>
        /// Trafo jumps to 1101 and does not follow StructTypeObject (1005).
        /// </summary>
        StructTypeTrafo = 1101,
    }
}
