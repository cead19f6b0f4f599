using System.Windows.Controls;
using System.Windows.Input;

namespace SollaVex.Dialogs.Views
{
    public partial class DocsEditor : UserControl
    {
        public DocsEditor()
        {
            InitializeComponent();

            // The templates dialog shows the wait cursor until the editor is in place.
            Loaded += (sender, e) => Mouse.OverrideCursor = null;
        }
    }
}
