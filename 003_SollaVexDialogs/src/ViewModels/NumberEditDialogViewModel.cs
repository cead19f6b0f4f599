using System;
using System.Text.RegularExpressions;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.ProtDefinition;
using SollaVex.Infrastructure.Helpers;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// Edits the one number ("value") of a measurement row's column ("column", whose header, unit
    /// and legend it shows); on Save it returns "value", on Cancel nothing. The grid's columns open
    /// it as OdgrKrDialog, OdgrRwDialog and R6015Editor.
    /// </summary>
    public class NumberEditDialogViewModel : BindableBase, IDialogAware
    {
        private string _header;
        private string _description;
        private double? _value;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;

        public string Title => $"{_header} - {GlobalHelper.GetApplicationName(false)}";

        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public double? Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(() =>
        {
            var result = new DialogResult(ButtonResult.OK);
            result.Parameters.Add("value", Value);
            RequestClose?.Invoke(result);
        });

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        /// <summary>The header's HTML tags (k<sub>r</sub>) are dropped, as the grid's column header drops them.</summary>
        public void OnDialogOpened(IDialogParameters parameters)
        {
            var column = parameters.GetValue<ProtColumn>("column");
            string header = Regex.Replace(column?.Header ?? string.Empty, "<.*?>", string.Empty);
            Header = string.IsNullOrEmpty(column?.Unit) ? header : $"{header} [{column.Unit}]";
            Description = column?.LegendText;
            Value = parameters.GetValue<double?>("value");
            RaisePropertyChanged(nameof(Title));
        }
    }
}
