/*
 * Shows the list passed as "items" for editing in a grid, and returns it on Save under the same
 * key. Items keeps the received IList and does not copy it. Grid edits therefore change that
 * list's rows directly, and Save hands back the same reference.
 */
using System;
using System.Collections;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>Edits the rows of the "items" it is given and hands them back under the same key on Save.</summary>
    public class TableDialogViewModel : BindableBase, IDialogAware
    {
        private IList _items;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;

        public string Title => $"{Resources.string_table_title} - {GlobalHelper.GetApplicationName(false)}";

        public IList Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(() =>
        {
            var result = new DialogResult(ButtonResult.OK);
            result.Parameters.Add("items", Items);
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
            // Without an "items" parameter, Items stays null and Save returns null.
            Items = parameters.GetValue<IList>("items");
        }
    }
}
