/*
 * Code-behind of OswlDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class OswlDialog : UserControl
    {
        public OswlDialog()
        {
            InitializeComponent();
        }
    }
}
