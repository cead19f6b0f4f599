/*
 * Shows the active connection's alarms as one list, merging user and meter alarms from the unit of
 * work with upcoming prot dates read directly from p_nextdates. Each navigation to the view runs
 * LoadAsyncCommand, which sets the busy flag, fills the list through GetDataAsync and then raises
 * change notifications. GotoProtCommand sends the selected alarm either to a dialog event or to
 * the ProtsList region with a find request. ClearCommand clears the selected alarm in the database
 * and then reloads. SelectedAlarm drives the single-item commands, while the view's grid fills
 * SelectedAlarms.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Prots.ViewModels
{
    /// <summary>
    /// Implements INavigationAware so that Prism can reuse one instance and reload its data on
    /// every navigation to the view.
    /// </summary>
    public class AlarmsListViewModel : BindableBase, INavigationAware
    {
        #region Fields

        /// <summary>
        /// Resolved once in the constructor from the last saved connections; every database context
        /// this view model creates is built from it.
        /// </summary>
        private readonly ProtonConnection _protonConnection;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly AppSettings _appSettings;
        private bool _isBusy;
        private string _busyText = Resources.string_common_busy;
        private ObservableCollection<Alarm> _alarms;
        private Alarm _selectedAlarm;
        private ObservableCollection<Alarm> _selectedAlarms;
        private bool _isFiltered = false;
        private bool _isSearching = false;

        #endregion
        #region ctor

        public AlarmsListViewModel(AppSettings appSettings, IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            _appSettings = appSettings;
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
        }

        #endregion
        #region Properties

        public Visibility CloseButtonVisibility => Visibility.Collapsed;
        public string Title => Resources.string_menu_alarms;

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // Switches the application-wide cursor to wait while busy and back to the default
                // when cleared, so IsBusy has to be set back to false after each operation.
                Mouse.OverrideCursor = value ? Cursors.Wait : null;
                SetProperty(ref _isBusy, value);
            }
        }

        public string BusyText
        {
            get => _busyText;
            set => SetProperty(ref _busyText, value);
        }

        public ObservableCollection<Alarm> Alarms
        {
            get => _alarms;
            set => SetProperty(ref _alarms, value);
        }

        public Alarm SelectedAlarm
        {
            get => _selectedAlarm;
            set => SetProperty(ref _selectedAlarm, value);
        }
        /// <summary>
        /// Created lazily and never replaced, since it has no setter; the view clears and refills
        /// this same instance.
        /// </summary>
        public ObservableCollection<Alarm> SelectedAlarms
        {
            get
            {
                if (_selectedAlarms == null)
                {
                    _selectedAlarms = new ObservableCollection<Alarm>();
                }
                return _selectedAlarms;
            }
        }

        public bool IsFiltered
        {
            get => _isFiltered;
            set => SetProperty(ref _isFiltered, value);
        }
        public bool IsSearching
        {
            get => _isSearching;
            set => SetProperty(ref _isSearching, value);
        }

        #endregion
        #region Commands

        #region LoadAsyncCommand

        private AsyncCommand _loadAsyncCommand;

        /// <summary>
        /// Created on first access and cached, so OnNavigatedTo and ClearCommand both run the same
        /// command instance.
        /// </summary>
        public AsyncCommand LoadAsyncCommand => _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;
            await GetDataAsync();
            IsBusy = false;
            // GetDataAsync assigns the backing fields directly, so bound controls only see the new
            // list and selection through these explicit notifications.
            RaisePropertyChanged(nameof(Alarms));
            RaisePropertyChanged(nameof(SelectedAlarm));
        }

        #endregion

        #region GotoProtCommand

        private DelegateCommand _gotoProtCommand;

        /// <summary>
        /// ObservesProperty re-queries CanExecute whenever SelectedAlarm changes, but
        /// CanExecuteGotoProtCommand returns true, so the command stays enabled even with no
        /// selection.
        /// </summary>
        public DelegateCommand GotoProtCommand =>
            _gotoProtCommand ?? (_gotoProtCommand = new DelegateCommand(ExecuteGotoProtCommand, CanExecuteGotoProtCommand)
                .ObservesProperty(() => SelectedAlarm));


        private void ExecuteGotoProtCommand()
        {
            // User and meter alarms have no prot to open; they publish a CommonInfoEvent naming a
            // dialog instead of navigating.
            if (_selectedAlarm?.AlarmType == Resources.string_alarmlist_type_user)
            {
                _eventAggregator.GetEvent<CommonInfoEvent>().Publish("usersDialog");
                return;
            }
            if (_selectedAlarm?.AlarmType == Resources.string_alarmlist_type_meter)
            {
                _eventAggregator.GetEvent<CommonInfoEvent>().Publish("metersDialog");
                return;
            }
            int protId = _selectedAlarm?.ProtId ?? 0;
            // No navigation happens when nothing is selected or ProtId is 0; otherwise ProtsList
            // opens in ContentRegion with command find and the id, e.g. ProtId 42 gives id 42.
            if (_selectedAlarm?.ProtId > 0)
            {
                NavigationParameters param = new NavigationParameters();
                param.Add("command", "find");
                param.Add("id", protId);
                _regionManager.RequestNavigate("ContentRegion", "ProtsList", param);
            }
        }

        private bool CanExecuteGotoProtCommand()
        {
            return true;
        }

        #endregion

        #region ClearCommand

        private DelegateCommand _clearCommand;

        public DelegateCommand ClearCommand =>
            _clearCommand ?? (_clearCommand = new DelegateCommand(ExecuteClearCommand, CanExecuteClearCommand));

        private void ExecuteClearCommand()
        {
            // The list is reloaded only once the clear is saved; a failure is logged.
            TaskUtilities.FireAndForgetSafeAsync(ClearAndLoadAsync());

            async Task ClearAndLoadAsync()
            {
                await ClearAsync();
                await LoadAsyncCommand.ExecuteAsync();
            }
        }

        private bool CanExecuteClearCommand()
        {
            return true;
        }

        #endregion

        #region CloseCommand

        private DelegateCommand _closeCommand;

        public DelegateCommand CloseCommand =>
            _closeCommand ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));

        private void ExecuteCloseCommand()
        {
            // Removes the first active view of ContentRegion, whichever view that is; nothing
            // happens when the region has none.
            object view = _regionManager.Regions["ContentRegion"].ActiveViews.FirstOrDefault();
            if (view != null)
                _regionManager.Regions["ContentRegion"].Remove(view);
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation to the view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each arrival reloads the data; the load is started without awaiting, through
            // FireAndForgetSafeAsync.
            TaskUtilities.FireAndForgetSafeAsync(LoadAsyncCommand.ExecuteAsync());
        }

        /// <summary>
        /// Builds the full list locally and assigns it only at the end, so on an exception the
        /// previous list stays in place; the error is logged and shown, and the method returns
        /// false.
        /// </summary>
        private async Task<bool> GetDataAsync()
        {
            bool result = false;
            try
            {
                List<Alarm> alarms = new List<Alarm>();
                using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
                {
                    // User alarms come first and meter alarms second, each fetched with an
                    // argument of 30; prot alarms are appended after them.
                    alarms.AddRange(await unitOfWork.Users.GetAlarmsAsync(30));
                    alarms.AddRange(await unitOfWork.Meters.GetAlarmsAsync(30));
                }

                using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
                {
                    // Opens the connection explicitly when the context has not opened it yet.
                    if (context.Database.Connection.State != System.Data.ConnectionState.Open)
                        await context.Database.Connection.OpenAsync();

                    // The cutoff is now plus AlarmsPriorDays, defaulting to 31 when any settings
                    // level is null; there is no lower bound, so overdue dates stay in the list.
                    var alarmDate = DateTime.Now.AddDays(_appSettings?.Settings?.ProgramSettings?.AlarmsSettings?.AlarmsPriorDays ?? 31);
                    // Keeps dates whose prot has deleted 0 or null, that are not marked noalarm 1,
                    // and that fall due by the cutoff, newest next_date first; AsNoTracking is
                    // used because the rows are only read.
                    List<p_nextdates> p_nextdatess = await context.p_nextdates.Include(e => e.prot).AsNoTracking()
                        .Where(e => (((int?)e.prot.deleted == 0) || ((int?)e.prot.deleted == null)) && e.next_date <= alarmDate && e.noalarm != (int?)1)
                        .OrderByDescending(e => e.next_date).ToListAsync();
                    foreach (p_nextdates x in p_nextdatess)
                    {
                        Alarm alarm = new Alarm();
                        alarm.AlarmType = Resources.string_alarmlist_type_prot;
                        alarm.Id = x.id;
                        alarm.ProtId = x.p_id ?? 0;
                        // Joins the number and the print year with a slash; a null print_date
                        // leaves the year empty, giving for example "12/".
                        alarm.ProtNumber = string.Format("{0}/{1}", x.prot.number_text, x.prot.print_date?.Year);
                        // Null dates fall back to DateTime.MinValue and null ids to 0.
                        alarm.DateNext = x.next_date ?? DateTime.MinValue;
                        alarm.DateProt = x.prot.print_date ?? DateTime.MinValue;
                        alarm.DateDescription = x.description;
                        alarm.CustomerId = x.prot.customer_id ?? 0;
                        alarm.CustomerDescription = x.prot.customer_firm;
                        alarm.ObjectId = x.prot.object_id ?? 0;
                        alarm.ObjectDescription = x.prot.object_description;
                        alarm.ObjectAddress = x.prot.object_address;
                        alarms.Add(alarm);
                    }

                    _alarms = new ObservableCollection<Alarm>(alarms);
                    // The selection defaults to the first alarm, or to null when the list is
                    // empty.
                    _selectedAlarm = _alarms.FirstOrDefault();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }

            return result;
        }

        /// <summary>
        /// Acts on the single selected alarm only, passing its ProtId and Id as one-element lists,
        /// or -1 for both when nothing is selected; Complete saves the changes.
        /// </summary>
        private async Task<bool> ClearAsync()
        {
            bool result = false;
            IsBusy = true;
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                List<int> ProtIds = new List<int>() { _selectedAlarm?.ProtId ?? -1 };
                List<int> Ids = new List<int>() { _selectedAlarm?.Id ?? -1 };
                unitOfWork.Prots.ClearAlarmRangeAsync(ProtIds, Ids);
                await unitOfWork.Complete();
                result = true;

            }
            IsBusy = false;
            return result;
        }
        #endregion
    }
}
