namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Named by ProtonContext; nothing in the program reads or writes more than its key.
    /// </summary>
    public class login_lockings
    {
        public int id { get; set; }
    }
}
