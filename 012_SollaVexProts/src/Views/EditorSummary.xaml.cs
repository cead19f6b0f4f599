/*
 * Code-behind of a user control; the constructor only loads its markup.
 */
using System.Windows.Controls;

namespace SollaVex.Prots.Views
{
    public partial class EditorSummary : UserControl
    {
        public EditorSummary()
        {
            InitializeComponent();
        }
    }
}
