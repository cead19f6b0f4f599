/*
 * Lets the user browse, add, edit, copy and delete two lists of protections, overcurrent (type 0)
 * and RCD (type 1), and optionally pick one together with a current, a time, an RCD Ia value and a
 * manual Zs to hand back to the caller. OnDialogOpened merges the caller's parameters into static
 * fields that remember the last choices, then starts LoadAsyncCommand, which reads both lists
 * without tracking and restores the remembered selections. Edits change only the in-memory
 * collections and set flags on the items. SaveAsyncCommand later writes everything to the database
 * in one transaction by comparing ids and flags, then closes the dialog with the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Windows;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Internet.Rest;
using SollaVex.Language;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// Prism dialog view model whose collections and selections are held in backing fields that are
    /// often written directly, so each such write is followed by explicit RaisePropertyChanged
    /// calls.
    /// </summary>
    public class ProtectionsDialogViewModel : BindableBase, IDialogAware
    {
        #region Ctor

        // Fields
        private ProtonConnection _protonConnection;

        private readonly IDialogService _dialogService;
        private readonly IEventAggregator _eventAggregator;

        private string _pelrivikUser;
        private string _pelrivikPassword;

        /// <summary>
        /// True when the dialog was opened to pick a protection for the caller; then double-click
        /// saves and closes, and the result carries the chosen values.
        /// </summary>
        private bool _addingToProt;
        private int _timeColumnMaxWidth;
        /// <summary>
        /// 0 means overcurrent and 1 means RCD; most checks test != 1, so any other value is
        /// handled as overcurrent there, while the == 0 checks in edit, delete and save need
        /// exactly 0.
        /// </summary>
        private int _protectionType;
        private bool _isDirty;
        private bool _isBusy;
        private bool _setDefaultFocus;
        /// <summary>
        /// Used only when the settings hold no server of their own.
        /// </summary>
        private string _pelrivikServer = "https://protections.example/";

        private ObservableCollection<protection> _protectionsOvercurrent;
        private ObservableCollection<protection> _protectionsRcd;
        private protection _selectedProtectionOvercurrent;
        private protection _selectedProtectionRcd;
        private double _selectedCurrent;
        private double _selectedTime;
        private double? _manualZs;

        private bool _canEdit;

        private string _busyText = Resources.string_common_busy;

        /// <summary>
        /// Fixed current choices offered for RCD protections; overcurrent choices come instead from
        /// the selected protection's Ia rows.
        /// </summary>
        private List<double> _currents = new List<double>() { 0.006, 0.01, 0.03, 0.1, 0.3, 0.5, 1 };
        /// <summary>
        /// Time choices exposed through Times, shared by both protection types.
        /// </summary>
        private List<double> _times = new List<double>() { 0.1, 0.2, 0.4, 1, 4, 5 };

        // RCD Ia - global constans for all rcd, default = 1
        private double _rcdIa = 1;

        // Static - remembering from last displaying..

        private static int _lastProtectionType = 0;

        /// <summary>
        /// Static, so shared by every instance of this view model in the process; -1, or any value
        /// not above 0, makes GetDataAsync select the first item of the list.
        /// </summary>
        private static int _lastSelectedProtectionOvercurrentId = -1;
        private static int _lastSelectedProtectionRcdId = -1;

        /// <summary>
        /// Remembered current per type, so switching type shows each type's own last value; these
        /// are the values used before any choice has been made.
        /// </summary>
        private static double _lastSelectedOvercurrentCurrent = 16;
        private static double _lastSelectedRcdCurrent = 0.03;
        private static double _lastSelectedTime = 0.4;

        private static double _lastRcdIa = 1;

        /// <summary>
        /// Negative ids handed to copies, decremented on each use and never reset: the first copy
        /// gets -2, the next -3, across all dialog openings. Code that checks for a stored row only
        /// looks at ids above 0.
        /// </summary>
        private static int newProtId = -2;
        private static int newIaId = -2;

        // Constructor
        public ProtectionsDialogViewModel(AppSettings appSettings,
                                          IDialogService dialogService,
                                          IEventAggregator eventAggregator)
        {            
            // The active connection is chosen once here; both loading and saving open their own
            // contexts on it.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _dialogService = dialogService;
            _eventAggregator = eventAggregator;

            _pelrivikUser = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Username;
            _pelrivikPassword = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Password;
            // A null server setting keeps the default address.
            _pelrivikServer = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Server ?? _pelrivikServer;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Dialog caption: the resource title followed by the application name including its
        /// revision.
        /// </summary>
        public string Title => $"{Resources.string_protections_title} - {GlobalHelper.GetApplicationName(omitRevision: false)}";

        public bool AddingToProt
        {
            get => _addingToProt;
            set => SetProperty(ref _addingToProt, value);
        }

        public int TimeColumnMaxWidth
        {
            get => _timeColumnMaxWidth;
            set => SetProperty(ref _timeColumnMaxWidth, value);
        }

        /// <summary>
        /// The view swaps lists and current choices by type, so every dependent property is raised
        /// here as well.
        /// </summary>
        public int ProtectionType
        {
            get => _protectionType;
            set
            {
                SetProperty(ref _protectionType, value);

                // Raised after SetProperty even when the value has not changed, so dependents
                // refresh on every assignment.
                RaisePropertyChanged(nameof(IsProtectionOvercurrent));
                RaisePropertyChanged(nameof(IsProtectionRcd));
                RaisePropertyChanged(nameof(Currents));
                RaisePropertyChanged(nameof(SelectedCurrent));
            }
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

        public bool SetDefaultFocus
        {
            get => _setDefaultFocus;
            set => SetProperty(ref _setDefaultFocus, value);
        }

        /// <summary>
        /// Exactly 0; a type other than 0 or 1 makes both flags false.
        /// </summary>
        public bool IsProtectionOvercurrent => _protectionType == 0;

        public bool IsProtectionRcd => _protectionType == 1;

        public ObservableCollection<protection> ProtectionsOvercurrent
        {
            get => _protectionsOvercurrent;
            set => SetProperty(ref _protectionsOvercurrent, value);
        }

        public ObservableCollection<protection> ProtectionsRcd
        {
            get => _protectionsRcd;
            set => SetProperty(ref _protectionsRcd, value);
        }

        /// <summary>
        /// The id is stored before the value is set, so the next dialog opening reselects it; null
        /// stores -1, which means "pick the first item" on the next load.
        /// </summary>
        public protection SelectedProtectionOvercurrent
        {
            get => _selectedProtectionOvercurrent;
            set
            {
                _lastSelectedProtectionOvercurrentId = value?.id ?? -1;

                SetProperty(ref _selectedProtectionOvercurrent, value);
                // Currents for overcurrent depend on this selection's Ia rows.
                RaisePropertyChanged(nameof(Currents));
            }
        }

        public protection SelectedProtectionRcd
        {
            get => _selectedProtectionRcd;
            set
            {
                _lastSelectedProtectionRcdId = value?.id ?? -1;

                SetProperty(ref _selectedProtectionRcd, value);
                RaisePropertyChanged(nameof(Currents));
            }
        }

        /// <summary>
        /// The getter overwrites the backing field with the static remembered value for the current
        /// type, so after a type switch the view shows that type's last current.
        /// </summary>
        public double SelectedCurrent
        {
            get
            {
                _selectedCurrent = _protectionType == 1 ? _lastSelectedRcdCurrent : _lastSelectedOvercurrentCurrent;
                return _selectedCurrent;
            }
            set
            {
                // Writes go to the static for the current type; example: choosing 0.1 while on RCD
                // leaves the remembered overcurrent current, 16 by default, unchanged.
                if (_protectionType != 1)
                {
                    _lastSelectedOvercurrentCurrent = value;
                }
                else
                {
                    _lastSelectedRcdCurrent = value;
                }

                SetProperty(ref _selectedCurrent, value);
            }
        }

        /// <summary>
        /// For overcurrent, built from the selected protection's Ia rows sorted by _in, with a null
        /// _in giving 0; with no selection it is empty. For RCD it is the fixed list.
        /// </summary>
        public List<double> Currents
        {
            get
            {
                if (_protectionType != 1)
                {
                    var currents = new List<double>();

                    if (_selectedProtectionOvercurrent != null)
                    {
                        var c = _selectedProtectionOvercurrent?.protections_ia?.OrderBy(e => e._in);
                        foreach (var e in c)
                        {
                            // Example: Ia rows with _in 25, 10 and 16 give [10, 16, 25].
                            currents.Add(e._in.GetValueOrDefault());
                        }
                    }

                    return currents;
                }
                else
                {
                    return _currents;
                }
            }
        }

        /// <summary>
        /// Stored statically as well, so the next opening starts from this time.
        /// </summary>
        public double SelectedTime
        {
            get => _selectedTime;
            set
            {
                _lastSelectedTime = value;
                SetProperty(ref _selectedTime, value);
            }
        }

        public List<double> Times => _times;

        public double? ManualZs
        {
            get => _manualZs;
            set => SetProperty(ref _manualZs, value);
        }

        /// <summary>
        /// The setter ignores the value and toggles instead: a set Zs is cleared, an unset one
        /// becomes 1.
        /// </summary>
        public bool IsManualZs
        {
            get => _manualZs.HasValue;
            set
            {
                if (_manualZs.HasValue)
                {
                    // Cleared through the field, so ManualZs itself is not raised here; only
                    // IsManualZs is.
                    _manualZs = null;
                }
                else
                {
                    // Set through the property, so ManualZs is raised too.
                    ManualZs = 1;
                }

                RaisePropertyChanged(nameof(IsManualZs));
            }
        }

        public double RcdIa
        {
            get => _rcdIa;
            set => SetProperty(ref _rcdIa, value);
        }

        public bool CanEdit
        {
            get => _canEdit;
            set => SetProperty(ref _canEdit, value);
        }

        public Visibility IsDebug
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        #endregion

        #region IDialogAware
        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        /// <summary>
        /// The order matters: the type is decided first, because the remembered id and current are
        /// stored per type, and the load started below picks its selections from those remembered
        /// ids.
        /// </summary>
        public void OnDialogOpened(IDialogParameters parameters)
        {
            _addingToProt = parameters.GetValue<bool>("addingToProt");
            // Starts from the last saved type; a selected item with its own type overrides it
            // below.
            _protectionType = _lastProtectionType;

            var principal = Thread.CurrentPrincipal as CustomPrincipal;
            // Editing rights come from the thread's principal; a principal of another type, or
            // none, gives false.
            _canEdit = (principal?.CanDoIt(AccessActionType.ProtectionsEdit)).GetValueOrDefault();
            RaisePropertyChanged(nameof(CanEdit));

            // Ids of 0 or below are ignored, so a new unsaved item from the caller does not
            // replace the remembered selection.
            var p = parameters.GetValue<protection>("selectedItem");
            if (p != null)
            {
                _protectionType = p.type.HasValue ? p.type.GetValueOrDefault() : _lastProtectionType;
                if (_protectionType == 1)
                {
                    _lastSelectedProtectionRcdId = p.id > 0 ? p.id : _lastSelectedProtectionRcdId;
                }
                else
                {
                    _lastSelectedProtectionOvercurrentId = p.id > 0 ? p.id : _lastSelectedProtectionOvercurrentId;
                }
            }

            // Missing or non-positive values keep the remembered ones; example: selectedCurrent 0
            // leaves the last overcurrent current as it was.
            double selectedCurrent = -1;
            if (parameters.Keys.Contains("selectedCurrent"))
            {
                selectedCurrent = parameters.GetValue<double>("selectedCurrent");
            }
            if (_protectionType != 1)
            {
                _lastSelectedOvercurrentCurrent = selectedCurrent > 0 ? selectedCurrent : _lastSelectedOvercurrentCurrent;
            }
            else
            {
                _lastSelectedRcdCurrent = selectedCurrent > 0 ? selectedCurrent : _lastSelectedRcdCurrent;

                // Ia is read only for RCD, and only a positive value replaces the remembered one.
                if (parameters.Keys.Contains("rcdIa"))
                {
                    var rcdIa = parameters.GetValue<double>("rcdIa");
                    _lastRcdIa = rcdIa > 0 ? rcdIa : _lastRcdIa;
                }

                // The field is set from the static even when no parameter was passed, so Ia
                // carries over between openings.
                _rcdIa = _lastRcdIa;
            }

            // fire and forget
            LoadAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync(null);

            // The load runs without being awaited; the time and Zs read below do not depend on it.
            if (parameters.Keys.Contains("selectedTime"))
            {
                double selectedTime = parameters.GetValue<double>("selectedTime");
                _lastSelectedTime = selectedTime > 0 ? selectedTime : _lastSelectedTime;
            }
            _selectedTime = _lastSelectedTime;      // remember last click

            // A null Zs passed by the caller keeps the field unchanged rather than clearing it.
            if (parameters.Keys.Contains("manualZs"))
            {
                double? manualZs = parameters.GetValue<double?>("manualZs");
                if (manualZs.HasValue)
                {
                    _manualZs = manualZs;
                }
            }

            // These fields were written directly above, so the view is told about each one here.
            RaisePropertyChanged(nameof(AddingToProt));
            RaisePropertyChanged(nameof(SelectedCurrent));
            RaisePropertyChanged(nameof(SelectedTime));
            RaisePropertyChanged(nameof(RcdIa));
            RaisePropertyChanged(nameof(ManualZs));
            RaisePropertyChanged(nameof(IsManualZs));

            // A width of 1000 when picking for the caller, 0 when only browsing.
            TimeColumnMaxWidth = _addingToProt ? 1000 : 0;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Re-evaluated whenever CanEdit changes.
        /// </summary>
        public DelegateCommand ProtectionAddCommand =>
            _protectionAddCommand ??= new DelegateCommand(ExecuteProtectionAddCommand, CanExecuteProtectionAddCommand).ObservesProperty(() => CanEdit);
        private DelegateCommand _protectionAddCommand;

        bool CanExecuteProtectionAddCommand()
        {
            return CanEdit;
        }

        /// <summary>
        /// Adds a new item flagged as Added at the end of the current type's list, selects it,
        /// marks the dialog dirty and immediately opens the edit dialog for it.
        /// </summary>
        void ExecuteProtectionAddCommand()
        {
            try
            {
                var protection = new protection() { DirtyFlag = DirtyFlagType.Added };

                if (_protectionType != 1)
                {
                    protection.description = Resources.string_protections_newname;
                    protection.type = 0;

                    _protectionsOvercurrent.Add(protection);
                    // Written to the field, so the static remembered id is not updated for the new
                    // item.
                    _selectedProtectionOvercurrent = protection;
                    RaisePropertyChanged(nameof(ProtectionsOvercurrent));
                    RaisePropertyChanged(nameof(SelectedProtectionOvercurrent));
                }
                else
                {
                    protection.type = 1;
                    protection.description = Resources.string_protections_newnamercd;
                    _protectionsRcd.Add(protection);
                    _selectedProtectionRcd = protection;
                    RaisePropertyChanged(nameof(ProtectionsRcd));
                    RaisePropertyChanged(nameof(SelectedProtectionRcd));
                }

                _isDirty = true;
                RaisePropertyChanged(nameof(IsDirty));

                ProtectionEditCommand.Execute();
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        public DelegateCommand ProtectionEditCommand =>
            _protectionEditCommand ??= new DelegateCommand(ExecuteProtectionEditCommand, CanExecuteProtectionEditCommand);
        private DelegateCommand _protectionEditCommand;

        bool CanExecuteProtectionEditCommand()
        {
            return true;
        }

        /// <summary>
        /// Hands a copy of the selection to the edit dialog, so cancelling leaves the list item
        /// untouched; on OK the returned object replaces the selected item at its index.
        /// </summary>
        void ExecuteProtectionEditCommand()
        {
            var parameters = new DialogParameters();
            var protection = new protection();

            if (_protectionType == 0)
            {
                ObjectHelper.CopyProperties(_selectedProtectionOvercurrent, protection);
            }
            else
            {
                ObjectHelper.CopyProperties(_selectedProtectionRcd, protection);
            }

            parameters.Add("protection", protection);
            parameters.Add("canEdit", _canEdit);

            _dialogService.ShowDialog("ProtectionEditDialog", parameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    try
                    {
                        protection = r.Parameters.GetValue<protection>("protection");
                        if (protection == null)
                        {
                            return;
                        }

                        // An item that is still unsaved stays Added so the save inserts it; any
                        // other becomes Modified so UpdateStored applies it.
                        if (protection.DirtyFlag != DirtyFlagType.Added)
                            protection.DirtyFlag = DirtyFlagType.Modified;

                        if (_protectionType != 1)
                        {
                            // The replacement keeps the item's position in the list; example: the
                            // selected item at index 2 is swapped for the returned one at index 2.
                            var i = _protectionsOvercurrent.IndexOf(_selectedProtectionOvercurrent);
                            _protectionsOvercurrent[i] = protection;
                            _selectedProtectionOvercurrent = protection;
                            RaisePropertyChanged(nameof(ProtectionsOvercurrent));
                            RaisePropertyChanged(nameof(SelectedProtectionOvercurrent));
                        }
                        else
                        {
                            var i = _protectionsRcd.IndexOf(_selectedProtectionRcd);
                            _protectionsRcd[i] = protection;
                            _selectedProtectionRcd = protection;
                            RaisePropertyChanged(nameof(ProtectionsRcd));
                            RaisePropertyChanged(nameof(SelectedProtectionRcd));
                        }

                        _isDirty = true;
                        RaisePropertyChanged(nameof(IsDirty));
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e);
                    }
                }
            });
        }

        public DelegateCommand ProtectionDeleteCommand =>
            _protectionDeleteCommand ??= new DelegateCommand(ExecuteProtectionDeleteCommand, CanExecuteProtectionDeleteCommand).ObservesProperty(() => CanEdit);
        private DelegateCommand _protectionDeleteCommand;

        bool CanExecuteProtectionDeleteCommand()
        {
            return CanEdit;
        }

        /// <summary>
        /// Removes the selection only from the in-memory list after a Yes answer; No and Cancel do
        /// nothing. The stored row is deleted at save, because its id is no longer in the list.
        /// </summary>
        void ExecuteProtectionDeleteCommand()
        {
            if (_protectionType == 0 && _selectedProtectionOvercurrent != null)
            {
                var description = _selectedProtectionOvercurrent.description;
                // Yes is the default button, so Enter confirms.
                if (MessageBox.Show(string.Format(Resources.string_common_msg_confirmdelete, description), GlobalHelper.GetApplicationName(omitRevision: false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    _protectionsOvercurrent?.Remove(_selectedProtectionOvercurrent);
                    _isDirty = true;
                    RaisePropertyChanged(nameof(ProtectionsOvercurrent));
                    RaisePropertyChanged(nameof(IsDirty));
                }
            }

            if (_protectionType == 1 && _selectedProtectionRcd != null)
            {
                var description = _selectedProtectionRcd.description;
                if (MessageBox.Show(string.Format(Resources.string_common_msg_confirmdelete, description), GlobalHelper.GetApplicationName(omitRevision: false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    _protectionsRcd?.Remove(_selectedProtectionRcd);
                    _isDirty = true;
                    RaisePropertyChanged(nameof(ProtectionsRcd));
                    RaisePropertyChanged(nameof(IsDirty));
                }
            }
        }

        public DelegateCommand<string> DblClickCommand =>
            _dblClickCommand ??= new DelegateCommand<string>(ExecuteDblClickCommand, CanExecuteDblClickCommand).ObservesProperty(() => CanEdit);
        private DelegateCommand<string> _dblClickCommand;

        /// <summary>
        /// Outside picking mode double-click always runs; in picking mode it needs edit rights,
        /// because it then saves.
        /// </summary>
        private bool CanExecuteDblClickCommand(string parameter)
        {
            var r = true;
            if (_addingToProt)
            {
                r = CanEdit;
            }

            return r;
        }

        /// <summary>
        /// In picking mode a double-click saves and closes with the selection; otherwise it opens
        /// the edit dialog.
        /// </summary>
        private void ExecuteDblClickCommand(string parameter)
        {
            if (_addingToProt)
            {
                SaveAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync(null);
            }
            else
            {
                ProtectionEditCommand.Execute();
            }
        }

        public DelegateCommand CopyCommand =>
            _copyCommand ??= new DelegateCommand(ExecuteCopyCommand, CanExecuteCopyCommand).ObservesProperty(() => ProtectionType);
        private DelegateCommand _copyCommand;

        private void ExecuteCopyCommand()
        {
            ObservableCollection<protection> protections = null;
            protection protection = null;

            if (_protectionType != 1)
            {
                protections = _protectionsOvercurrent;
                protection = _selectedProtectionOvercurrent;
            }
            else
            {
                protections = _protectionsRcd;
                protection = _selectedProtectionRcd;
            }

            // The copy goes directly after its source and gets a " - kopia" suffix and a fresh
            // negative id. It gets copies of the source's limit rows, each pointed at the copy and
            // flagged as new, so the save inserts them and the source keeps its own.
            var newProtection = new protection();
            // Example: a source at index 3 puts its copy at index 4.
            var currIndex = protections.IndexOf(protection);

            ObjectHelper.CopyProperties(protection, newProtection);
            // Each Ia row is copied into its own new object, so changes to the copy's rows do not
            // reach the source's rows.
            newProtection.protections_ia = protection.protections_ia.Select(e => { var ia = new protections_ia(); ObjectHelper.CopyProperties(e, ia); return ia; }).ToList();
            
            newProtection.description = $"{newProtection.description} - kopia";
            newProtection.DirtyFlag = DirtyFlagType.Added;            
            // Example: the first copy made in the process gets id -2, and its two rows get -2 and
            // -3 from the separate row counter.
            newProtection.id = newProtId--;

            foreach (var ia in newProtection.protections_ia)
            {
                ia.protection_id = newProtection.id;
                ia.id = newIaId--;
                ia.protection = newProtection;
                ia.DirtyFlag = DirtyFlagType.Added;
            }
            
            protections.Insert(currIndex + 1, newProtection);
            
            // Set through the property, so the view sees the dirty state.
            IsDirty = true;
        }

        private bool CanExecuteCopyCommand()
        {
            if (_protectionType != 1)
            {
                return _selectedProtectionOvercurrent != null;
            }
            else
            {
                return _selectedProtectionRcd != null;
            }
        }

        public DelegateCommand SendCommand =>
            _sendCommand ??= new DelegateCommand(ExecuteSendCommand, CanExecuteSendCommand);
        private DelegateCommand _sendCommand;

        private void ExecuteSendCommand()
        {
            var protections = new List<RestProtection>();
            var prot = new RestProtection();

            if (_protectionType != 1)
            {
                prot.description = _selectedProtectionOvercurrent.description;
                prot.manufacturer_id = _selectedProtectionOvercurrent.manufacturer;
                prot.type = "0";

                var ias = new List<RestProtectionIa>();

                foreach (var ia in _selectedProtectionOvercurrent.protections_ia)
                {
                    var newIa = new RestProtectionIa();

                    newIa.@in = ia._in != null ? ia._in.GetValueOrDefault().ToString("0.##") : null;
                    newIa.t_01 = ia.t_01 != null ? ia.t_01.GetValueOrDefault().ToString("0.##") : null;
                    newIa.t_02 = ia.t_02 != null ? ia.t_02.GetValueOrDefault().ToString("0.##") : null;
                    newIa.t_04 = ia.t_04 != null ? ia.t_04.GetValueOrDefault().ToString("0.##") : null;
                    newIa.t_1 = ia.t_1 != null ? ia.t_1.GetValueOrDefault().ToString("0.##") : null;
                    newIa.t_4 = ia.t_4 != null ? ia.t_4.GetValueOrDefault().ToString("0.##") : null;
                    newIa.t_5 = ia.t_5 != null ? ia.t_5.GetValueOrDefault().ToString("0.##") : null;

                    ias.Add(newIa);
                }

                prot.ias = ias;
            }
            else
            {
                prot.description = _selectedProtectionRcd.description;
                prot.manufacturer_id = _selectedProtectionRcd.manufacturer;
                prot.type = "1";
                prot.@in = _selectedProtectionRcd._in != null ? _selectedProtectionRcd._in.GetValueOrDefault().ToString() : null;
            }

            protections.Add(prot);

            var pelrivik = new PelrivikService(_pelrivikServer, _pelrivikUser, _pelrivikPassword);

            _ = Task.Run(async () =>
            {
                await pelrivik.SendProtection(protections);
            });
        }

        private bool CanExecuteSendCommand()
        {
            return false;
        }

        public DelegateCommand CancelCommand =>
            _cancelCommand ??= new DelegateCommand(ExecuteCancelCommand);
        private DelegateCommand _cancelCommand;

        /// <summary>
        /// Closes without saving; unsaved list changes are dropped, since the lists are reloaded
        /// from the database on the next opening.
        /// </summary>
        void ExecuteCancelCommand()
        {
            var r = new DialogResult(ButtonResult.Cancel);
            RequestClose(r);
        }

        public AsyncCommand LoadAsyncCommand
        {
            get { return _loadAsyncCommand ??= new AsyncCommand(ExecuteLoadAsyncCommand); }
        }
        private AsyncCommand _loadAsyncCommand;

        /// <summary>
        /// GetDataAsync writes the backing fields directly, so every dependent property is raised
        /// once the load ends, and then default focus is requested.
        /// </summary>
        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;
            await GetDataAsync();
            IsBusy = false;

            RaisePropertyChanged(nameof(ProtectionsOvercurrent));
            RaisePropertyChanged(nameof(SelectedProtectionOvercurrent));
            RaisePropertyChanged(nameof(ProtectionsRcd));
            RaisePropertyChanged(nameof(SelectedProtectionRcd));
            RaisePropertyChanged(nameof(ProtectionType));
            RaisePropertyChanged(nameof(Currents));
            RaisePropertyChanged(nameof(IsProtectionOvercurrent));
            RaisePropertyChanged(nameof(IsProtectionRcd));
            SetDefaultFocus = true;
        }

        public AsyncCommand SaveAsyncCommand
        {
            get { return _saveAsyncCommand ??= new AsyncCommand(ExecuteSaveAsyncCommand); }
        }
        private AsyncCommand _saveAsyncCommand;

        /// <summary>
        /// Saves only when dirty; a clean dialog still closes with OK. On a failed save the dialog
        /// stays open.
        /// </summary>
        private async Task ExecuteSaveAsyncCommand()
        {
            var result = true;

            if (IsDirty)
            {
                BusyText = Resources.string_common_busy_saving;
                IsBusy = true;
                // Captured before saving, because a successful SaveDataAsync sets IsDirty to
                // false.
                var wasDirty = _isDirty;
                result = await SaveDataAsync();
                IsBusy = false;

                if (result)
                {
                    if (wasDirty)
                    {
                        EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);
                    }
                }
            }

            // Remembered type and selected id are kept only after a successful close, so the next
            // opening returns to them.
            if (result)
            {
                if (_protectionType == 0) 
                {
                    _lastSelectedProtectionOvercurrentId = _selectedProtectionOvercurrent?.id ?? _lastSelectedProtectionOvercurrentId;
                    _lastProtectionType = _protectionType;
                }
                if (_protectionType == 1)
                {
                    _lastSelectedProtectionRcdId = _selectedProtectionRcd?.id ?? _lastSelectedProtectionRcdId;
                    _lastProtectionType = _protectionType;
                }

                var r = new DialogResult(ButtonResult.OK);

                // In picking mode the result carries the same keys that OnDialogOpened reads, plus
                // the type, so the caller can pass them back on the next opening.
                if (_addingToProt)
                {
                    r.Parameters.Add("protectionType", _protectionType);
                    if (_protectionType != 1)
                    {
                        r.Parameters.Add("selectedItem", _selectedProtectionOvercurrent);
                    }
                    else
                    {
                        r.Parameters.Add("selectedItem", _selectedProtectionRcd);
                    }
                    // _selectedCurrent holds whatever was last set or read through
                    // SelectedCurrent, which for the current type is the remembered current.
                    r.Parameters.Add("selectedCurrent", _selectedCurrent);
                    r.Parameters.Add("selectedTime", _selectedTime);
                    r.Parameters.Add("manualZs", _manualZs);
                    r.Parameters.Add("rcdIa", _rcdIa);
                }

                RequestClose(r);
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Loads both lists through a new context, ordered by description and with their Ia rows,
        /// without tracking, so the loaded objects stay detached and the save works on a fresh
        /// context. Returns false when the connection does not open or a query throws.
        /// </summary>
        private async Task<bool> GetDataAsync()
        {
            var result = false;

            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    // If the connection does not open, false is returned with no message.
                    var open = await ConnectionHelper.OpenAsync(context?.Database?.Connection);
                    if (!open)
                    {
                        return false;
                    }

                    var protections = await context.protections
                                                   .Where(p => p.type == 0)
                                                   .OrderBy(p => p.description)
                                                   .Include(p => p.protections_ia)
                                                   .AsNoTracking()
                                                   .ToListAsync();

                    _protectionsOvercurrent = new ObservableCollection<protection>(protections);

                    // A remembered id that is no longer stored leaves the selection null rather
                    // than falling back to the first item.
                    if (_lastSelectedProtectionOvercurrentId > 0)
                    {
                        _selectedProtectionOvercurrent = _protectionsOvercurrent
                                                         .Where(p => p.id == _lastSelectedProtectionOvercurrentId)
                                                         .FirstOrDefault();
                    }
                    else
                    {
                        _selectedProtectionOvercurrent = _protectionsOvercurrent.FirstOrDefault();
                    }

                    var protectionsRcd = await context.protections
                                                      .Where(p => p.type == 1)
                                                      .OrderBy(p => p.description)
                                                      .Include(p => p.protections_ia)
                                                      .AsNoTracking()
                                                      .ToListAsync();

                    _protectionsRcd = new ObservableCollection<protection>(protectionsRcd);

                    if (_lastSelectedProtectionRcdId > 0)
                    {
                        _selectedProtectionRcd = _protectionsRcd
                                                 .Where(p => p.id == _lastSelectedProtectionRcdId)
                                                 .FirstOrDefault();
                    }
                    else
                    {
                        _selectedProtectionRcd = _protectionsRcd.FirstOrDefault();
                    }

                    result = true;
                }
                catch (Exception ex)
                {
                    // The error is logged and shown to the user, and false is returned.
                    result = false;
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                }
            }

            return result;
        }

        /// <summary>
        /// The stored protection (tracked since the deletes above) takes the edited values, and its
        /// Ia table the edited rows: new ones added, removed ones deleted.
        /// </summary>
        private static void UpdateStored(ProtonContext context, protection edited)
        {
            // Find returns the entity that SaveDataAsync's earlier query already tracks; SetValues
            // copies the edited scalar values onto it.
            context.Entry(context.protections.Find(edited.id)).CurrentValues.SetValues(edited);
            var rows = edited.protections_ia ?? new List<protections_ia>();
            // Example: stored rows 5, 6 and 7 against edited rows 5, 7 and -3 mark 6 as deleted,
            // insert -3 and update 5 and 7.
            context.protections_ia.Where(e => e.protection_id == edited.id).ToList()
                .Where(e => rows.All(r => r.id != e.id)).ToList().ForEach(e => context.Entry(e).State = EntityState.Deleted);
            foreach (var row in rows)
            {
                if (row.DirtyFlag == DirtyFlagType.Added)
                {
                    // The navigation is cleared so adding the row does not also add the detached
                    // parent object it points to.
                    row.protection = null;
                    context.protections_ia.Add(row);
                }
                else
                {
                    context.Entry(context.protections_ia.Find(row.id)).CurrentValues.SetValues(row);
                }
            }
        }

        /// <summary>
        /// Turns the in-memory lists into database changes in one transaction: stored rows whose
        /// ids are gone from a list are deleted, Added items are inserted, Modified items are
        /// updated through UpdateStored. Any failure rolls back, shows the error and returns false,
        /// which keeps the dialog open.
        /// </summary>
        private async Task<bool> SaveDataAsync()
        {
            var result = false;

            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    var open = await ConnectionHelper.OpenAsync(context?.Database?.Connection);
                    if (!open)
                    {
                        return false;
                    }
                    
                    using (var dbTransaction = context.Database.BeginTransaction())
                    {
                        try
                        {
                            // Loads every stored protection into the tracking context and keeps
                            // the overcurrent ones (type other than 1) whose ids are no longer in
                            // the list.
                            var protections = context.protections.ToList().Where(e => e.type != 1 && _protectionsOvercurrent.All(e_upd => e_upd.id != e.id)).ToList();
                            foreach (var protection in protections)
                            {
                                // Select is lazy, so ToArray is needed to run the state
                                // assignments; the Ia rows of each removed protection are deleted
                                // along with it.
                                context.protections_ia.Where(e => e.protection_id == protection.id).ToList().Select(e => context.Entry(e).State = EntityState.Deleted).ToArray();
                            }
                            protections.Select(e => context.Entry(e).State = EntityState.Deleted).ToArray();
                            
                            // Same comparison for RCD protections, against the RCD list.
                            protections = context.protections.ToList().Where(e => e.type == 1 && _protectionsRcd.All(e_upd => e_upd.id != e.id)).ToList();
                            protections.Select(e => context.Entry(e).State = EntityState.Deleted).ToArray();
                            
                            foreach (var protection in _protectionsOvercurrent.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added).ToList())
                            {
                                // Add marks the protection as Added together with the objects it
                                // references.
                                context.protections.Add(protection);
                                protection.protections_ia.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added).ToList().ForEach(e => context.protections_ia.Add(e));
                            }

                            foreach (var protection in _protectionsRcd.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added).ToList())
                            {
                                context.protections.Add(protection);
                            }

                            _protectionsOvercurrent.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified).ToList().ForEach(e_upd => UpdateStored(context, e_upd));
                            _protectionsRcd.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified).ToList().ForEach(e_upd => UpdateStored(context, e_upd));

                            // Nothing becomes permanent until Commit succeeds after SaveChanges.
                            context.SaveChanges();
                            dbTransaction.Commit();

                            foreach (var protection in _protectionsOvercurrent)
                            {
                                // Flags are cleared only after the commit, so a failed save keeps
                                // them and can be retried.
                                protection.DirtyFlag = DirtyFlagType.Clear;
                                foreach (var protectionIa in protection.protections_ia)
                                {
                                    protection.DirtyFlag = DirtyFlagType.Clear;
                                }
                            }

                            foreach (var protection in _protectionsRcd)
                            {
                                protection.DirtyFlag = DirtyFlagType.Clear;
                            }

                            // Set through the property, so the view stops showing unsaved changes.
                            IsDirty = false;
                            result = true;
                        }
                        catch (DbUpdateException ex)
                        {
                            // A rollback here undoes every change made in this save.
                            dbTransaction.Rollback();

                            result = false;
                            Logger.Error(ex);
                            EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                        }
                        catch (Exception ex)
                        {
                            dbTransaction.Rollback();

                            result = false;
                            Logger.Error(ex);
                            EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached for errors outside the transaction block, such as creating the
                    // context or opening the connection; these are shown as info rather than
                    // error.
                    result = false;
                    Logger.Error(ex);
                    EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
                }
            }

            return result;
        }
        #endregion
    }
}
