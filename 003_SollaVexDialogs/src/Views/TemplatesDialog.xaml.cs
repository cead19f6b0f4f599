/*
 * Code-behind for a templates view that hosts Prism regions and adds keyboard search to its grid.
 * The constructor attaches the region manager after InitializeComponent so regions in the markup
 * register with it, and unloading removes "EditorRegion" again. Typing a letter while the search
 * panel is hidden opens the panel and focuses its text box, and hiding the panel clears the
 * search.
 */
using Prism.Regions;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.GridView.SearchPanel;

namespace SollaVex.Dialogs.Views
{
    public partial class TemplatesDialog : UserControl
    {
        private readonly IRegionManager _regionManager;

        public TemplatesDialog(IRegionManager regionManager)
        {
            _regionManager = regionManager;
            InitializeComponent();
            RegionManager.SetRegionManager(this, regionManager);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (templateGridView.Focusable)
                templateGridView.Focus();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Region names must be unique within a region manager, so removing this one lets a
            // later instance register it again.
            _regionManager.Regions.Remove("EditorRegion");
        }

        private void templateGridView_KeyUp(object sender, KeyEventArgs e)
        {
            if (!(sender is RadGridView grid)) return;

            // Only the A–Z keys open the panel; digits, arrows and other keys leave it closed.
            if (!grid.ShowSearchPanel && (e.Key >= Key.A && e.Key <= Key.Z))
            {
                grid.ShowSearchPanel = true;
                grid.ChildrenOfType<GridViewSearchPanel>()?.FirstOrDefault()?.ChildrenOfType<TextBox>()?.FirstOrDefault()?.Focus();
            }
        }

        private void grid_SearchPanelVisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            if (!(sender is RadGridView grid)) return;

            if (e.NewVisibility == Visibility.Collapsed)
            {
                (GridViewSearchPanelCommands.ClearSearchValue as RoutedUICommand).Execute(null, grid.ChildrenOfType<GridViewSearchPanel>().FirstOrDefault());
            }

            if (e.NewVisibility == Visibility.Visible)
            {
                grid.ChildrenOfType<GridViewSearchPanel>()?.FirstOrDefault()?.ChildrenOfType<TextBox>()?.FirstOrDefault()?.Focus();
            }
        }
    }
}
