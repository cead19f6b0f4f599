/*
 * Code-behind for a users view whose grid starts with a filter hiding rows where notactive equals
 * "1". Checking the toggle button clears every grid filter, and unchecking it adds that filter
 * back. When a control raising IsVisibleChanged becomes visible, it gets logical focus within this
 * view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Data;

namespace SollaVex.Dialogs.Views
{
    public partial class UsersDialog : UserControl
    {
        public UsersDialog()
        {
            InitializeComponent();
            FilterInactive();
        }

        private void FilterInactive(bool clear = false)
        {
            if (!clear)
            {
                dgUsers.FilterDescriptors.Add(new FilterDescriptor() { Member = "notactive", Operator = FilterOperator.IsNotEqualTo, Value = "1" });
            } else
            {
                dgUsers.FilterDescriptors.Clear();
            }
        }

        private void InactiveButton_Click(object sender, RoutedEventArgs e)
        {
            var clear = true;
            // A null sender or an unset state counts as unchecked, so the filter is added again.
            clear = (sender as System.Windows.Controls.Primitives.ToggleButton)?.IsChecked.GetValueOrDefault() ?? false;
            FilterInactive(clear);
        }

        private void IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Control control = (Control)sender;
            if (control != null && control.Visibility == Visibility.Visible)
            {
                FocusManager.SetFocusedElement(this, control);
            }
        }
    }
}
