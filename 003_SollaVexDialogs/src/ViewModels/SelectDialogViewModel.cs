/*
 * Lets the user pick one or several entries from a list passed in, and returns the choice together
 * with the answer to an optional yes/no question. OnDialogOpened reads every parameter and settles
 * the starting selection; the view then binds to Items and SelectedItem. Save builds the result
 * from the rows the view passes or, without them, from SelectedItem. The question counts only when
 * "yesNoText" is not empty, and YesNoEnabled goes back so the caller knows whether the answer
 * means anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.Dto;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// Picks one item ("selectedItemId", its Id as text) or, with "multiSelect", several
    /// ("selectedItems") from "items"; "yesNoText" adds a question whose answer goes back as
    /// "yesNoAnswer" (with "yesNoEnabled").
    /// </summary>
    public class SelectDialogViewModel : BindableBase, IDialogAware
    {
        private string _title;
        private List<SelectionItem> _items;
        private SelectionItem _selectedItem;
        private bool _multiSelect;
        private string _yesNoText;
        private bool _yesNoAnswer;
        private DelegateCommand<IList> _saveCommand;
        private DelegateCommand _cancelCommand;

        public string Title => $"{_title ?? Resources.string_select_title} - {GlobalHelper.GetApplicationName(false)}";

        public List<SelectionItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public SelectionItem SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public bool MultiSelect
        {
            get => _multiSelect;
            set => SetProperty(ref _multiSelect, value);
        }

        /// <summary>
        /// Computed from YesNoText, so it needs its own change notice after the text is set.
        /// </summary>
        public bool YesNoEnabled => !string.IsNullOrEmpty(_yesNoText);

        public string YesNoText
        {
            get => _yesNoText;
            set => SetProperty(ref _yesNoText, value);
        }

        public bool YesNoAnswer
        {
            get => _yesNoAnswer;
            set => SetProperty(ref _yesNoAnswer, value);
        }

        /// <summary>The parameter is the grid's selected rows; without it the selected item counts.</summary>
        public DelegateCommand<IList> SaveCommand => _saveCommand ??= new DelegateCommand<IList>(selectedRows =>
        {
            // A list of rows, even an empty one, is used as it is; only a null parameter falls
            // back to SelectedItem.
            var selected = selectedRows?.OfType<SelectionItem>().ToList()
                ?? (SelectedItem == null ? new List<SelectionItem>() : new List<SelectionItem> { SelectedItem });
            var result = new DialogResult(ButtonResult.OK);
            // The first picked row is used, or SelectedItem when none is picked; the id is null
            // when both are missing.
            result.Parameters.Add("selectedItemId", (selected.FirstOrDefault() ?? SelectedItem)?.Id.ToString());
            result.Parameters.Add("selectedItems", selected);
            result.Parameters.Add("yesNoEnabled", YesNoEnabled);
            result.Parameters.Add("yesNoAnswer", YesNoAnswer);
            RequestClose?.Invoke(result);
        });

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        /// <summary>"selectedItem" is an item of the list or the value of its Id (e.g. an enum member).</summary>
        public void OnDialogOpened(IDialogParameters parameters)
        {
            _title = parameters.GetValue<string>("title");
            // A missing list becomes empty, so the lookups below need no null check.
            Items = parameters.GetValue<IEnumerable<SelectionItem>>("items")?.ToList() ?? new List<SelectionItem>();
            MultiSelect = parameters.GetValue<bool>("multiSelect");
            YesNoText = parameters.GetValue<string>("yesNoText");
            YesNoAnswer = parameters.GetValue<bool>("yesNoAnswer");
            var selected = parameters.GetValue<object>("selectedItem");
            // Anything other than a SelectionItem or null goes through Convert.ToInt32. For
            // example, an enum member with value 3 matches the item with Id 3, and a value that
            // cannot be converted throws.
            var selectedId = selected is SelectionItem item ? item.Id : selected != null ? Convert.ToInt32(selected) : (int?)null;
            // An id not in the list, or no selectedItem at all, selects the first item; an empty
            // list leaves no selection.
            SelectedItem = Items.FirstOrDefault(e => e.Id == selectedId) ?? Items.FirstOrDefault();
            RaisePropertyChanged(nameof(Title));
            RaisePropertyChanged(nameof(YesNoEnabled));
        }
    }
}
