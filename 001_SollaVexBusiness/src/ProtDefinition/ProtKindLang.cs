/*
 * Maps a numeric protocol kind to its localized structure description taken from Resources.
 */
using SollaVex.Language;

namespace SollaVex.Business.ProtDefinition
{
    public static class ProtKindLang
    {
        /// <summary>
        /// The int is cast to ProtKind without a range check, so any value is accepted. Kinds
        /// without a case here, such as TNC or KABLE, fall through to the default text.
        /// </summary>
        public static string GetDescription(int kind)
        {
            string protKindDesc = string.Empty;
            ProtKind prot = (ProtKind)kind;

            switch (prot)
            {
                case ProtKind.ProtKindTNS:
                    protKindDesc = Resources.string_prots_struct_ritns;
                    break;
                case ProtKind.ProtKindSWZ:
                    protKindDesc = Resources.string_prots_struct_swz;
                    break;
                case ProtKind.ProtKindRCD:
                    protKindDesc = Resources.string_prots_struct_rcd;
                    break;
                case ProtKind.ProtKindINSP:
                    protKindDesc = Resources.string_prots_struct_insp;
                    break;
                case ProtKind.ProtKindRLO:
                    protKindDesc = Resources.string_prots_struct_rlo;
                    break;
                case ProtKind.ProtKindPOCHR:
                    protKindDesc = Resources.string_prots_struct_pochr;
                    break;
                case ProtKind.ProtKindUZIOM:
                    protKindDesc = Resources.string_prots_struct_uziom;
                    break;
                case ProtKind.ProtKindPAT:
                    protKindDesc = Resources.string_prots_struct_pat;
                    break;
                case ProtKind.ProtKindPV:
                    protKindDesc = Resources.string_prots_struct_pv;
                    break;
                case ProtKind.ProtKindRiZWARTE:
                    protKindDesc = Resources.string_prots_struct_rizwarte;
                    break;
                default:
                    // The default text is a literal, not taken from Resources. It embeds the enum
                    // name, as in "Pomiary typy ProtKindTNC", or the bare number when the value
                    // matches no ProtKind member.
                    protKindDesc = $"Pomiary typy {prot}";
                    break;
            }
            return protKindDesc;
        }
    }
}
