/*
 * Lookup row with an id, a description of at most 128 characters and its related prots; the
 * constructor gives prots an empty set to start from.
 */
namespace SollaVex.Business.Domain
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class p_earth_type
    {
        public p_earth_type()
        {
            prots = new HashSet<prot>();
        }
    
        public int id { get; set; }

        [StringLength(128)]
        public string description { get; set; }

        public virtual ICollection<prot> prots { get; set; }
    }
}
