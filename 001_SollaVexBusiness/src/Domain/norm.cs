namespace SollaVex.Business.Domain
{
    /// <summary>
    /// A standard or regulation cited for a report kind; built in code, not stored.
    /// </summary>
    public class norm
    {
        public string reference { get; set; }
        public string title { get; set; }
    }
}
