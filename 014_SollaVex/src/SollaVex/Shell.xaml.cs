/*
 * Main window code-behind that ties menu clicks and Prism events to the rest of the program.
 * Published desktop alerts fill an alert panel on the UI thread, which a five-second timer or the
 * close button hides again. The command strings usersDialog and metersDialog open those dialogs
 * through the dialog service. Menu handlers navigate ContentRegion or open dialogs named by the
 * sender's Tag, back up or restore the active connection's database, check for and download a
 * program update, and activate the licence. Outcomes go back through the event aggregator as info
 * or error messages.
 */
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Helpers;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Internet;
using System;
using System.Windows;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using LanguageResources = SollaVex.Language.Resources;

namespace SollaVex
{
    /// <summary>
    /// The main window: ContentRegion holds the view navigated to. Desktop alerts (DesktopAlertEvent)
    /// show in its corner, and the dialogs other views ask for by CommonInfoEvent open from here.
    /// </summary>
    public partial class Shell : Window
    {
        /// <summary>
        /// How long an auto-closing alert stays up; each new alert restarts the count.
        /// </summary>
        private static readonly TimeSpan AlertTime = TimeSpan.FromSeconds(5);

        private readonly IDialogService _dialogService;
        private readonly IEventAggregator _eventAggregator;
        private readonly AppSettings _appSettings;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// One timer shared by all alerts; it is stopped before a new alert is shown, so time left
        /// over from an earlier alert cannot hide the new one early.
        /// </summary>
        private readonly DispatcherTimer _alertTimer;

        public Shell(IEventAggregator eventAggregator, IDialogService dialogService, AppSettings appSettings, IRegionManager regionManager)
        {
            InitializeComponent();
            Title = GlobalHelper.GetApplicationName(isLongVersion: true);

            _dialogService = dialogService;
            _eventAggregator = eventAggregator;
            _appSettings = appSettings;
            _regionManager = regionManager;
            _alertTimer = new DispatcherTimer { Interval = AlertTime };
            _alertTimer.Tick += (s, e) => HideAlert();

            // Subscribing without a thread option uses Prism's publisher thread, so the handlers
            // may run off the UI thread; hence the Dispatcher.Invoke calls inside them.
            eventAggregator.GetEvent<DesktopAlertEvent>().Subscribe(OnDesktopAlert);
            eventAggregator.GetEvent<CommonInfoEvent>().Subscribe(OnCommonInfo);
        }

        private void OnDesktopAlert(DesktopAlertParameters alert)
        {
            // Invoke runs the update on the UI thread and blocks the publisher until the panel has
            // been filled.
            Dispatcher.Invoke(() =>
            {
                _alertTimer.Stop();
                // Header and Content are shown through ToString; a null leaves that line empty.
                AlertHeader.Text = alert.Header?.ToString();
                AlertContent.Text = alert.Content?.ToString();
                AlertCloseButton.Visibility = alert.ShowCloseButton ? Visibility.Visible : Visibility.Collapsed;
                AlertPanel.Visibility = Visibility.Visible;
                alert.Sound?.Play();
                // An alert without CanAutoClose stays until the close button or a later
                // auto-closing alert's timeout hides it.
                if (alert.CanAutoClose)
                {
                    _alertTimer.Start();
                }
            });
        }

        private void OnCommonInfo(string command)
        {
            // Any other command string, such as the DbRefresh published after a restore, is
            // ignored here.
            if (command == "usersDialog")
            {
                Dispatcher.Invoke(() => _dialogService.ShowDialog("UsersDialog", r => { }));
            }
            else if (command == "metersDialog")
            {
                Dispatcher.Invoke(() => _dialogService.ShowDialog("MetersDialog", r => { }));
            }
        }

        /// <summary>
        /// A main menu item shows the view named in its Tag.
        /// </summary>
        private void NavigateMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The Tag must be a string naming a view registered for navigation; a non-string Tag
            // makes the cast throw.
            _regionManager.RequestNavigate("ContentRegion", (string)((FrameworkElement)sender).Tag, new NavigationParameters());
        }

        private async void MenuBackup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The backup uses the connection marked active among LastConnections; a false
                // result shows nothing, and only a thrown exception reaches the error message.
                if (await BackupHelper.CreateBackup(ProtonConnectionHelper.GetActive(_appSettings.Settings.LastConnections), _appSettings))
                {
                    EventHelper.ShowInfo(_eventAggregator, LanguageResources.string_menu_database_backup);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                _eventAggregator.ShowError(ex.Message, LanguageResources.string_menu_database_backup);
            }
        }

        /// <summary>
        /// Restores the active database from a backup file the user picks; the views then read it anew.
        /// </summary>
        private async void MenuRestore_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Filter = "*.bak;*.gz|*.bak;*.gz",
                InitialDirectory = _appSettings.Settings.ProgramSettings.FoldersSettings.BackupFolder
            };
            // ShowDialog gives null or false when the user cancels; only an explicit true goes on.
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }
            try
            {
                if (await BackupHelper.RestoreBackup(ProtonConnectionHelper.GetActive(_appSettings.Settings.LastConnections), dialog.FileName))
                {
                    EventHelper.ShowInfo(_eventAggregator, LanguageResources.string_menu_database_restore);
                    // DbRefresh is published only after a successful restore, so open views reload
                    // from the restored database.
                    _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                _eventAggregator.ShowError(ex.Message, LanguageResources.string_menu_database_restore);
            }
        }

        /// <summary>
        /// A main menu item opens the dialog named in its Tag.
        /// </summary>
        private void DialogMenuItem_Click(object sender, RoutedEventArgs e)
        {
            _dialogService.ShowDialog((string)((FrameworkElement)sender).Tag, r => { });
        }

        /// <summary>
        /// Checks the service for a newer version and, when there is one, downloads its installer.
        /// </summary>
        private async void MenuUpdateProgram_Click(object sender, RoutedEventArgs e)
        {
            var update = new UpdateProgram(_eventAggregator, _appSettings);
            // 0 means up to date and a negative value means the check failed; any other value is
            // treated as a newer version and falls through to the download.
            var isCurrent = await update.IsCurrentVersion();
            if (isCurrent == 0)
            {
                EventHelper.ShowInfo(_eventAggregator, $"{LanguageResources.string_common_update_is_current} {update.RemoteVersion}", update.Title);
                return;
            }
            if (isCurrent < 0)
            {
                _eventAggregator.ShowError(LanguageResources.string_internet_download_notice, update.Title);
                return;
            }
            EventHelper.ShowInfo(_eventAggregator, $"{LanguageResources.string_internet_newversion_info} {update.RemoteVersion}", update.Title);
            var server = _appSettings.Settings.ProgramSettings.ProgramCommonSettings.Server;
            var download = new DownloadSetupFile();
            // The title is saved because download progress overwrites it; the finally block puts
            // it back whether the download succeeds or throws.
            var title = Title;
            // Progress events may arrive off the UI thread, so the title is set through the
            // dispatcher.
            download.PercentageChanged += (s, a) => Dispatcher.Invoke(() => Title = $"{LanguageResources.string_common_update_download_new_version} {a.Value}%");
            try
            {
                // With no server configured, null is passed to DownloadFile; otherwise trailing
                // slashes are trimmed so exactly one slash joins the path, e.g. a server ending in
                // "/" still gives ".../pub/proton_setup_cs.exe".
                var file = await download.DownloadFile(server == null ? null : server.TrimEnd('/') + "/pub/proton_setup_cs.exe");
                EventHelper.ShowInfo(_eventAggregator, $"{LanguageResources.string_common_update_end} {file}", update.Title);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                _eventAggregator.ShowError(ex.Message, update.Title);
            }
            finally
            {
                Title = title;
            }
        }

        private async void MenuUpdate_Click(object sender, RoutedEventArgs e)
        {
            var update = new UpdateProgram(_eventAggregator, _appSettings);
            // Only a true result is reported; false shows no message here.
            if (await update.Update())
            {
                EventHelper.ShowInfo(_eventAggregator, LanguageResources.string_common_update_end, update.Title);
            }
        }

        /// <summary>
        /// Asks the licence server to activate this copy; its refusal is shown to the user.
        /// </summary>
        private async void MenuRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                await new LicenseProgram(_appSettings).Activate();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                _eventAggregator.ShowError(ex.Message, LanguageResources.string_menu_register);
            }
        }

        private void AlertCloseButton_Click(object sender, RoutedEventArgs e)
        {
            HideAlert();
        }

        /// <summary>
        /// Shared by the timer tick and the close button. Stopping matters because a
        /// DispatcherTimer repeats: left running, it would hide every later alert within five
        /// seconds, including those that should not auto-close.
        /// </summary>
        private void HideAlert()
        {
            _alertTimer.Stop();
            AlertPanel.Visibility = Visibility.Collapsed;
        }
    }
}
