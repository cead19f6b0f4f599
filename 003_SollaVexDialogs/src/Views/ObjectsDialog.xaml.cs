/*
 * Builds the object grid's context menu in code and manages the grid's search panel from the
 * keyboard. The menu items are bound to commands on the view model read from DataContext, so that
 * view model must already be set when InitializeComponent returns. Typing a letter while the
 * search panel is hidden opens it and focuses its text box. Hiding the panel clears that text box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Language;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SollaVex.Dialogs.Views
{
    /// <summary>
    /// Логика взаимодействия для ObjectsDialog.xaml
    /// </summary>
    public partial class ObjectsDialog
    {
        #region Constructors



        public ObjectsDialog()
        {
            InitializeComponent();

            var menu = this.ObjectGridContextMenu;
            // If DataContext is not an ObjectsDialogViewModel, viewModel is null and the first
            // command read below throws NullReferenceException.
            var viewModel = this.DataContext as ObjectsDialogViewModel;

            // One variable is reused for every entry, so after the change-type entry is created it
            // still refers to that entry, and the loop fills its submenu.
            RadMenuItem item;

            item = new RadMenuItem { Header = SollaVex.Language.Resources.string_common_add, Command = viewModel.ObjectAddCommand };
            menu.Items.Add(item);

            item = new RadMenuItem { Header = SollaVex.Language.Resources.string_common_edit, Command = viewModel.ObjectEditCommand };
            menu.Items.Add(item);

            item = new RadMenuItem { Header = SollaVex.Language.Resources.string_common_duplicate, Command = viewModel.ObjectCopyCommand };
            menu.Items.Add(item);

            menu.Items.Add(new RadMenuItem { IsSeparator = true });

            item = new RadMenuItem { Header = SollaVex.Language.Resources.string_common_delete, Command = viewModel.ObjectDeleteCommand };
            menu.Items.Add(item);

            menu.Items.Add(new RadMenuItem { IsSeparator = true });

            // This entry has no command of its own and acts only as the parent of the type
            // submenu.
            item = new RadMenuItem { Header = SollaVex.Language.Resources.string_objects_chagetype };
            menu.Items.Add(item);

            // Each non-None enum value becomes a submenu entry that runs the edit command with
            // the type name as its parameter, so the entries follow the enum's declaration order.
            foreach (ObjectTypesType type in Enum.GetValues(typeof(ObjectTypesType)))
            {
                if (type != ObjectTypesType.None)
                {
                    // The parameter is the enum member's name as a string, not the enum value or
                    // its description.
                    item.Items.Add(new RadMenuItem { Header = type.GetDescription(), Command = viewModel.ObjectEditCommand, CommandParameter = type.ToString() });
                }
            }

        }

        #endregion Constructors

        #region Events handling METHODS

        private void customersGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {

        }

        private void gridView_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            var gridView = sender as RadGridView;
            if (gridView == null)
            {
                return;
            }

            // Only A–Z open the panel, and only while it is hidden; digits, punctuation and other
            // keys leave it as it is.
            if ((gridView.ShowSearchPanel == false) && (e.Key >= Key.A) && (e.Key <= Key.Z))
            {
                gridView.ShowSearchPanel = true;

                // If no panel or text box is found, the chain yields null and nothing gets focus.
                var panel = gridView.ChildrenOfType<GridViewSearchPanel>()?.FirstOrDefault();
                var textBox = panel?.ChildrenOfType<TextBox>()?.FirstOrDefault();
                textBox?.Focus();
            }
        }

        private void gridView_SearchPanelVisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            var gridView = sender as RadGridView;
            if (gridView == null)
            {
                return;
            }

            // This runs for any state other than Visible, so the panel starts with an empty search
            // box the next time it opens.
            if (e.NewVisibility != Visibility.Visible)
            {
                var panel = gridView.ChildrenOfType<GridViewSearchPanel>()?.FirstOrDefault();
                var textBox = panel?.ChildrenOfType<TextBox>()?.FirstOrDefault();

                textBox?.Clear();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid gets keyboard focus on load, so key presses go to it without a click first.
            Keyboard.Focus(customersGridView);
        }

        #endregion Event handling METHODS
    }
}
