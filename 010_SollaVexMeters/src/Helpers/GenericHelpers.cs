/*
 * Builds a lazy tree from a flat collection by linking each item to the items whose parent id
 * equals its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Meters.Helpers
{
    public class TreeItem<T>
    {
        public T Item { get; set; }
        public IEnumerable<TreeItem<T>> Children { get; set; }
    }

    static class GenericHelpers
    {
        /// <summary>
        /// Roots are the items whose parent id equals root_id. Each Children is a deferred
        /// recursive call, so the collection is scanned again whenever children are enumerated.
        /// </summary>
        public static IEnumerable<TreeItem<T>> GenerateTree<T, K>(
        this IEnumerable<T> collection,
        Func<T, K> id_selector,
        Func<T, K> parent_id_selector,
        K root_id = default(K))
        {
            foreach (var c in collection.Where(c => EqualityComparer<K>.Default.Equals(parent_id_selector(c), root_id)))
            {
                yield return new TreeItem<T>
                {
                    Item = c,
                    Children = collection.GenerateTree(id_selector, parent_id_selector, id_selector(c))
                };
            }
        }
    }
}
