/*
 * Lookup row with an id, a description of at most 128 characters and the prots that use it; the
 * constructor starts prots as an empty set.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    public class p_earth
    {
        public p_earth()
        {
            prots = new HashSet<prot>();
        }
    
        public int id { get; set; }

        [StringLength(128)]
        public string description { get; set; }

        public virtual ICollection<prot> prots { get; set; }
    }
}
