/*
 * Code-behind of a user control whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace SollaVex.Prots.Views
{
    public partial class EditorDocuments : UserControl
    {
        public EditorDocuments()
        {
            InitializeComponent();
        }
    }
}
