/*
 * Code-behind of TransfersDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class TransfersDialog : UserControl
    {
        public TransfersDialog()
        {
            InitializeComponent();
        }
    }
}
