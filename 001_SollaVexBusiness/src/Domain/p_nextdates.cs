/*
 * Dated entry under a prot, with a kind, a description, a sort order and two integer switches,
 * noprint and noalarm. next_date, noprint and noalarm are written through the base class's
 * SetField while the other properties are plain. SetParentDirtyFlag marks the owning prot Modified
 * for any flag other than Clear.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SollaVex.Business.Helpers;

namespace SollaVex.Business.Domain
{
    public class p_nextdates : DomainBase
    {
        public int id { get; set; }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> kind_id { get; set; }

        [StringLength(255)]
        public string description { get; set; }
        private System.Nullable<System.DateTime> _next_date;
        public Nullable<System.DateTime> next_date{
            get { return _next_date; }
            set { SetField(ref _next_date, value); }
        }

        /// <summary>
        /// Public backing field, so a write made straight to it does not pass through SetField,
        /// unlike a write through noprint; _noalarm below works the same way.
        /// </summary>
        public Nullable<int> _noprint;
        public Nullable<int> noprint { get { return _noprint; } 
            set { SetField(ref _noprint, value); } 
        }

        public Nullable<int> _noalarm;
        public Nullable<int> noalarm { get { return _noalarm; }
            set { SetField(ref _noalarm, value); }
        }
        public Nullable<int> sort { get; set; }
        public virtual prot prot { get; set; }

        public override void SetParentDirtyFlag(DirtyFlagType dirtyFlagType)
        {
            if (dirtyFlagType != DirtyFlagType.Clear && prot != null)
            {
                prot.DirtyFlag = DirtyFlagType.Modified;
            }
        }
    }
}
