/*
 * Backs a list of objects shown in a Prism region. Navigating to the view runs the load command,
 * which sets the busy state, fetches the objects with their customer lists through a unit of work
 * on the connection chosen at construction, announces the new collection and clears the busy
 * state. Editing copies the selected object into a fresh instance, can override its type from the
 * command parameter, and opens a dialog with that copy. The dialog's close callback clears the
 * busy flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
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
    public class ObjectsListViewModel : BindableBase, INavigationAware
    {
        #region Fields

        private readonly SollaVex.Business.Core.ProtonConnection _protonConnection;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly AppSettings _appSettings;
        private readonly IDialogService _dialogService;

        private _object _selectedObject;
        private ObservableCollection<_object> _objs;
        private bool _isGrouping = true;
        private bool _isSearching = true;
        private bool _isBusy;
        private string _busyText = SollaVex.Language.Resources.string_common_busy;
        private int _busyPercentage;
        private AsyncCommand _loadAsyncCommand;
        private DelegateCommand<string> _objectEditCommand;
        #endregion Fields

        #region Ctor

        public ObjectsListViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, AppSettings appSettings, IDialogService dialogService)
        {
            // The active connection is resolved only here and kept in a readonly field, so every
            // later load uses it even if the settings change afterwards.
            this._protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);

            this._regionManager = regionManager;
            this._eventAggregator = eventAggregator;
            this._appSettings = appSettings;
            this._dialogService = dialogService;
        }

        #endregion Ctor

        #region Properties

        
        public string Title => SollaVex.Language.Resources.string_menu_objects;


        public _object SelectedObject
        {
            get { return this._selectedObject; }
            // This setter raises no change notification, so the view is not told when the value is
            // set from code.
            set { this._selectedObject = value; }
        }

        public ObservableCollection<_object> Objs
        {
            get { return this._objs; }
            set { SetProperty(ref this._objs, value); }
        }

        public bool IsGrouping { get => this._isGrouping; set => SetProperty(ref this._isGrouping, value); }

        public bool IsSearching { get => this._isSearching; set => SetProperty(ref this._isSearching, value); }


        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // The percentage is reset through the field, so IsBusyIndeterminate becomes true
                // again without a notification for it or for BusyPercentage.
                _busyPercentage = 0;
                SetProperty(ref _isBusy, value);
            }
        }

        public string BusyText
        {
            get { return _busyText; }
            set { SetProperty(ref _busyText, value); }
        }

        public int BusyPercentage
        {
            get { return _busyPercentage; }
            set
            {
                SetProperty(ref _busyPercentage, value);
                // IsBusyIndeterminate is derived from the percentage, so it is re-announced on
                // each change: setting 40 makes it false, and setting 0 makes it true.
                RaisePropertyChanged("IsBusyIndeterminate");
            }
        }

        public bool IsBusyIndeterminate
        {
            get
            {
                return _busyPercentage == 0 ? true : false;
            }
        }

        public AsyncCommand LoadAsyncCommand
        {
            // The command is created on first access and then cached, so the view always binds to
            // the same instance.
            get { return _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand)); }
        }

        async Task ExecuteLoadAsyncCommand()
        {
            BusyText = SollaVex.Language.Resources.string_common_busy_loading;
            IsBusy = true;

            await this.GetDataAsync();

            // GetDataAsync assigns the backing field, which bypasses SetProperty, so this
            // notification is what makes the view pick up the new list. After a failed load the
            // previous list stays and is announced again.
            RaisePropertyChanged("Objs");
            IsBusy = false;
        }

        public DelegateCommand<string> ObjectEditCommand
        {
            get { return _objectEditCommand ?? (_objectEditCommand = new DelegateCommand<string>(this.ExecuteObjectEditCommand)); }
        }

        void ExecuteObjectEditCommand(string changeType)
        {
            var dialogParameters = new DialogParameters();

            _object obj = new _object();

            // _selectedObject is read without a null check, and the dialog receives a separate
            // instance rather than the list item.
            ObjectHelper.CopyProperties(_selectedObject, obj);

            if (!string.IsNullOrEmpty(changeType))
            {
                // The parameter is matched case-insensitively against ObjectTypesType, and its
                // integer value is stored. A string that matches no member makes Enum.Parse throw.
                var t = (ObjectTypesType)Enum.Parse(typeof(ObjectTypesType), changeType, true);
                obj.type = (int)t;
            }

            dialogParameters.Add("object", obj);

            _dialogService.ShowDialog("ObjectEditDialog", dialogParameters, r =>
            {
                // The field is written directly and IsBusy is raised by hand, which skips the
                // setter's percentage reset.
                _isBusy = false;

                RaisePropertyChanged("IsBusy");
            });
        }

        #endregion Properties

        #region Methods

        #region INavigationAware Members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets the region reuse this instance for every navigation to the view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The returned task is not awaited, so navigation returns at once and the list fills
            // in when the load finishes.
            LoadAsyncCommand.ExecuteAsync().GetAwaiter();
        }

        #endregion

        private async Task<bool> GetDataAsync()
        {
            var ret = false;

            try
            {
                var context = ProtonContextHelper.CreateProtonContext(_protonConnection);
                // Plain entities: the edit copies every property, which on a proxy would lazy-load
                // through this context after it is disposed.
                context.Configuration.ProxyCreationEnabled = false;
                using (UnitOfWork unitOfWork = new UnitOfWork(context))
                {
                    var data = await unitOfWork.Objectlist.GetObjectWithCustomerlistAsync();
                    // Only the field is set here, and the caller raises the change notification.
                    this._objs = new ObservableCollection<_object>(data);
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                // On any exception the existing list is left untouched, the error is logged, and
                // it is published with the view's title as its caption.
                ret = false;
                Logger.Error(ex);
                this._eventAggregator.ShowError(ex.Message, this.Title);
            }

            return ret;
        }


        #endregion Methods
    }
}
