/*
 * Edits one protection and its table of Ia rows, and hands the protection back on Save.
 * OnDialogOpened takes the protection and the canEdit flag and fills IaRows from the protection's
 * list, sorted by _in; a missing protection or list gives an empty table. The grid edits that
 * collection, Add and Delete change it, and Save writes it back as the protection's new list. Add,
 * Delete and Save are enabled only while CanEdit is true, and they are re-checked whenever CanEdit
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// Edits one protection and its Ia table (tripping currents by time); Save hands it back as
    /// "protection", with the table's new rows marked Added.
    /// </summary>
    public class ProtectionEditDialogViewModel : BindableBase, IDialogAware
    {
        private protection _protection;
        private ObservableCollection<protections_ia> _iaRows;
        private protections_ia _selectedIa;
        private bool _canEdit;
        private DelegateCommand _addIaCommand;
        private DelegateCommand _deleteIaCommand;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;

        public string Title => $"{Resources.string_protectionedit_title} - {GlobalHelper.GetApplicationName(false)}";

        public protection Protection
        {
            get => _protection;
            set => SetProperty(ref _protection, value);
        }

        public ObservableCollection<protections_ia> IaRows
        {
            get => _iaRows;
            set => SetProperty(ref _iaRows, value);
        }

        public protections_ia SelectedIa
        {
            get => _selectedIa;
            set => SetProperty(ref _selectedIa, value);
        }

        public bool CanEdit
        {
            get => _canEdit;
            set => SetProperty(ref _canEdit, value);
        }

        public DelegateCommand AddIaCommand => _addIaCommand ??= new DelegateCommand(() =>
        {
            // The new row points at the protection, is marked Added and becomes the selection. It
            // is appended after the rows that were sorted at opening.
            SelectedIa = new protections_ia { protection_id = _protection.id, DirtyFlag = DirtyFlagType.Added };
            IaRows.Add(SelectedIa);
        }, () => CanEdit).ObservesProperty(() => CanEdit);

        public DelegateCommand DeleteIaCommand => _deleteIaCommand ??= new DelegateCommand(
            () => IaRows.Remove(SelectedIa), () => CanEdit).ObservesProperty(() => CanEdit);

        public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(() =>
        {
            // Any row still without a database id (0) is marked Added, however it got into the
            // table.
            foreach (var ia in IaRows.Where(e => e.id == 0))
                ia.DirtyFlag = DirtyFlagType.Added;
            // The protection gets a new list, but its rows are the same objects the grid edited.
            _protection.protections_ia = IaRows.ToList();
            var result = new DialogResult(ButtonResult.OK);
            result.Parameters.Add("protection", _protection);
            RequestClose?.Invoke(result);
        }, () => CanEdit).ObservesProperty(() => CanEdit);

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            Protection = parameters.GetValue<protection>("protection");
            CanEdit = parameters.GetValue<bool>("canEdit");
            IaRows = new ObservableCollection<protections_ia>(
                (Protection?.protections_ia ?? new List<protections_ia>()).OrderBy(e => e._in));
        }
    }
}
