/*
 * Code-behind for an edit dialog whose drop-down button menus close themselves when one of their
 * menu items is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class ProtectionEditDialog
    {
        public ProtectionEditDialog()
        {
            InitializeComponent();
        }

        // fecha popup
        void RadMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Walks up from the clicked item to its drop-down button; this is null when the item
            // has none.
            RadDropDownButton rb = (e.Source as RadMenuItem).ParentOfType<RadDropDownButton>();
            if (rb != null)
                rb.IsOpen = false;
        }
    }
}
