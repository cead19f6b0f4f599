/*
 * Lets the user pick a light standard and one of its values, then hands that value back through
 * the dialog result, with an optional correction applied to it. On open, OnDialogOpened reads the
 * measurement type and current value, restores the stored correction, and starts the load without
 * awaiting it. GetDataAsync fetches every standard with its groups and values, finds the current
 * value's standard, and rebuilds Values through CreateValues. Loading writes the backing fields
 * directly and raises notifications afterwards. ExecuteSaveCommand builds the description, stores
 * the correction on the measurement type, and closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.Core;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace SollaVex.Dialogs.ViewModels
{
	public class OswStandardDialogViewModel : BindableBase, IDialogAware
	{
		/// <summary>
		/// Static, so it is shared by every instance in the process. Save sets it to the chosen
		/// standard's id, and FindNorm falls back to it when a value's group matches no standard.
		/// </summary>
		private static int _lastUsedLightStandard;

		#region Fields
		private readonly Business.Core.ProtonConnection _protonConnection;
		private readonly IEventAggregator _eventAggregator;
		private OswMeasType _oswMeasType;
		private bool _isBusy;
		private ObservableCollection<osw_norms> _lightStandards;
		private OswValue _selectedValue;
		private osw_norms _selectedLightStandard;
		private OswCorrections _corrections;
		#endregion

		public OswStandardDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
		{
			_protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
			_eventAggregator = eventAggregator;
			Corrections = new OswCorrections();
		}

		#region Properties
		public string Title => string.Format("{0} - {1}", Resources.string_osw_standard_dialog_title, GlobalHelper.GetApplicationName(false));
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

		private ObservableCollection<OswValue> _values = new ObservableCollection<OswValue>();

		public ObservableCollection<OswValue> Values
		{
			get
			{
				return _values;
			}
			set
			{
				SetProperty(ref _values, value);
			}
		}
		public ObservableCollection<osw_norms> LightStandards
		{
			get
			{
				return _lightStandards;
			}
			set
			{
				SetProperty(ref _lightStandards, value);
			}
		}

		public OswValue SelectedValue
		{
			get
			{
				return _selectedValue;
			}
			set
			{
				SetProperty(ref _selectedValue, value);

				// Each correction compares against the selected value's E. Clearing the selection
				// sets StandardValue to null on every correction.
				if (Corrections != null)
				{
					foreach (var item in Corrections.Corrections)
					{
						item.StandardValue = value?.ValueE;
					}
				}
			}
		}

		public osw_norms SelectedLightStandard
		{
			get
			{
				return _selectedLightStandard;
			}
			set
			{
				SetProperty(ref _selectedLightStandard, value);
				// Values is rebuilt from the new standard's groups. Whether corrections apply also
				// depends on the standard, so both notifications are raised by hand.
				CreateValues();
				RaisePropertyChanged(nameof(Values));
				RaisePropertyChanged(nameof(ShowCorrection));
			}
		}

		public bool ShowCorrection
		{
			get
			{
				// Corrections are offered only for this standard reference and only for the task area
				// and the general work place.
				if (_selectedLightStandard?.reference?.Contains("PN-EN 12464-1:2022") ?? false)
				{
					return _oswMeasType?.Id == OswMeasTypesType.MiejscePracyObszarZadania || _oswMeasType?.Id == OswMeasTypesType.MiejscePracyOgolne;
				}

				return false;
			}
		}

		public OswCorrections Corrections
		{
			get
			{
				return _corrections;
			}
			set
			{
				SetProperty(ref _corrections, value);
			}
		}
		#endregion

		#region Commands
		private AsyncCommand _loadAsyncCommand;
		public AsyncCommand LoadAsyncCommand => _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

		private async Task ExecuteLoadAsyncCommand()
		{
			BusyText = Resources.string_common_busy_loading;
			IsBusy = true;

			await GetDataAsync();

			// GetDataAsync assigns _selectedValue without the property setter, so the copy into
			// the corrections has to be repeated here.
			if (Corrections != null && _selectedValue != null)
			{
				foreach (var item in Corrections.Corrections)
				{
					item.StandardValue = _selectedValue.ValueE;
				}
			}

			IsBusy = false;

			RaisePropertyChanged(nameof(LightStandards));
			RaisePropertyChanged(nameof(Values));
			RaisePropertyChanged(nameof(SelectedLightStandard));
			RaisePropertyChanged(nameof(SelectedValue));
			RaisePropertyChanged(nameof(ShowCorrection));
		}

		private DelegateCommand _saveCommand;
		/// <summary>
		/// Gets the SaveCommand.
		/// </summary>
		public DelegateCommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(ExecuteSaveCommand, CanExecuteSaveCommand));

		private bool CanExecuteSaveCommand()
		{
			return true;
		}

		private void ExecuteSaveCommand()
		{
			// With no standard (none stored, or the stored one not found) there is no value to
			// hand back, so the dialog closes as cancelled.
			if (_selectedLightStandard == null)
			{
				RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel));
				return;
			}

			var dialogResult = new DialogResult(ButtonResult.OK);

			// If nothing is selected, the first value of the current standard is used. If the
			// standard has no values, null is returned under "selectedOswValue".
			if (_selectedValue == null)
			{
				_selectedValue = Values?.FirstOrDefault();
			}

			if (_selectedValue != null)
			{
				var length = 255;
				var value = $@"{_selectedLightStandard.reference} {_selectedValue.ValueReference} {_selectedValue.GroupDescription} {_selectedValue.ValueDescription}";
				// The description is the standard's reference, the value's reference, the group
				// description and the value description, joined by spaces. It is cut to its first
				// 255 characters; a 300-character result keeps characters 0–254.
				value = value?.Length <= length ? value : value.Substring(0, length);
				_selectedValue.NormDescription = value;
				_lastUsedLightStandard = _selectedLightStandard?.id ?? 0;

				// Any earlier correction is cleared first, so choosing a correction of level 0, or
				// none, saves an uncorrected value.
				_oswMeasType.CorrectionLevel = 0;
				_oswMeasType.CorrectionCause = OswCorrectionCauseType.None;

				if (_corrections.SelectedCorrection != null)
				{
					if (_corrections.SelectedCorrection?.Level != 0)
					{
						_oswMeasType.CorrectionCause = _corrections.SelectedCorrection.Id;
						_oswMeasType.CorrectionLevel = _corrections.SelectedCorrection.Level;

						// The returned value's E is replaced by the corrected one. StandardValue
						// in the corrections still holds the uncorrected figure.
						_selectedValue.ValueE = _corrections.SelectedCorrection.CorrectedValue;
					}
				}
			}

			dialogResult.Parameters.Add("selectedOswValue", _selectedValue);
			// licdate is nullable. Null or any value that is not positive gives 0, and a positive
			// value passes through unchanged.
			int licDate = _selectedLightStandard.licdate > 0 ? _selectedLightStandard.licdate ?? 0 : 0;
			dialogResult.Parameters.Add("licDate", licDate);

			RequestClose?.Invoke(dialogResult);
		}
		#endregion

		#region IDialogAware
		public event Action<IDialogResult> RequestClose;

		public void OnDialogOpened(IDialogParameters parameters)
		{
			_oswMeasType = parameters.GetValue<OswMeasType>("oswMeasType");

			// Goes through the setter so the incoming value's E reaches every correction before
			// loading starts.
			SelectedValue = parameters.GetValue<OswValue>("selectedOswValue");
			if (_oswMeasType != null)
			{
				// The stored correction is found by matching its Id to the measurement type's
				// cause. Its level is then restored onto that shared correction object.
				Corrections.SelectedCorrection = Corrections.Corrections?.Where(e => e.Id == _oswMeasType?.CorrectionCause)?.FirstOrDefault();
				if (Corrections.SelectedCorrection != null)
				{
					Corrections.SelectedCorrection.Level = _oswMeasType.CorrectionLevel;
				}
			}

			// Not awaited; it starts from the value selected above, which it looks up in the standards.
			LoadAsyncCommand.ExecuteAsync();
		}

		public bool CanCloseDialog()
		{
			return true;
		}

		public void OnDialogClosed()
		{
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

					// Only standards with a positive id are loaded, sorted by reference. Their
					// groups and values are loaded eagerly and left untracked, so edits to them
					// are never saved.
					var lightStandards = await (from n in context.osw_norms.Include("osw_groups.osw_values")
												where n.id > 0
												orderby n.reference
												select n).AsNoTracking().ToListAsync();

					// This must be set before FindNorm, because FindNorm searches LightStandards.
					_lightStandards = new ObservableCollection<osw_norms>(lightStandards);

					if (_selectedValue != null)
					{
						_selectedValue.NormId = FindNorm(_selectedValue);
					}

					// The ids are captured before CreateValues replaces _values. The incoming
					// value is not an item of the rebuilt list, so it is matched again by group
					// and value id.
					var groupId = _selectedValue?.GroupId;
					var valueId = _selectedValue?.ValueId;

					if (_selectedValue?.NormId > 0)
					{
						// If the NormId is not among the loaded standards, no standard is
						// selected, Values stays empty and the selected value becomes null.
						_selectedLightStandard = _lightStandards.Where(e => e.id == _selectedValue.NormId).FirstOrDefault();
					}
					else
					{
						_selectedLightStandard = _lightStandards.FirstOrDefault();
					}

					CreateValues();

					if (groupId > 0 && valueId > 0)
					{
						_selectedValue = _values.Where(v => v.GroupId == groupId && v.ValueId == valueId).FirstOrDefault();
					}
					else
					{
						_selectedValue = _values.FirstOrDefault();
					}

					if (_selectedValue == null)
					{
						_selectedValue = _values.FirstOrDefault();
					}

					RaisePropertyChanged(nameof(LightStandards));
					RaisePropertyChanged(nameof(SelectedLightStandard));
					RaisePropertyChanged(nameof(Values));
					RaisePropertyChanged(nameof(SelectedValue));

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
		/// Looks for the value's standard in three steps. An existing positive NormId is returned
		/// as is. Otherwise the first standard that owns a group with the value's GroupId gives its
		/// norm_id. Otherwise the last standard saved in this process is used, and 0 if there is
		/// none.
		/// </summary>
		private int FindNorm(OswValue oswValue)
		{
			int result = 0;

			if (oswValue == null)
			{
				return result;
			}

			if (oswValue.NormId > 0)
			{
				return oswValue.NormId;
			}

			foreach (var light in LightStandards)
			{
				var group = light.osw_groups.Where(g => g.id == oswValue.GroupId).FirstOrDefault();
				if (group != null)
				{
					result = group?.norm_id ?? 0;
					break;
				}
			}

			if (result == 0 && OswStandardDialogViewModel._lastUsedLightStandard > 0)
			{
				result = OswStandardDialogViewModel._lastUsedLightStandard;
			}

			return result;
		}

		private void CreateValues()
		{
			// The caller's busy state is saved and restored. During loading the flag therefore
			// stays true until ExecuteLoadAsyncCommand clears it.
			var isBusy = IsBusy;
			IsBusy = true;
			var tempValues = new List<OswValue>();
			// Produces one OswValue per value in each group. A standard with 2 groups of 3 values
			// gives 6 entries in group order, and no standard gives none. Any value whose
			// construction throws is skipped.
			foreach (var group in _selectedLightStandard?.osw_groups ?? Enumerable.Empty<osw_groups>())
			{
				foreach (var value in group.osw_values)
				{
					try
					{
						var val = new OswValue
						{
							NormId = _selectedLightStandard.id,
							GroupDescription = group.description,
							GroupId = group.id,
							NormDescription = _selectedLightStandard.description,
							ValueDescription = value.description,
							ValueReference = value.reference,
							ValueId = value.id,
							ValueE = value.value_E,
							ValueUY = value.value_UY,
							ValueRA = value.value_RA,
							ValueUGRL = value.value_UGRL
						};
						tempValues.Add(val);
					}
					catch (Exception)
					{
					}

				}
			}

			// Only the field is assigned, without a notification. Each caller raises the Values
			// change itself.
			_values = new ObservableCollection<OswValue>(tempValues);

			IsBusy = isBusy;
		}
		#endregion
	}
}
