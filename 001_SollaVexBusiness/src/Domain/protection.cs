/*
 * Entity for one protection with mapped columns, an unmapped dirty flag for change tracking and a
 * collection of protections_ia child rows. GetIa turns a current and a time into a value. For type
 * 1 it returns the current itself. Otherwise it looks up the child row whose _in equals the
 * current and reads the column for that time.
 */
using SollaVex.Business.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace SollaVex.Business.Domain
{
    public class protection
    {
        #region DirtyFlag

        /// <summary>
        /// NotMapped here and on DirtyFlag keeps change tracking out of the database mapping.
        /// </summary>
        [NotMapped]
        private DirtyFlagType _DirtyFlag;

        [NotMapped]
        public DirtyFlagType DirtyFlag
        {
            get { return _DirtyFlag; }
            set
            {
                // Once marked Added, only a reset to Clear changes it, so later edits never
                // downgrade a new row to Modified.
                if (_DirtyFlag != DirtyFlagType.Added || value == DirtyFlagType.Clear)
                    _DirtyFlag = value;
            }
        }

        #endregion

        public protection()
        {
            // Starts as an empty set so callers can add and enumerate children at once; GetIa
            // still uses ?. in case the property is later set to null.
            this.protections_ia = new HashSet<protections_ia>();
        }
    
        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
        public Nullable<int> type { get; set; }
        /// <summary>
        /// The property is mapped to the column named in, since in is a C# keyword and cannot be
        /// used unescaped as a property name.
        /// </summary>
        [Column("in")]
        public Nullable<double> _in { get; set; }
        public Nullable<int> manufacturer_id { get; set; }
        [StringLength(128)]
        public string manufacturer { get; set; }
    
        public virtual ICollection<protections_ia> protections_ia { get; set; }

        public double? GetIa(double? current, double? time)
        {
            double? ia = null;

            // A missing current or time returns null before any lookup.
            if (current == null || time == null) return ia;
            if (type != 1)
            {
                // Matches by exact double equality on the first such row: a current of 16 finds a
                // row with _in 16.0, but 16.0001 finds none, so entryIa and the result are null.
                var entryIa = protections_ia?.Where(e => e._in == current).FirstOrDefault();
            
                // Only the times 0.1, 0.2, 0.4, 1, 4 and 5 select a column, each compared exactly;
                // any other time, such as 2, leaves ia null.
                if (time == 0.1)
                {
                    ia = entryIa?.t_01;
                }
                else if (time == 0.2)
                {
                    ia = entryIa?.t_02;
                }
                else if (time == 0.4)
                {
                    ia = entryIa?.t_04;
                }
                else if (time == 1)
                {
                    ia = entryIa?.t_1;
                }
                else if (time == 4)
                {
                    ia = entryIa?.t_4;
                }
                else if (time == 5)
                {
                    ia = entryIa?.t_5;
                }
            }
            else
            {
                // Type 1 bypasses the table, so current 25 with any non-null time returns 25.
                ia = current;
            }
            return ia;
        }
    }
}
