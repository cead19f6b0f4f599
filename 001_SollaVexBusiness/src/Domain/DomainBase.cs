/*
 * Gives tracked entities one place to change a field: SetField assigns it, marks the object
 * Modified and only then raises PropertyChanged, so a handler already sees the dirty flag. Setting
 * DirtyFlag always calls SetParentDirtyFlag, empty here, which a subclass overrides to carry the
 * flag upward.
 */
using SollaVex.Business.Helpers;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Base of the tracked entities: change notification and an in-memory dirty flag that a
    /// change through SetField raises and passes on to the parent.
    /// </summary>
    public abstract class DomainBase : INotifyPropertyChanged
    {
        [NotMapped]
        private DirtyFlagType _dirtyFlag;

        [NotMapped]
        public DirtyFlagType DirtyFlag
        {
            get => _dirtyFlag;
            // Calls SetParentDirtyFlag on every set, even when the value does not change.
            set
            {
                _dirtyFlag = value;
                SetParentDirtyFlag(value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values return false with no flag and no event, so assigning a field its
            // current value leaves a clean object clean.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            DirtyFlag = DirtyFlagType.Modified;
            OnPropertyChanged(propertyName);
            return true;
        }

        public virtual void SetParentDirtyFlag(DirtyFlagType dirtyFlagType)
        {
        }
    }
}
