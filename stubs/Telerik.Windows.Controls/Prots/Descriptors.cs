// Stand-in for Telerik UI for WPF (not served here): the sort, filter and group descriptors the
// grids take, and the filter test each filter descriptor applies to an item.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        IsNotEqualTo,
        IsLessThanOrEqualTo,
        IsGreaterThanOrEqualTo,
        Contains
    }

    public partial interface ISortDescriptor
    {
        ListSortDirection SortDirection { get; set; }
    }

    public partial interface IGroupDescriptor
    {
    }

    public partial interface IFilterDescriptor
    {
        bool SatisfiesFilter(object item);
    }

    /// <summary>Keeps items whose Member compares to Value as the Operator says (text compared case-insensitively).</summary>
    public partial class FilterDescriptor : IFilterDescriptor
    {
        public bool SatisfiesFilter(object item)
        {
            var value = item?.GetType().GetProperty(Member)?.GetValue(item);
            var text = value?.ToString() ?? string.Empty;
            var wanted = Value?.ToString() ?? string.Empty;
            if (Operator == FilterOperator.Contains)
                return text.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
            int order = value is IComparable comparable && Value != null && value.GetType() == Value.GetType()
                ? comparable.CompareTo(Value)
                : string.Compare(text, wanted, StringComparison.OrdinalIgnoreCase);
            switch (Operator)
            {
                case FilterOperator.IsNotEqualTo: return order != 0;
                case FilterOperator.IsLessThanOrEqualTo: return order <= 0;
                default: return order >= 0;
            }
        }
    }

    public partial class FilterDescriptorCollection : ObservableCollection<IFilterDescriptor>
    {
        /// <summary>True when every descriptor keeps the item.</summary>
        public bool SatisfiesFilter(object item) => this.All(f => f.SatisfiesFilter(item));
    }

    public partial class SortDescriptorCollection : ObservableCollection<ISortDescriptor>
    {
    }

    public partial class GroupDescriptorCollection : ObservableCollection<IGroupDescriptor>
    {
    }

    /// <summary>The grouping of items by GroupingExpression, the groups ordered by GroupSortingExpression.</summary>
    public partial class GroupDescriptor<TElement, TKey, TSortingKey> : IGroupDescriptor
    {
        public Expression<Func<TElement, TKey>> GroupingExpression { get; set; }

        public Expression<Func<IGrouping<TKey, TElement>, TSortingKey>> GroupSortingExpression { get; set; }

        public ListSortDirection SortDirection { get; set; }

        public object DisplayContent { get; set; }
    }
}
