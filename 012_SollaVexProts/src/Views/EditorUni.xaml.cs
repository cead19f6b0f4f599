/*
 * Code-behind for a measurement grid (dgMeas) whose columns are rebuilt from a table definition
 * whenever the bound EditorUniViewModel changes its SelectedStruct. Grid events gate and follow
 * each edit: a demo limit and group rows can cancel an edit at its start, validation messages go
 * out through the event aggregator, and when a row edit ends the view model recalculates and the
 * view is refreshed once the grid is done. Arrow keys are split between a
 * ProtKeyboardCommandProvider installed on Loaded and a PreviewKeyDown handler that lets a cell in
 * edit mode be left by arrow. ProtCommandEvent messages move focus to the grid or commit the row
 * being edited.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows;
using Prism.Events;
using Microsoft.Win32;
using SollaVex.Infrastructure.Custom;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Business;
using SollaVex.Meters.Meters;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Prots.ViewModels;
using SollaVex.Business.Domain;
using SollaVex.Data;
using SollaVex.Prots.Providers;
using SollaVex.Prots.CustomColumns;
using SollaVex.Business.ProtDefinition;
using System.Printing;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Documents.Model;
using System.Windows.Threading;
using RefactorThis.GraphDiff;

namespace SollaVex.Prots.Views
{
    /// <summary>
    /// Interaction logic for EditorUni.xaml
    /// </summary>
    public partial class EditorUni : UserControl
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly AppSettings _appSettings;
        public string Title
        {
            get
            {
                // The format string only turns the application name into a string, so the title is
                // that name alone; it is used as the caption of the demo and validation messages.
                return string.Format("{0}", GlobalHelper.GetApplicationName(false));
            }
        }
        public EditorUni(IEventAggregator eventAggregator, AppSettings appSettings)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
            // Commands arrive from other views through the aggregator, so focus and commit can be
            // requested without a reference to this control.
            _eventAggregator.GetEvent<ProtCommandEvent>().Subscribe(OnProtCommandEvent);
            this.Loaded += UserControl_Loaded;
            this.DataContextChanged += UserControl_DataContextChanged;
            _appSettings = appSettings;
        }
        /// <summary>
        /// The columns follow the table the view model is navigated to.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a SelectedStruct change rebuilds the columns; setting the DataContext alone
            // does not, so a view model that already has a table selected shows no columns until
            // the selection changes again.
            if (e.NewValue is EditorUniViewModel vm)
            {
                vm.PropertyChanged += (s, args) =>
                {
                    if (args.PropertyName == nameof(EditorUniViewModel.SelectedStruct))
                    {
                        SetColumns(vm.SelectedStruct, vm.SelectedProt);
                    }
                };
            }
        }
        /// <summary>
        /// One column per visible column of the table's definition, defined as for the printed
        /// table (the table's kind, the protocol's net): a drop-down where the definition gives
        /// a list of items, an ellipsis editor where it names an editor dialog, else a plain data
        /// column. The editor style carries the dialog names ProtKeyboardCommandProvider reads.
        /// </summary>
        private void SetColumns(prot_struct protStruct, prot selectedProt)
        {
            // Turning off auto-generation keeps the grid from adding a column per property of the
            // row items, so only the defined columns appear.
            dgMeas.AutoGenerateColumns = false;
            // Clearing first means a table with no definition ends with an empty column set, not
            // the previous table's columns.
            dgMeas.Columns.Clear();
            ProtDefinition definition = null;
            try
            {
                // Null-conditional arguments let a missing struct or protocol reach Define as null
                // values, and any exception it throws is logged, leaving the definition null.
                definition = ProtDefinition.Define(protStruct?.type, selectedProt?.net_id, null, _appSettings);
            }
            catch (Exception ex)
            {
                // A kind without a generator (a document table) has no columns to show; its rows still load.
                Logger.Error(ex);
            }
            if (definition?.Columns == null)
            {
                return;
            }
            foreach (ProtColumn protColumn in definition.Columns.Where(c => c.IsVisible))
            {
                GridViewBoundColumnBase column;
                if (protColumn.IsDropDown)
                {
                    // Drop-down is tested first, so a column with both a list of items and an
                    // editor name becomes a drop-down; the editor name still goes into its editor
                    // style below.
                    column = new ProtGridViewDropDownColumn { Items = protColumn.ItemsSource };
                }
                else if (!string.IsNullOrEmpty(protColumn.EditorName))
                {
                    column = new ProtGridViewEllipseColumnColumn();
                }
                else
                {
                    column = new GridViewDataColumn();
                }
                // Headers hold HTML tags (I<sub>a</sub>) for the printed table; the grid shows their text.
                string header = Regex.Replace(protColumn.Header ?? string.Empty, "<.*?>", string.Empty);
                column.Header = string.IsNullOrEmpty(protColumn.Unit) ? header : $"{header} [{protColumn.Unit}]";
                column.UniqueName = protColumn.FieldName;
                // FieldName serves both as the binding path into the row item and as the
                // UniqueName that other handlers compare against, such as "result" and "circuit".
                column.DataMemberBinding = new Binding(protColumn.FieldName);
                column.IsReadOnly = !protColumn.IsEditable;
                if (!string.IsNullOrEmpty(protColumn.EditorName) || !string.IsNullOrEmpty(protColumn.GroupEditorName))
                {
                    // A fresh Style is used only as a carrier for the dialog names in its
                    // Resources; it sets no properties on the editor.
                    column.EditorStyle = new Style();
                    if (!string.IsNullOrEmpty(protColumn.EditorName))
                    {
                        column.EditorStyle.Resources.Add("editorName", protColumn.EditorName);
                    }
                    if (!string.IsNullOrEmpty(protColumn.GroupEditorName))
                    {
                        column.EditorStyle.Resources.Add("groupEditorName", protColumn.GroupEditorName);
                    }
                }
                dgMeas.Columns.Add(column);
            }
        }
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The wait cursor of the navigation ends when the grid is shown.
            Mouse.OverrideCursor = null;
            bool addNewRowInGridOnArrowDown = _appSettings?.Settings?.ProgramSettings?.ProgramCommonSettings?.AddNewRowInGridOnArrowDown ?? false;
            // The provider is created again on every Loaded; the add-row-on-arrow-down setting
            // falls back to false when any link of the settings chain is null.
            dgMeas.KeyboardCommandProvider = new ProtKeyboardCommandProvider(dgMeas, addNewRowInGridOnArrowDown);
        }
        private void OnProtCommandEvent(ProtCommandPayload command)
        {
            if (command.Command == "SetFocusFromStruct")
            {
                // Focus moves only for ids from 1 to 999, with 38 excluded; any other id leaves
                // focus where it is.
                if ((command.Id > 0) && (command.Id < 1000) && (command.Id != 38))
                {
                    dgMeas.Focus();
                }
            }
            else if (command.Command == "SetMeasGridFocus")
            {
                dgMeas.Focus();
            }
            else if (command.Command == "CommitEdit")
            {
                // Commits whatever row the grid holds in edit mode at the time the command
                // arrives.
                dgMeas.CommitRowEdit(dgMeas.RowInEditMode);
            }
        }

        private void RadMenuItem_Click(object sender, RadRoutedEventArgs args)
        {
            RadMenuItem menuItem = args.Source as RadMenuItem;
            // Closing the parent drop-down button after a click keeps its menu from staying open
            // over the grid.
            RadDropDownButton button = menuItem.ParentOfType<RadDropDownButton>();
            if (button != null)
            {
                button.IsOpen = false;
            }
        }

        private void RadDropDownButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RadMenuItem menuItem = OneCommand(sender);
            ICommand command = menuItem?.Command;
        }
        /// <summary>
        /// Returns the only visible RadMenuItem in a drop-down button's StackPanel content; with
        /// zero, or two or more, visible items, or content that is not a StackPanel, it returns
        /// null.
        /// </summary>
        private RadMenuItem OneCommand(object sender)
        {
            RadMenuItem res = null;
            RadMenuItem tmp = null;
            RadDropDownButton button = sender as RadDropDownButton;
            StackPanel sp = button?.DropDownContent as StackPanel;
            UIElementCollection commands = sp?.Children;
            int available = 0;
            if (commands != null)
            {
                foreach(var one in commands)
                {
                    RadMenuItem m = one as RadMenuItem;
                    if ((m != null) && (m.Visibility == Visibility.Visible))
                    {
                        available++;
                        tmp = m;
                    }
                }
                if (available == 1)//tylko wtedy gdy jedna moznosc
                {
                    res = tmp;
                }
            }
            return res;
        }

        private void dgMeas_BeginningEdit(object sender, GridViewBeginningEditRoutedEventArgs e)
        {
            GridViewRow row = e?.Row;
            // The row checked is e.Row.Item, the row being edited, whatever the grid's selection.
            m_values m = row?.Item as m_values;
            // Counts the items of the grid owning the row; null when any link is missing, and a
            // null count never compares greater than 5.
            int? items = e?.Row?.GridViewDataControl?.Items?.Count;

            Telerik.Windows.Controls.GridViewColumn column = e?.Cell.Column;
            EditorUniViewModel vm = this.DataContext as EditorUniViewModel;
            if ((vm != null) && vm.IsDemo)
            {
                // In demo mode an edit starts only while the grid holds at most 5 items; with 6 or
                // more it is cancelled and an error is shown, and the group-row check below still
                // runs.
                if (items > 5)
                {
                    EventHelper.ShowError(_eventAggregator, SollaVex.Language.Resources.string_common_demo_edit_only_5, Title);
                    e.Cancel = true;
                }
            }
            if ((m != null) && (column != null))
            {
                // Group rows (isgroup 1) can be edited only in the circuit, symbol and result
                // columns; an edit in any other column is cancelled.
                if (m.isgroup == 1)
                {
                    if ((column.UniqueName != "circuit") && (column.UniqueName != "symbol") && (column.UniqueName != "result"))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        private void addFunctionsButton_Loaded(object sender, RoutedEventArgs e)
        {

        }
        private void dgMeas_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement fe = e.OriginalSource as FrameworkElement;
            RadGridView gridview = sender as RadGridView;

            // Only clicks landing on a TextBlock or Border are handled, which are the elements a
            // click inside a row cell normally hits.
            if (fe is TextBlock || fe is Border)
            {
                GridViewRow row = fe.ParentOfType<GridViewRow>();
                if (row != null)
                {
                    // Only the left Ctrl and Shift keys are checked; when neither is held, the row
                    // under the pointer is added to the selection without clearing other selected
                    // rows.
                    if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.LeftShift))//to not interfere with selecting items
                    {
                        if (!gridview.SelectedItems.Contains(row.Item))
                        {
                            gridview.SelectedItems.Add(row.Item);
                        }
                    }
                }
            }
        }
        private void dgMeas_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            FrameworkElement fe = e.OriginalSource as FrameworkElement;
            if (fe is TextBlock)
            {
                GridViewRow row = fe.ParentOfType<GridViewRow>();
                GridViewCell parentCell = fe.ParentOfType<GridViewCell>();
                if (row != null)
                {
                    if (parentCell?.Column?.UniqueName == "result")
                    {
                        m_values measurement = row.Item as m_values;
                        // The tooltip is built only when none is already set, so moving over the
                        // same cell does not stack tooltips while one is showing.
                        if ((measurement != null) && !string.IsNullOrEmpty(measurement.description) && (!(parentCell.ToolTip is ToolTip)))
                        {
                            string desc = measurement.description;
                            // The description gets a fixed note on a second line.
                            desc = string.Format("{0}\n{1}", desc, "Ocena ustawiana ręcznie!");
                            ToolTip tooltip = new ToolTip { Content = desc };
                            parentCell.ToolTip = tooltip;
                            tooltip.Opened += async (object o, RoutedEventArgs args) =>
                            {
                                ToolTip tt = o as ToolTip;
                                // The tooltip closes 2 seconds after it opens and is detached from
                                // the cell 200 ms later, at 2.2 seconds, so the next hover can
                                // build it anew.
                                await Task.Delay(TimeSpan.FromSeconds(2));
                                tt.IsOpen = false;
                                await Task.Delay(TimeSpan.FromMilliseconds(200));
                                parentCell.ToolTip = null;
                            };
                            tooltip.IsOpen = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A row's edit ended: the table's verdicts and computed columns are worked out, and the rows
        /// are shown again once the grid has closed the edit (and begun no other), since a row tells
        /// of no change itself.
        /// </summary>
        private void dgMeas_RowEditEnded(object sender, GridViewRowEditEndedEventArgs e)
        {
            (this.DataContext as EditorUniViewModel)?.Calculate();
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Refresh throws on a view in the middle of an edit or add, so it is skipped when
                // the grid has already begun another edit by the time the queued call runs.
                if (CollectionViewSource.GetDefaultView(dgMeas.ItemsSource) is ListCollectionView view && !view.IsEditingItem && !view.IsAddingNew)
                {
                    view.Refresh();
                }
            }));
        }

        private void dgMeas_CellValidated(object sender, GridViewCellValidatedEventArgs e)
        {
            // Only failed validations carry a message, and that message is shown as an info
            // notice, not an error.
            if (!string.IsNullOrEmpty(e.ValidationResult.ErrorMessage))
            {
                EventHelper.ShowInfo(_eventAggregator, e.ValidationResult.ErrorMessage, Title);
            }
        }

        private void dgMeas_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            RadGridView gridview = sender as RadGridView;
            if (gridview == null)
            {
                return;
            }
            GridViewCell currentCell = gridview?.CurrentCell;
            if (currentCell == null)
            {
                return;
            }
            // Keys are handled only while the current cell is being edited; otherwise the grid and
            // its keyboard command provider handle them.
            if (currentCell.IsInEditMode)//no else block here
            {
                Type columnType = gridview.CurrentCell.Column.GetType();
                if (e.Key == Key.Left)
                {
                    TextBox textBox = gridview.CurrentCell.ChildrenOfType<TextBox>().FirstOrDefault();
                    bool selection = !string.IsNullOrEmpty(textBox?.SelectedText);
                    // Left leaves the cell only with the caret at position 0 and no selected text;
                    // it then moves one cell left, selects it and opens its editor, so typing can
                    // go on in the neighbouring cell.
                    if (((textBox != null) && (textBox.CaretIndex == 0)) && !selection)
                    {
                        RadGridViewCommands.MoveLeft.Execute(null);
                        RadGridViewCommands.SelectCurrentUnit.Execute(null);
                        RadGridViewCommands.BeginEdit.Execute(null);
                        e.Handled = true;
                    }
                }
                if (e.Key == Key.Right)
                {
                    TextBox textBox = gridview.CurrentCell.ChildrenOfType<TextBox>().FirstOrDefault();
                    bool selection = !string.IsNullOrEmpty(textBox?.SelectedText);
                    // When the editor has no TextBox both sides are null and compare equal, so
                    // Right also moves on in such editors; with a TextBox it moves only when the
                    // caret is after the last character.
                    if ((textBox?.CaretIndex == textBox?.Text?.Length) && !selection)
                    {
                        RadGridViewCommands.MoveRight.Execute(null);
                        RadGridViewCommands.SelectCurrentUnit.Execute(null);
                        RadGridViewCommands.BeginEdit.Execute(null);
                        e.Handled = true;
                    }
                }
                if (e.Key == Key.Up)
                {
                    // The exact type must be GridViewDataColumn, so any other column class,
                    // derived ones included, keeps Up and Down inside its editor.
                    if (columnType == typeof(GridViewDataColumn))
                    {
                        // Up and Down move the current cell one row while it is in edit mode,
                        // unless text is selected in the editor's TextBox; unlike Left and Right,
                        // no new edit is begun.
                        if (string.IsNullOrEmpty(gridview.CurrentCell.ChildrenOfType<TextBox>().FirstOrDefault()?.SelectedText))
                        {
                            RadGridViewCommands.MoveUp.Execute(null);
                            e.Handled = true;
                        }
                    }
                }
                if (e.Key == Key.Down)
                {
                    if (columnType == typeof(GridViewDataColumn))
                    {
                        if (string.IsNullOrEmpty(gridview.CurrentCell.ChildrenOfType<TextBox>().FirstOrDefault()?.SelectedText))
                        {
                            RadGridViewCommands.MoveDown.Execute(null);
                            e.Handled = true;
                        }
                    }
                }
            }
        }
    }
}
