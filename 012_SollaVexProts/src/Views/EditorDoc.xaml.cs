/*
 * Code-behind of a user control; construction only loads the XAML markup.
 */
using System.Windows.Controls;

namespace SollaVex.Prots.Views
{
    public partial class EditorDoc : UserControl
    {
        public EditorDoc()
        {
            InitializeComponent();
        }
    }
}
