/*
 * Backs a small dialog that edits one m_values record. It receives the record under
 * selectedMValue, works on a copy, shows class flags derived from its string1, and on Save hands
 * the copy back under the same key. Results is a list of choices built once from a comma-separated
 * resource string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;

using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Language;
using SollaVex.Infrastructure;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;

namespace SollaVex.Dialogs.ViewModels
{
    public class ToolsDialogViewModel : BindableBase, IDialogAware

    {
        #region Private Variables
        private m_values _selectedMValue;
        private List<string> _results;
        #endregion

        public string Title
        {
            get { return $"{Resources.string_tools_dialog_title} - {GlobalHelper.GetApplicationName(isLongVersion: false)}"; }
        }

        #region Constructors
        public ToolsDialogViewModel()
            : base()
        {
            // Splits on commas only, so "A,B" becomes two items and spaces are kept; a missing
            // resource leaves Results null.
            _results = Resources.string_prots_common_result_items?.Split(',')?.ToList();
        }
        #endregion

        #region Knockout Properties

        /// <summary>
        /// Holds the copy made in OnDialogOpened; setting it raises only SelectedMValue, not
        /// IsClassI or IsClassII.
        /// </summary>
        public m_values SelectedMValue
        {
            get => _selectedMValue;
            set => SetProperty(ref _selectedMValue, value);
        }

        public List<string> Results
        {
            get => _results;
            set => SetProperty(ref _results, value);
        }

        public bool IsClassI
        {
            get
            {
                // True only for an exact, case-sensitive "I"; with no record both flags are false.
                return _selectedMValue?.string1 == "I";
            }
        }

        public bool IsClassII
        {
            get
            {
                return _selectedMValue?.string1 == "II";
            }
        }

        #endregion

        #region IDialogAware
        public event Action<IDialogResult> RequestClose;

        /// <summary>
        /// There is no check for unsaved changes, so the dialog can always close.
        /// </summary>
        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            // IsClassI and IsClassII are computed from this field and have no setters, so their
            // notifications are raised by hand. The dialog edits a copy of the record, so the row
            // stays as it was unless Save hands the copy back.
            var selectedMValue = parameters.GetValue<m_values>("selectedMValue");
            _selectedMValue = selectedMValue == null ? null : new m_values();
            if (selectedMValue != null)
                ObjectHelper.CopyProperties(selectedMValue, _selectedMValue);

            RaisePropertyChanged("SelectedMValue");
            RaisePropertyChanged("IsClassI");
            RaisePropertyChanged("IsClassII");
        }
        #endregion

        #region Command Save and Close
        private DelegateCommand _saveCommand;
        public DelegateCommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(ExecuteSaveCommand));

        private void ExecuteSaveCommand()
        {
            var dialogResult = new DialogResult(ButtonResult.OK);
            // The edited copy is returned, not the record that was passed in.
            dialogResult.Parameters.Add("selectedMValue", _selectedMValue);
            RequestClose(dialogResult);
        }
        #endregion
    }
}
