// Stand-in for Telerik UI's RadGridView (Telerik is not served here): a plain WPF DataGrid with the
// filter descriptors, search-panel switch and events the dialogs use.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public partial class RadGridView : DataGrid
    {
        public static readonly DependencyProperty ShowSearchPanelProperty = DependencyProperty.Register(
            nameof(ShowSearchPanel), typeof(bool), typeof(RadGridView),
            new PropertyMetadata(false, (d, e) => ((RadGridView)d).SearchPanelVisibilityChanged?.Invoke(d,
                new VisibilityChangedEventArgs((bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed))));

        public RadGridView()
        {
            FilterDescriptors.CollectionChanged += OnFilterDescriptorsChanged;
        }

        public event EventHandler<VisibilityChangedEventArgs> SearchPanelVisibilityChanged;

        /// <summary>Rows pass when every descriptor holds for them.</summary>
        public ObservableCollection<FilterDescriptor> FilterDescriptors { get; } = new ObservableCollection<FilterDescriptor>();

        public bool ShowSearchPanel
        {
            get => (bool)GetValue(ShowSearchPanelProperty);
            set => SetValue(ShowSearchPanelProperty, value);
        }

        private void OnFilterDescriptorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Items.Filter = FilterDescriptors.Count == 0 ? null : (Predicate<object>)(row => FilterDescriptors.All(f => f.Matches(row)));
        }
    }

    public partial class VisibilityChangedEventArgs : EventArgs
    {
        public VisibilityChangedEventArgs(Visibility newVisibility)
        {
            NewVisibility = newVisibility;
        }

        public Visibility NewVisibility { get; }
    }

    public partial class SelectionChangeEventArgs : EventArgs
    {
    }
}

namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        IsEqualTo,
        IsNotEqualTo
    }

    public partial class FilterDescriptor
    {
        public string Member { get; set; }

        public FilterOperator Operator { get; set; }

        public object Value { get; set; }

        /// <summary>Compares the row's member with the value as text.</summary>
        internal bool Matches(object row)
        {
            var member = row?.GetType().GetProperty(Member)?.GetValue(row);
            var equal = string.Equals(Convert.ToString(member), Convert.ToString(Value));
            return Operator == FilterOperator.IsEqualTo ? equal : !equal;
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public partial class GridViewSearchPanel : Control
    {
    }
}

namespace Telerik.Windows.Controls.GridView.SearchPanel
{
    public static partial class GridViewSearchPanelCommands
    {
        public static System.Windows.Input.ICommand ClearSearchValue { get; } =
            new System.Windows.Input.RoutedUICommand("ClearSearchValue", "ClearSearchValue", typeof(GridViewSearchPanelCommands));
    }
}
