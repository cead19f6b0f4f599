using System.Windows.Controls;
using SollaVex.Dialogs.ViewModels;

namespace SollaVex.Dialogs.Views
{
    public partial class ProtTypesDialog : UserControl
    {
        public ProtTypesDialog()
        {
            InitializeComponent();
        }

        /// <summary>A row edited in the grid is marked for saving.</summary>
        private void TypesGridView_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            (DataContext as ProtTypesDialogViewModel)?.ItemEditedCommand.Execute(e.Row.Item);
        }
    }
}
