/*
 * Code-behind of a user control whose constructor just loads its XAML.
 */
using System.Windows.Controls;

namespace SollaVex.Prots.Views
{
    public partial class ObjectsList : UserControl
    {
        public ObjectsList()
        {
            InitializeComponent();
        }
    }
}
