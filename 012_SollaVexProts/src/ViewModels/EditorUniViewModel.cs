using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using SollaVex.Prots.Helpers;
using SollaVex.Prots.History;

namespace SollaVex.Prots.ViewModels
{
    /// <summary>
    /// The measurement grid of one table (a prot_struct below 1000): its rows, adding, deleting
    /// and undoing rows, random insulation values, checklist rows, filling a value from the tools
    /// dialog and editing the rows in the table dialog. A demo licence edits at most 5 rows.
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
        /// <summary>Edits the table's rows in the table dialog.</summary>
        public DelegateCommand TableCommand => _tableCommand ?? (_tableCommand = new DelegateCommand(() =>
        {
            if (DemoLimit(MValues.Count))
                return;
            var parameters = new DialogParameters();
            parameters.Add("items", MValues);
            _dialogService.ShowDialog("TableDialog", parameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                    foreach (var value in MValues.Where(v => v.id > 0))
                        value.DirtyFlag = DirtyFlagType.Modified;
            });
        }, () => CanReportEdit).ObservesProperty(() => CanReportEdit));

        private DelegateCommand<WizardType?> _randCommand;
        /// <summary>Random insulation values for the named wiring, from the base, deviation and decimals the rand dialog asks for.</summary>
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
                switch (wizard)
                {
                    case WizardType.Isolation1Phase: RisoHelper.Rand1Phase(MValues, baseValue, devValue, decimals); break;
                    case WizardType.Isolation1PhaseL1N: RisoHelper.Rand1PhaseL1N(MValues, baseValue, devValue, decimals); break;
                    case WizardType.Isolation1PhaseL1PE: RisoHelper.Rand1PhaseL1PE(MValues, baseValue, devValue, decimals); break;
                    case WizardType.Isolation2Phase: RisoHelper.Rand2Phase(MValues, baseValue, devValue, decimals); break;
                    case WizardType.Isolation3PhaseNoN: RisoHelper.Rand3PhaseNoN(MValues, baseValue, devValue, decimals); break;
                    default: RisoHelper.Rand3Phase(MValues, baseValue, devValue, decimals); break;
                }
                foreach (var value in MValues.Where(v => v.id > 0))
                    value.DirtyFlag = DirtyFlagType.Modified;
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
        }, wizard => CanReportEdit).ObservesProperty(() => CanReportEdit));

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
            Mouse.OverrideCursor = null;
        }
    }
}
