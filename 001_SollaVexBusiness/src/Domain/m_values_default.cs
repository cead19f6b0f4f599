using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Named by ProtonContext; nothing in the program reads or writes more than its key.
    /// </summary>
    [Table("m_values_default")]
    public class m_values_default
    {
        public int id { get; set; }
    }
}
