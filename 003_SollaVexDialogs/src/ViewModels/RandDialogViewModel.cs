/*
 * Collects the settings of a random fill of measurement values and returns them on Save under
 * "baseValue", "devValue", "decimalValue" and "fillPlace". Save stays disabled until a base value
 * is entered, and it is re-checked whenever BaseValue changes. The deviation may stay empty and is
 * then returned as null. Nothing is read on opening, so the values start as the field defaults:
 * empty base and deviation, and 2 decimals.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// The settings of a random fill of measurement values: base value, deviation, decimals and the
    /// rows to fill (FillPlaceType), handed back as "baseValue", "devValue", "decimalValue" and
    /// "fillPlace".
    /// </summary>
    public class RandDialogViewModel : BindableBase, IDialogAware
    {
        private double? _baseValue;
        private double? _devValue;
        /// <summary>
        /// Starting number of decimals for the filled values.
        /// </summary>
        private int _decimalValue = 2;
        /// <summary>
        /// Bound as a plain number and turned into FillPlaceType only on Save.
        /// </summary>
        private int _fillPlace;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;

        public string Title => $"{Resources.string_rand_title} - {GlobalHelper.GetApplicationName(false)}";

        public double? BaseValue
        {
            get => _baseValue;
            set => SetProperty(ref _baseValue, value);
        }

        public double? DevValue
        {
            get => _devValue;
            set => SetProperty(ref _devValue, value);
        }

        public int DecimalValue
        {
            get => _decimalValue;
            set => SetProperty(ref _decimalValue, value);
        }

        /// <summary>The FillPlaceType value: selected rows, all rows or new rows.</summary>
        public int FillPlace
        {
            get => _fillPlace;
            set => SetProperty(ref _fillPlace, value);
        }

        public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(() =>
        {
            var result = new DialogResult(ButtonResult.OK);
            result.Parameters.Add("baseValue", BaseValue);
            result.Parameters.Add("devValue", DevValue);
            result.Parameters.Add("decimalValue", DecimalValue);
            // The cast keeps the number as it is, so the receiver gets the enum member with that
            // value.
            result.Parameters.Add("fillPlace", (FillPlaceType)FillPlace);
            RequestClose?.Invoke(result);
        }, () => BaseValue != null).ObservesProperty(() => BaseValue);

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
        }
    }
}
