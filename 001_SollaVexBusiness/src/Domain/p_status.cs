/*
 * Entity for the p_status table whose tracked properties route writes through SetField, which
 * skips unchanged values and otherwise stores the value, marks DirtyFlag as Modified and then
 * raises PropertyChanged. DirtyFlag and the private backing fields carry NotMapped, so the change
 * tracking lives only in memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SollaVex.Language;
using SollaVex.Business.Helpers;

namespace SollaVex.Business.Domain
{
    [Table("p_status")]
    public class p_status
    {
        #region Private fields

        [NotMapped]
        private DirtyFlagType _dirtyFlag;
        [NotMapped]
        private string _description;
        [NotMapped]
        private string _symbol;
        [NotMapped]
        private int? _print;
        [NotMapped]
        private int? _color;
        [NotMapped]
        private int? _access_permissions;
        [NotMapped]
        private int? _setstatus_permissions;

        #endregion

        #region Public properties

        [NotMapped]
        public DirtyFlagType DirtyFlag
        {
            get
            {
                return _dirtyFlag;
            }
            set
            {
                // Once the flag is Added, only a reset to Clear is accepted here, so an added entry
                // cannot be moved to another state through this setter.
                if ((_dirtyFlag != DirtyFlagType.Added) || (value == DirtyFlagType.Clear))
                    _dirtyFlag = value;
            }
        }

        #endregion

        public p_status()
        {
            this.prots = null;
            this.pos = 0;
            // print goes through SetField, and its null backing field differs from 0, so each new
            // instance leaves the constructor with DirtyFlag set to Modified rather than Clear.
            this.print = 0;
        }

        public int id { get; set; }

        [StringLength(128)]
        public string description
        {
            get { return _description; }
            set { SetField(ref _description, value, "description"); }
        }

        [StringLength(8)]
        public string symbol
        {
            get { return _symbol; }
            set { SetField(ref _symbol, value, "symbol"); }
        }

        [DefaultValue(0)]
        public int? pos { get; set; }

        public int? print
        {
            get { return _print; }
            set { SetField(ref _print, value, "print"); }
        }

        public int? color
        {
            get { return _color; }
            set { SetField(ref _color, value, "color"); }
        }

        public int? access_permissions
        {
            get { return _access_permissions; }
            set { SetField(ref _access_permissions, value, "access_permissions"); }
        }

        public int? setstatus_permissions
        {
            get { return _setstatus_permissions; }
            set { SetField(ref _setstatus_permissions, value, "setstatus_permissions"); }
        }

        public virtual ICollection<prot> prots { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so the null check and the invocation use the same
            // delegate even if subscribers change in between.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and does nothing when the default equality comparer finds the values
        /// equal, for example null to null or "A" to "A"; otherwise returns true after updating.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            // The flag is set before notification, so handlers already see Modified; an Added
            // entity stays Added because the DirtyFlag setter ignores this value.
            this.DirtyFlag = DirtyFlagType.Modified;
            OnPropertyChanged(propertyName);
            return true;
        }

    }
}
