namespace SollaVex.Business.Helpers
{
    /// <summary>
    /// prot_struct.type of the measurement root node that every report's tree hangs from.
    /// </summary>
    public enum ProtStructType
    {
        TypeMeasurement = ProtDefinition.ProtKind.StructTypeRoot
    }
}
