/*
 * Code-behind of a WPF user control; the constructor only loads its XAML markup.
 */
using System.Windows.Controls;

namespace SollaVex.Prots.Views
{
    public partial class AddResultEditor : UserControl
    {
        public AddResultEditor()
        {
            InitializeComponent();
        }
    }
}
