/*
 * Code-behind for a selection dialog whose button selects every row of its list grid in one click.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SollaVex.Dialogs.Views
{
    public partial class SelectDialog
    {
        public SelectDialog()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            listGridView.SelectAll();
        }
    }
}
