// Stand-in for Ookii.Dialogs.Wpf (not served here): the file and folder dialogs the protocol list
// uses, handing on to the dialogs of WPF (open, save) and Windows Forms (folder).
using Microsoft.Win32;

namespace Ookii.Dialogs.Wpf
{
    public class VistaOpenFileDialog
    {
        private readonly OpenFileDialog _dialog = new OpenFileDialog();

        public string InitialDirectory { get => _dialog.InitialDirectory; set => _dialog.InitialDirectory = value; }
        public bool CheckFileExists { get => _dialog.CheckFileExists; set => _dialog.CheckFileExists = value; }
        public bool ValidateNames { get => _dialog.ValidateNames; set => _dialog.ValidateNames = value; }
        public bool Multiselect { get => _dialog.Multiselect; set => _dialog.Multiselect = value; }
        public string Title { get => _dialog.Title; set => _dialog.Title = value; }
        public string Filter { get => _dialog.Filter; set => _dialog.Filter = value; }
        public int FilterIndex { get => _dialog.FilterIndex; set => _dialog.FilterIndex = value; }
        public string FileName => _dialog.FileName;
        public string[] FileNames => _dialog.FileNames;

        public bool? ShowDialog() => _dialog.ShowDialog();
    }

    public class VistaSaveFileDialog
    {
        private readonly SaveFileDialog _dialog = new SaveFileDialog();

        public string InitialDirectory { get => _dialog.InitialDirectory; set => _dialog.InitialDirectory = value; }
        public string FileName { get => _dialog.FileName; set => _dialog.FileName = value; }
        public string Filter { get => _dialog.Filter; set => _dialog.Filter = value; }

        public bool? ShowDialog() => _dialog.ShowDialog();
    }

    public class VistaFolderBrowserDialog
    {
        private readonly System.Windows.Forms.FolderBrowserDialog _dialog = new System.Windows.Forms.FolderBrowserDialog();

        public string SelectedPath { get => _dialog.SelectedPath; set => _dialog.SelectedPath = value; }
        public bool ShowNewFolderButton { get => _dialog.ShowNewFolderButton; set => _dialog.ShowNewFolderButton = value; }
        public string Description { get => _dialog.Description; set => _dialog.Description = value; }
        /// <summary>The Windows Forms dialog shows the description inside, not as its title.</summary>
        public bool UseDescriptionForTitle { get; set; }

        public bool? ShowDialog() => _dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
    }
}
