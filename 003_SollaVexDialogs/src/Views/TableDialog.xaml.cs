/*
 * Code-behind that gives the CollectionEditor control a CollectionEditorCommandProvider built
 * around that same editor, right after the XAML components are created.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using SollaVex.Infrastructure.Custom;
using SollaVex.Dialogs.ViewModels;

namespace SollaVex.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for TableDialog.xaml
    /// </summary>
    public partial class TableDialog : UserControl
    {
        public TableDialog()
        {
            InitializeComponent();

            CollectionEditor.CommandProvider = new CollectionEditorCommandProvider(CollectionEditor);
        }
    }
}
