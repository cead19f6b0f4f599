/*
 * Code-behind of LightStandardsDialog; the constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class LightStandardsDialog : UserControl
    {
        public LightStandardsDialog()
        {
            InitializeComponent();
        }
    }
}
