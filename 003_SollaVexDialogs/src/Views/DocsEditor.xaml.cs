using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class DocsEditor : UserControl
    {
        public DocsEditor()
        {
            InitializeComponent();
        }
    }
}
