using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using SollaVex.Prots.Helpers;
using SollaVex.Prots.History;

namespace SollaVex.Prots.ViewModels
{
    /// <summary>
    /// The measurement grid of one table (a prot_struct below 1000): its rows, adding, deleting
    /// and undoing rows, random insulation values, checklist rows, filling a value from the tools
    /// dialog and editing the rows in the table dialog. A demo licence edits at most 5 rows. Added,
    /// edited and filled rows get their verdicts and computed columns (Calculate).
    /// </summary>
    public class EditorUniViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private const int DemoRows = 5;

        private readonly IEventAggregator _eventAggregator;
        private readonly AppSettings _appSettings;
        private readonly IDialogService _dialogService;
        private prot _selectedProt;
        private prot_struct _selectedStruct;
        private m_values _selectedMValue;
        private bool _canReportEdit;
        private HistoryManager _historyManager;

        public EditorUniViewModel(IEventAggregator eventAggregator, AppSettings appSettings, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _appSettings = appSettings;
            _dialogService = dialogService;
        }

        public string Title => string.Format("{0} - {1}", Resources.string_prots_results, GlobalHelper.GetApplicationName(false));

        public bool KeepAlive => false;

        public bool IsDemo => LicenseHelper.GetLicenseType(_appSettings?.Settings?.ProtonUser) == LicenseType.Demo;

        public prot SelectedProt
        {
            get => _selectedProt;
            set => SetProperty(ref _selectedProt, value);
        }

        public prot_struct SelectedStruct
        {
            get => _selectedStruct;
            set => SetProperty(ref _selectedStruct, value);
        }

        public ObservableCollection<m_values> MValues => _selectedStruct?.m_values;

        public m_values SelectedMValue
        {
            get => _selectedMValue;
            set => SetProperty(ref _selectedMValue, value);
        }

        public bool CanReportEdit
        {
            get => _canReportEdit;
            set => SetProperty(ref _canReportEdit, value);
        }

        private string _editFieldName;
        /// <summary>
        /// The field of the grid's current column, whose editor EditCommand opens: the grid's
        /// keyboard provider and the ellipsis editor's "..." button set it.
        /// </summary>
        public string EditFieldName
        {
            get => _editFieldName;
            set => SetProperty(ref _editFieldName, value);
        }

        private DelegateCommand<object> _addMValueCommand;
        /// <summary>Adds a row after the last one, with the table's default values.</summary>
        public DelegateCommand<object> AddMValueCommand => _addMValueCommand ?? (_addMValueCommand = new DelegateCommand<object>(o =>
        {
            if (DemoLimit(MValues.Count + 1))
                return;
            var value = new m_values
            {
                prot_struct = _selectedStruct,
                struct_id = _selectedStruct.id,
                type_id = _selectedStruct.type,
                isgroup = 0,
                lp = (MValues.Max(v => v.lp) ?? 0) + 1,
                DirtyFlag = DirtyFlagType.Added
            };
            DefaultValuesHelper.SetDefaultMValues(value, _appSettings, _selectedProt, _selectedStruct);
            MValues.Add(value);
            _historyManager.LogInsertAction(value);
            Calculate();
            SelectedMValue = value;
        }, o => CanReportEdit).ObservesProperty(() => CanReportEdit));

        private DelegateCommand _deleteMValueCommand;
        public DelegateCommand DeleteMValueCommand => _deleteMValueCommand ?? (_deleteMValueCommand = new DelegateCommand(() =>
        {
            int index = MValues.IndexOf(_selectedMValue);
            _historyManager.LogDeleteAction(index, _selectedMValue);
            MValues.RemoveAt(index);
            SelectedMValue = MValues.ElementAtOrDefault(Math.Min(index, MValues.Count - 1));
        }, () => CanReportEdit && _selectedMValue != null).ObservesProperty(() => CanReportEdit).ObservesProperty(() => SelectedMValue));

        private DelegateCommand _undoCommand;
        public DelegateCommand UndoCommand => _undoCommand ?? (_undoCommand = new DelegateCommand(
            () => _historyManager.Undo(), () => CanReportEdit).ObservesProperty(() => CanReportEdit));

        private DelegateCommand _editCommand;
        /// <summary>Opens the dialog the current column names (ShowColumnEditor), else fills the selected row from the tools dialog.</summary>
        public DelegateCommand EditCommand => _editCommand ?? (_editCommand = new DelegateCommand(() =>
        {
            if (DemoLimit(MValues.Count))
                return;
            if (ShowColumnEditor())
                return;
            var parameters = new DialogParameters();
            parameters.Add("selectedMValue", _selectedMValue);
            _dialogService.ShowDialog("ToolsDialog", parameters, r =>
            {
                if (r.Result == ButtonResult.OK && _selectedMValue != null)
                {
                    _historyManager.LogUpdateAction(MValues.IndexOf(_selectedMValue), Copy(_selectedMValue));
                    ObjectHelper.CopyProperties(r.Parameters.GetValue<m_values>("selectedMValue"), _selectedMValue);
                    _selectedMValue.DirtyFlag = DirtyFlagType.Modified;
                    Calculate();
                }
            });
        }, () => CanReportEdit && _selectedMValue != null).ObservesProperty(() => CanReportEdit).ObservesProperty(() => SelectedMValue));

        private DelegateCommand _tableCommand;
        /// <summary>
        /// Edits copies of the table's rows in the table dialog; only OK puts them in (rows the dialog
        /// changed updated and marked Modified, removed rows deleted, new rows added), each change undoable.
        /// </summary>
        public DelegateCommand TableCommand => _tableCommand ?? (_tableCommand = new DelegateCommand(() =>
        {
            if (DemoLimit(MValues.Count))
                return;
            var rows = MValues.ToList();
            var copies = rows.Select(Copy).ToList();
            var parameters = new DialogParameters();
            parameters.Add("items", new ObservableCollection<m_values>(copies));
            _dialogService.ShowDialog("TableDialog", parameters, r =>
            {
                if (r.Result != ButtonResult.OK)
                    return;
                var items = r.Parameters.GetValue<IList>("items").Cast<m_values>().ToList();
                if (DemoLimit(items.Count))
                    return;
                for (int i = 0; i < rows.Count; i++)
                {
                    int index = MValues.IndexOf(rows[i]);
                    if (!items.Contains(copies[i]))
                    {
                        _historyManager.LogDeleteAction(index, rows[i]);
                        MValues.RemoveAt(index);
                        continue;
                    }
                    if (!Changed(rows[i], copies[i]))
                        continue;
                    _historyManager.LogUpdateAction(index, Copy(rows[i]));
                    ObjectHelper.CopyProperties(copies[i], rows[i]);
                    if (rows[i].id > 0)
                        rows[i].DirtyFlag = DirtyFlagType.Modified;
                }
                foreach (var value in items.Except(copies))
                {
                    value.prot_struct = _selectedStruct;
                    value.struct_id = _selectedStruct.id;
                    value.type_id = _selectedStruct.type;
                    value.DirtyFlag = DirtyFlagType.Added;
                    MValues.Add(value);
                    _historyManager.LogInsertAction(value);
                }
                Calculate();
            });
        }, () => CanReportEdit).ObservesProperty(() => CanReportEdit));

        private DelegateCommand<WizardType?> _randCommand;
        /// <summary>
        /// Random insulation values for the named wiring, from the base, deviation and decimals the
        /// rand dialog asks for, in the rows it names: the selected row, all rows, or the added
        /// (not yet saved) rows.
        /// </summary>
        public DelegateCommand<WizardType?> RandCommand => _randCommand ?? (_randCommand = new DelegateCommand<WizardType?>(wizard =>
        {
            if (DemoLimit(MValues.Count))
                return;
            _dialogService.ShowDialog("RandDialog", new DialogParameters(), r =>
            {
                if (r.Result != ButtonResult.OK)
                    return;
                double baseValue = r.Parameters.GetValue<double>("baseValue");
                double devValue = r.Parameters.GetValue<double>("devValue");
                int decimals = r.Parameters.GetValue<int>("decimalValue");
                var fillPlace = r.Parameters.GetValue<FillPlaceType>("fillPlace");
                var rows = new ObservableCollection<m_values>(MValues.Where(v => fillPlace == FillPlaceType.AllRows
                    || (fillPlace == FillPlaceType.SelectedRows ? v == _selectedMValue : v.id <= 0)));
                switch (wizard)
                {
                    case WizardType.Isolation1Phase: RisoHelper.Rand1Phase(rows, baseValue, devValue, decimals); break;
                    case WizardType.Isolation1PhaseL1N: RisoHelper.Rand1PhaseL1N(rows, baseValue, devValue, decimals); break;
                    case WizardType.Isolation1PhaseL1PE: RisoHelper.Rand1PhaseL1PE(rows, baseValue, devValue, decimals); break;
                    case WizardType.Isolation2Phase: RisoHelper.Rand2Phase(rows, baseValue, devValue, decimals); break;
                    case WizardType.Isolation3PhaseNoN: RisoHelper.Rand3PhaseNoN(rows, baseValue, devValue, decimals); break;
                    default: RisoHelper.Rand3Phase(rows, baseValue, devValue, decimals); break;
                }
                foreach (var value in rows.Where(v => v.id > 0))
                    value.DirtyFlag = DirtyFlagType.Modified;
                Calculate();
            });
        }, wizard => CanReportEdit).ObservesProperty(() => CanReportEdit));

        private DelegateCommand<WizardType?> _wizardCommand;
        /// <summary>Appends the checklist rows of the wizard type.</summary>
        public DelegateCommand<WizardType?> WizardCommand => _wizardCommand ?? (_wizardCommand = new DelegateCommand<WizardType?>(wizard =>
        {
            var values = WizardHelper.GetValues(wizard ?? WizardType.None);
            if (DemoLimit(MValues.Count + values.Count))
                return;
            int lp = MValues.Max(v => v.lp) ?? 0;
            foreach (var value in values)
            {
                value.prot_struct = _selectedStruct;
                value.struct_id = _selectedStruct.id;
                value.lp = ++lp;
                value.DirtyFlag = DirtyFlagType.Added;
                MValues.Add(value);
                _historyManager.LogInsertAction(value);
            }
            if (string.IsNullOrEmpty(_selectedStruct.description))
                _selectedStruct.description = WizardHelper.GetTitle(wizard ?? WizardType.None, _selectedStruct.description);
            Calculate();
        }, wizard => CanReportEdit).ObservesProperty(() => CanReportEdit));

        /// <summary>
        /// The table's verdicts, computed columns and numbering, worked out as the meter imports do;
        /// the grid calls it when a row's edit ends.
        /// </summary>
        public void Calculate()
        {
            _selectedStruct?.SetProtStructInMValue();
            _selectedStruct?.CalculateLp();
        }

        /// <summary>
        /// Opens the dialog that the current column of the table's definition names for the
        /// selected row (the group editor on a group row, else the column's editor) with what its
        /// OnDialogOpened reads, and puts what it hands back into the row through the fields of the
        /// columns that name that dialog (the one-value dialogs: the current column's field).
        /// OswDialog's and OswlDialog's new rows go below the row or at the end, as "place" says;
        /// editing a group they change the row itself. False, and nothing opened, for a column that
        /// names no dialog or the tools dialog.
        /// </summary>
        private bool ShowColumnEditor()
        {
            var row = _selectedMValue;
            var columns = new System.Collections.Generic.List<Business.ProtDefinition.ProtColumn>();
            try
            {
                columns = Business.ProtDefinition.ProtDefinition.Define(_selectedStruct?.type, _selectedProt?.net_id, null, _appSettings)?.Columns?.ToList() ?? columns;
            }
            catch (Exception ex)
            {
                // A kind without a definition (a document table) has no columns, as in the grid.
                Logger.Error(ex);
            }
            var column = columns.FirstOrDefault(c => c.FieldName == _editFieldName);
            string editorName = row.isgroup == 1 ? column?.GroupEditorName ?? column?.EditorName : column?.EditorName ?? column?.GroupEditorName;
            if (string.IsNullOrEmpty(editorName) || editorName == "ToolsDialog")
                return false;

            var fields = columns.Where(c => c.EditorName == editorName || c.GroupEditorName == editorName).Select(c => c.FieldName).ToList();
            var field = typeof(m_values).GetProperty(column.FieldName);
            // The protections dialog gives currents in A; the RCD table keeps its IΔN in mA.
            double currentScale = columns.FirstOrDefault(c => c.FieldName == nameof(m_values.value1))?.Unit == "mA" ? 1000 : 1;
            var parameters = new DialogParameters();
            switch (editorName)
            {
                case "CircuitsDialog":
                    parameters.Add("addingToProt", true);
                    parameters.Add("selectedItem", new circut { description = row.circuit, kind_id = row.type_id ?? _selectedStruct.type });
                    break;
                case "ProtectionsDialog":
                    parameters.Add("addingToProt", true);
                    parameters.Add("selectedItem", new protection { id = row.ref1 ?? 0, description = row.string1, type = _selectedStruct.type == (int)Business.ProtDefinition.ProtKind.ProtKindRCD ? 1 : (int?)null });
                    parameters.Add("selectedCurrent", (row.value1 ?? 0) / currentScale);
                    parameters.Add("selectedTime", row.value6 ?? 0);
                    // Only an Ia column (value2 naming this dialog) holds an RCD's Ia; the RCD
                    // table's value2 is its measured IΔ.
                    if (fields.Contains(nameof(m_values.value2)))
                        parameters.Add("rcdIa", row.value2 ?? 0);
                    parameters.Add("manualZs", row.vinteger2 == 1 ? row.value4 : null);
                    break;
                case "OswDialog":
                case "OswlDialog":
                    parameters.Add("selectedStruct", _selectedStruct);
                    parameters.Add("selectedMValue", row);
                    break;
                case "RcdSelectTypeDialog":
                    parameters.Add("title", Resources.string_prots_rcd_type_header);
                    parameters.Add("items", Enum.GetValues(typeof(RcdType)).Cast<RcdType>().Select(e => new Business.Dto.SelectionItem { Id = (int)e, Description = e.ToString() }).ToList());
                    parameters.Add("selectedItem", (int?)row.value8);
                    break;
                case "SelectImageDialog":
                    parameters.Add("path", field.GetValue(row));
                    break;
                default:
                    parameters.Add("column", column);
                    parameters.Add("value", field.GetValue(row));
                    break;
            }
            var original = Copy(row);
            _dialogService.ShowDialog(editorName, parameters, r =>
            {
                if (r.Result != ButtonResult.OK)
                    return;
                var added = r.Parameters.GetValue<System.Collections.Generic.List<m_values>>("mvalues");
                if (added != null)
                {
                    if (DemoLimit(MValues.Count + added.Count))
                        return;
                    int index = r.Parameters.GetValue<string>("place") == "below" ? MValues.IndexOf(row) + 1 : MValues.Count;
                    foreach (var value in added)
                    {
                        value.prot_struct = _selectedStruct;
                        value.struct_id = _selectedStruct.id;
                        value.type_id = value.type_id ?? _selectedStruct.type;
                        value.isgroup = value.isgroup ?? 0;
                        value.DirtyFlag = DirtyFlagType.Added;
                        MValues.Insert(index++, value);
                        _historyManager.LogInsertAction(value);
                    }
                    Calculate();
                    return;
                }

                void Set(string name, object value)
                {
                    if (fields.Contains(name))
                        typeof(m_values).GetProperty(name).SetValue(row, value);
                }
                _historyManager.LogUpdateAction(MValues.IndexOf(row), original);
                switch (editorName)
                {
                    case "CircuitsDialog":
                        Set(nameof(m_values.circuit), r.Parameters.GetValue<circut>("selectedItem")?.description);
                        break;
                    case "ProtectionsDialog":
                        var protection = r.Parameters.GetValue<protection>("selectedItem");
                        double current = r.Parameters.GetValue<double>("selectedCurrent");
                        double time = r.Parameters.GetValue<double>("selectedTime");
                        double? manualZs = r.Parameters.GetValue<double?>("manualZs");
                        Set(nameof(m_values.string1), protection?.description);
                        if (fields.Contains(nameof(m_values.string1)))
                            row.ref1 = protection?.id;
                        Set(nameof(m_values.value1), current * currentScale);
                        Set(nameof(m_values.value2), r.Parameters.GetValue<int>("protectionType") == 1 ? r.Parameters.GetValue<double>("rcdIa") : protection?.GetIa(current, time));
                        Set(nameof(m_values.value6), time);
                        if (fields.Contains(nameof(m_values.value4)))
                        {
                            // vinteger2 1 marks Zs as entered by hand, so the calculation keeps it.
                            row.vinteger2 = manualZs.HasValue ? 1 : 0;
                            row.value4 = manualZs ?? row.value4;
                        }
                        break;
                    case "RcdSelectTypeDialog":
                        field.SetValue(row, (double?)int.Parse(r.Parameters.GetValue<string>("selectedItemId")));
                        break;
                    case "SelectImageDialog":
                        field.SetValue(row, r.Parameters.GetValue<string>("path"));
                        break;
                    case "OswDialog":
                    case "OswlDialog":
                        break;
                    default:
                        field.SetValue(row, r.Parameters.GetValue<double?>("value"));
                        break;
                }
                if (row.id > 0)
                    row.DirtyFlag = DirtyFlagType.Modified;
                Calculate();
            });
            return true;
        }

        /// <summary>
        /// A demo licence edits a table of at most 5 rows, as the grid's own edit check says: true
        /// (and the demo message shown) when the table would hold more.
        /// </summary>
        private bool DemoLimit(int rows)
        {
            if (!IsDemo || rows <= DemoRows)
                return false;
            EventHelper.ShowError(_eventAggregator, Resources.string_common_demo_edit_only_5, Title);
            return true;
        }

        /// <summary>True when a value (a number, text or id) of the row differs from the edited copy's.</summary>
        private static bool Changed(m_values row, m_values edited)
        {
            return typeof(m_values).GetProperties()
                .Where(p => p.DeclaringType == typeof(m_values) && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
                .Any(p => !Equals(p.GetValue(row), p.GetValue(edited)));
        }

        private static m_values Copy(m_values source)
        {
            var copy = new m_values();
            ObjectHelper.CopyProperties(source, copy);
            return copy;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => false;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            try
            {
                _selectedProt = navigationContext.Parameters.GetValue<prot>("prot");
                _selectedStruct = navigationContext.Parameters.GetValue<prot_struct>("protStruct");
                _canReportEdit = navigationContext.Parameters.GetValue<bool>("canReportEdit");
                _historyManager = new HistoryManager(_selectedStruct.m_values);
                _selectedMValue = MValues.FirstOrDefault();
                RaisePropertyChanged(nameof(SelectedProt));
                RaisePropertyChanged(nameof(SelectedStruct));
                RaisePropertyChanged(nameof(MValues));
                RaisePropertyChanged(nameof(SelectedMValue));
                RaisePropertyChanged(nameof(CanReportEdit));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
