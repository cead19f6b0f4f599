/*
 * Dialog view model that shows the customer passed in under "customer". It closes with that
 * customer on Save, or with no parameters on Cancel.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>Edits the "customer" it is given and hands it back under the same key on Save.</summary>
    public class CustomerEditDialogViewModel : BindableBase, IDialogAware
    {
        private customer _customer;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;

        public string Title => $"{Resources.string_customers_title} - {GlobalHelper.GetApplicationName(false)}";

        public customer Customer
        {
            get => _customer;
            set => SetProperty(ref _customer, value);
        }

        /// <summary>
        /// Each command is built on its first read and reused after that.
        /// </summary>
        public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(() =>
        {
            var result = new DialogResult(ButtonResult.OK);
            // Save returns the object held in Customer, so whatever the bindings changed on it
            // goes back to the caller under the same key it came in with.
            result.Parameters.Add("customer", _customer);
            RequestClose?.Invoke(result);
        });

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            // Setting the property raises its change notification, so the bound fields show the
            // new customer.
            Customer = parameters.GetValue<customer>("customer");
        }
    }
}
