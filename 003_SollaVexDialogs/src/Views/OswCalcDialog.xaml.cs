/*
 * Code-behind of OswCalcDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class OswCalcDialog : UserControl
    {
        public OswCalcDialog()
        {
            InitializeComponent();
        }
    }
}
