/*
 * Describes a document attached to a prot. It stores columns for type, description, link, details,
 * print suppression and sort order. It also carries unmapped size, page-break and validated-link
 * values that live only in memory. Any non-Clear change reported through SetParentDirtyFlag marks
 * the owning prot Modified.
 */
using SollaVex.Business.Helpers;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    public class document : DomainBase
    {
        public int id { get; set; }
        public Nullable<int> prot_id { get; set; }
        public Nullable<int> type_id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(255)]
        public string link { get; set; }
        public string details { get; set; }
        [NotMapped]
        private Nullable<int> _noprint;
        public Nullable<int> noprint
        {
            get { return _noprint; }
            set { SetField(ref _noprint, value); }
        }
        public Nullable<int> sort { get; set; }

        public virtual prot prot { get; set; }

        /// <summary>
        /// Not mapped to a column, so these are null on an entity freshly read from the database
        /// and must be filled in again.
        /// </summary>
        [NotMapped]
        public double? sizeFactor { get; set; }
        [NotMapped]
        public int? pagebreaks { get; set; }
        [NotMapped]
        public string link_validated { get; set; }

        /// <summary>
        /// Any change other than Clear marks the owning prot Modified; nothing happens while
        /// prot is unset.
        /// </summary>
        public override void SetParentDirtyFlag(DirtyFlagType dirtyFlagType)
        {
            if (dirtyFlagType != DirtyFlagType.Clear && this.prot != null)
            {
                // For example, Added or Deleted on a document still sets the prot to Modified, not
                // to the same flag.
                this.prot.DirtyFlag = DirtyFlagType.Modified;
            }
        }
    }
}
