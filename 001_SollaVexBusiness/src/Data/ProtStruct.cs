using SollaVex.Business.ProtDefinition;

namespace SollaVex.Business.Data
{
    /// <summary>
    /// Kinds of prot_struct.type that the reports tell apart: measurement kinds lie between
    /// MeasTypeRoot and Company, the company (measurement root) node is 1000.
    /// </summary>
    public static class ProtStruct
    {
        public enum Types
        {
            MeasTypeRoot = 0,
            Document = ProtKind.ProtKindDoc,
            Company = ProtKind.StructTypeRoot
        }
    }
}
