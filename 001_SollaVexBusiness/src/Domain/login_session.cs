using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Named by ProtonContext; nothing in the program reads or writes more than its key.
    /// </summary>
    [Table("login_session")]
    public class login_session
    {
        public int id { get; set; }
    }
}
