/*
 * Code-behind for the protocol list grid dgProtocols. The constructor restores the saved sort
 * column and direction from AppSettings, and dgProtocols_Sorted writes the grid's current sort
 * back into that same settings object, so both share that state. Grouping on print_date is swapped
 * for grouping by year. Letter keys open the search panel, and its text box is focused or cleared
 * as the panel shows or hides. Other handlers set default filter operators, copy the grid's
 * selection into ProtsListViewModel, and accept file drops only for .pxml or .proton files.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.GridView.SearchPanel;
using Telerik.Windows.Data;
using SollaVex.Prots.ViewModels;
using SollaVex.Infrastructure.Events;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.ApplicationSettings;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.IO;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace SollaVex.Prots.Views
{
    public partial class ProtsList : UserControl
    {

        private AppSettings _appSettings;
        public ProtsList(AppSettings appSettings)
        {
            _appSettings = appSettings;
            InitializeComponent();
            // Each settings level is read with ?., so a missing section yields a null name or
            // direction.
            string sortColumnName = _appSettings?.Settings?.ProgramSettings?.ProtlistSettings?.SortColumnName;
            string sortColumnDirection = _appSettings?.Settings?.ProgramSettings?.ProtlistSettings?.SortDirection;
            GridViewColumn sortColumn = dgProtocols.Columns[sortColumnName];
            var sortDirection = ListSortDirection.Ascending;
            // Only "desc" in any letter case gives descending: "DESC" gives descending, while
            // "asc" or null stays ascending.
            if (sortColumnDirection?.ToLower() == "desc") sortDirection = ListSortDirection.Descending;
            var sortDescriptor = new ColumnSortDescriptor()
            {
                Column = sortColumn,
                SortDirection = sortDirection
            };
            dgProtocols.SortDescriptors.Add(sortDescriptor);

            dgProtocols.Grouping += DgProtocols_Grouping;
            this.DragOver+= ProtsList_DragOver;
        }

        private void ProtsList_DragOver(object sender, DragEventArgs e)
        {
            bool dropEnabled = false;
            // Only file-drop data is judged; any other data leaves Effects untouched and the event
            // unhandled.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                string[] filenames = e.Data.GetData(DataFormats.FileDrop, true) as string[];

                // The flag starts true only when at least one file is dropped, and every file must
                // then end in .pxml or .proton, compared case-sensitively. For example, "a.pxml"
                // plus "b.txt" gives false.
                if (filenames?.Length > 0) dropEnabled = true;
                foreach (string filename in filenames)
                {
                    string ext = Path.GetExtension(filename);
                    dropEnabled = dropEnabled && (ext == ".pxml" || ext == ".proton");
                }
                if (dropEnabled)
                 { e.Effects = DragDropEffects.All; }
                else
                {
                    e.Effects = DragDropEffects.None;
                }
                // Marking the event handled keeps the effect chosen here.
                e.Handled = true;

            }
        }

        private void DgProtocols_DataLoaded(object sender, EventArgs e)
        {
            // Once the grid's data has loaded, the view model of each search panel found gets the
            // search text "norm".
            var searchPanels = this.ChildrenOfType<GridViewSearchPanel>();
            foreach (var searchPanel in searchPanels)
            {
                var dataContext = searchPanel.DataContext as SearchViewModel;
                dataContext.SearchText = "norm";
            }

        }

        private void SearchTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // Focus moves to the box whenever its visibility changes, whether it is shown or
            // hidden.
            textBox.Focus();
        }
        private void DgProtocols_Grouping(object sender, GridViewGroupingEventArgs e)
        {
            var columnGroupDescriptor = e.GroupDescriptor as ColumnGroupDescriptor;
            // Only a column grouping on print_date is replaced; any other grouping goes ahead as
            // requested.
            if (columnGroupDescriptor != null && columnGroupDescriptor.Column.UniqueName == "print_date")
            {
                // Cancels the column grouping and adds a descriptor that groups rows by the year
                // of print_date. A row dated 2021-05-03 falls in group 2021, and a row with no
                // date falls in the current year's group.
                e.Cancel = true;
                var groupDescriptor = new GroupDescriptor<ProtlistItem, int, string>();
                groupDescriptor.GroupingExpression = s => ((s.print_date) ?? DateTime.Now).Year;
                // Groups are ordered descending by the first row's number_sort, compared as text
                // rather than as a number.
                groupDescriptor.GroupSortingExpression = g => g.ElementAt(0).number_sort.ToString();
                groupDescriptor.SortDirection = ListSortDirection.Descending;
                groupDescriptor.DisplayContent = SollaVex.Language.Resources.string_protlist_date_header;
                dgProtocols.GroupDescriptors.Add(groupDescriptor);
            }
        }
        public void Dispose()
        {
        }

        private void RadMenuItem_Click(object sender, RadRoutedEventArgs e)
        {
            // Closes the drop-down button that holds the clicked menu item.
            var dropDownButton = (e.Source as RadMenuItem).ParentOfType<RadDropDownButton>();
            if (dropDownButton != null)
            {
                dropDownButton.IsOpen = false;
            }
        }

        private void dgProtocols_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // The list's commands act on every selected row, so the grid's selection is handed on.
            if (!(DataContext is ProtsListViewModel viewModel))
                return;
            // Cleared and refilled on every change so the list matches the grid exactly; selected
            // items that are not ProtlistItem are skipped.
            viewModel.SelectedProts.Clear();
            foreach (var item in dgProtocols.SelectedItems.OfType<ProtlistItem>())
                viewModel.SelectedProts.Add(item);
        }

        private void isFilteredButton_Click(object sender, RoutedEventArgs e)
        {
            // Turning the toggle off clears every filter; turning it on does nothing here.
            if (sender is ToggleButton && (sender as ToggleButton).IsChecked == false)
                dgProtocols.FilterDescriptors.Clear();
        }

        private void isGroupedButton_Click(object sender, RoutedEventArgs e)
        {
            // Turning the toggle off removes every grouping; turning it on does nothing here.
            if (sender is ToggleButton && (sender as ToggleButton).IsChecked == false)
                dgProtocols.GroupDescriptors.Clear();
        }

        private void RadBusyIndicator_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape runs the view model's CancelCommand; without a ProtsListViewModel nothing
            // runs, but the key is still marked handled.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                (DataContext as ProtsListViewModel)?.CancelCommand.Execute();
            }
        }

        private void dgProtocols_Sorted(object sender, GridViewSortedEventArgs e)
        {
            // These defaults are saved when no column sort descriptor is present.
            var columnName = "number_calc";
            var direction = "DESC";
            try
            {
                foreach (var sortdescriptor in dgProtocols.SortDescriptors)
                {
                    // Only descriptors of exactly the ColumnSortDescriptor type count, and when
                    // there are several the last one's values are kept. The column's UniqueName is
                    // read through reflection helpers.
                    if (sortdescriptor.GetType() == typeof(ColumnSortDescriptor))
                    {
                        direction = "ASC";
                        if (sortdescriptor.SortDirection == System.ComponentModel.ListSortDirection.Descending)
                        {
                            direction = "DESC";
                        }

                        columnName = UtilityHelper.GetPropertyValue(UtilityHelper.GetPropertyValue(sortdescriptor, "Column"), "UniqueName")?.ToString();
                    }
                }
            }
            catch (Exception) { throw; }

            // Settings change only when both values are non-empty; a null column name from the
            // reflection lookup leaves them as they were.
            if (!string.IsNullOrEmpty(columnName) && !string.IsNullOrEmpty(direction))
            {
                _appSettings.Settings.ProgramSettings.ProtlistSettings.SortColumnName = columnName;
                _appSettings.Settings.ProgramSettings.ProtlistSettings.SortDirection = direction;
            }
        }

        private void gridView_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            var radGridView = sender as RadGridView;
            if (radGridView == null)
            {
                return;
            }

            // While the search panel is missing or collapsed, the keys A to Z open it; digits and
            // other keys do not.
            var searchPanel = radGridView.ChildrenOfType<GridViewSearchPanel>().FirstOrDefault();
            if (searchPanel == null || searchPanel.Visibility == Visibility.Collapsed)
            {
                if (e.Key >= Key.A && e.Key <= Key.Z)
                {
                    radGridView.ShowSearchPanel = true;
                    e.Handled = true;
                }
            }
        }

        private void gridView_SearchPanelVisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            var radGridView = sender as RadGridView;
            if (radGridView == null)
            {
                return;
            }

            // Takes the first text box inside the grid's first search panel.
            var searchTextBox = radGridView.ChildrenOfType<Telerik.Windows.Controls.GridView.GridViewSearchPanel>()?.FirstOrDefault()?.ChildrenOfType<TextBox>()?.FirstOrDefault();
            if (searchTextBox == null)
            {
                return;
            }


            // Showing the panel focuses the box; hiding it clears the text and then focuses the
            // box.
            if (e.NewVisibility == Visibility.Visible)
            {
                searchTextBox.Focus();
            }
            else
            {
                searchTextBox.Clear();
                searchTextBox.Focus();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The filter-operator handler is attached once the control has loaded.
            dgProtocols.FilterOperatorsLoading += OnRadGridViewFilterOperatorsLoading;
            dgProtocols.Focus();
        }

        private void dgProtocols_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is RadGridView))
            {
                return;
            }
            var source = e.OriginalSource as FrameworkElement;
            var originalElement =
                source?.ParentOfType<GridViewCell>();
            // A double-click outside any cell, such as on a header or on empty space, is marked
            // handled; double-clicks on cells pass on.
            if (originalElement == null)
            {
                e.Handled = true;
            }
        }
        private void OnRadGridViewFilterOperatorsLoading(object sender, FilterOperatorsLoadingEventArgs e)
        {
            // number_calc filters default to Contains. print_date defaults to a range of
            // greater-or-equal for the first value and less-or-equal for the second.
            if (e.Column.UniqueName == "number_calc")
            {
                e.DefaultOperator1 = FilterOperator.Contains;
            }
            if (e.Column.UniqueName == "print_date")
            {
                e.DefaultOperator1 = FilterOperator.IsGreaterThanOrEqualTo;
                e.DefaultOperator2 = FilterOperator.IsLessThanOrEqualTo;
            }
        }
    }
}
