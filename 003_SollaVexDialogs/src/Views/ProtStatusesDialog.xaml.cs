/*
 * Code-behind of ProtStatusesDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class ProtStatusesDialog : UserControl
    {
        public ProtStatusesDialog()
        {
            InitializeComponent();
        }
    }
}
