/*
 * Prism dialog view model for browsing, adding, copying, editing and deleting customers and their
 * objects, which writes every change to the database in one transaction. OnDialogOpened reads the
 * incoming selection and starts the load, which fills Customers with entities detached from any
 * context. Setting SelectedCustomer rebuilds Objects from that customer's objects list. Edits are
 * made on copies through CustomerEditDialog and ObjectEditDialog and then folded back in, which
 * marks entries through DirtyFlag values and sets IsDirty. SaveDataAsync opens a fresh context and
 * turns those flags, plus stored rows missing from the list, into inserts, updates and deletes.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    public class ObjectsDialogViewModel : BindableBase, IDialogAware, IDisposable
    {
        #region variables

        /// <summary>
        /// Chosen once in the constructor. GetDataAsync and SaveDataAsync each create and dispose
        /// their own context from it, so no context lives beyond a single load or save.
        /// </summary>
        private readonly ProtonConnection _protonConnection;
        private readonly IDialogService _dialogService;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Passed to SelectDialog as "selectedItem" to preselect the previous choice. It holds the
        /// enum's default value until a selection parses successfully.
        /// </summary>
        private ObjectTypesType _lastObjectType;
        /// <summary>
        /// -1 means there is no stored id. GetDataAsync matches on the id only when it is above
        /// zero and otherwise falls back to _lastSelectedCustomerIdTxt, which is how a customer
        /// added in this dialog but not yet saved is found again.
        /// </summary>
        private int _lastSelectedCustomerId = -1;
        private string _lastSelectedCustomerIdTxt;
        /// <summary>
        /// Follows the same rule as the customer pair, read by GetObjectsData. Add and copy set the
        /// id to -1 and the text to the new reference, so the new object is matched by its id_txt.
        /// </summary>
        private int _lastSelectedObjectId = -1;
        private string _lastSelectedObjectIdTxt;
        /// <summary>
        /// When true, a double-click on a customer or object saves and closes, and the save returns
        /// the current customer and object to the caller.
        /// </summary>
        private bool _addingToProt;
        /// <summary>
        /// Several commands assign this field directly and then raise IsDirty themselves.
        /// SaveDataAsync clears it through the property after a successful commit.
        /// </summary>
        private bool _isDirty;
        private bool _isBusy;
        private string _busyText = Resources.string_common_busy;
        private ObservableCollection<customer> _customers;
        private customer _selectedCustomer;
        private ObservableCollection<_object> _objects;
        private _object _selectedObject;
        private Uri _objectType = new Uri(@"pack://application:,,,/SollaVex;component/Resources/MoreIcon.png");

        //Commands
        private DelegateCommand _customerAddCommand;
        private DelegateCommand _customerDblClickCommand;
        private DelegateCommand _customerEditCommand;
        private DelegateCommand _customerDeleteCommand;
        private DelegateCommand<string> _objectEditCommand;
        private DelegateCommand _objectAddCommand;
        private DelegateCommand _objectCopyCommand;
        private DelegateCommand _objectDblClickCommand;
        private DelegateCommand _objectDeleteCommand;
        private AsyncCommand _loadAsyncCommand;
        private AsyncCommand<string> _saveAsyncCommand;
        private AsyncCommand _applyAsyncCommand;
        private DelegateCommand _cancelCommand;
        #endregion

        #region constructor

        /// <summary>
        /// Used both as the window title and as the caption of every error and info message raised
        /// here.
        /// </summary>
        public string Title => $"{Resources.string_objects_title} - {GlobalHelper.GetApplicationName(false)}";

        public ObjectsDialogViewModel(AppSettings appSettings, IDialogService dialogService, IEventAggregator eventAggregator)
        {
            // When appSettings or its Settings is null, the null-conditional chain passes null to
            // GetActive.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _dialogService = dialogService;
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region properties

        public bool AddingToProt
        {
            get => _addingToProt;
            set => SetProperty(ref _addingToProt, value);
        }

        public bool IsDirty
        {
            get => _isDirty;
            set => SetProperty(ref _isDirty, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public string BusyText
        {
            get => _busyText;
            set => SetProperty(ref _busyText, value);
        }

        public ObservableCollection<customer> Customers
        {
            get => _customers;
            set => SetProperty(ref _customers, value);
        }

        public customer SelectedCustomer
        {
            get => _selectedCustomer;
            set
            {
                // The setter calls GetObjectsData even when the value is unchanged. With null,
                // GetObjectsData returns early, so Objects keeps the list of the previous
                // customer.
                SetProperty(ref _selectedCustomer, value);
                GetObjectsData();
            }
        }

        public ObservableCollection<_object> Objects
        {
            get => _objects;
            set => SetProperty(ref _objects, value);
        }

        /// <summary>
        /// Selection changes coming from the view do not touch the _lastSelected fields. A reload
        /// therefore restores the object passed at open or created by the last add or copy, not the
        /// one the user clicked last.
        /// </summary>
        public _object SelectedObject
        {
            get => _selectedObject;
            set => SetProperty(ref _selectedObject, value);
        }

        public Uri ObjectType
        {
            get => _objectType;
            set => SetProperty(ref _objectType, value);
        }
        #endregion

        #region IDialogAware methods

        public event Action<IDialogResult> RequestClose;

        /// <summary>
        /// With no pending changes the dialog may close. When dirty, Yes starts a save with "True"
        /// and still returns false, so only the save's own RequestClose closes the dialog, and only
        /// if the save succeeds. No discards the changes and allows the close. Cancel, or any other
        /// answer, keeps the dialog open.
        /// </summary>
        public bool CanCloseDialog()
        {
            var result = true;
            if (IsDirty)
            {
                result = false;
                var msgResult = MessageBox.Show(Resources.string_common_msg_canclose, GlobalHelper.GetApplicationName(false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
                if (msgResult == MessageBoxResult.Yes)
                {
                    SaveAsyncCommand.ExecuteAsync("True");
                    result = false;
                }
                else if (msgResult == MessageBoxResult.No)
                    result = true;
            }

            return result;
        }

        public void OnDialogClosed()
        {
        }

        /// <summary>
        /// The keys "addingToProt", "selecedCustomer" and "selecedObject" must match the caller's
        /// spelling, and the save result uses the same customer and object keys. An object is read
        /// only when a customer was passed. Without a customer, both selections stay at -1 and null
        /// and the load selects nothing.
        /// </summary>
        public void OnDialogOpened(IDialogParameters parameters)
        {
            try
            {
                _addingToProt = parameters.GetValue<bool>("addingToProt");
                var customer = parameters.GetValue<customer>("selecedCustomer");
                if (customer != null)
                {
                    _lastSelectedCustomerId = customer?.id ?? -1;
                    _lastSelectedCustomerIdTxt = customer?.id_txt;

                    var obj = parameters.GetValue<_object>("selecedObject");
                    if (obj != null)
                    {
                        _lastSelectedObjectId = obj?.id ?? -1;
                        _lastSelectedObjectIdTxt = obj?.id_txt;
                    }
                }

                // Not awaited, so the method returns at once while IsBusy and BusyText show the
                // load in progress.
                LoadAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }
        }

        #endregion

        #region CustomerAddCommand

        /// <summary>
        /// Each command is built on first access and cached in its field, so the bindings and the
        /// internal Execute calls share one instance.
        /// </summary>
        public DelegateCommand CustomerAddCommand => _customerAddCommand ?? (_customerAddCommand = new DelegateCommand(ExecuteCustomerAddCommand));

        /// <summary>
        /// The new customer is selected by writing the backing field and then calling
        /// GetObjectsData, which skips the SelectedCustomer setter, so the three properties are
        /// raised by hand afterwards. IsDirty is set only when the edit dialog that opens next
        /// returns OK.
        /// </summary>
        private void ExecuteCustomerAddCommand()
        {
            try
            {
                var newCustomer = new customer
                {
                    DirtyFlag = DirtyFlagType.Added
                };

                // See GetNewCustomerReference: the highest existing reference starting with "Z00"
                // is incremented.
                newCustomer.id_txt = GetNewCustomerReference();
                _lastSelectedCustomerId = -1;
                _lastSelectedCustomerIdTxt = newCustomer?.id_txt;
                _customers.Add(newCustomer);
                _selectedCustomer = newCustomer;
                GetObjectsData();

                RaisePropertyChanged(nameof(Customers));
                RaisePropertyChanged(nameof(SelectedCustomer));
                RaisePropertyChanged(nameof(Objects));

                CustomerEditCommand.Execute();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        #endregion

        #region CustomerDblClick

        public DelegateCommand CustomerDblClickCommand => _customerDblClickCommand ?? (_customerDblClickCommand = new DelegateCommand(ExecuteCustomerDblClickCommand));

        /// <summary>
        /// In adding mode, a double-click saves and closes with the current selection instead of
        /// opening the editor.
        /// </summary>
        private void ExecuteCustomerDblClickCommand()
        {
            if (_addingToProt)
            {
                SaveAsyncCommand.ExecuteAsync("True").FireAndForgetSafeAsync();
                return;
            }

            CustomerEditCommand.Execute();
        }
        #endregion

        #region CustomerEditCommand
        public DelegateCommand CustomerEditCommand => _customerEditCommand ?? (_customerEditCommand = new DelegateCommand(ExecuteCustomerEditCommand));

        /// <summary>
        /// The dialog receives a copy, so Cancel leaves _selectedCustomer untouched. On OK, the
        /// returned instance replaces the selected one at the same index in Customers.
        /// </summary>
        private void ExecuteCustomerEditCommand()
        {
            var item = new customer();
            ObjectHelper.CopyProperties(_selectedCustomer, item);

            var parameters = new DialogParameters();
            parameters.Add("customer", item);

            _dialogService.ShowDialog("CustomerEditDialog", parameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    try
                    {
                        var customer = r.Parameters.GetValue<customer>("customer");
                        if (customer == null)
                            return;

                        // An Added customer stays Added so that SaveDataAsync inserts it rather
                        // than looking it up. For example, a loaded customer (Clear) becomes
                        // Modified, while one created by CustomerAddCommand stays Added.
                        customer.DirtyFlag = _selectedCustomer.DirtyFlag == DirtyFlagType.Added ? DirtyFlagType.Added : DirtyFlagType.Modified;
                        ObjectHelper.CopyProperties(customer, _selectedCustomer);

                        IsDirty = true;
                        var index = Customers.IndexOf(_selectedCustomer);
                        Customers[index] = customer;
                        _selectedCustomer = customer;

                        RaisePropertyChanged(nameof(Customers));
                        RaisePropertyChanged(nameof(SelectedCustomer));
                        RaisePropertyChanged(nameof(IsDirty));
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            });
        }
        #endregion

        #region CustomerDeleteCommand
        public DelegateCommand CustomerDeleteCommand => _customerDeleteCommand ?? (_customerDeleteCommand = new DelegateCommand(ExecuteCustomerDeleteCommand));

        /// <summary>
        /// Deletion changes only the in-memory list. SaveDataAsync later deletes every stored
        /// customer whose id no longer appears in _customers, together with its objects.
        /// </summary>
        private void ExecuteCustomerDeleteCommand()
        {
            if (_selectedCustomer != null && _customers != null)
            {
                if (MessageBox.Show(string.Format(Resources.string_common_msg_confirmdelete,
                    _selectedCustomer.firm), GlobalHelper.GetApplicationName(false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    _customers.Remove(_selectedCustomer);
                    _isDirty = true;
                    RaisePropertyChanged(nameof(Customers));
                    RaisePropertyChanged(nameof(IsDirty));
                }
            }
        }
        #endregion

        #region ObjectEditCommand
        public DelegateCommand<string> ObjectEditCommand => _objectEditCommand ?? (_objectEditCommand = new DelegateCommand<string>(ExecuteObjectEditCommand));

        /// <summary>
        /// When changeType is given, it is parsed without regard to case into ObjectTypesType and
        /// overrides the copy's type before editing. Both "Trafo" and "trafo" give Trafo. The
        /// string must name a member of the enum.
        /// </summary>
        private void ExecuteObjectEditCommand(string changeType)
        {
            var parameters = new DialogParameters();
            var item = new _object();
            ObjectHelper.CopyProperties(_selectedObject, item);

            if (!string.IsNullOrEmpty(changeType))
            {
                var objType = (ObjectTypesType)Enum.Parse(typeof(ObjectTypesType), changeType, true);
                item.type = (int)objType;
            }

            parameters.Add("object", item);
            _dialogService.ShowDialog("ObjectEditDialog", parameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    try
                    {
                        // The edited object replaces the old one at the same index in Objects. In
                        // the customer's own objects list, it is removed and added back, so it
                        // moves to the end of that list.
                        item = r.Parameters.GetValue<_object>("object");
                        if (item == null)
                            return;

                        // The same rule as for customers applies: a new object stays Added so it
                        // is inserted, and any other object becomes Modified and is updated by its
                        // id.
                        item.DirtyFlag = _selectedObject.DirtyFlag == DirtyFlagType.Added ? DirtyFlagType.Added : DirtyFlagType.Modified;

                        // procházisme seznam objektů a provedeme update
                        var index = _objects.IndexOf(_selectedObject);
                        _selectedCustomer.objects.Remove(_selectedObject);
                        _selectedCustomer.objects.Add(item);
                        // Marking the customer Modified is what makes SaveDataAsync visit its
                        // objects. An Added customer stays Added and is inserted along with its
                        // Added objects.
                        if (_selectedCustomer.DirtyFlag != DirtyFlagType.Added) _selectedCustomer.DirtyFlag = DirtyFlagType.Modified;

                        IsDirty = true;

                        _objects[index] = item;
                        _selectedObject = item;

                        RaisePropertyChanged(nameof(Objects));
                        RaisePropertyChanged(nameof(SelectedObject));
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }

                // Runs whether the dialog returned OK or not, and the property is raised by hand
                // because the field is written directly.
                _isBusy = false;
                RaisePropertyChanged(nameof(IsBusy));
            });
        }
        #endregion

        #region ObjectAddCommand
        public DelegateCommand ObjectAddCommand => _objectAddCommand ?? (_objectAddCommand = new DelegateCommand(ExecuteObjectAddCommand));

        /// <summary>
        /// The add requires a selected customer whose objects list exists, and a type chosen in
        /// SelectDialog. A cancelled choice returns -1 and ends the command with nothing added.
        /// </summary>
        private void ExecuteObjectAddCommand()
        {
            if (_selectedCustomer == null)
                return;

            if (_selectedCustomer.objects == null)
                return;

            var objectType = SelectObjectType();
            if (objectType == (ObjectTypesType)(-1))
                return;

            try
            {
                var item = GetNewObject(objectType, _selectedCustomer);
                item.customer_id = _selectedCustomer.id;
                _selectedCustomer.objects.Add(item);
                // The save inserts a stored customer's new objects only when it is flagged.
                if (_selectedCustomer.DirtyFlag != DirtyFlagType.Added) _selectedCustomer.DirtyFlag = DirtyFlagType.Modified;
                _lastSelectedObjectId = -1;
                _lastSelectedObjectIdTxt = item?.id_txt;
                _isDirty = true;
                GetObjectsData();
                // GetObjectsData has already matched the new object by id_txt. This line selects
                // the exact instance that was just added.
                _selectedObject = _selectedCustomer.objects.FirstOrDefault(o=>o==item);

                RaisePropertyChanged(nameof(Objects));
                RaisePropertyChanged(nameof(SelectedObject));
                RaisePropertyChanged(nameof(IsDirty));

                // Opens the editor for the new object. Cancelling it leaves the object in both
                // lists with its default values and IsDirty set.
                ObjectEditCommand.Execute(null);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        #endregion

        #region ObjectCopyCommand

        public DelegateCommand ObjectCopyCommand => _objectCopyCommand ?? (_objectCopyCommand = new DelegateCommand(ExecuteObjectCopyCommand));

        /// <summary>
        /// Copying needs a selected customer, its objects list and a selected object whose type is
        /// not -1.
        /// </summary>
        private void ExecuteObjectCopyCommand()
        {
            if (_selectedCustomer == null)
                return;

            if (_selectedCustomer.objects == null)
                return;

            if (_selectedObject == null)
                return;

            if (_selectedObject.type.Value == -1)
                return;

            try
            {
                var item = new _object();
                ObjectHelper.CopyProperties(_selectedObject, item);
                // For example, a description "Hall A" becomes "Hall A (Kopia)".
                item.description = $"{_selectedObject.description} (Kopia)";
                // An id of -1 keeps the copy from matching a saved row when the selection is
                // restored, so it is found by its own id_txt.
                item.id = -1;
                // The copy gets a fresh reference from GetNewObjectReference and is flagged Added,
                // so SaveDataAsync inserts it as a new row.
                item.id_txt = GetNewObjectReference();
                item.DirtyFlag = DirtyFlagType.Added;
                item.customer_id = _selectedCustomer.id;
                _selectedCustomer.objects.Add(item);
                if (_selectedCustomer.DirtyFlag != DirtyFlagType.Added) _selectedCustomer.DirtyFlag = DirtyFlagType.Modified;
                _lastSelectedObjectId = -1;
                _lastSelectedObjectIdTxt = item?.id_txt;
                _isDirty = true;
                GetObjectsData();
                _selectedObject = _selectedCustomer.objects.FirstOrDefault(o => o == item);

                RaisePropertyChanged(nameof(Objects));
                RaisePropertyChanged(nameof(SelectedObject));
                RaisePropertyChanged(nameof(IsDirty));

                ObjectEditCommand.Execute(null);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        #endregion

        #region ObjectDblClick
        public DelegateCommand ObjectDblClickCommand => _objectDblClickCommand ?? (_objectDblClickCommand = new DelegateCommand(ExecuteObjectDblClickCommand));

        /// <summary>
        /// Behaves like the customer double-click: in adding mode it saves and closes, and
        /// otherwise it opens the object editor.
        /// </summary>
        private void ExecuteObjectDblClickCommand()
        {
            if (_addingToProt)
            {
                SaveAsyncCommand.ExecuteAsync("True").FireAndForgetSafeAsync();
                return;
            }

            ObjectEditCommand.Execute(null);
        }
        #endregion

        #region ObjectDeleteCommand

        public DelegateCommand ObjectDeleteCommand => _objectDeleteCommand ?? (_objectDeleteCommand = new DelegateCommand(ExecuteObjectDeleteCommand));

        /// <summary>
        /// Removes the object from both the customer's list and Objects. On save, the stored
        /// objects of a Modified customer whose ids are no longer in that customer's list are
        /// deleted, so the object is removed from the database then.
        /// </summary>
        private void ExecuteObjectDeleteCommand()
        {
            if (_selectedObject != null)
            {
                if (MessageBox.Show(string.Format(Resources.string_common_msg_confirmdelete,
                    _selectedObject.description), GlobalHelper.GetApplicationName(false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    _selectedCustomer?.objects?.Remove(_selectedObject);
                    _objects?.Remove(_selectedObject);
                    if (_selectedCustomer.DirtyFlag != DirtyFlagType.Added) _selectedCustomer.DirtyFlag = DirtyFlagType.Modified;
                    _isDirty = true;
                    RaisePropertyChanged(nameof(Objects));
                    RaisePropertyChanged(nameof(IsDirty));
                }
            }
        }

        #endregion

        #region LoadAsyncCommand
        public AsyncCommand LoadAsyncCommand => _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

        /// <summary>
        /// GetDataAsync writes the backing fields _customers, _objects and _selectedObject
        /// directly, so all four properties are raised here once loading ends.
        /// </summary>
        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;
            await GetDataAsync();
            IsBusy = false;

            RaisePropertyChanged(nameof(Customers));
            RaisePropertyChanged(nameof(SelectedCustomer));
            RaisePropertyChanged(nameof(Objects));
            RaisePropertyChanged(nameof(SelectedObject));
        }
        #endregion

        #region SaveAsyncCommand
        public AsyncCommand<string> SaveAsyncCommand => _saveAsyncCommand ?? (_saveAsyncCommand = new AsyncCommand<string>(ExecuteSaveAcyncCommand));

        /// <summary>
        /// Only the exact string "True" starts the save. Any other value, including null, does
        /// nothing. wasDirty is taken before the save because SaveDataAsync clears IsDirty, and it
        /// decides whether the "saved" notice appears. On failure the dialog stays open, and the
        /// error has already been shown by SaveDataAsync.
        /// </summary>
        private async Task ExecuteSaveAcyncCommand(string closeWindow)
        {
            if (closeWindow?.Equals("True") ?? false)
            {
                BusyText = Resources.string_common_busy_saving;
                IsBusy = true;
                var wasDirty = _isDirty;
                var result = await SaveDataAsync();
                IsBusy = false;
                if (result)
                {
                    if (wasDirty)
                        EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);

                    var dialogResult = new DialogResult(ButtonResult.OK);
                    // In adding mode, the caller receives the selected customer and object under
                    // the same keys that OnDialogOpened reads.
                    if (_addingToProt)
                    {
                        dialogResult.Parameters.Add("selecedCustomer", _selectedCustomer);
                        dialogResult.Parameters.Add("selecedObject", _selectedObject);
                    }

                    RequestClose(dialogResult);
                }
            }
        }
        #endregion

        #region ApplyAsyncCommand
        public AsyncCommand ApplyAsyncCommand => _applyAsyncCommand ?? (_applyAsyncCommand = new AsyncCommand(ExecuteApplyAsyncCommand));

        /// <summary>
        /// Runs the same save as SaveAsyncCommand but leaves the dialog open.
        /// </summary>
        private async Task ExecuteApplyAsyncCommand()
        {
            BusyText = Resources.string_common_busy_saving;
            IsBusy = true;
            var wasDirty = _isDirty;
            var result = await SaveDataAsync();
            IsBusy = false;
            if (result)
            {
                if (wasDirty)
                    EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);
            }
        }

        #endregion

        #region CancelCommand
        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));

        /// <summary>
        /// Closes with Cancel and writes nothing. Changes that were not saved exist only in the
        /// detached lists, and no save runs for them.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            var dialogResult = new DialogResult(ButtonResult.Cancel);
            RequestClose(dialogResult);
        }
        #endregion

        #region methods

        /// <summary>
        /// Returns false without a message when the connection does not open, and returns false
        /// after showing the error when an exception occurs. After loading, it restores the
        /// selection: a positive id first, then the text reference. Otherwise it only refreshes
        /// Objects for the current customer.
        /// </summary>
        private async Task<bool> GetDataAsync()
        {
            bool result;

            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    if (await ConnectionHelper.OpenAsync(context?.Database?.Connection) == false)
                        return false;

                    // AsNoTracking loads the customers detached, so edits made in the dialog never
                    // reach this context. SaveDataAsync works in a fresh context and relies on the
                    // DirtyFlag values instead. Include fills each customer's objects list, which
                    // GetObjectsData and GetNewObjectReference read.
                    // Plain entities: the edit dialogs copy every property, which on a proxy would
                    // lazy-load through this context after it is disposed.
                    context.Configuration.ProxyCreationEnabled = false;
                    var customers = await context.customers.Include(c => c.objects).AsNoTracking().ToListAsync();
                    _customers = new ObservableCollection<customer>(customers);

                    // For example, opening with customer id 7 selects that customer through the
                    // setter, which also fills Objects. When no row matches, FirstOrDefault gives
                    // null and Objects is left unchanged.
                    if (_lastSelectedCustomerId > 0)
                        SelectedCustomer = _customers.Where(c => c.id == _lastSelectedCustomerId).FirstOrDefault();
                    else if (_lastSelectedCustomerIdTxt != null)
                        SelectedCustomer = _customers.Where(c => c.id_txt == _lastSelectedCustomerIdTxt).FirstOrDefault();
                    else
                        GetObjectsData();

                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds Objects from the selected customer's list and reselects an object by the
        /// positive id first, then by id_txt. When neither field is set, _selectedObject keeps its
        /// earlier value.
        /// </summary>
        private void GetObjectsData()
        {
            if (_selectedCustomer == null)
                return;

            try
            {
                // Sorting by id_txt with the default string comparer puts "E000009" before
                // "E000010" because the references have equal length. A null objects list throws,
                // and the catch below reports the error.
                _objects = new ObservableCollection<_object>(_selectedCustomer.objects.OrderBy(o => o.id_txt));
                if (_lastSelectedObjectId > 0)
                    _selectedObject = _objects.Where(o => o.id == _lastSelectedObjectId).FirstOrDefault();
                else if (_lastSelectedObjectIdTxt != null)
                    _selectedObject = _objects.Where(o => o.id_txt == _lastSelectedObjectIdTxt).FirstOrDefault();

                RaisePropertyChanged(nameof(Objects));
                RaisePropertyChanged(nameof(SelectedObject));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }
        }

        /// <summary>
        /// The highest id_txt starting with "Z00" is passed to StringHelper.IncString. With no
        /// match, "Z000000" itself is passed to IncString. A customer with a null id_txt makes
        /// StartsWith throw, and the method then returns "Z000000" unchanged.
        /// </summary>
        private string GetNewCustomerReference()
        {
            var result = "Z000000";
            try
            {
                result = StringHelper.IncString(Customers.Where(c => c.id_txt.StartsWith("Z00")).OrderByDescending(c => c.id_txt)?.FirstOrDefault()?.id_txt ?? result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Scans the objects of every loaded customer, not just the selected one, so the new
        /// reference is above all references loaded in this dialog. Null references are skipped.
        /// With none found, "E000000" is returned as it is, without IncString. A customer with a
        /// null objects list throws, and the method then returns "E000000".
        /// </summary>
        private string GetNewObjectReference()
        {
            var result = "E000000";
            try
            {
                var refs = new List<string>();
                foreach (var customer in _customers)
                    foreach (var obj in customer.objects)
                    {
                        if (obj.id_txt?.StartsWith("E00") ?? false)
                            refs.Add(obj.id_txt);
                    }

                var topRef = refs.OrderByDescending(r => r).FirstOrDefault();
                if (!string.IsNullOrEmpty(topRef))
                    result = StringHelper.IncString(topRef);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// The callback runs while ShowDialog is still open, because the dialog is modal, so result
        /// is already set when the method returns. A value of -1 means the dialog was cancelled,
        /// and ExecuteObjectAddCommand checks for it. An id that does not parse falls back to
        /// Building. The last choice is remembered so it can be preselected next time.
        /// </summary>
        private ObjectTypesType SelectObjectType()
        {
            ObjectTypesType result = (ObjectTypesType)(-1);

            // Here Enum.Parse is case-sensitive, unlike the parse in ExecuteObjectEditCommand. It
            // accepts either a member name or a numeric string as selectedItemId.
            var items = ObjectsTypeHelper.Get().ToList();
            var parameters = new DialogParameters();
            parameters.Add("title", Resources.string_objects_selecttype_title);
            parameters.Add("items", items);
            parameters.Add("selectedItem", _lastObjectType);

            _dialogService.ShowDialog("SelectDialog", parameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    var selectedId = r.Parameters.GetValue<string>("selectedItemId");
                    try
                    {
                        result = (ObjectTypesType)Enum.Parse(typeof(ObjectTypesType), selectedId);
                        _lastObjectType = result;
                    }
                    catch (Exception)
                    {
                        result = ObjectTypesType.Building;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// test_interval is a number of months, because it is passed to AddMonths. A Building object
        /// gets 60, so its next test falls five years from now; the other types get 12. Only Building
        /// copies the customer's address. A type not listed in the switch gets neither an interval
        /// nor a next date.
        /// </summary>
        private _object GetNewObject(ObjectTypesType objectType, customer customer)
        {
            // test_date is set to the current time for every type, and the switch below fills in
            // the type-specific defaults.
            var result = new _object
            {
                DirtyFlag = DirtyFlagType.Added,
                type = (int)objectType,
                test_date = DateTime.Now
            };

            result.id_txt = GetNewObjectReference();

            switch (objectType)
            {
                case ObjectTypesType.Building:
                    result.test_interval = 60;
                    result.test_nextdate = DateTime.Now.AddMonths(result.test_interval ?? 12);
                    result.voltage = "230/400V";
                    result.address = customer.address;
                    break;

                case ObjectTypesType.Portable:
                    result.test_interval = 12;
                    result.test_nextdate = DateTime.Now.AddMonths(result.test_interval ?? 12);
                    break;

                case ObjectTypesType.Trafo:
                    result.test_interval = 12;
                    result.test_nextdate = DateTime.Now.AddMonths(result.test_interval ?? 12);
                    break;

                case ObjectTypesType.Machine:
                    result.test_interval = 12;
                    result.test_nextdate = DateTime.Now.AddMonths(result.test_interval ?? 12);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Works in a fresh context inside one transaction. First it deletes stored customers that
        /// are missing from the list, along with their objects. It then inserts Added customers
        /// with their Added objects. For each Modified customer, it inserts new objects, overwrites
        /// the stored customer and its Modified objects, and deletes stored objects no longer
        /// listed. Customers flagged Clear are not touched, because every object change marks its
        /// customer Modified or leaves it Added.
        /// </summary>
        private async Task<bool> SaveDataAsync()
        {
            bool result;

            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    if (await ConnectionHelper.OpenAsync(context?.Database?.Connection) == false)
                        return false;

                    using (var transaction = context.Database.BeginTransaction())
                    {
                        try
                        {
                            // Every stored customer is loaded and tracked, and those whose id
                            // matches no entry in _customers are selected. For example, with
                            // stored ids 3, 5 and 8 and a list holding 3 and 8, customer 5 is
                            // deleted.
                            var customersNoUpdated = context.customers.ToList().Where(e => _customers.All(e_upd => e_upd.id != e.id)).ToList();
                            foreach (var customerNoUpdated in customersNoUpdated)
                                context.objects.Where(e => e.customer_id == customerNoUpdated.id).ToList().Select(e => context.Entry(e).State = EntityState.Deleted).ToArray();

                            customersNoUpdated.Select(e => context.Entry(e).State = EntityState.Deleted).ToArray();

                            // spravne nove customer a objekty
                            foreach (var customer in _customers.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added).ToList())
                            {
                                // DbSet.Add marks the customer, and any untracked entities
                                // reachable from it, as Added, so the customer and its objects are
                                // inserted by the single SaveChanges below.
                                context.Set<customer>().Add(customer);
                                customer.objects.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added).ToList().ForEach(e => context.Set<_object>().Add(e));
                            }

                            // spravne stavajici customer
                            _customers.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified).ToList().ForEach(
                                e =>
                                {
                                    // A new object copied from a stored one refers to the loaded customer, which Add would insert again.
                                    e.objects.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added).ToList().ForEach(o => { o.customer = null; context.Set<_object>().Add(o); });
                                    // The stored customer is already tracked from the ToList
                                    // above, so Find returns it, and SetValues copies the detached
                                    // customer's scalar values onto it. Only properties whose
                                    // values differ are then written.
                                    context.Entry(context.customers.Find(e.id)).CurrentValues.SetValues(e);
                                    // Each Modified object is looked up by id and overwritten in
                                    // the same way. The edit dialog copies all properties, so an
                                    // edited object keeps its stored id.
                                    e.objects.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified).ToList().ForEach(o => context.Entry(context.objects.Find(o.id)).CurrentValues.SetValues(o));
                                    // Stored objects of this customer whose ids are no longer in
                                    // its list are deleted. This is how ExecuteObjectDeleteCommand
                                    // reaches the database.
                                    context.objects.Where(o => o.customer_id == e.id).ToList().Where(o => e.objects.All(e_upd => e_upd.id != o.id)).ToList().ForEach(o => context.Entry(o).State = EntityState.Deleted);
                                });

                            // All queued inserts, updates and deletes are written in one call
                            // inside the transaction. On any exception the transaction is rolled
                            // back and the flags and IsDirty stay as they were, so a later save
                            // attempts the same work again.
                            context.SaveChanges();

                            transaction.Commit();

                            // Clearing the flags only after the commit stops the next Apply from
                            // inserting or updating the same entries a second time.
                            foreach (var customer in _customers)
                            {
                                customer.DirtyFlag = DirtyFlagType.Clear;
                                foreach (var obj in customer.objects ?? new List<_object>())
                                    obj.DirtyFlag = DirtyFlagType.Clear;
                            }

                            result = true;
                            IsDirty = false;
                        }
                        catch (DbUpdateException ex)
                        {
                            transaction.Rollback();
                            result = false;
                            Logger.Error(ex);
                            EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            result = false;
                            Logger.Error(ex);
                            EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch covers failures outside the transaction, such as creating
                    // the context or opening the connection, and it reports them through ShowInfo.
                    result = false;
                    Logger.Error(ex);
                    EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
                }
            }

            return result;
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Only drops the references to the lists and selections, and raises no property change.
        /// Database contexts are created and disposed within each load or save, so none are held
        /// here.
        /// </summary>
        public void Dispose()
        {
            _customers = null;
            _objects = null;
            _selectedCustomer = null;
            _selectedObject = null;
        }
        #endregion
    }
}
