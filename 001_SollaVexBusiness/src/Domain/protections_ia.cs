/*
 * One row of a protection's table that GetIa reads: a current in _in and one value for each of six
 * fixed times. It is linked to its protection through protection_id and the navigation property.
 * Its dirty flag follows the same Added-sticks rule as protection's.
 */
using SollaVex.Business.Helpers;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    public class protections_ia
    {
        #region DirtyFlag

        [NotMapped]
        private DirtyFlagType _DirtyFlag;

        [NotMapped]
        public DirtyFlagType DirtyFlag
        {
            get { return _DirtyFlag; }
            set
            {
                // Added is left only by setting Clear, as in protection.DirtyFlag.
                if (_DirtyFlag != DirtyFlagType.Added || value == DirtyFlagType.Clear)
                    _DirtyFlag = value;
            }
        }

        #endregion

        public int id { get; set; }
        public Nullable<int> protection_id { get; set; }
        [Column("in")]
        public Nullable<double> _in { get; set; }
        /// <summary>
        /// GetIa reads t_01 for time 0.1, t_02 for 0.2, t_04 for 0.4, and t_1, t_4 and t_5 for 1, 4
        /// and 5.
        /// </summary>
        public Nullable<double> t_01 { get; set; }
        public Nullable<double> t_02 { get; set; }
        public Nullable<double> t_04 { get; set; }
        public Nullable<double> t_1 { get; set; }
        public Nullable<double> t_4 { get; set; }
        public Nullable<double> t_5 { get; set; }
    
        public virtual protection protection { get; set; }
    }
}
