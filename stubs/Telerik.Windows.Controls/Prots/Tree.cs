// Stand-in for Telerik UI for WPF (not served here): the visual-tree walks ParentOfType and
// ChildrenOfType.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public static partial class ParentOfTypeExtensions
    {
        /// <summary>The nearest ancestor of type T, through the visual tree and then the logical tree.</summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            var current = element == null ? null : Parent(element);
            while (current != null && !(current is T))
                current = Parent(current);
            return current as T;
        }

        private static DependencyObject Parent(DependencyObject element)
        {
            var parent = element is Visual ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }
    }

    public static partial class ChildrenOfTypeExtensions
    {
        /// <summary>Every descendant of type T in the visual tree, depth first.</summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            if (!(element is Visual))
                yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T match)
                    yield return match;
                foreach (var grandChild in child.ChildrenOfType<T>())
                    yield return grandChild;
            }
        }
    }
}
