/*
 * Customizes keyboard handling for a Telerik grid whose data context is an EditorUniViewModel. It
 * starts from the default commands for a key and, when the grid has items and a current cell,
 * replaces or extends them. Enter either begins editing or commits and moves on, or it runs the
 * view model's EditCommand. Tab on the last cell of the last row, and Down arrow on the last row
 * when enabled, commit any pending new item and run AddMValueCommand to add a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SollaVex.Prots.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace SollaVex.Prots.Providers
{
    public class ProtKeyboardCommandProvider : DefaultKeyboardCommandProvider
    {
        private GridViewDataControl parentGrid;
        /// <summary>
        /// When true, Down arrow on the last row behaves like Tab on the last cell and adds a row.
        /// </summary>
        private bool addOnArrowDown;
        public ProtKeyboardCommandProvider(GridViewDataControl grid, bool addOnArrowDown = false) : base(grid)
        {
            this.parentGrid = grid;
            this.addOnArrowDown = addOnArrowDown;
        }

        public override IEnumerable<ICommand> ProvideCommandsForKey(Key key)
        {
            // The default commands are the starting point; branches below either append to this
            // list or clear it to take full control.
            List<ICommand> result = base.ProvideCommandsForKey(key).ToList();

            if (parentGrid.Items.Count > 0)
            {
                if (parentGrid.CurrentCell != null)
                {
                    // A missing selected row or current column is filled with the first one, so
                    // the column checks below have something to read.
                    if (parentGrid.SelectedItem == null)
                        parentGrid.SelectedItem = parentGrid.Items[0];
                    if (parentGrid.CurrentColumn == null)
                        parentGrid.CurrentColumn = parentGrid.Columns[0];
                    var z = parentGrid.CurrentCell.Column.GetType();
                    int lastCol = parentGrid.Columns.Count - 1;
                    bool inLastCell = parentGrid.CurrentCell.Column == parentGrid.Columns[lastCol];
                    int lastIndex = parentGrid.Items.Count - 1;
                    int? currentIndex = parentGrid?.Items?.IndexOf(parentGrid?.CurrentCellInfo?.Item);
                    // The null test keeps a failed lookup from counting as row 0. With one item,
                    // lastIndex is 0, and without the test a null index would read as the last
                    // row.
                    bool inLastRow = currentIndex.GetValueOrDefault() == lastIndex && currentIndex != null;


                    if (!parentGrid.CurrentCell.IsInEditMode)

                    {
                        List<Key> shortcutKeyList = new List<Key>(new Key[] {
                            Key.L,
                            Key.O,
                            Key.S,
                            Key.A,
                            Key.X,
                            Key.Z
                        });
                        // Right Alt with L, O, S, A, X or Z adds BeginEdit to the default
                        // commands, so these keys open a cell that is not yet being edited.
                        if (shortcutKeyList.Contains(key) && Keyboard.IsKeyDown(Key.RightAlt))
                            result.Add(RadGridViewCommands.BeginEdit);
                    }


                    if (key == Key.Return)
                    {

                        {

                            if (!parentGrid.CurrentCell.IsInEditMode)

                            {

                                // Enter on a read-only column cannot edit, so it moves to the next
                                // cell instead, or opens the dialog the column names (a path or a
                                // value its dialog sets) through the view model's EditCommand.
                                if (!parentGrid.CurrentColumn.IsReadOnly)

                                {

                                    result.Clear();

                                    result.Add(RadGridViewCommands.BeginEdit);

                                }

                                else

                                {

                                    result.Clear();

                                    GridViewBoundColumnBase readOnlyColumn = parentGrid.CurrentColumn as GridViewBoundColumnBase;
                                    if ((readOnlyColumn?.EditorStyle?.Resources?.Contains("editorName") ?? false) ||
                                        (readOnlyColumn?.EditorStyle?.Resources?.Contains("groupEditorName") ?? false))
                                    {
                                        EditorUniViewModel vm = ((FrameworkElement)parentGrid).DataContext as EditorUniViewModel;
                                        // EditFieldName is set before the command is queued, so
                                        // the command knows which column it was invoked for.
                                        vm.EditFieldName = readOnlyColumn.UniqueName;
                                        result.Add(vm.EditCommand);
                                    }
                                    else
                                        result.Add(RadGridViewCommands.MoveNext);

                                }

                            }

                            else

                            {

                                result.Clear();

                                // In edit mode, Enter first commits the edit and then decides
                                // where to go next.
                                result.Add(RadGridViewCommands.CommitEdit);





                                // This ends up true only when the committed cell is empty and its
                                // column has neither editor resource; then the EditCommand branch
                                // runs instead of moving on.
                                bool notEmptyEditor = false;
                                // A number is read as its text, so a filled number cell moves on.
                                if (string.IsNullOrEmpty(parentGrid.CurrentCell.Value?.ToString()))
                                {
                                    GridViewBoundColumnBase column = parentGrid.CurrentCell.Column as GridViewBoundColumnBase;
                                    if (!(column?.EditorStyle?.Resources?.Contains("editorName") ?? false) &&
                                         !(column?.EditorStyle?.Resources?.Contains("groupEditorName") ?? false))
                                    {
                                        notEmptyEditor = true;
                                    }
                                }


                                if (!notEmptyEditor)
                                {

                                    // Anywhere except the last cell of the last row, Enter moves
                                    // on and reopens editing. Holding Left Alt moves down a row in
                                    // the same column; otherwise it moves to the next cell.
                                    if (!inLastCell || !inLastRow)

                                    {

                                        if (Keyboard.IsKeyDown(Key.LeftAlt))

                                        {

                                            result.Add(RadGridViewCommands.MoveDown);

                                        }

                                        else

                                        {

                                            result.Add(RadGridViewCommands.MoveNext);

                                        }

                                        result.Add(RadGridViewCommands.BeginEdit);

                                    }

                                    else

                                    {

                                        // On the very last cell, Enter moves to the first position
                                        // and adds a row through AddMValueCommand.
                                        EditorUniViewModel vm = ((FrameworkElement)parentGrid).DataContext as EditorUniViewModel;

                                        result.Add(RadGridViewCommands.MoveFirst);

                                        result.Add(vm.AddMValueCommand);

                                    }

                                }

                                else

                                {

                                    // EditCommand runs for the current column, which is named
                                    // through EditFieldName.
                                    EditorUniViewModel vm = ((FrameworkElement)parentGrid).DataContext as EditorUniViewModel;

                                    vm.EditFieldName = parentGrid.CurrentCell.Column.UniqueName;
                                    result.Add(vm.EditCommand);

                                }

                            }

                        }





                    }
                    else if (key == Key.Tab || (key == Key.Down && addOnArrowDown))
                    {

                        if (key == Key.Down)
                        {
                            // Down arrow skips the column test, so from any column of the last row
                            // it adds a row.
                            inLastCell = true;
                        }

                        if (inLastCell && inLastRow)
                        {
                            result.Clear();
                            // A new item that is still being added is committed before another is
                            // added.
                            if (parentGrid.Items.IsAddingNew)
                                result.Add(RadGridViewCommands.CommitEdit);

                            result.Add((((FrameworkElement)parentGrid).DataContext as EditorUniViewModel).AddMValueCommand);

                            if (key == Key.Tab)
                            {
                                // After Tab, the new row is entered at the second column, index 1,
                                // in edit mode; this needs at least two columns.
                                parentGrid.CurrentColumn = parentGrid.Columns[1];
                                result.Add(RadGridViewCommands.BeginEdit);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
