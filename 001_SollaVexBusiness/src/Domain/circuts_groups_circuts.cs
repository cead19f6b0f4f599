/*
 * Links one circut to one circuits_groups by nullable ids, with navigation properties to both ends
 * and no behavior.
 */
using System;

namespace SollaVex.Business.Domain
{
    public class circuts_groups_circuts
    {
        public int id { get; set; }
        public Nullable<int> group_id { get; set; }
        public Nullable<int> circuit_id { get; set; }

        public virtual circut circut { get; set; }
        public virtual circuts_groups circuts_groups { get; set; }
    }
}
