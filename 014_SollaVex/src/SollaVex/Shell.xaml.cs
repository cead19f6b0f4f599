using Prism.Events;
using Prism.Services.Dialogs;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using System;
using System.Windows;
using System.Windows.Threading;
using Telerik.Windows.Controls;

namespace SollaVex
{
    /// <summary>
    /// The main window: ContentRegion holds the view navigated to. Desktop alerts (DesktopAlertEvent)
    /// show in its corner, and the dialogs other views ask for by CommonInfoEvent open from here.
    /// </summary>
    public partial class Shell : Window
    {
        private static readonly TimeSpan AlertTime = TimeSpan.FromSeconds(5);

        private readonly IDialogService _dialogService;
        private readonly DispatcherTimer _alertTimer;

        public Shell(IEventAggregator eventAggregator, IDialogService dialogService)
        {
            InitializeComponent();
            Title = GlobalHelper.GetApplicationName(isLongVersion: true);

            _dialogService = dialogService;
            _alertTimer = new DispatcherTimer { Interval = AlertTime };
            _alertTimer.Tick += (s, e) => HideAlert();

            eventAggregator.GetEvent<DesktopAlertEvent>().Subscribe(OnDesktopAlert);
            eventAggregator.GetEvent<CommonInfoEvent>().Subscribe(OnCommonInfo);
        }

        private void OnDesktopAlert(DesktopAlertParameters alert)
        {
            Dispatcher.Invoke(() =>
            {
                _alertTimer.Stop();
                AlertHeader.Text = alert.Header?.ToString();
                AlertContent.Text = alert.Content?.ToString();
                AlertCloseButton.Visibility = alert.ShowCloseButton ? Visibility.Visible : Visibility.Collapsed;
                AlertPanel.Visibility = Visibility.Visible;
                alert.Sound?.Play();
                if (alert.CanAutoClose)
                {
                    _alertTimer.Start();
                }
            });
        }

        private void OnCommonInfo(string command)
        {
            if (command == "usersDialog")
            {
                Dispatcher.Invoke(() => _dialogService.ShowDialog("UsersDialog", r => { }));
            }
            else if (command == "metersDialog")
            {
                Dispatcher.Invoke(() => _dialogService.ShowDialog("MetersDialog", r => { }));
            }
        }

        private void AlertCloseButton_Click(object sender, RoutedEventArgs e)
        {
            HideAlert();
        }

        private void HideAlert()
        {
            _alertTimer.Stop();
            AlertPanel.Visibility = Visibility.Collapsed;
        }
    }
}
