namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Named by ProtonContext; nothing in the program reads or writes more than its key.
    /// </summary>
    public class method
    {
        public int id { get; set; }
    }
}
