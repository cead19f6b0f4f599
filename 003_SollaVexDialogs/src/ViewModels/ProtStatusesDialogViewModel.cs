/*
 * Lets the user edit the stored status records and write them back to the database. OnDialogOpened
 * starts a background load that reads the sorted statuses into an observable list and selects the
 * first one. The Save command writes the whole list back in one unit of work and, if that
 * succeeds, closes the dialog with OK and the current selection. The edit permission is read once
 * in the constructor. It decides whether Save can run, and a user without it is shown an error on
 * opening.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SollaVex.Dialogs.ViewModels
{
    public class ProtStatusesDialogViewModel : BindableBase, IDialogAware
    {
        #region Properties
        /// <summary>
        /// Chosen once in the constructor from the last-used connections. GetDataAsync and
        /// SaveDataAsync each open a new unit of work on it rather than keeping one context alive.
        /// </summary>
        private ProtonConnection _protonConnection;

        private readonly IEventAggregator _eventAggregator;

        private bool _isDirty;
        private bool _isBusy;
        private string _busyText;

        private ObservableCollection<p_status> _protStatuses;
        private p_status _selectedProtStatus;

        private IEnumerable<object> _accessLevels;

        private bool _canStatusesEdit;

        public string Title => $"{Resources.string_protstatuses_title} - {GlobalHelper.GetApplicationName(false)}";

        public ProtStatusesDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
        {
            _busyText = Resources.string_common_busy;

            _accessLevels = AccessLevelsHelper.Get(true);

            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);

            _eventAggregator = eventAggregator;

            // If the current thread principal is not a CustomPrincipal, or there is none, the user
            // gets no edit right. The value is fixed for the life of the view model, because
            // nothing calls RaiseCanExecuteChanged on the save command.
            _canStatusesEdit = (Thread.CurrentPrincipal as CustomPrincipal)?.CanDoIt(AccessActionType.StatusesEdit) ?? false;
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set { SetProperty(ref _isDirty, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }

        public string BusyText
        {
            get { return _busyText; }
            set { SetProperty(ref _busyText, value); }
        }

        /// <summary>
        /// GetDataAsync replaces the backing field directly, so bindings only see a new list when
        /// ExecuteLoadAsyncCommand raises the change notice after the load.
        /// </summary>
        public ObservableCollection<p_status> ProtStatuses
        {
            get { return _protStatuses; }
            set { SetProperty(ref _protStatuses, value); }
        }

        public p_status SelectedProtStatus
        {
            get { return _selectedProtStatus; }
            set { SetProperty(ref _selectedProtStatus, value); }
        }

        public IEnumerable<object> AccessLevels
        {
            get { return _accessLevels; }
            set { SetProperty(ref _accessLevels, value); }
        }

        public bool CanStatusesEdit
        {
            get { return _canStatusesEdit; }
            private set { SetProperty(ref _canStatusesEdit, value); }
        }
        #endregion

        #region Interface Implementation
        public event Action<IDialogResult> RequestClose;
        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            // The load is started but not awaited, so the permission error below can appear while
            // loading is still under way. FireAndForgetSafeAsync keeps the unawaited task from
            // going unobserved.
            LoadAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync();

            if (!_canStatusesEdit)
            {
                EventHelper.ShowError(_eventAggregator, Resources.string_common_no_edit_permission, Title);
            }
        }
        #endregion

        #region Command Handlers
        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));

        private void ExecuteCancelCommand()
        {
            DialogResult result = new(ButtonResult.Cancel);
            // Cancel closes the dialog without saving; edits in the loaded list are simply dropped
            // with the view model.
            RequestClose.Invoke(result);
        }

        private AsyncCommand _loadAsyncCommand;
        public AsyncCommand LoadAsyncCommand =>
            _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;

            await GetDataAsync();

            // GetDataAsync catches its own exceptions, so this line always runs and the busy
            // overlay is cleared even when loading fails.
            IsBusy = false;

            // Both properties must be raised here because GetDataAsync sets their fields without
            // notification.
            RaisePropertyChanged(nameof(ProtStatuses));
            RaisePropertyChanged(nameof(SelectedProtStatus));
        }

        private AsyncCommand _saveAsyncCommand;
        public AsyncCommand SaveAsyncCommand =>
            _saveAsyncCommand ?? (_saveAsyncCommand = new AsyncCommand(ExecuteSaveAsyncCommand, CanExecuteSaveAsyncCommand));

        private bool CanExecuteSaveAsyncCommand()
        {
            // Save is enabled only for users who had the StatusesEdit right when the dialog was
            // built.
            return _canStatusesEdit;
        }

        private async Task ExecuteSaveAsyncCommand()
        {
            BusyText = Resources.string_common_busy_saving;
            IsBusy = true;

            bool result = await SaveDataAsync();

            IsBusy = false;

            // On failure SaveDataAsync has already logged the exception and shown it, and the
            // dialog stays open so the user can retry or cancel.
            if (result)
            {
                EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);

                DialogResult dialogResult = new(ButtonResult.OK);
                // The caller reads the chosen status back from the "selectedItem" parameter of the
                // OK result.
                dialogResult.Parameters.Add("selectedItem", SelectedProtStatus);
                RequestClose.Invoke(dialogResult);
            }
        }
        #endregion

        #region Methods
        private async Task<bool> GetDataAsync()
        {
            bool result = false;

            try
            {
                using UnitOfWork unitOfWork = new(ProtonContextHelper.CreateProtonContext(_protonConnection));

                IEnumerable<p_status> statuses = await unitOfWork.Statuses.GetSortedAsync();

                _protStatuses = new ObservableCollection<p_status>(statuses);
                // With an empty table FirstOrDefault leaves the selection null.
                _selectedProtStatus = _protStatuses.FirstOrDefault();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;

                Logger.Error(ex);

                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }

            return result;
        }

        private async Task<bool> SaveDataAsync()
        {
            bool result = false;

            try
            {
                using UnitOfWork unitOfWork = new(ProtonContextHelper.CreateProtonContext(_protonConnection));

                // Every loaded status is passed to UpdateRange, not only the ones the user
                // changed; Complete then writes them in one call.
                unitOfWork.Statuses.UpdateRange(_protStatuses);

                await unitOfWork.Complete();

                // Cleared only after Complete returns, so a failed save leaves the dirty state as
                // it was.
                IsDirty = false;

                result = true;
            }
            catch (Exception ex)
            {
                result = false;

                Logger.Error(ex);

                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }

            return result;
        }

        #endregion
    }
}
