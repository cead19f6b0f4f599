/*
 * Code-behind of CustomerEditDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class CustomerEditDialog : UserControl
    {
        public CustomerEditDialog()
        {
            InitializeComponent();
        }
    }
}
