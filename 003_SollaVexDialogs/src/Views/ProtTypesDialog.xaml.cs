/*
 * Code-behind of ProtTypesDialog. It loads the XAML layout, and when a grid row edit ends it
 * passes that row to the view model's ItemEditedCommand so the row is saved later.
 */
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
        private void TypesGridView_RowEditEnded(object sender, Telerik.Windows.Controls.GridView.GridViewRowEditEndedEventArgs e)
        {
            (DataContext as ProtTypesDialogViewModel)?.ItemEditedCommand.Execute(e.Row.Item);
        }
    }
}
