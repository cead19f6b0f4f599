/*
 * Code-behind of OswDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class OswDialog : UserControl
    {
        public OswDialog()
        {
            InitializeComponent();
        }
    }
}
