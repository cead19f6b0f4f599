/*
 * Code-behind for an options view bound to its view model. It replaces the path pickers' built-in
 * browse dialogs with standard Windows folder and file dialogs, opened from the picker or by
 * double-click. It fills a logo text box from a file dialog and expands every property grid entry
 * on double-click. It warns when the two side margins together reach a limit, and after the
 * default-margins command runs it copies the new margins back into the up-down controls.
 */
using Prism.Events;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;


namespace SollaVex.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for OptionsDialog.xaml
    /// </summary>
    public partial class OptionsDialog : UserControl
    {
        private readonly OptionsDialogViewModel _vm;
        /// <summary>
        /// Used only for the side-margin info message; a null aggregator just suppresses it.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        public OptionsDialog(IEventAggregator eventAggregator, OptionsDialogViewModel vm)
        {
            InitializeComponent();

            _eventAggregator = eventAggregator;
            _vm = vm;
            DataContext = vm;
        }

        private void folderPathPicker_DialogOpening(object sender, DialogOpeningEventArgs e)
        {
            // Cancelling stops the picker's own dialog; e is null when the double-click handler
            // calls this, hence the check.
            if (e != null)
                e.Cancel = true;

            var filePicker = sender as RadFilePathPicker;
            if (filePicker == null) return;

            // The folder dialog starts at the picker's current path, and the path is written back
            // only after OK.
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.SelectedPath = filePicker.FilePath;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // If the chosen folder cannot be listed, the picker's path is not updated.
                try
                {
                    var files = Directory.GetFiles(dialog.SelectedPath);
                    if (filePicker != null) filePicker.FilePath = dialog.SelectedPath;
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (IOException)
                {
                }
            }
        }

        private void folderPathPicker_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            folderPathPicker_DialogOpening(sender, null);
        }

        private void folderPathPicker_FilePathChanged(object sender, FilePathChangedEventArgs e)
        {
            var filePicker = sender as RadFilePathPicker;
            if (filePicker == null) return;
            // An emptied path falls back to the C drive root; if that assignment raises this event
            // again, the path is no longer empty and nothing more happens.
            if (string.IsNullOrEmpty(filePicker.FilePath))
                filePicker.FilePath = @"c:\";
        }

        private void filePathPicker_DialogOpening(object sender, DialogOpeningEventArgs e)
        {
            if (e != null)
                e.Cancel = true;
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = SollaVex.Language.Resources.string_options_logo_file_filter;
            // ShowDialog returns a nullable bool; null counts as Cancel and leaves the picker
            // unchanged.
            if (dialog.ShowDialog() ?? false)
            {
                RadFilePathPicker filePicker = sender as RadFilePathPicker;
                if (filePicker != null) filePicker.FilePath = dialog.FileName;
            }
        }

        private void filePathPicker_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            filePathPicker_DialogOpening(sender, null);
        }

        private void logoFileNameLoad_buttonClick(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = SollaVex.Language.Resources.string_options_logo_file_filter;
            if (dialog.ShowDialog() ?? false)
            {
                logoFileName.Text = dialog.FileName;
            }
        }

        private void logoFileNameClear_buttonClick(object sender, RoutedEventArgs e)
        {
            // Clears by setting Text to null rather than to an empty string.
            logoFileName.Text = null;
        }

        #region Margines

        private void propGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Notifications are suspended while every definition is expanded, so the changes are
            // batched until ResumeNotifications.
            propGrid.PropertyDefinitions.SuspendNotifications();
            foreach (PropertyDefinition item in propGrid.PropertyDefinitions)
            {
                ExpandItem(item);
            }
            propGrid.PropertyDefinitions.ResumeNotifications();
        }

        private void propGrid_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Depth-first: opens this definition, then recurses into each nested one so every level
        /// below it opens too.
        /// </summary>
        private void ExpandItem(PropertyDefinition item)
        {
            item.IsExpanded = true;

            // Expand sub PropertyDefinitions
            foreach (PropertyDefinition subItem in item.NestedProperties)
            {
                subItem.IsExpanded = true;
                // recursively call ExpandItem on the current item
                ExpandItem(subItem);
            }
        }

        #endregion

        #region Marginesy boczne muszą być mniejsze niż 5cm

        private void SideMargin_ValueChanged(object sender, RadRangeBaseValueChangedEventArgs e)
        {
            // Margin validation
            if (leftMarginUpDown?.Value == null || rightMarginUpDown?.Value == null)
                return;

            // Sprawdzanie ograniczenia mniej niż 5 cm
            var sideMarginsSum = leftMarginUpDown.Value + rightMarginUpDown.Value;
            // Example: 2.5 + 2.5 = 5.0 meets the limit and shows the message, while 2.4 + 2.5 =
            // 4.9 does not; the values are only reported, not corrected.
            const double maxSideMargins = 5.0;
            if (sideMarginsSum >= maxSideMargins)
            {
                if (_eventAggregator != null)
                {
                    EventHelper.ShowInfo(_eventAggregator, "Marginesy boczne są za duże!");
                }
            }
        }

        #endregion

        private void DefaultMarginsButton_Click(object sender, RoutedEventArgs e)
        {
            // The command must run first so the settings hold the defaults before they are read
            // back.
            _vm.SetDefaultMarginsCommand.Execute();

            // Each null-conditional chain gives null if any settings level is missing, leaving
            // that control without a value.
            topMarginUpDown.Value = _vm.LocalAppSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.TopMargin;
            leftMarginUpDown.Value = _vm.LocalAppSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.LeftMargin;
            rightMarginUpDown.Value = _vm.LocalAppSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.RightMargin;
            bottomMarginUpDown.Value = _vm.LocalAppSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.BottomMargin;
        }
    }
}
