using System.Windows;
using System.Windows.Controls;
using SollaVex.Dialogs.ViewModels;

namespace SollaVex.Dialogs.Views
{
    public partial class SelectImageDialog : UserControl
    {
        public SelectImageDialog()
        {
            InitializeComponent();
        }

        /// <summary>The file dialog starts at the current path's file; a picked file becomes the path.</summary>
        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as SelectImageDialogViewModel;
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = SollaVex.Language.Resources.string_jpg_filter, FileName = viewModel?.Path };
            if ((dialog.ShowDialog() ?? false) && viewModel != null)
                viewModel.Path = dialog.FileName;
        }
    }
}
