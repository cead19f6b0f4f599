/*
 * Edits or creates a group row of m_values for a circuit and a measurement type, along with the
 * standard values that go with that type. If the passed row is a group, OnDialogOpened loads its
 * fields for editing. Otherwise the dialog prepares a new group row, followed by point rows.
 * Circuits for the structure's type are loaded in the background. Calculate takes the standard
 * values from the selected measurement type whenever the type or the option changes. Save writes
 * the settings to the group row and returns any new rows and where to place them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Dialogs.Core;
using SollaVex.Dialogs.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Data.Helpers;

namespace SollaVex.Dialogs.ViewModels
{
	public class OswlDialogViewModel : BindableBase, IDialogAware
	{
		#region Fields
		private readonly Business.Core.ProtonConnection _protonConnection;
		private readonly IEventAggregator _eventAggregator;
		private prot_struct _selectedStruct;
		private m_values _selectedMValue;
		private bool _isBusy;
		private ObservableCollection<circut> _circuits;
		private circut _selectedCircuit;
		private double _selectedVmCalc;
		private double _selectedVmStandard;
		private double _selectedUCalc;
		private double _selectedUStandard;
		private int _selectedUStandardOption;
		private OswlMeasType _selectedMeasType;
		private IEnumerable<OswlMeasType> _measTypes;
		private bool _selectedPlace;
		private bool _addNewMeas = true;
		/// <summary>
		/// New rows are added by default. Five point rows are created unless the count is changed.
		/// </summary>
		private int _addNewMeasCount = 5;
		#endregion

		public OswlDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
		{
			_protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
			_eventAggregator = eventAggregator;
			_measTypes = OswlMeasHelper.GetMeasTypes();
			// The setter runs Calculate, so the standard fields start out with the first type's
			// values.
			SelectedMeasType = _measTypes.FirstOrDefault();
		}

		#region Properties
		public string Title => string.Format("{0} - {1}", Resources.string_oswl_dialog_title, GlobalHelper.GetApplicationName(false));
		private string _busyText = Resources.string_common_busy;

		public bool IsBusy
		{
			get
			{
				return _isBusy;
			}
			set
			{
				SetProperty(ref _isBusy, value);
			}
		}


		public string BusyText
		{
			get
			{
				return _busyText;
			}
			set
			{
				SetProperty(ref _busyText, value);
			}
		}
		public ObservableCollection<circut> Circuits
		{
			get
			{
				return _circuits;
			}
			set
			{
				SetProperty(ref _circuits, value);
			}
		}

		public circut SelectedCircuit
		{
			get
			{
				return _selectedCircuit;
			}
			set
			{
				SetProperty(ref _selectedCircuit, value);
			}
		}

		public string SelectedVmCalc
		{
			get
			{
				return _selectedVmCalc.ToString();
			}
			set
			{
				// The text is parsed with double.Parse under the current culture before it is
				// stored as a double.
				var temp = double.Parse(value);
				SetProperty(ref _selectedVmCalc, temp);
			}
		}

		public double SelectedVmStandard
		{
			get
			{
				return _selectedVmStandard;
			}
			set
			{
				SetProperty(ref _selectedVmStandard, value);
			}
		}

		public double SelectedUCalc
		{
			get
			{
				return _selectedUCalc;
			}
			set
			{
				SetProperty(ref _selectedUCalc, value);
			}
		}

		public double SelectedUStandard
		{
			get
			{
				return _selectedUStandard;
			}
			set
			{
				SetProperty(ref _selectedUStandard, value);
			}
		}

		public int SelectedUStandardOption
		{
			get
			{
				return _selectedUStandardOption;
			}
			set
			{
				SetProperty(ref _selectedUStandardOption, value);
				// Option 0 takes UOgolnaStandard from the measurement type, and any other value
				// takes UWzdluznaStandard.
				Calculate();
			}
		}

		public OswlMeasType SelectedMeasType
		{
			get
			{
				return _selectedMeasType;
			}
			set
			{
				SetProperty(ref _selectedMeasType, value);
				Calculate();
			}
		}

		public IEnumerable<OswlMeasType> MeasTypes
		{
			get
			{
				return _measTypes;
			}
			set
			{
				SetProperty(ref _measTypes, value);
			}
		}

		public bool AddNewMeas
		{
			get
			{
				return _addNewMeas;
			}
			set
			{
				SetProperty(ref _addNewMeas, value);
			}
		}

		public int AddNewMeasCount
		{
			get
			{
				return _addNewMeasCount;
			}
			set
			{
				SetProperty(ref _addNewMeasCount, value);
			}
		}

		public bool SelectedPlace
		{
			get
			{
				return _selectedPlace;
			}
			set
			{
				SetProperty(ref _selectedPlace, value);
			}
		}

		private DelegateCommand _saveCommand;
		/// <summary>
		/// Gets the SaveCommand.
		/// </summary>
		public DelegateCommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(ExecuteSaveCommand));

		private void ExecuteSaveCommand()
		{
			var dialogResult = new DialogResult(ButtonResult.OK);

			if (AddNewMeas)
			{
				// CreateMvalues replaces _selectedMValue with the new group row, so the block
				// below fills that new row rather than the passed one.
				var mvalues = CreateMvalues();
				dialogResult.Parameters.Add("mvalues", mvalues);

				// "below" is returned when SelectedPlace is true, and "end" otherwise.
				if (_selectedPlace)
				{
					dialogResult.Parameters.Add("place", "below");
				}
				else
				{
					dialogResult.Parameters.Add("place", "end");
				}
			}

			// When editing an existing group, AddNewMeas is false and the passed row itself is
			// changed in place.
			if (_selectedMValue != null)
			{
				_selectedMValue.type_id = 25;
				_selectedMValue.circuit = _selectedCircuit?.description ?? Resources.string_osw_dialog_area;
				_selectedMValue.value2 = _selectedVmStandard;
				_selectedMValue.value8 = _selectedUStandard;
				// The type's Id is stored as an int. OnDialogOpened matches ref1 against it to
				// restore the type.
				_selectedMValue.ref1 = (int)_selectedMeasType.Id;
				_selectedMValue.vinteger1 = _selectedUStandardOption;
			}

			RequestClose?.Invoke(dialogResult);
		}


		private AsyncCommand _loadAsyncCommand;
		public AsyncCommand LoadAsyncCommand => _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

		private async Task ExecuteLoadAsyncCommand()
		{
			BusyText = Resources.string_common_busy_loading;
			IsBusy = true;

			await GetDataAsync();

			IsBusy = false;
			RaisePropertyChanged(nameof(Circuits));
			RaisePropertyChanged(nameof(SelectedCircuit));
		}

		#endregion

		#region IDialogAware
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
			_selectedStruct = parameters.GetValue<prot_struct>("selectedStruct");
			_selectedMValue = parameters.GetValue<m_values>("selectedMValue");

			_addNewMeas = true;

			// Only group rows (isgroup 1) are opened for editing. Their circuit is rebuilt as a
			// new circut object holding the row's circuit text and type_id.
			if (_selectedMValue?.isgroup == 1)
			{
				_addNewMeas = false;
				_selectedCircuit = new circut() { description = _selectedMValue.circuit, kind_id = _selectedMValue.type_id };
				_selectedMeasType = MeasTypes.Where(t => (int)t.Id == _selectedMValue?.ref1).FirstOrDefault();
				_selectedVmStandard = _selectedMValue.value2 ?? 0;
				_selectedUStandard = _selectedMValue.value8 ?? 0;
				_selectedUStandardOption = _selectedMValue?.vinteger1 ?? 0;
			}

			// Circuit loading runs in the background, so the lines below may run before it
			// finishes.
			LoadAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync();

			// Covers a ref1 that matches no measurement type, as well as a row that is not a
			// group.
			if (_selectedMeasType == null)
			{
				_selectedMeasType = MeasTypes.FirstOrDefault();
			}

			// Calculate overwrites the standards restored from value2 and value8 with the
			// measurement type's own values.
			Calculate();

			RaisePropertyChanged(nameof(SelectedCircuit));
			RaisePropertyChanged(nameof(SelectedMeasType));
			RaisePropertyChanged(nameof(SelectedVmStandard));
			RaisePropertyChanged(nameof(SelectedUStandard));
			RaisePropertyChanged(nameof(SelectedUStandardOption));
			RaisePropertyChanged(nameof(AddNewMeas));
			RaisePropertyChanged(nameof(SelectedVmCalc));
			RaisePropertyChanged(nameof(SelectedUCalc));
		}
		#endregion

		#region Private methods
		private async Task<bool> GetDataAsync()
		{
			var result = false;

			using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
			{
				try
				{
					var opened = await ConnectionHelper.OpenAsync(context?.Database?.Connection);
					if (!opened)
					{
						return false;
					}

					// Only circuits whose kind_id equals the structure's type are offered, sorted
					// by description.
					var circuits = await (from e in context.circuts
										  where e.kind_id == _selectedStruct.type
										  orderby e.description
										  select e).AsNoTracking().ToListAsync();

					_circuits = new ObservableCollection<circut>(circuits);

					if (_selectedCircuit != null)
					{
						// When Contains does not find it, a copy with the same description and
						// kind_id is added so the restored name shows in the list. SelectedCircuit
						// still refers to the separate instance.
						if (!_circuits.Contains(_selectedCircuit))
						{
							_circuits.Add(new circut() { description = _selectedCircuit.description, kind_id = _selectedCircuit.kind_id });
						}
					}
					else
					{
						// Without a restored circuit, the default is the area circuit with kind_id
						// 25, the same type_id that save writes.
						_selectedCircuit = new circut { kind_id = 25, description = Resources.string_osw_dialog_area };
					}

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
		}

		/// <summary>
		/// Builds one group row followed by the point rows. With a count of 5 this gives 6 rows:
		/// the group, then points numbered 1 to 5.
		/// </summary>
		private object CreateMvalues()
		{
			var values = new List<m_values>();
			_selectedMValue = new m_values { circuit = _selectedCircuit?.description ?? Resources.string_osw_dialog_area, isgroup = 1 };
			values.Add(_selectedMValue);

			// A count of zero or less adds no point rows, and only the group row is returned.
			for (var i = 0; i < _addNewMeasCount; i++)
			{
				values.Add(new m_values { circuit = $@"{Resources.string_oswl_dialog_point} {i + 1}" });
			}

			return values;
		}

		private void Calculate()
		{
			// Changing the type or the option replaces any standard values already shown.
			_selectedVmStandard = _selectedMeasType.VmStandard;

			if (_selectedUStandardOption == 0)
			{
				_selectedUStandard = _selectedMeasType.UOgolnaStandard;
			}
			else
			{
				_selectedUStandard = _selectedMeasType.UWzdluznaStandard;
			}

			RaisePropertyChanged(nameof(SelectedVmStandard));
			RaisePropertyChanged(nameof(SelectedUStandard));
		}
		#endregion	
	}
}
