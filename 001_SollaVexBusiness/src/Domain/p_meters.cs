/*
 * Links a prot to a meter with a sort order, descriptive text fields and four query_items
 * counters, all nullable. Only p_leg_print is written through the base class's SetField; the other
 * columns are plain auto-properties. Its own DirtyFlag lives in a field excluded from mapping, and
 * SetParentDirtyFlag pushes a change up to the owning prot.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SollaVex.Business.Helpers;

namespace SollaVex.Business.Domain
{
    public class p_meters : DomainBase
    {
        [NotMapped]
        private DirtyFlagType _dirtyFlag;

        public int id { get; set; }
        [NotMapped]
        public DirtyFlagType DirtyFlag
        {
            get { return _dirtyFlag; }
            set
            {
                // Added sticks until it is reset with Clear, so later edits do not turn a new
                // row into an update.
                if (_dirtyFlag != DirtyFlagType.Added || value == DirtyFlagType.Clear)
                    _dirtyFlag = value;
            }
        }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> meter_id { get; set; }
        public Nullable<int> sort { get; set; }

        /// <summary>
        /// Public backing field for p_leg_print, so a write made straight to it does not pass
        /// through SetField.
        /// </summary>
        [NotMapped]
        public Nullable<int> _p_leg_print;

        public Nullable<int> p_leg_print { get { return _p_leg_print; }
            set { SetField(ref _p_leg_print, value); }
        }

        [StringLength(64)]
        public string p_type { get; set; }

        [StringLength(128)]
        public string p_description { get; set; }

        [StringLength(64)]
        public string p_serial { get; set; }

        [StringLength(255)]
        public string p_leg_doc { get; set; }

        public Nullable<int> company_id { get; set; }
        public Nullable<int> object_id { get; set; }
        public Nullable<int> query_items_d { get; set; }
        public Nullable<int> query_items_e { get; set; }
        public Nullable<int> query_items_f { get; set; }
        public Nullable<int> query_items_p { get; set; }

        public virtual meter meter { get; set; }
        public virtual prot prot { get; set; }

        /// <summary>
        /// Any flag except Clear becomes Modified on the prot, whichever flag was passed. A Clear
        /// never resets the parent, and nothing happens when prot is null.
        /// </summary>
        public override void SetParentDirtyFlag(DirtyFlagType dirtyFlagType)
        {
            if (dirtyFlagType != DirtyFlagType.Clear && prot != null)
            {
                prot.DirtyFlag = DirtyFlagType.Modified;
            }
        }
    }
}
