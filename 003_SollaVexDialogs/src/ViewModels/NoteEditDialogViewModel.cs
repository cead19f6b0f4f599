/*
 * Backs a Prism dialog for editing one free-text note. OnDialogOpened loads the starting note and
 * an optional length limit from the dialog parameters. GetNoteCommand opens "DecisionsDialog" and
 * appends the chosen entry's description to the note. SaveCommand closes with OK and hands the
 * note back under the "note" key, and CancelCommand closes with Cancel and returns nothing.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Language;
using System;

namespace SollaVex.Dialogs.ViewModels
{
    public class NoteEditDialogViewModel : BindableBase, IDialogAware
    {
        private IDialogService _dialogService;

        public string Title => $"{Resources.string_notes_title} - {Infrastructure.Helpers.GlobalHelper.GetApplicationName(false)}";

        private string _note;
        /// <summary>
        /// Default limit, kept only when the caller passes no "maxLength" parameter.
        /// </summary>
        private int _maxLength = 64456;

        public NoteEditDialogViewModel(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public string Note
        {
            get { return _note; }
            set { SetProperty(ref _note, value); }
        }

        public int MaxLength
        {
            get { return _maxLength; }
            set { SetProperty(ref _maxLength, value); }
        }

        private DelegateCommand _getNoteCommand;
        public DelegateCommand GetNoteCommand => _getNoteCommand ?? (_getNoteCommand = new DelegateCommand(ExecuteGetNoteCommand));

        /// <summary>
        /// Asks "DecisionsDialog" for an entry of kind NOTES, with "addingToProt" set, and merges
        /// its description into the current note only if that dialog closes with OK.
        /// </summary>
        private void ExecuteGetNoteCommand()
        {
            var parameters = new DialogParameters();

            parameters.Add("addingToProt", true);
            parameters.Add("decisionKind", (int)DecisionKind.NOTES);

            _dialogService.ShowDialog("DecisionsDialog", parameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    decision selectedDecision = r.Parameters.GetValue<decision>("selectedItem");

                    // A null or empty note takes the description as it is; otherwise a space
                    // separates the two, so "Checked" plus "OK" becomes "Checked OK".
                    if (_note?.Length > 0)
                    {
                        _note += " ";
                        _note += selectedDecision?.description;
                    }
                    else
                    {
                        _note = selectedDecision?.description;
                    }

                    // Runs over the whole merged note, existing text included, so "Checked" plus
                    // "OK\nDone" becomes "Checked OK Done".
                    _note = _note?.Replace("\n", " ");

                    // The field was written directly, bypassing SetProperty, so the binding must
                    // be told by hand.
                    RaisePropertyChanged(nameof(Note));
                }
            });
        }

        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));

        void ExecuteCancelCommand()
        {
            DialogResult dialogResult = new DialogResult(ButtonResult.Cancel);
            RequestClose(dialogResult);
        }

        private DelegateCommand _saveCommand;
        public DelegateCommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(ExecuteSaveCommand));

        void ExecuteSaveCommand()
        {
            DialogResult dialogResult = new DialogResult(ButtonResult.OK);
            // The note can be null if none was passed in and nothing was picked.
            dialogResult.Parameters.Add("note", _note);
            RequestClose(dialogResult);
        }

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
            // Assigns the fields directly and then raises both notifications, so the view
            // refreshes once after all parameters are read.
            _note = parameters.GetValue<string>("note");

            if (parameters.ContainsKey("maxLength"))
            {
                _maxLength = parameters.GetValue<int>("maxLength");
            }

            RaisePropertyChanged(nameof(Note));
            RaisePropertyChanged(nameof(MaxLength));
        }
    }
}
