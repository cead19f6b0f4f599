/*
 * Code-behind for an editor control whose tree list shows a hierarchy of prot_struct nodes, which
 * users reorder and re-parent by drag and drop, edit in place, and extend through a filterable
 * drop-down add menu. A drag moves through three handlers that share two fields. Drag-initialize
 * records the dragged node's parent, drag-over picks the destination parent and an insert index
 * and accepts or rejects the drop, and drop moves the node within its parent's child list or
 * between parents. Save and Return-key actions are sent to other parts of the program as
 * ProtCommandEvent messages through the Prism event aggregator.
 */
using SollaVex.Business.Domain;
using SollaVex.Infrastructure;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Language;
using SollaVex.Prots.ViewModels;
using Prism.Events;
using Prism.Regions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeListView;
using Telerik.Windows.Data;
using Telerik.Windows.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = Telerik.Windows.DragDrop.DragEventArgs;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace SollaVex.Prots.Views
{
    /// <summary>
    /// Interaction logic for proteditor.xaml
    /// </summary>
    public partial class ProtEditor : UserControl
    {
        /// <summary>
        /// Parent of the node being dragged, set when a drag starts. OnTreeViewDrop reads it and
        /// takes the node out of this parent's children.
        /// </summary>
        private prot_struct? sourceStuct;
        /// <summary>
        /// Parent that will receive the dropped node. Each drag-over recomputes it, so at drop time
        /// it reflects the last row the pointer was over.
        /// </summary>
        private prot_struct? destinationStuct;

        /// <summary>
        /// Static, so every editor instance shares it. On the add menu's first row it lets the
        /// first Up press only arm the flag and a second Up press move focus back to the search
        /// box.
        /// </summary>
        private static bool firstTimeUp = true;

        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Read from DataContext once in the constructor, so it stays null if the view model is
        /// assigned later. Members that use it with ?. then return null.
        /// </summary>
        private readonly ProtEditorViewModel? _vm;

        public ProtEditor(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            RegionManager.SetRegionName(RegionContent, regionNane.Text);

            // Passing true makes the handlers run even for events the tree list has already marked
            // handled, so the drag logic always sees them.
            DragDropManager.AddDragInitializeHandler(tvMain, OnTreeViewDragInitialize, true);
            DragDropManager.AddDragOverHandler(tvMain, OnTreeViewDragOver, true);
            DragDropManager.AddDragDropCompletedHandler(tvMain, OnTreeViewCompleted, true);
            DragDropManager.AddDropHandler(tvMain, OnTreeViewDrop, true);

            _eventAggregator = eventAggregator;
            _vm = this.DataContext as ProtEditorViewModel;

            tvMain.RowLoaded += TvMain_RowLoaded;
            saveButton.PreviewMouseDown += SaveButton_PreviewMouseDown;
        }

        /// <summary>
        /// PreviewMouseDown tunnels ahead of the button's click handling. The CommitEdit command
        /// with Id 0 is therefore published before the click is processed.
        /// </summary>
        private void SaveButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _eventAggregator.GetEvent<ProtCommandEvent>().Publish(
                new ProtCommandPayload()
                {
                    Command = "CommitEdit",
                    Id = 0
                }
                );
        }


        /// <summary>
        /// Only rows that carry a data item get the right-click hook.
        /// </summary>
        private void TvMain_RowLoaded(object? sender, RowLoadedEventArgs e)
        {
            if (e.Row.Item != null)
                e.Row.MouseRightButtonDown += Row_MouseRightButtonDown;
        }


        /// <summary>
        /// Selects the row under a right-click so that context menu commands act on that row.
        /// </summary>
        private void Row_MouseRightButtonDown(object? sender, MouseButtonEventArgs e)
        {
            if (sender is GridViewRow row)
                row.IsSelected = true;

        }

        public int? GetId()
        {
            return _vm?.SelectedProt?.id;
        }


        /// <summary>
        /// A drag starts only for nodes whose type is positive and not 1000. For any other row Data
        /// and DragVisual are cleared and no drag begins. The payload carries the node itself plus
        /// a DropIndicationDetails that drag-over later fills in.
        /// </summary>
        private void OnTreeViewDragInitialize(object? sender, DragInitializeEventArgs? e)
        {
            bool draggingOk = false;
            var payload = DragDropPayloadManager.GeneratePayload(null);
            var rowItem = e?.OriginalSource as TreeListViewRow;
            if (rowItem != null)
            {
                var rowItemValue = (rowItem as FrameworkElement)?.DataContext as prot_struct;
                if (rowItemValue != null && rowItemValue?.type > 0 && rowItemValue?.type != 1000)
                {
                    draggingOk = true;
                    // The parent is captured here because OnTreeViewDrop needs it to remove the
                    // node from its old list.
                    sourceStuct = rowItemValue?.prot_struct_parent;
                }
            }
            if (draggingOk)
            {
                // the actual struct that its going to be dragged from where
                var dragged = (e.OriginalSource as FrameworkElement).DataContext;
                var dropDetails = new DropIndicationDetails();
                dropDetails.CurrentDraggedItem = dragged;

                payload.SetData("DraggedData", dragged);
                payload.SetData("DropDetails", dropDetails);

                e.Data = payload;
                e.AllowedEffects = DragDropEffects.All;
            }
            else
            {
                e.Data = null;
                e.DragVisual = null;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Runs repeatedly while the pointer moves. Each call resolves the row under the pointer,
        /// chooses the destination parent and the insert index, and sets Effects to None unless
        /// CanAddThisChildType allows the drop.
        /// </summary>
        private void OnTreeViewDragOver(object? sender, DragEventArgs? e)
        {
            bool canDrop = false;
            var dragged = DragDropPayloadManager.GetDataFromObject(e.Data, "DraggedData") as prot_struct;
            var dropDetails = DragDropPayloadManager.GetDataFromObject(e.Data, "DropDetails") as DropIndicationDetails;
            // The original source is usually an element inside a cell, so the code walks up the
            // visual tree to reach the row.
            var rowItem = (e.OriginalSource as FrameworkElement).ParentOfType<TreeListViewRow>();
            var rowItemValue = (rowItem as FrameworkElement)?.DataContext as prot_struct;
            if (rowItem != null && rowItemValue != null && dropDetails is not null)
            {

                dropDetails.CurrentDraggedOverItem = rowItem;
                dropDetails.DropIndex = -1;
                // Rows with type 1000 or more are containers. They get a middle Inside band, while
                // other rows are split only into Before and After halves.
                DropPosition position = GetPosition(rowItem, e.GetPosition(rowItem), (rowItemValue?.type >= 1000));
                // A container row is itself the drop target when dropping inside it. Otherwise the
                // row's parent is the target, so the node lands beside that row.
                if (rowItemValue?.type >= 1000 && position == DropPosition.Inside)
                    destinationStuct = rowItemValue;
                else
                    destinationStuct = rowItemValue?.prot_struct_parent;
                if (position == DropPosition.Inside)
                {
                    if (rowItemValue?.type >= 1000)
                    {
                        canDrop = CanAddThisChildType(destinationStuct, dragged);
                        // For an Inside drop the position is never Before, so the index becomes
                        // Count + 1. OnTreeViewDrop clamps that to Count, which appends the node
                        // to the container.
                        int count = destinationStuct.prot_struct_childs.Count;
                        dropDetails.DropIndex = position == DropPosition.Before ? count : count + 1;
                    }
                }
                else if (rowItemValue?.type > 0 && rowItemValue?.type != 1000)
                {
                    // This is the hovered row's position among its siblings. Dropping before it
                    // inserts at that index and dropping after it inserts at the next one.
                    int count = destinationStuct.prot_struct_childs.IndexOf(rowItemValue);
                    canDrop = CanAddThisChildType(destinationStuct, dragged);
                    dropDetails.DropIndex = position == DropPosition.Before ? count : count + 1;
                }
            }

            e.Effects = (canDrop) ? DragDropEffects.All : DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// A drop is refused when the destination already holds a different child with the same
        /// type in the range 1–999, except type 38, which may repeat. A container type, or the
        /// dragged node itself, does not block the drop. Example: dropping a type-5 node into a
        /// parent that already has another type-5 child returns false.
        /// </summary>
        private bool CanAddThisChildType(prot_struct? protStruct, prot_struct? dragged)
        {
            bool result = true;
            foreach (var item in protStruct.prot_struct_childs)
            {
                if (item?.type== dragged?.type)
                {
                    if (dragged?.type != 38)
                    {
                        if (dragged?.type < 1000 && dragged?.type > 0)
                        {
                            if (item != dragged)
                                result = false;
                        }
                    }
                }
            }
            // This check also rejects dropping a node into itself or into its own subtree.
            if(DragedIsParent(dragged, protStruct))
                result=false;
            return result;
        }

        /// <summary>
        /// Returns true when dragged, or any node below it, is either the target or the target's
        /// parent. The method recurses through dragged's children depth-first.
        /// </summary>
        private bool DragedIsParent(prot_struct? dragged, prot_struct protStruct)
        {
            if (dragged == protStruct)
                return true;
            if (dragged == protStruct.prot_struct_parent)
                return true;
            foreach (var child in dragged.prot_struct_childs)
            {
                if (DragedIsParent(child, protStruct))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Completes the move using the fields recorded by the earlier handlers. If either parent
        /// or its child list is missing, nothing changes.
        /// </summary>
        private void OnTreeViewDrop(object? sender, DragEventArgs e)
        {
            var dragged = DragDropPayloadManager.GetDataFromObject(e.Data, "DraggedData") as prot_struct;
            var dropDetails = DragDropPayloadManager.GetDataFromObject(e.Data, "DropDetails") as DropIndicationDetails;
            if (sourceStuct == null || (sourceStuct?.prot_struct_childs == null) || destinationStuct == null || destinationStuct?.prot_struct_childs == null)
            {
                e.Handled = true;
                return;
            }
            // Clamps the index from drag-over into 0..Count. Example: an index of 6 into a list of
            // 4 becomes 4, and -1 becomes 0.
            int newIndex = dropDetails.DropIndex >= destinationStuct.prot_struct_childs.Count ? destinationStuct.prot_struct_childs.Count : dropDetails.DropIndex < 0 ? 0 : dropDetails.DropIndex;

            if (sourceStuct == destinationStuct)
            {

                // Within one parent the item is moved rather than removed and reinserted. The
                // target index was computed with the dragged item still in the list, so an index
                // after its current slot shifts down by one. Example: children A,B,C with A
                // at 0 dropped after C gives index 3, which is decremented to 2 and clamped to
                // Count-1 = 2.
                var selectedIndex = destinationStuct.prot_struct_childs.IndexOf(dragged);
                if (newIndex > selectedIndex)
                    newIndex--;
                // A move can only target an existing slot, so the index is clamped to 0..Count-1
                // rather than to Count.
                newIndex = newIndex >= destinationStuct.prot_struct_childs.Count - 1 ? destinationStuct.prot_struct_childs.Count - 1 : newIndex < 0 ? 0 : newIndex;

                destinationStuct.prot_struct_childs.Move(selectedIndex, newIndex);
            }
            else
            {
                // When re-parenting, both the numeric parent id and the parent reference are
                // updated, so the node stays consistent with its new list.
                sourceStuct.prot_struct_childs.Remove(dragged);
                dragged.parent_node_id = destinationStuct.id;
                dragged.prot_struct_parent = destinationStuct;
                destinationStuct.prot_struct_childs.Insert(newIndex, dragged);
            }
            e.Handled = true;
        }

        void OnTreeViewCompleted(object? sender, DragDropCompletedEventArgs? e)
        {
        }

        /// <summary>
        /// Splits the row height into bands. Example with height 24 and possibleInside true: Y
        /// below 6 gives Before, Y above 18 gives After, and anything between gives Inside. With
        /// possibleInside false the halves meet at 12, and only Y exactly 12 gives Inside.
        /// </summary>
        private DropPosition GetPosition(TreeListViewRow item, Point point, bool possibleInside = true)
        {
            double totalHeight = item.ActualHeight;
            double denominator = possibleInside ? 4 : 2;
            if (point.Y < (totalHeight / denominator))
            {
                return DropPosition.Before;
            }
            else if (point.Y > (totalHeight * (denominator - 1) / denominator))
            {
                return DropPosition.After;
            }
            else
            {
                return DropPosition.Inside;
            }
        }

        private void UserControl_Loaded(object? sender, RoutedEventArgs e)
        {
            tvMain.Focus();

            // The window is looked up at load time because the control is not yet in a window when
            // it is constructed. Closing the window then runs the view model's close command.
            Window.GetWindow(this).Closing += window_Closing;
        }

        private void window_Closing(object sender, CancelEventArgs e)
        {
            _vm.CloseCommand.Execute();
        }

        /// <summary>
        /// Return on a selected node whose type is below 1000 moves focus to the dock panel. It
        /// also publishes SetFocusFromStruct, whose Id carries the node's type, not its id.
        /// </summary>
        private void tvMain_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is not RadTreeListView tree)
                return;
            if (tree.SelectedItem is not prot_struct selected)
                return;
            if (e.Key == Key.Return)
            {
                if (selected.type < 1000)
                {
                    e.Handled = true;
                    uniDockPanel.Focus();

                    _eventAggregator.GetEvent<ProtCommandEvent>().Publish(
                        new ProtCommandPayload()
                        {
                            Command = "SetFocusFromStruct",
                            Id = (int)selected.type
                        }
                        );
                }
            }

        }

        /// <summary>
        /// Closes the context menu that hosts the clicked item. The Edit handler reuses this step
        /// before starting the edit.
        /// </summary>
        private void RadMenuItem_Click(object? sender, RadRoutedEventArgs e)
        {
            var item = (e as RoutedEventArgs).Source as RadMenuItem;
            var parent = item.Parent;
            var contextMenu = item.ParentOfType<ContextMenu>();
            if (contextMenu != null)
            {
                contextMenu.IsOpen = false;
            }
        }

        private void RadMenuItem_Edit(object? sender, RadRoutedEventArgs? e)
        {
            RadMenuItem_Click(sender, e);
            tvMain.BeginEdit();

        }

        private void CollapseButton_Click(object sender, RoutedEventArgs e)
        {
            tvMain.CollapseAllHierarchyItems();
        }

        private void ExpandButton_Click(object sender, RoutedEventArgs e)
        {
            tvMain.ExpandAllHierarchyItems();
        }


        private void tvMain_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// Walks up through visual parents until it reaches a TreeViewItem. It returns null if the
        /// root is passed without finding one.
        /// </summary>
        private TreeViewItem VisualUpwardSearch(DependencyObject source)
        {
            while (source != null && !(source is TreeViewItem))
                source = VisualTreeHelper.GetParent(source);

            return source as TreeViewItem;
        }

        /// <summary>
        /// A double-click on a column header runs the view model's select-all command for that
        /// column's UniqueName. A double-click anywhere else starts editing the current row.
        /// </summary>
        private void tvMain_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            GridViewHeaderCell? g = (e.OriginalSource as FrameworkElement).ParentOfType<GridViewHeaderCell>();

            if (g != null && this.DataContext is ProtEditorViewModel vm)
            {
                GridViewColumn? x = g.Column;
                vm.ProtTreeSelectAll.Execute(x.UniqueName);
            }
            else
            {
                tvMain.BeginEdit();
            }
        }

        /// <summary>
        /// Any selection change re-arms the two-press Up behaviour in addMenuTreeView_KeyDown.
        /// </summary>
        private void addMenuTreeView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            firstTimeUp = true;
        }

        /// <summary>
        /// Clearing the filter collection first keeps exactly one Contains filter on the Text
        /// member, matching the current box text.
        /// </summary>
        private void add_menu_text_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is not TextBox textBox)
                return;
            FilterDescriptor textFilter = new FilterDescriptor();
            textFilter.Member = "Text";
            textFilter.Operator = FilterOperator.Contains;
            textFilter.Value = textBox.Text;
            addMenuTreeView.FilterDescriptors.Clear();
            addMenuTreeView.FilterDescriptors.Add(textFilter);
        }
        /// <summary>
        /// Choosing a peripheral or peripheral type closes the add drop-down. Other menu entries
        /// that have children toggle their expansion instead.
        /// </summary>
        private void AddTableButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not RadButton radButton)
                return;

            if (radButton.DataContext is not ProtMenuItem addMenuItem)
                return;

            if (addMenuItem.Kind == ProtMenuItemKind.PeripheralType || addMenuItem.Kind == ProtMenuItemKind.Peripheral)
            {
                if (addTableButton.IsOpen)
                    addTableButton.IsOpen = false;
            }
            else
            {
                if (addMenuItem?.Items?.Count > 0)
                    addMenuItem.IsExpanded = !addMenuItem.IsExpanded;
            }
        }

        private void addMenuClearButton_Click(object sender, RoutedEventArgs e)
        {
            addMenuSearchTextBox.Text = string.Empty;
            addMenuSearchTextBox.Focus();
        }

        private void addTableButton_DropDownOpened(object sender, RoutedEventArgs e)
        {
            addMenuSearchTextBox.Focus();
            addMenuSearchTextBox.SelectAll();
        }

        /// <summary>
        /// Return or Down in the search box moves focus into the add menu tree, so the user can
        /// pick from the filtered entries with the keyboard.
        /// </summary>
        private void addMenuSearchTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Down)
            {
                addMenuTreeView.Focus();
                e.Handled = true;
            }
        }

        private void addMenuTreeView_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up)
            {
                // Only an Up press while the first item is selected is handled. On other rows the
                // key keeps its normal navigation.
                if (sender is not RadTreeListView treeList || (treeList as DataControl).Items.IndexOf((treeList as DataControl).SelectedItem) != 0)
                    return;
                if (firstTimeUp)
                {
                    firstTimeUp = false;
                }
                else
                {
                    addMenuSearchTextBox.Focus();
                    addMenuSearchTextBox.SelectAll();
                    firstTimeUp = true;
                }
            }
            else if (e.Key == Key.Return && addTableButton.IsOpen)
                addTableButton.IsOpen = false;
        }
    }
}
