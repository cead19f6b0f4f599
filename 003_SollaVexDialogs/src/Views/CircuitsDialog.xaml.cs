using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using SollaVex.Business.Domain;
using SollaVex.Dialogs.ViewModels;

namespace SollaVex.Dialogs.Views
{
    public partial class CircuitsDialog : UserControl
    {
        public CircuitsDialog()
        {
            InitializeComponent();
        }

        /// <summary>The rows marked in the grid are the ones the delete command removes.</summary>
        private void CircuitsGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is CircuitsDialogViewModel vm)
                vm.SelectedCircuits = new ObservableCollection<circut>(((Telerik.Windows.Controls.RadGridView)sender).SelectedItems.OfType<circut>());
        }

        /// <summary>A row edited in the grid is marked for saving.</summary>
        private void CircuitsGridView_RowEditEnded(object sender, Telerik.Windows.Controls.GridView.GridViewRowEditEndedEventArgs e)
        {
            (DataContext as CircuitsDialogViewModel)?.ItemEditedCommand.Execute(e.Row.Item);
        }
    }
}
