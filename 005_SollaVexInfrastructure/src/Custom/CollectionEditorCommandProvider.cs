using Telerik.Windows.Controls;

namespace SollaVex.Infrastructure.Custom
{
    /// <summary>
    /// The application's command provider for a Telerik CollectionEditor, made for the editor it
    /// serves.
    /// </summary>
    public class CollectionEditorCommandProvider : Telerik.Windows.Controls.Data.CollectionEditorCommandProvider
    {
        public CollectionEditorCommandProvider(CollectionEditor owner) : base(owner)
        {
        }
    }
}
