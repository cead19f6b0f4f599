namespace SollaVex.Business.Helpers {
    /// <summary>
    /// A structure entry's printintoc value: print keeps its entry in the report's table of contents.
    /// </summary>
    public enum PrintTOC {
        print = 1
    }
}
