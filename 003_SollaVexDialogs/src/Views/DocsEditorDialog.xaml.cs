/*
 * Code-behind that attaches the injected Prism region manager to this control, so regions declared
 * in its XAML register with it. It removes "DialogEditorRegion" again on unload, so the name is
 * free when the dialog opens again.
 */
using Prism.Regions;
using SollaVex.Infrastructure.Custom;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SollaVex.Dialogs.Views;
using SollaVex.Dialogs.ViewModels;

namespace SollaVex.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for DocsEditorDialog.xaml
    /// </summary>
    public partial class DocsEditorDialog : UserControl
    {
        private readonly IRegionManager _regionManager;

        public DocsEditorDialog(IRegionManager regionManager)
        {
            InitializeComponent();

            _regionManager = regionManager;

            RegionManager.SetRegionManager(this, regionManager);
        }

        // remove region from region manager if dialog is being closed
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _regionManager.Regions.Remove("DialogEditorRegion");
        }
    }
}
