/*
 * Runs a Prism dialog where the user picks an OSW measurement type, a circuit and a reference
 * standard, and returns a group m_values row followed by point rows to the caller. OnDialogOpened
 * reads the selected structure and m_values. If that value is a group, it restores the type and
 * circuit from it and turns off adding rows. It then starts loading circuits for the structure
 * type without awaiting. The standard and calculation commands open nested dialogs whose results
 * change the selected type or the point count in place. Save checks licence support, builds the
 * result, writes the group settings into _selectedMValue and raises RequestClose.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.Core;
using SollaVex.Dialogs.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Dialogs.ViewModels
{
    public class OswDialogViewModel : BindableBase, IDialogAware
    {
        private readonly ProtonConnection _protonConnection;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDialogService _dialogService;
        private prot_struct _selectedStruct;
        private m_values _selectedMValue;
        private AppSettings _appSettings;

        public string Title => $"{Language.Resources.string_osw_dialog_title} - {GlobalHelper.GetApplicationName(false)}";

        private bool _isBusy;
        private string _busyText = Language.Resources.string_common_busy;
        /// <summary>
        /// Built once per instance: one anonymous item per VerificationType value, pairing the enum
        /// value as Id with its description as Name for binding.
        /// </summary>
        private IEnumerable<object> _verifications = Enum.GetValues(typeof(VerificationType)).Cast<VerificationType>()
            .Select(v => new { Id = v, Name = v.GetDescription() }).ToList();
        private ObservableCollection<circut> _circuits;
        private circut _selectedCircuit;
        private OswMeasType _selectedMeasType;
        private IEnumerable<OswMeasType> _measTypes;
        private bool _addNewMeas = true;
        private int _addNewMeasCount = 5;
        /// <summary>
        /// These two patterns are static, so every instance shares them, and a pattern edited in
        /// one dialog is still there the next time the dialog opens in the same process.
        /// </summary>
        private static string _symbolPattern = "P1";
        private static string _circuitPattern = $"{Language.Resources.string_oswl_dialog_point} 1";
        private bool _fillEwColumn;
        private bool _selectedPlace;

        public OswDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _appSettings = appSettings;
            // The active connection is chosen from the last connections in settings. The
            // null-conditional chain passes null when settings are absent.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
            _measTypes = OswMeasHelper.GetMeasTypes(_appSettings);
            // Assigns through the property rather than the field so FillEwColumn is computed for
            // the initial type. With no types, the selection is null and FillEwColumn is false.
            SelectedMeasType = _measTypes.FirstOrDefault();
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

        public ObservableCollection<circut> Circuits
        {
            get => _circuits;
            set => SetProperty(ref _circuits, value);
        }

        public circut SelectedCircuit
        {
            get => _selectedCircuit;
            set => SetProperty(ref _selectedCircuit, value);
        }

        public string SymbolPattern
        {
            get => _symbolPattern;
            set => SetProperty(ref _symbolPattern, value);
        }

        public string CircuitPattern
        {
            get => _circuitPattern;
            set => SetProperty(ref _circuitPattern, value);
        }

        public OswMeasType SelectedMeasType
        {
            get => _selectedMeasType;
            set
            {
                // The five emergency/evacuation types and the standby type need Em copied into
                // value2 of every point row. CreateMvalues reads FillEwColumn for that, so it must
                // be set before the selection is stored.
                if (value?.Id == OswMeasTypesType.AwaryjneEwakuacyjneDrogaSrodek ||
                    value?.Id == OswMeasTypesType.AwaryjneEwakuacyjneStrefaOtwarta ||
                    value?.Id == OswMeasTypesType.AwaryjneEwakuacyjneStrefaWysokiegoRyzyka ||
                    value?.Id == OswMeasTypesType.AwaryjneEwakuacyjneOswietlenieUrzadzenPPOZ ||
                    value?.Id == OswMeasTypesType.AwaryjneEwakuacyjneDrogaPas ||
                    value?.Id == OswMeasTypesType.AwaryjneZapasowe)
                {
                    FillEwColumn = true;
                }
                else
                {
                    FillEwColumn = false;
                }

                SetProperty(ref _selectedMeasType, value);
            }
        }

        public IEnumerable<OswMeasType> MeasTypes
        {
            get => _measTypes;
            set => SetProperty(ref _measTypes, value);
        }

        public IEnumerable<object> Verifications
        {
            get => _verifications;
            set => SetProperty(ref _verifications, value);
        }

        public bool FillEwColumn
        {
            get => _fillEwColumn;
            set => SetProperty(ref _fillEwColumn, value);
        }

        public bool AddNewMeas
        {
            get => _addNewMeas;
            set => SetProperty(ref _addNewMeas, value);
        }

        public int AddNewMeasCount
        {
            get => _addNewMeasCount;
            set => SetProperty(ref _addNewMeasCount, value);
        }

        public bool SelectedPlace
        {
            get => _selectedPlace;
            set => SetProperty(ref _selectedPlace, value);
        }

        private DelegateCommand _saveCommand;
        public DelegateCommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(ExecuteSaveCommand));

        void ExecuteSaveCommand()
        {
            // A LicDate of zero or below skips the check. Otherwise only the remainder after
            // dividing by 20000 is checked; for example, 20345 gives 345. Without support, the
            // dialog stays open.
            if (_selectedMeasType.LicDate > 0)
            {
                bool haveSupport = LicenseHelper.HaveSupportToDate(_selectedMeasType.LicDate % 20000);
                if (!haveSupport)
                {
                    var message = Language.Resources.string_common_support_licdate;
                    EventHelper.ShowInfo(_eventAggregator, message, this.Title);
                    return;
                }
            }

            var dialogResult = new DialogResult(ButtonResult.OK);

            // AddNewMeas is false when an existing group was opened. In that case no rows are
            // returned, and only the group row is updated by SaveGrupMvalues.
            if (AddNewMeas)
            {
                var addNewMeas = CreateMvalues();
                dialogResult.Parameters.Add("mvalues", addNewMeas);
                // Tells the caller where to insert the new rows: below the current row, or at the
                // end.
                if (_selectedPlace == true)
                {
                    dialogResult.Parameters.Add("place", "below");
                }
                else
                {
                    dialogResult.Parameters.Add("place", "end");
                }
            }

            // When rows were added, CreateMvalues has already replaced _selectedMValue with the
            // new group row, so this call completes that row, for example by setting string1 to
            // the full Title. Otherwise it updates the m_values received in OnDialogOpened.
            SaveGrupMvalues();
            RequestClose?.Invoke(dialogResult);
        }

        private AsyncCommand _loadAsyncCommand;
        public AsyncCommand LoadAsyncCommand => _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

        async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Language.Resources.string_common_busy_loading;
            IsBusy = true;
            // The boolean from GetDataAsync is not used. Errors are reported inside it, so the
            // busy flag is always cleared.
            await GetDataAsync();
            IsBusy = false;

            // GetDataAsync writes the backing fields directly, so the bindings must be notified
            // here.
            RaisePropertyChanged(nameof(Circuits));
            RaisePropertyChanged(nameof(SelectedCircuit));
        }

        private DelegateCommand _selectStandardCommand;
        public DelegateCommand SelectStandardCommand => _selectStandardCommand ?? (_selectStandardCommand = new DelegateCommand(ExecuteSelectStandardCommand));

        void ExecuteSelectStandardCommand()
        {
            var parameters = new DialogParameters();

            // The current standard, group and value references are sent so the standard dialog can
            // start from the existing selection.
            var oswValueInput = new OswValue();
            oswValueInput.NormId = _selectedMeasType.RefStandard;
            oswValueInput.GroupId = _selectedMeasType.RefGroup;
            oswValueInput.ValueId = _selectedMeasType.RefValue;
            parameters.Add("selectedOswValue", oswValueInput);
            parameters.Add("oswMeasType", _selectedMeasType);

            _dialogService.ShowDialog("OswStandardDialog", parameters, (r) =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    var selectedOswValue = r.Parameters.GetValue<OswValue>("selectedOswValue");
                    // The returned licDate is kept on the type and checked later by
                    // ExecuteSaveCommand.
                    _selectedMeasType.LicDate = r.Parameters.GetValue<int>("licDate");
                    _selectedMeasType.Em = selectedOswValue?.ValueE;
                    _selectedMeasType.Uy = selectedOswValue?.ValueUY;
                    _selectedMeasType.Ra = selectedOswValue?.ValueRA;
                    _selectedMeasType.UGRL = selectedOswValue?.ValueUGRL;
                    // When the dialog returns no value, the references fall back to -1 and the
                    // illuminance fields become null.
                    _selectedMeasType.RefStandard = selectedOswValue?.NormId ?? -1;
                    _selectedMeasType.RefGroup = selectedOswValue?.GroupId ?? -1;
                    _selectedMeasType.RefValue = selectedOswValue?.ValueId ?? -1;
                    _selectedMeasType.Description = selectedOswValue?.NormDescription;

                    // The task area and the general work place append the correction cause to the description unless the
                    // correction level is Vs.
                    if (_selectedMeasType.Id == OswMeasTypesType.MiejscePracyObszarZadania || _selectedMeasType.Id == OswMeasTypesType.MiejscePracyOgolne)
                    {
                        // The correction cause is appended to the description for every level
                        // other than Vs; for example, the result reads "description - cause".
                        if (_selectedMeasType.CorrectionLevel != CorrectionCauseType.Vs)
                        {
                            var correctionCauseDescription = EnumHelper.GetDescription(_selectedMeasType.CorrectionCause);
                            _selectedMeasType.Description = $"{_selectedMeasType.Description} - {correctionCauseDescription}";
                        }
                    }

                    // For the task area, its surrounding and the background, Uy is fixed here and overrides the uniformity taken
                    // from the chosen standard.
                    if (_selectedMeasType.Id == OswMeasTypesType.MiejscePracyObszarZadania)
                    {
                        _selectedMeasType.Uy = 0.7;
                    }
                    else if (_selectedMeasType.Id == OswMeasTypesType.MiejscePracyObszarOtoczenia)
                    {
                        _selectedMeasType.Uy = 0.4;

                        // The surrounding area takes one step below the task requirement: 750 or
                        // more gives 500, 500 gives 300, 300 gives 200 and 200 gives 150. Values
                        // of 150 or less, values between steps such as 400, and null all stay
                        // unchanged, because comparisons with null are false.
                        if (_selectedMeasType.Em >= 750)
                        {
                            _selectedMeasType.Em = 500;
                        }
                        else if (_selectedMeasType.Em == 500)
                        {
                            _selectedMeasType.Em = 300;
                        }
                        else if (_selectedMeasType.Em == 300)
                        {
                            _selectedMeasType.Em = 200;
                        }
                        else if (_selectedMeasType.Em == 200)
                        {
                            _selectedMeasType.Em = 150;
                        }
                        else if (_selectedMeasType.Em <= 150)
                        {
                            _selectedMeasType.Em = _selectedMeasType.Em;
                        }
                    }
                    else if (_selectedMeasType.Id == OswMeasTypesType.MiejscePracyObszarTla)
                    {
                        _selectedMeasType.Uy = 0.1;
                        // A null Em becomes 0 here.
                        double ewTmp = _selectedMeasType.Em.GetValueOrDefault();
                        // The background uses a third of Em, rounded up to the next multiple of 5.
                        // For example, 500 / 3 = 166.67, divided by 5 is 33.33, rounded up to 34,
                        // which gives 170.
                        ewTmp = 5 * Math.Ceiling(ewTmp / 3d / 5d);
                        _selectedMeasType.Em = ewTmp;
                    }

                    // The type object was changed in place, so its reference is unchanged and
                    // SetProperty would not notify. The property change is raised by hand.
                    RaisePropertyChanged(nameof(SelectedMeasType));
                }
            });
        }

        private DelegateCommand _oswlCalcCommand;
        public DelegateCommand OswCalcCommand => _oswlCalcCommand ?? (_oswlCalcCommand = new DelegateCommand(ExecuteAddOswlCommand));

        void ExecuteAddOswlCommand()
        {
            var parameters = new DialogParameters();

            _dialogService.ShowDialog("OswCalcDialog", parameters, (r) =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    // The field is written directly and then announced, which has the same effect
                    // as going through the property setter.
                    var measCount = r.Parameters.GetValue<int>("measCount");
                    this._addNewMeasCount = measCount;
                    RaisePropertyChanged(nameof(AddNewMeasCount));
                }
            });
        }

        #region IDialogAware

        public event Action<IDialogResult> RequestClose;

        public void OnDialogOpened(IDialogParameters parameters)
        {
            _selectedStruct = parameters.GetValue<prot_struct>("selectedStruct");
            _selectedMValue = parameters.GetValue<m_values>("selectedMValue");

            // Reset on every opening, because the previous opening may have turned it off.
            _addNewMeas = true;

            // For a group row, the type and circuit are restored from the stored values and no new
            // points are offered.
            if (_selectedMValue?.isgroup == 1)
            {
                _addNewMeas = false;
                // The circuit is rebuilt from the stored description and type_id. GetDataAsync
                // later appends a copy to the list when the loaded circuits do not contain it.
                _selectedCircuit = new circut() {description = _selectedMValue.circuit, kind_id = _selectedMValue.type_id};
                // GetGroupMvalues sets the _selectedMeasType field, not the property, so
                // FillEwColumn keeps the value computed for the previous type.
                GetGroupMvalues();
                RaisePropertyChanged(nameof(SelectedMeasType));
            }

            // Not awaited, so this method returns before the circuits arrive.
            // ExecuteLoadAsyncCommand raises the notifications for Circuits and SelectedCircuit
            // when loading finishes.
            LoadAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync();

            RaisePropertyChanged(nameof(SelectedCircuit));
            RaisePropertyChanged(nameof(AddNewMeas));
        }

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        #endregion

        private async Task<bool> GetDataAsync()
        {
            var result = false;
            // The context is disposed on every path. A failed connection open returns false
            // without showing a message.
            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    var connectionOk = await ConnectionHelper.OpenAsync(context?.Database?.Connection);
                    if (connectionOk == false)
                    {
                        return connectionOk;
                    }

                    // Only circuits whose kind matches the selected structure's type are loaded,
                    // sorted by description and read without change tracking.
                    var circuits = await context.circuts
                        .Where(e => e.kind_id == _selectedStruct.type)
                        .OrderBy(e => e.description)
                        .AsNoTracking()
                        .ToListAsync();

                    _circuits = new ObservableCollection<circut>(circuits);
                    if (_selectedCircuit != null)
                    {
                        if (!_circuits.Contains(_selectedCircuit)) 
                        {
                            _circuits.Add(new circut()
                            { 
                                description = _selectedCircuit.description,
                                kind_id = _selectedCircuit.kind_id
                            });
                        }
                    }
                    else
                    {
                        // With no circuit selected, a default area circuit of the OSW kind is
                        // used. It is not added to _circuits.
                        _selectedCircuit = new circut() { kind_id = (int)Business.ProtDefinition.ProtKind.ProtKindOSW, description = Language.Resources.string_osw_dialog_area };
                    }

                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, this.Title);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a List&lt;m_values&gt; typed as object. The first element is the group header,
        /// followed by _addNewMeasCount point rows. A count of zero or less returns only the
        /// header.
        /// </summary>
        private object CreateMvalues()
        {
            var newMvalues = new List<m_values>();

            // Replaces _selectedMValue with the new header, so a later SaveGrupMvalues writes to
            // this row and not to the one passed into the dialog.
            _selectedMValue = new m_values();
            _selectedMValue.circuit = _selectedCircuit?.description ?? Language.Resources.string_osw_dialog_area;
            _selectedMValue.isgroup = (int)MeasureGroup.Yes;
            _selectedMValue.type_id = (int)Business.ProtDefinition.ProtKind.ProtKindOSW;
            _selectedMValue.ref1 = (int)_selectedMeasType.Id;

            // SaveToMvalue copies the type's settings onto the header after ref1 has been set.
            _selectedMeasType.SaveToMvalue(_selectedMValue);

            newMvalues.Add(_selectedMValue);
            // Local copies are advanced instead of the static patterns, so every save starts
            // numbering from the same starting patterns.
            var symbol = _symbolPattern;
            var circuit = _circuitPattern;
            for (var i = 0; i < _addNewMeasCount; i++)
            {
                var mval = new m_values();
                // This default point name applies only when the circuit pattern is empty.
                // Otherwise it is overwritten a few lines below.
                mval.circuit = $"{Language.Resources.string_oswl_dialog_point} {i + 1}";
                mval.string1 = _selectedMeasType.ShortTitle;

                if (!string.IsNullOrEmpty(symbol)) 
                {
                    mval.symbol = symbol;
                    // Each row takes the current symbol, and IncString then produces the symbol
                    // for the next row. An empty pattern leaves the symbol unset on every row.
                    symbol = symbol.IncString();
                }

                if (!string.IsNullOrEmpty(circuit))
                {
                    mval.circuit = circuit;
                    circuit = circuit.IncString();
                }

                if (FillEwColumn)
                {
                    // Em is copied only for the types flagged in the SelectedMeasType setter.
                    // Otherwise value2 is left unset.
                    mval.value2 = _selectedMeasType.Em;
                }

                newMvalues.Add(mval);
            }

            return newMvalues;
        }

        private void SaveGrupMvalues()
        {
            // Nothing is written without both a target row and a type.
            if (_selectedMValue == null || _selectedMeasType == null)
                return;

            _selectedMValue.ref1 = (int)_selectedMeasType.Id;
            _selectedMValue.circuit = _selectedCircuit?.description ?? Language.Resources.string_osw_dialog_area;
            // The group row stores the full Title, while the point rows built in CreateMvalues
            // store ShortTitle.
            _selectedMValue.string1 = _selectedMeasType.Title;
            _selectedMeasType.SaveToMvalue(_selectedMValue);
        }

        private void GetGroupMvalues()
        {
            // A row without ref1 keeps the type chosen in the constructor.
            if (_selectedMValue?.ref1 == null)
                return;
            var mtypeId = (OswMeasTypesType)_selectedMValue?.ref1;
            // The type is found by matching ref1 against the loaded types. With no match,
            // _selectedMeasType becomes null, and the stored settings are not read back.
            _selectedMeasType = _measTypes.Where(e => e.Id == mtypeId).FirstOrDefault();
            if (_selectedMeasType != null && _selectedMValue != null)
            {
                _selectedMeasType.ReadFromMvalue(_selectedMValue);
            }
        }
    }
}
