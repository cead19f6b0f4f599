/*
 * Code-behind for a meters grid that hides inactive rows by default through a Telerik filter
 * descriptor on dgMeters. A toggle button shows those rows again by clearing the filters. It also
 * gives focus to a control when it becomes visible.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls;
using SollaVex.Data;
using SollaVex.Language;
using SollaVex.Dialogs.ViewModels;
using System.Windows.Input;

namespace SollaVex.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for MetersDialog.xaml
    /// </summary>
    public partial class MetersDialog : UserControl
    {
        public MetersDialog()
        {
            InitializeComponent();

            FilterInactive();
        }

        /// <summary>
        /// With clear false, a descriptor is added that keeps rows whose "notactive" is not "1".
        /// With clear true, every filter descriptor on the grid is removed, not just this one. Each
        /// call with false adds another descriptor.
        /// </summary>
        private void FilterInactive(bool clear = false)
        {
            if (!clear)
            {
                var filter = new FilterDescriptor();
                filter.Member = "notactive";
                filter.Operator = FilterOperator.IsNotEqualTo;
                filter.Value = "1";

                this.dgMeters.FilterDescriptors.Add(filter);
            } 
            else
            {
                this.dgMeters.FilterDescriptors.Clear();
            }
        }

        private void InactiveButton_Click(object sender, RoutedEventArgs e)
        {
            bool visibility = true;

            // A checked toggle clears the filters so inactive rows show; unchecked, or a sender
            // that is not a toggle button, adds the filter again.
            visibility = (sender as System.Windows.Controls.Primitives.ToggleButton)?.IsChecked ?? false;

            FilterInactive(visibility);
        }

        private void IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var control = (Control)sender;
            if (control != null && control.Visibility == Visibility.Visible)
            {
                FocusManager.SetFocusedElement(this, control);
            }
        }
    }
}
