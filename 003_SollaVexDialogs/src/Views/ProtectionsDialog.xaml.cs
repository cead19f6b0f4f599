/*
 * Code-behind for a dialog whose grid moves keyboard focus to the next element when Enter or Tab
 * is pressed.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace SollaVex.Dialogs.Views
{
    public partial class ProtectionsDialog
    {
        public ProtectionsDialog()
        {
            InitializeComponent();
        }

        // Enter as TAB
        private void dg_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            UIElement element = e.OriginalSource as UIElement;
            // Tab is caught too, so even Shift+Tab moves focus forward rather than back.
            if (e.Key.Equals(Key.Enter) || e.Key.Equals(Key.Tab))
            {
                if (element != null)
                {
                    // Marking the preview event handled stops the grid's own handling of the key
                    // from also running.
                    e.Handled = true;
                    element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }
    }
}
