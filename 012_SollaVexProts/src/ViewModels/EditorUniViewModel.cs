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
        /// <summary>Fills the selected row from the tools dialog.</summary>
        public DelegateCommand EditCommand => _editCommand ?? (_editCommand = new DelegateCommand(() =>
        {
            if (DemoLimit(MValues.Count))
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
                }
            });
        }, () => CanReportEdit && _selectedMValue != null).ObservesProperty(() => CanReportEdit).ObservesProperty(() => SelectedMValue));

        private DelegateCommand _tableCommand;
        /// <summary>
        /// Edits copies of the table's rows in the table dialog; only OK puts them in (kept rows
        /// updated and marked Modified, removed rows deleted, new rows added), each change undoable.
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
