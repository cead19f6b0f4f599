// Stand-in for Telerik UI's RadGridView (Telerik is not served here): the search-panel switch and
// its event the dialogs use, and the filter descriptor's members; the grid itself is in
// Prots/GridView.cs.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public partial class RadGridView
    {
        /// <summary>
        /// Only the event is raised here, and no search panel is shown, unlike Telerik's grid.
        /// </summary>
        public static readonly DependencyProperty ShowSearchPanelProperty = DependencyProperty.Register(
            nameof(ShowSearchPanel), typeof(bool), typeof(RadGridView),
            new PropertyMetadata(false, (d, e) => ((RadGridView)d).SearchPanelVisibilityChanged?.Invoke(d,
                new VisibilityChangedEventArgs((bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed))));

        public event EventHandler<VisibilityChangedEventArgs> SearchPanelVisibilityChanged;

        public bool ShowSearchPanel
        {
            get => (bool)GetValue(ShowSearchPanelProperty);
            set => SetValue(ShowSearchPanelProperty, value);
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
}

namespace Telerik.Windows.Data
{
    public partial class FilterDescriptor
    {
        public string Member { get; set; }

        public FilterOperator Operator { get; set; }

        public object Value { get; set; }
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
