/*
 * Lookup row mapped to the table p_type, with a description, an optional active switch and the
 * prots that use it. It also carries a change flag kept outside the mapping.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SollaVex.Business.Helpers;

namespace SollaVex.Business.Domain
{
    [Table("p_type")]
    public class p_type
    {
        [NotMapped]
        private DirtyFlagType _dirtyFlag;
        [NotMapped]
        public DirtyFlagType DirtyFlag
        {
            get { return _dirtyFlag; }
            set
            {
                // Added can only be reset with Clear.
                if (_dirtyFlag != DirtyFlagType.Added || value == DirtyFlagType.Clear)
                    _dirtyFlag = value;
            }
        }

        public p_type()
        {
            prots = new HashSet<prot>();
        }
    
        public int id { get; set; }

        [NotMapped]
        private string _description;
        [StringLength(128)]
        public string description
        {
            get { return _description; } 
            set {
                // Only replacing a value that is not null marks the row Modified. Going from null
                // to "A" leaves the flag as it was, while "A" to "A" or to "B" sets Modified,
                // which DirtyFlag ignores while the row is Added.
                if(_description != null)
                    DirtyFlag = DirtyFlagType.Modified; 
                _description = value; 
            }
        }

        public bool? active { get; set; }

        public virtual ICollection<prot> prots { get; set; }
    }
}
