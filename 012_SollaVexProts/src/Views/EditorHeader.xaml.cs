/*
 * Code-behind of a user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace SollaVex.Prots.Views
{
    public partial class EditorHeader : UserControl
    {
        public EditorHeader()
        {
            InitializeComponent();
        }
    }
}
