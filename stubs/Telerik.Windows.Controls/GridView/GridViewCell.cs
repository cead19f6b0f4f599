// Stand-in for Telerik UI's grid cell and column (Telerik is not served here): the members style
// selectors read.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public partial class GridViewColumn : DependencyObject
    {
        public string UniqueName { get; set; }

        public bool IsReadOnly { get; set; }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public partial class GridViewCell : ContentControl
    {
        public GridViewColumn Column { get; set; }
    }
}
