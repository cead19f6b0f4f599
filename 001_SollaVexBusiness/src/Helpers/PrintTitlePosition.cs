namespace SollaVex.Business.Helpers {
    /// <summary>
    /// A structure entry's printtitle value: the report leaves out the children marked print.
    /// </summary>
    public enum PrintTitlePosition {
        print = 1
    }
}
