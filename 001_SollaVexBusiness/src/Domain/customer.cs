using SollaVex.Business.Helpers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Tracks its own dirty state instead of deriving from DomainBase.
    /// </summary>
    public class customer
    {

        [NotMapped]
        private DirtyFlagType _dirtyFlag;
        [NotMapped]
        public DirtyFlagType DirtyFlag
        {
            get => _dirtyFlag;
            // Once Added, the flag can only go to Clear; setting Modified or Deleted is
            // ignored, so a new customer is never downgraded to an update.
            set
            {
                //an added entity may only be reset to Clear
                if (_dirtyFlag != DirtyFlagType.Added || value == DirtyFlagType.Clear)
                    _dirtyFlag = value;
            }
        }

        public customer()
        {
            // Starts non-null so objects can be added before loading.
            this.objects = new HashSet<_object>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string firm { get; set; }
        [StringLength(255)]
        public string address { get; set; }
        [StringLength(128)]
        public string street { get; set; }
        /// <summary>
        /// Lengths mirror the column sizes; longer values fail validation.
        /// </summary>
        [StringLength(6)]
        public string zip { get; set; }
        [StringLength(64)]
        public string post { get; set; }
        [StringLength(13)]
        public string nip { get; set; }
        [StringLength(64)]
        public string firstname { get; set; }
        [StringLength(64)]
        public string lastname { get; set; }
        [StringLength(50)]
        public string phone { get; set; }
        [StringLength(50)]
        public string fax { get; set; }
        [StringLength(128)]
        public string email { get; set; }
        [StringLength(32)]
        public string id_txt { get; set; }

        public virtual ICollection<_object> objects { get; set; }
    }
}
