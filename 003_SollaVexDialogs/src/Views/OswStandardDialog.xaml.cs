/*
 * Code-behind of OswStandardDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class OswStandardDialog : UserControl
    {
        public OswStandardDialog()
        {
            InitializeComponent();
        }
    }
}
