/*
 * Links a prot to a user, holding that person's function, sort order, name and number fields,
 * document texts and four query_items counters. user_func and p_leg_print are written through the
 * base class's SetField, and the rest are plain properties. SetParentDirtyFlag marks the owning
 * prot Modified for any flag other than Clear and does nothing when prot is null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SollaVex.Business.Helpers;

namespace SollaVex.Business.Domain
{
    public class p_users : DomainBase
    {
        public int id { get; set; }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> user_id { get; set; }
        
        [NotMapped]
        private string _user_func;

        [StringLength(255)]
        public string user_func { get { return _user_func; } set { SetField(ref _user_func, value); } }

        public Nullable<int> sort { get; set; }

        [NotMapped]
        private Nullable<int> _p_leg_print;

        public Nullable<int> p_leg_print { get { return _p_leg_print; } set { SetField(ref _p_leg_print, value); } }

        [StringLength(64)]
        public string p_firstname { get; set; }

        [StringLength(64)]
        public string p_lastname { get; set; }

        [StringLength(64)]
        public string p_leg_name { get; set; }

        /// <summary>
        /// p_leg_name/p_leg_no and p_leg_name2/p_leg_no2 are two separate pairs with the same
        /// limits, 64 and 32 characters.
        /// </summary>
        [StringLength(32)]
        public string p_leg_no { get; set; }

        [StringLength(64)]
        public string p_leg_name2 { get; set; }

        [StringLength(32)]
        public string p_leg_no2 { get; set; }

        [StringLength(255)]
        public string p_leg_doc { get; set; }

        [StringLength(255)]
        public string p_leg_stamp { get; set; }

        public Nullable<int> query_items_d { get; set; }
        public Nullable<int> query_items_e { get; set; }
        public Nullable<int> query_items_f { get; set; }
        public Nullable<int> query_items_p { get; set; }

        public virtual user user { get; set; }
        public virtual prot prot { get; set; }

        /// <summary>
        /// Only the child's change goes upward, always as Modified. A Clear passed here leaves the
        /// prot's flag untouched.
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
