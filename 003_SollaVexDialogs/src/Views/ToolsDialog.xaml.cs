/*
 * Code-behind of ToolsDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class ToolsDialog : UserControl
    {
        public ToolsDialog()
        {
            InitializeComponent();
        }
    }
}
