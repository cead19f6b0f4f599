/*
 * Lookup row with a description, a symbol of at most 8 characters, an optional position and its
 * prots, plus a change flag kept outside the mapping. The constructor gives both collections empty
 * sets so new instances can be filled without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SollaVex.Business.Helpers;

namespace SollaVex.Business.Domain
{
    public class p_kind
    {
        [NotMapped]
        private DirtyFlagType _dirtyFlag;
        [NotMapped]
        public DirtyFlagType DirtyFlag
        {
            get { return _dirtyFlag; }
            // Once marked Added, the flag can only be reset with Clear, so a later Modified
            // cannot hide that the row is new.
            set
            {
                if (_dirtyFlag != DirtyFlagType.Added || value == DirtyFlagType.Clear)
                    _dirtyFlag = value;
            }
        }
        public p_kind()
        {
            prots = new HashSet<prot>();
            norms = new HashSet<norm>();
        }
        public int id { get; set; }

        [StringLength(128)]
        public string description { get; set; }

        [StringLength(8)]
        public string symbol { get; set; }
        public Nullable<int> pos { get; set; }

        public virtual ICollection<prot> prots { get; set; }
        /// <summary>
        /// Excluded from mapping, so its contents are not loaded or saved with the row; it holds
        /// only what code puts into it at run time.
        /// </summary>
        [NotMapped]
        public ICollection<norm> norms { get; set; }
    }
}
