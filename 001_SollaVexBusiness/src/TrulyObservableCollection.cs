/*
 * Extends ObservableCollection so that a property change on any contained item is raised again as
 * a Replace collection change for that item. The collection listens to its own CollectionChanged
 * to hook and unhook each item's PropertyChanged. It clears through an override because a Reset
 * carries no old items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace SollaVex.Business {
    /// <summary>
    /// Wykrywanie zmian we właściwościach WSZYSTKICH elementów kolekcji, a nie tylko składnia
    /// Na podstawie: http://stackoverflow.com/questions/670577/observablecollection-doesnt-fire-collectionchanged-when-item-changes
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class TrulyObservableCollection<T> : ObservableCollection<T>
        where T : INotifyPropertyChanged {

        public TrulyObservableCollection() {
            CollectionChanged += FullObservableCollectionCollectionChanged;
        }

        public TrulyObservableCollection(IEnumerable<T> pItems)
            : this() {
            // Items go through Add one by one, so each raises CollectionChanged and gets hooked.
            foreach (var item in pItems) {
                Add(item);
            }
        }

        private void FullObservableCollectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if (e.NewItems != null) {
                foreach (var item in e.NewItems) {
                    ((INotifyPropertyChanged)item).PropertyChanged += ItemPropertyChanged;
                }
            }
            if (e.OldItems != null) {
                foreach (var item in e.OldItems) {
                    ((INotifyPropertyChanged)item).PropertyChanged -= ItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Detaches from all items before clearing, since the Reset event carries no old items.
        /// </summary>
        protected override void ClearItems() {
            foreach (var item in this) {
                ((INotifyPropertyChanged)item).PropertyChanged -= ItemPropertyChanged;
            }
            base.ClearItems();
        }

        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // The Replace event reaches the handler above, which adds and then removes this
            // subscription, leaving one. IndexOf gives the first matching index.
            var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, sender, sender, IndexOf((T)sender));
            OnCollectionChanged(args);
        }
    }
}
