using System;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Links a measured row to a protection device by id.
    /// </summary>
    public class m_protections
    {
        public int id { get; set; }
        public Nullable<int> value_id { get; set; }
        public Nullable<int> protection_id { get; set; }
    }
}
