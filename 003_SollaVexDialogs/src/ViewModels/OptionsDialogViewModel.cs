/*
 * Edits the program's options on a separate settings object and commits them only on Save. The
 * constructor wraps the value ObjectHelper.Copy returns for the shared settings in a new
 * AppSettings, and the view binds to that. Save puts that object into the shared AppSettings and
 * writes it to file. Cancel leaves the shared settings as they were.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Helpers;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// The program's options (folders, logo, margins) edited on a copy of the settings; Save puts
    /// the copy in place and writes settings.xml, Cancel drops it.
    /// </summary>
    public class OptionsDialogViewModel : BindableBase, IDialogAware
    {
        private readonly AppSettings _appSettings;
        private DelegateCommand _setDefaultMarginsCommand;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;

        public OptionsDialogViewModel(AppSettings appSettings)
        {
            _appSettings = appSettings;
            LocalAppSettings = new AppSettings(null) { Settings = ObjectHelper.Copy(appSettings.Settings) };
        }

        public string Title => $"{Resources.string_menu_options} - {GlobalHelper.GetApplicationName(false)}";

        public AppSettings LocalAppSettings { get; }

        /// <summary>
        /// Resets only the margins of the local settings, so a later Cancel still drops the reset.
        /// </summary>
        public DelegateCommand SetDefaultMarginsCommand => _setDefaultMarginsCommand ??= new DelegateCommand(
            () => LocalAppSettings.Settings.ProgramSettings.PrintSettings.MarginSettings.Init());

        public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(ExecuteSaveCommand);

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));

        private void ExecuteSaveCommand()
        {
            // The assignment comes before the write so the file receives the edited settings.
            // Afterwards the shared AppSettings and LocalAppSettings hold the same Settings
            // object.
            _appSettings.Settings = LocalAppSettings.Settings;
            _appSettings.SaveSettingsToFile();
            RequestClose?.Invoke(new DialogResult(ButtonResult.OK));
        }

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
        }
    }
}
