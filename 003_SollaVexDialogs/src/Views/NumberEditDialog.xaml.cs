/*
 * Code-behind of NumberEditDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class NumberEditDialog : UserControl
    {
        public NumberEditDialog()
        {
            InitializeComponent();
        }
    }
}
