using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class ProtTypesDialog : UserControl
    {
        public ProtTypesDialog()
        {
            InitializeComponent();
        }
    }
}
