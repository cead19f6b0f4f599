// Stand-in for Telerik UI for WPF (not served here): the grid and tree list as plain WPF controls
// over their ItemsSource, with columns, rows, cells, descriptors, events, grid commands and the
// keyboard command provider that the protocol list and editor use. It keeps the data, the selection
// and the descriptors, and filters and sorts the items' view; its default template shows that view's
// rows in a WPF DataGrid (the tree list as the flat list of its top items).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public partial class SelectionChangeEventArgs : SelectionChangedEventArgs
    {
        public SelectionChangeEventArgs(IList removedItems, IList addedItems)
            : base(Selector.SelectionChangedEvent, removedItems, addedItems)
        {
        }
    }

    public partial class GridViewAutoGeneratingColumnEventArgs : CancelEventArgs
    {
    }

    /// <summary>A data control over ItemsSource: items, selection and the descriptors applied to the items' view.</summary>
    public partial class DataControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(DataControl), new PropertyMetadata(null, (d, e) => ((DataControl)d).ApplyDescriptors()));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(DataControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        internal const string GridPartName = "PART_Grid";

        static DataControl()
        {
            // The rows: a DataGrid over ItemsSource (its default view is the items' view the descriptors
            // filter and sort), its selected item bound to the control's.
            var grid = new FrameworkElementFactory(typeof(DataGrid), GridPartName);
            grid.SetValue(DataGrid.CanUserAddRowsProperty, false);
            grid.SetValue(DataGrid.CanUserDeleteRowsProperty, false);
            grid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(ItemsSource)) { RelativeSource = RelativeSource.TemplatedParent });
            grid.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(SelectedItem)) { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            TemplateProperty.OverrideMetadata(typeof(DataControl), new FrameworkPropertyMetadata(new ControlTemplate(typeof(DataControl)) { VisualTree = grid }));
        }

        public DataControl()
        {
            Items = new DataItemCollection(this);
            SortDescriptors.CollectionChanged += (s, e) => ApplyDescriptors();
            FilterDescriptors.CollectionChanged += (s, e) => ApplyDescriptors();
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public DataItemCollection Items { get; }

        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();

        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        /// <summary>
        /// ApplyDescriptors applies only the filter and sort descriptors to the view, so group
        /// descriptors leave the rows ungrouped in this stub, unlike Telerik, where they group the
        /// rows.
        /// </summary>
        public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();

        public event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public void SelectAll()
        {
            foreach (var item in Items)
                if (!SelectedItems.Contains(item))
                    SelectedItems.Add(item);
            (GetTemplateChild(GridPartName) as DataGrid)?.SelectAll();
        }

        /// <summary>Keeps SelectedItems in step with the rows selected in the grid and tells of the change.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (!(GetTemplateChild(GridPartName) is DataGrid grid))
                return;
            grid.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource != grid)
                    return;
                e.Handled = true;
                foreach (var item in e.RemovedItems)
                    SelectedItems.Remove(item);
                foreach (var item in e.AddedItems)
                    if (!SelectedItems.Contains(item))
                        SelectedItems.Add(item);
                SelectionChanged?.Invoke(this, new SelectionChangeEventArgs(e.RemovedItems, e.AddedItems));
            };
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (DataControl)d;
            if (e.OldValue != null)
                control.SelectedItems.Remove(e.OldValue);
            if (e.NewValue != null && !control.SelectedItems.Contains(e.NewValue))
                control.SelectedItems.Add(e.NewValue);
            control.SelectionChanged?.Invoke(control, new SelectionChangeEventArgs(
                e.OldValue == null ? new object[0] : new[] { e.OldValue }, e.NewValue == null ? new object[0] : new[] { e.NewValue }));
        }

        private void ApplyDescriptors()
        {
            var view = Items.View;
            if (view == null)
                return;
            view.Filter = FilterDescriptors.Count == 0 ? null : (Predicate<object>)FilterDescriptors.SatisfiesFilter;
            view.SortDescriptions.Clear();
            foreach (var sort in SortDescriptors.OfType<ColumnSortDescriptor>())
            {
                var path = (sort.Column as GridViewBoundColumnBase)?.DataMemberBinding?.Path?.Path;
                if (!string.IsNullOrEmpty(path))
                    view.SortDescriptions.Add(new SortDescription(path, sort.SortDirection));
            }
        }
    }

    /// <summary>The items a data control shows: its ItemsSource as seen through the filtered and sorted view.</summary>
    public partial class DataItemCollection : IEnumerable
    {
        private readonly DataControl _owner;

        internal DataItemCollection(DataControl owner)
        {
            _owner = owner;
        }

        internal ICollectionView View => _owner.ItemsSource == null ? null : CollectionViewSource.GetDefaultView(_owner.ItemsSource);

        private List<object> Current => View?.Cast<object>().ToList() ?? new List<object>();

        public int Count => Current.Count;

        public object this[int index] => Current[index];

        public bool IsAddingNew => (View as IEditableCollectionView)?.IsAddingNew ?? false;

        public int IndexOf(object item) => Current.IndexOf(item);

        public IEnumerator GetEnumerator() => Current.GetEnumerator();
    }

    public partial class GridViewColumn
    {
        public object Header { get; set; }

        public GridLength Width { get; set; }

        public bool IsVisible { get; set; } = true;

        public DataTemplate CellTemplate { get; set; }

        public virtual FrameworkElement CreateCellElement(GridViewCell cell, object dataItem) => null;
    }

    public partial class GridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
        /// <summary>The column with this UniqueName, or null.</summary>
        public GridViewColumn this[string uniqueName] => this.FirstOrDefault(c => c.UniqueName == uniqueName);
    }

    /// <summary>A column bound to DataMemberBinding; its UniqueName defaults to the binding's path.</summary>
    public partial class GridViewBoundColumnBase : GridViewColumn
    {
        private Binding _dataMemberBinding;

        public Binding DataMemberBinding
        {
            get => _dataMemberBinding;
            set
            {
                _dataMemberBinding = value;
                if (string.IsNullOrEmpty(UniqueName))
                    UniqueName = value?.Path?.Path;
            }
        }

        public Type DataType { get; set; }

        public Style EditorStyle { get; set; }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var textBlock = new TextBlock();
            if (DataMemberBinding != null)
                textBlock.SetBinding(TextBlock.TextProperty, new Binding(DataMemberBinding.Path.Path) { StringFormat = DataMemberBinding.StringFormat });
            return textBlock;
        }

        public virtual FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var textBox = new TextBox();
            if (DataMemberBinding != null)
                textBox.SetBinding(TextBox.TextProperty, new Binding(DataMemberBinding.Path.Path) { Mode = BindingMode.TwoWay });
            return textBox;
        }
    }

    public partial class GridViewDataColumn : GridViewBoundColumnBase
    {
    }

    public enum DropPosition
    {
        Before,
        Inside,
        After
    }

    /// <summary>The grid's own commands, run by the keyboard command provider.</summary>
    public static partial class RadGridViewCommands
    {
        public static ICommand MoveLeft { get; } = new RoutedUICommand("MoveLeft", nameof(MoveLeft), typeof(RadGridViewCommands));
        public static ICommand MoveRight { get; } = new RoutedUICommand("MoveRight", nameof(MoveRight), typeof(RadGridViewCommands));
        public static ICommand MoveUp { get; } = new RoutedUICommand("MoveUp", nameof(MoveUp), typeof(RadGridViewCommands));
        public static ICommand MoveDown { get; } = new RoutedUICommand("MoveDown", nameof(MoveDown), typeof(RadGridViewCommands));
        public static ICommand MoveNext { get; } = new RoutedUICommand("MoveNext", nameof(MoveNext), typeof(RadGridViewCommands));
        public static ICommand MoveFirst { get; } = new RoutedUICommand("MoveFirst", nameof(MoveFirst), typeof(RadGridViewCommands));
        public static ICommand SelectCurrentUnit { get; } = new RoutedUICommand("SelectCurrentUnit", nameof(SelectCurrentUnit), typeof(RadGridViewCommands));
        public static ICommand BeginEdit { get; } = new RoutedUICommand("BeginEdit", nameof(BeginEdit), typeof(RadGridViewCommands));
        public static ICommand CommitEdit { get; } = new RoutedUICommand("CommitEdit", nameof(CommitEdit), typeof(RadGridViewCommands));
    }

    public partial class RadGridView : GridViewDataControl
    {
        /// <summary>
        /// The stub's template ignores IsBusy, so no busy indicator shows, unlike Telerik, which
        /// shows one over the grid while it is true.
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            nameof(IsBusy), typeof(bool), typeof(RadGridView));

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        /// <summary>
        /// The stub's template has no group panel, whatever this is set to; in Telerik it shows the
        /// panel above the rows where column headers are dragged to group.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    public partial class TreeListViewTableDefinition : DependencyObject
    {
        public object ItemsSource { get; set; }
    }

    public partial class RadTreeListView : GridViewDataControl
    {
        public ObservableCollection<TreeListViewTableDefinition> ChildTableDefinitions { get; } = new ObservableCollection<TreeListViewTableDefinition>();

        public Binding IsExpandedBinding { get; set; }

        /// <summary>
        /// The stub's template ignores this and shows the headers either way, unlike Telerik, which
        /// hides the header row when it is false.
        /// </summary>
        public bool ShowColumnHeaders { get; set; } = true;

        /// <summary>
        /// Empty in this stub, so nothing expands, unlike Telerik, which expands every hierarchy
        /// item of the tree list.
        /// </summary>
        public void ExpandAllHierarchyItems()
        {
        }

        /// <summary>
        /// Empty in this stub, unlike Telerik, which collapses every hierarchy item of the tree
        /// list.
        /// </summary>
        public void CollapseAllHierarchyItems()
        {
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public partial class GridViewCell
    {
        public object Value { get; set; }

        public bool IsInEditMode { get; set; }
    }

    public partial class GridViewHeaderCell : ContentControl
    {
        public GridViewColumn Column { get; set; }
    }

    public partial class GridViewCellInfo
    {
        public GridViewCellInfo(object item, GridViewColumn column)
        {
            Item = item;
            Column = column;
        }

        public object Item { get; }

        public GridViewColumn Column { get; }
    }

    public partial class GridViewRowItem : Control
    {
        public object Item { get; set; }
    }

    public partial class GridViewRow : GridViewRowItem
    {
        public bool IsSelected { get; set; }

        public GridViewDataControl GridViewDataControl { get; set; }
    }

    public partial class RowLoadedEventArgs : EventArgs
    {
        public GridViewRowItem Row { get; set; }
    }

    public partial class GridViewBeginningEditRoutedEventArgs : RoutedEventArgs
    {
        public GridViewRow Row { get; set; }

        public GridViewCell Cell { get; set; }

        public bool Cancel { get; set; }
    }

    public partial class GridViewRowEditEndedEventArgs : EventArgs
    {
        public GridViewRow Row { get; set; }
    }

    public partial class GridViewCellValidationResult
    {
        public string ErrorMessage { get; set; }
    }

    public partial class GridViewCellValidatedEventArgs : EventArgs
    {
        public GridViewCellValidationResult ValidationResult { get; set; }
    }

    public partial class GridViewSortedEventArgs : EventArgs
    {
    }

    public partial class GridViewGroupingEventArgs : CancelEventArgs
    {
        public IGroupDescriptor GroupDescriptor { get; set; }
    }

    public partial class FilterOperatorsLoadingEventArgs : EventArgs
    {
        public GridViewColumn Column { get; set; }

        public FilterOperator DefaultOperator1 { get; set; }

        public FilterOperator DefaultOperator2 { get; set; }
    }

    public partial class ColumnSortDescriptor : ISortDescriptor
    {
        public GridViewColumn Column { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }

    public partial class ColumnGroupDescriptor : IGroupDescriptor
    {
        public GridViewColumn Column { get; set; }
    }

    public partial interface IKeyboardCommandProvider
    {
        IEnumerable<ICommand> ProvideCommandsForKey(Key key);
    }

    /// <summary>The grid's key to command mapping: arrows move, Tab moves on, F2 edits, Enter commits.</summary>
    public partial class DefaultKeyboardCommandProvider : IKeyboardCommandProvider
    {
        private readonly GridViewDataControl _grid;

        public DefaultKeyboardCommandProvider(GridViewDataControl grid)
        {
            _grid = grid;
        }

        public virtual IEnumerable<ICommand> ProvideCommandsForKey(Key key)
        {
            switch (key)
            {
                case Key.Left: return new[] { RadGridViewCommands.MoveLeft };
                case Key.Right: return new[] { RadGridViewCommands.MoveRight };
                case Key.Up: return new[] { RadGridViewCommands.MoveUp };
                case Key.Down: return new[] { RadGridViewCommands.MoveDown };
                case Key.Tab: return new[] { RadGridViewCommands.MoveNext };
                case Key.Home: return new[] { RadGridViewCommands.MoveFirst };
                case Key.F2: return new[] { RadGridViewCommands.BeginEdit };
                case Key.Return: return _grid.CurrentCell?.IsInEditMode == true
                    ? new[] { RadGridViewCommands.CommitEdit, RadGridViewCommands.MoveDown }
                    : new[] { RadGridViewCommands.MoveDown };
                // Any other key, Escape included, gives no command in this stub; Telerik's
                // provider also maps keys such as Escape, which cancels the edit.
                default: return new ICommand[0];
            }
        }
    }

    /// <summary>The grid part shared by RadGridView and RadTreeListView: columns, current cell, editing and its events.</summary>
    public partial class GridViewDataControl : DataControl
    {
        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();

        public bool AutoGenerateColumns { get; set; } = true;

        public bool IsReadOnly { get; set; }

        public GridViewCell CurrentCell { get; set; }

        public GridViewColumn CurrentColumn { get; set; }

        public GridViewCellInfo CurrentCellInfo => new GridViewCellInfo(SelectedItem, CurrentColumn);

        public GridViewRow RowInEditMode { get; set; }

        public IKeyboardCommandProvider KeyboardCommandProvider { get; set; }

        public event EventHandler<GridViewSortedEventArgs> Sorted;

        public event EventHandler<GridViewGroupingEventArgs> Grouping;

        public event EventHandler<GridViewAutoGeneratingColumnEventArgs> AutoGeneratingColumn;

        public event EventHandler<FilterOperatorsLoadingEventArgs> FilterOperatorsLoading;

        public event EventHandler<RowLoadedEventArgs> RowLoaded;

        public event EventHandler<GridViewBeginningEditRoutedEventArgs> BeginningEdit;

        public event EventHandler<GridViewCellValidatedEventArgs> CellValidated;

        public event EventHandler<GridViewRowEditEndedEventArgs> RowEditEnded;

        /// <summary>Shows the columns in the grid, kept in step with Columns, and routes its edits and sorting through the control.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (!(GetTemplateChild(GridPartName) is DataGrid grid))
                return;
            // Read once, when the template is applied, so a later change to IsReadOnly does not
            // reach the rows in this stub, while Telerik's property takes effect whenever it is
            // set.
            grid.IsReadOnly = IsReadOnly;
            var shownColumns = new Dictionary<DataGridColumn, GridViewColumn>();
            ShowColumns(grid, shownColumns);
            Columns.CollectionChanged += (s, e) => ShowColumns(grid, shownColumns);
            // Each column generated from the items goes through AutoGeneratingColumn, whose handlers can cancel it.
            grid.AutoGeneratingColumn += (s, e) =>
            {
                var args = new GridViewAutoGeneratingColumnEventArgs();
                AutoGeneratingColumn?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            // An edit in the rows goes through BeginEdit and CommitRowEdit, so the BeginningEdit handlers can
            // cancel it and RowEditEnded tells of the edited row. A property without a setter is not edited:
            // its two-way editor would throw.
            grid.BeginningEdit += (s, e) =>
            {
                shownColumns.TryGetValue(e.Column, out var column);
                SelectedItem = e.Row.Item;
                CurrentColumn = column;
                CurrentCell = new GridViewCell { Column = column };
                e.Cancel = (e.Column as DataGridBoundColumn)?.Binding is Binding binding
                    && TypeDescriptor.GetProperties(e.Row.Item).Find(binding.Path.Path, false)?.IsReadOnly == true
                    || !BeginEdit();
            };
            // A click on a column's header sorts by that column through SortDescriptors, and Sorted tells of it.
            grid.Sorting += (s, e) =>
            {
                if (!shownColumns.TryGetValue(e.Column, out var column))
                    return;
                e.Handled = true;
                var direction = e.Column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                SortDescriptors.Clear();
                SortDescriptors.Add(new ColumnSortDescriptor { Column = column, SortDirection = direction });
                e.Column.SortDirection = direction;
                Sorted?.Invoke(this, new GridViewSortedEventArgs());
            };
            grid.RowEditEnding += (s, e) =>
            {
                if (e.EditAction == DataGridEditAction.Commit)
                    CommitRowEdit(RowInEditMode);
                else
                    RowInEditMode = null;
            };
        }

        /// <summary>Shows the columns that have a DataMemberBinding in the grid; it generates them from the items when there is none.</summary>
        private void ShowColumns(DataGrid grid, Dictionary<DataGridColumn, GridViewColumn> shownColumns)
        {
            grid.Columns.Clear();
            shownColumns.Clear();
            // A column without a DataMemberBinding is not shown in this stub, even when it has a
            // CellTemplate, unlike Telerik, where such a column still shows its template.
            foreach (var column in Columns.OfType<GridViewBoundColumnBase>().Where(c => c.DataMemberBinding != null))
            {
                DataGridColumn shown = column.CellTemplate != null
                    ? new DataGridTemplateColumn { CellTemplate = column.CellTemplate }
                    : new DataGridTextColumn { Binding = column.DataMemberBinding };
                shown.Header = column.Header;
                shown.IsReadOnly = column.IsReadOnly;
                shown.Visibility = column.IsVisible ? Visibility.Visible : Visibility.Collapsed;
                shown.Width = column.Width.IsStar ? new DataGridLength(column.Width.Value, DataGridLengthUnitType.Star)
                    : column.Width.IsAbsolute ? new DataGridLength(column.Width.Value) : DataGridLength.Auto;
                grid.Columns.Add(shown);
                shownColumns[shown] = column;
            }
            grid.AutoGenerateColumns = AutoGenerateColumns && grid.Columns.Count == 0;
        }

        /// <summary>Starts editing the current cell unless a BeginningEdit handler cancels it.</summary>
        public bool BeginEdit()
        {
            if (IsReadOnly || CurrentColumn?.IsReadOnly == true)
                return false;
            var args = new GridViewBeginningEditRoutedEventArgs
            {
                Row = RowInEditMode ?? new GridViewRow { Item = SelectedItem, GridViewDataControl = this },
                Cell = CurrentCell
            };
            BeginningEdit?.Invoke(this, args);
            if (args.Cancel)
                return false;
            RowInEditMode = args.Row;
            if (CurrentCell != null)
                CurrentCell.IsInEditMode = true;
            return true;
        }

        /// <summary>Ends the edit of the row; the cell's value stays in the bound item.</summary>
        public bool CommitRowEdit(GridViewRow row)
        {
            if (row == null || row != RowInEditMode)
                return false;
            if (CurrentCell != null)
                CurrentCell.IsInEditMode = false;
            RowInEditMode = null;
            RowEditEnded?.Invoke(this, new GridViewRowEditEndedEventArgs { Row = row });
            return true;
        }
    }
}

namespace Telerik.Windows.Controls.TreeListView
{
    public partial class TreeListViewRow : GridViewRow
    {
    }
}

namespace Telerik.Windows.Controls.GridView.SearchPanel
{
    public partial class SearchViewModel
    {
        public string SearchText { get; set; }
    }
}
