/*
 * Code-behind of NoteEditDialog; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SollaVex.Dialogs.Views
{
    public partial class NoteEditDialog : UserControl
    {
        public NoteEditDialog()
        {
            InitializeComponent();
        }
    }
}
