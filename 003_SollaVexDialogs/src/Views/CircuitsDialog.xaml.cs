using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class CircuitsDialog : UserControl
    {
        public CircuitsDialog()
        {
            InitializeComponent();
        }
    }
}
