// Stand-in for Telerik UI's CollectionEditor (Telerik is not served here): the editor control and
// its replaceable command provider.
using System.Windows.Controls;
using Telerik.Windows.Controls.Data;

namespace Telerik.Windows.Controls
{
    public partial class CollectionEditor : Control
    {
        public CollectionEditorCommandProvider CommandProvider { get; set; }
    }
}

namespace Telerik.Windows.Controls.Data
{
    /// <summary>The replaceable command provider of the CollectionEditor it is made for.</summary>
    public class CollectionEditorCommandProvider
    {
        public CollectionEditorCommandProvider(CollectionEditor owner)
        {
        }
    }
}
