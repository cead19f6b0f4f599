/*
 * Static helpers for `ObservableCollection` lists bound to a UI. Selection-driven extension
 * methods move or remove the selected item, and the `CanExecute` variants decide whether a command
 * is enabled. `RemoveCommand` relies on `GetSelectedIndexAfterRemove` to pick the next selection.
 * `Sort` reorders a collection in place by `Move` calls, and `SortStruct` applies a fixed type
 * order to a `prot_struct` tree.
 */
using SollaVex.Business.Domain;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SollaVex.Infrastructure.Helpers
{
    public static class CollectionHelper
    {
        /// <summary>
        /// Returns the index to select after an item at `lastIndex` was removed. A null count gives
        /// -1; otherwise the index is clamped into the remaining range. For example, with count 2
        /// and `lastIndex` 2, the result is 1, the new last item.
        /// </summary>
        public static int GetSelectedIndexAfterRemove(int? collectionCount, int lastIndex)
        {
            int _newIndex = -1;
            if (collectionCount.GetValueOrDefault(-1) < 0)
            {
                return _newIndex;
            }
            try
            {
                _newIndex = lastIndex;
                // Comparing with a nullable count is false when the count is null. That case has
                // already returned above, so here the count always has a value.
                if (lastIndex >= collectionCount)
                {
                    _newIndex = collectionCount.GetValueOrDefault(-1) - 1;
                }
                // A negative `lastIndex` (such as -1 from a failed `IndexOf`) is raised to 0.
                if (_newIndex < 0)
                {
                    _newIndex = 0;
                }
            }
            catch (Exception)
            {
                _newIndex = -1;
            }
            return _newIndex;
        }

        /// <summary>
        /// Moves the selected item one place toward the end. The item must be castable to `T`;
        /// otherwise the cast throws, and the catch below turns the call into a no-op. A null
        /// collection makes the `Count` check false and falls through, but the null-conditional
        /// calls do nothing.
        /// </summary>
        public static void MoveDownCommand<T>(this object selected, ObservableCollection<T> collection)
        {
            if (selected == null)
            {
                return;
            }
            if (collection?.Count < 2)
            {
                return;
            }
            try
            {
                var _idx = collection?.IndexOf((T)selected) ?? -1;
                // Stops the last item from moving past the end. The `Count - 1 >= 0` check is
                // false when the collection is null.
                if (_idx < (collection?.Count - 1) && (collection?.Count - 1) >= 0)
                {
                    collection?.Move(_idx, _idx + 1);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enabled only for a non-null selection that is not already last in a collection of at
        /// least two items.
        /// </summary>
        public static bool CanExecuteMoveDownCommand<T>(this object selected, ObservableCollection<T> collection)
        {
            if (selected != null && collection?.Count > 1)
            {
                var _idx = collection?.IndexOf((T)selected);
                return _idx < (collection?.Count - 1);
            }
            return false;
        }

        /// <summary>
        /// With more than one item in `selectedCollection`, each of them moves up one place in the
        /// order of `selectedCollection`, and the single `selected` item is ignored. An item
        /// already at index 0 stays where it is.
        /// </summary>
        public static void MoveUpCommand<T>(this object selected, ObservableCollection<T> collection, ObservableCollection<T> selectedCollection = null)
        {
            if (selected == null)
            {
                return;
            }
            if (collection?.Count < 2)
            {
                return;
            }
            try
            {
                if (selectedCollection?.Count > 1)
                {
                    foreach (T item in selectedCollection)
                    {
                        var _idy = collection?.IndexOf(item) ?? -1;
                        if (_idy > 0)
                        {
                            collection?.Move(_idy, _idy - 1);
                        }
                    }
                    return;
                }
                var _idx = collection?.IndexOf((T)selected) ?? -1;
                if (_idx > 0)
                {
                    collection?.Move(_idx, _idx - 1);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A null collection or a selection not found (index -1) compares false, so the command is
        /// disabled. The first item is also disabled, at index 0.
        /// </summary>
        public static bool CanExecuteMoveUpCommand<T>(this object selected, ObservableCollection<T> collection)
        {
            return collection?.IndexOf((T)selected) > 0;
        }

        /// <summary>
        /// Removes the selection and returns the item that should be selected next, or null. For
        /// example, removing index 2 of 3 leaves count 2, so index 1, the new last item, is
        /// returned. A removal that empties the collection ends as null through the catch.
        /// </summary>
        public static object RemoveCommand<T>(this object selected, ObservableCollection<T> collection)
        {
            if (selected == null)
            {
                return selected;
            }
            try
            {
                var _idx = collection?.IndexOf((T)selected) ?? -1;
                collection.Remove((T)selected);
                
                _idx = GetSelectedIndexAfterRemove(collection?.Count, _idx);
                if (_idx >= 0)
                {
                    selected = collection[_idx];
                }
                else
                {
                    selected = null;
                }
            }
            catch (Exception)
            {
                selected = null;
            }
            return selected;
        }

        /// <summary>
        /// Sorts a copy with `List.Sort`, then moves each item into position i. This keeps the same
        /// collection instance and raises `Move` notifications instead of replacing the items.
        /// </summary>
        public static void Sort<T>(this ObservableCollection<T> collection, Comparison<T> comparison)
        {
            var sortableList = new List<T>(collection);
            sortableList.Sort(comparison);

            for (int i = 0; i < sortableList.Count; i++)
            {
                collection.Move(collection.IndexOf(sortableList[i]), i);
            }
        }

        /// <summary>
        /// Orders `prot_struct` items in three ranks. Types above 1000 come first and are ordered
        /// by `description`. Types listed in `_order` follow, in the order of that list. Types that
        /// are null or not in the list come last. For example, type 15 (rank 0) precedes type 3
        /// (rank 1).
        /// </summary>
        public static void SortStruct(ObservableCollection<prot_struct> collection)
        {
            Sort(collection, delegate (prot_struct a, prot_struct b)
            {
                if (a.type > 1000 && !(b.type > 1000))
                {
                    return -1;
                }
                if (!(a.type > 1000) && b.type > 1000)
                {
                    return 1;
                }
                if (a.type > 1000 && b.type > 1000)
                {
                    return a.description.CompareTo(b.description);
                }

                List<int> _order = new List<int>{ 15, 3, 2, 20, 4, 31, 5, 12, 7, 14, 6, 11 };
                var x = _order.IndexOf(a.type.GetValueOrDefault(-1));
                var y = _order.IndexOf(b.type.GetValueOrDefault(-1));

                // Types missing from `_order` get rank 999, so they sort after every listed type
                // and compare equal among themselves.
                x = x >= 0 ? x : 999;
                y = y >= 0 ? y : 999;

                return x.CompareTo(y);
            });
            // nested situation
            foreach(var item in collection)
            {
                // Each item's child collection is sorted by the same rule, recursively through the
                // whole tree.
                SortStruct(item.prot_struct_childs);
            }
        }

    }
}
