/*
 * Lets the user manage the document list of one prot received through Prism navigation: adding,
 * editing through a dialog, removing and reordering. OnNavigatedTo must run first, because it
 * stores the prot, the edit permission and the first selection that every command reads. Each
 * command observes SelectedDocument and CanReportEdit, so raising PropertyChanged for either
 * re-evaluates whether the bound buttons are enabled. Edits go through DocsEditorDialog, whose
 * callback puts a modified copy of the selected document in its place. Changes only set dirty
 * flags on the prot or the document; nothing is saved here.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Infrastructure;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Infrastructure.Payloads;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace SollaVex.Prots.ViewModels
{
    public class EditorDocumentsViewModel : BindableBase, INavigationAware
    {
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Set to true after the editor dialog closes, whichever button closed it; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool _setDefaultFocus;

        public EditorDocumentsViewModel(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        #region Properties

        public bool SetDefaultFocus
        {
            get { return _setDefaultFocus; }
            set { SetProperty(ref _setDefaultFocus, value); }
        }

        private prot _selectedProt;

        public prot SelectedProt
        {
            get { return _selectedProt; }
            set { SetProperty(ref _selectedProt, value); }
        }

        private document _selectedDocument;

        public document SelectedDocument
        {
            get { return _selectedDocument; }
            set { SetProperty(ref _selectedDocument, value); }
        }

        /// <summary>
        /// Print place choices, loaded once per instance; a document's type_id is converted to and
        /// from these values with PrintPlacesHelper.Convert and ConvertBack.
        /// </summary>
        private IEnumerable<object> _printPlaces = (IEnumerable<object>)PrintPlacesHelper.Get();

        public IEnumerable<object> PrintPlaces
        {
            get { return _printPlaces; }
            set { SetProperty(ref _printPlaces, value); }
        }

        private bool _canReportEdit;

        public bool CanReportEdit
        {
            get { return _canReportEdit; }
            set { SetProperty(ref _canReportEdit, value); }
        }

        #endregion

        #region Commands

        private DelegateCommand _documentsAddCommand;
        public DelegateCommand DocumentsAddCommand =>
            _documentsAddCommand ?? (_documentsAddCommand = new DelegateCommand(ExecuteDocumentsAddCommand, CanExecuteDocumentsAddCommand)
                .ObservesProperty(() => CanReportEdit)
            );

        /// <summary>
        /// Adding needs only edit permission, not a selection.
        /// </summary>
        private bool CanExecuteDocumentsAddCommand() => CanReportEdit;

        /// <summary>
        /// Adds a new document to the collection and opens the editor dialog for it.
        /// </summary>
        private void ExecuteDocumentsAddCommand()
        {
            // A new document starts with noprint 1, type_id 1 and a localized placeholder title;
            // type 1 is also what the edit command uses when type_id is null.
            var document = new document
            {
                prot = _selectedProt,
                noprint = 1,
                type_id = 1
            };
            document.description = Language.Resources.string_prots_documents_notitle;
            // The document is added to the prot's list and selected before the dialog opens, so
            // the edit command works on it; it stays in the list whichever button closes the
            // dialog.
            _selectedProt.documents.Add(document);
            SelectedDocument = document;
            DocumentsEditCommand.Execute();
        }

        private DelegateCommand _documentsEditCommand;
        public DelegateCommand DocumentsEditCommand =>
            _documentsEditCommand ?? (_documentsEditCommand = new DelegateCommand(ExecuteDocumentsEditCommand, CanExecuteDocumentsEditCommand)
                .ObservesProperty(() => SelectedDocument)
                .ObservesProperty(() => CanReportEdit)
            );

        /// <summary>
        /// Builds a payload from the selected document and shows the dialog; on OK, the returned
        /// values go into a copy that replaces the original at the same index.
        /// </summary>
        private void ExecuteDocumentsEditCommand()
        {
            var parameters = new DialogParameters();
            // A null type_id is shown as print place 1.
            var docsEditorPayload = new DocsEditorPayload
            {
                Title = _selectedDocument.description,
                ShowTitle = true,
                Details = _selectedDocument.details,
                Attachment = _selectedDocument.link,
                ShowAttachment = true,
                PrintPlace = PrintPlacesHelper.Convert(_selectedDocument.type_id.GetValueOrDefault(1)),
                ShowPrintPlace = true,
                ShowButtonsPanel = true,
                Result = false
            };
            parameters.Add("docsEditorPayload", docsEditorPayload);
            parameters.Add("addingToProt", true);
            // The dialog receives the permission flag, so a document can be opened even when
            // editing is not allowed.
            parameters.Add("canEdit", CanReportEdit);
            _dialogService.ShowDialog("DocsEditorDialog", parameters, r => {
                if (r.Result == ButtonResult.OK)
                {
                    // On OK, focus is requested before the payload is read, so a missing payload
                    // still restores focus.
                    SetDefaultFocus = true;
                    try
                    {
                        var p = r.Parameters.GetValue<DocsEditorPayload>("docsEditorPayload");
                        if (p == null)
                            return;
                        // A new instance is filled by CopyProperties and then overwritten with the
                        // dialog values, so the list receives a different object at the old
                        // position rather than a change to the existing one.
                        var document = new document();
                        Business.Helpers.ObjectHelper.CopyProperties(_selectedDocument, document);
                        document.description = p.Title;
                        document.details = p.Details;
                        document.link = p.Attachment;
                        document.type_id = PrintPlacesHelper.ConvertBack(p.PrintPlace);
                        document.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
                        // The index is read before the swap, so the replacement keeps the
                        // document's place in the list.
                        int index = _selectedProt.documents.IndexOf(_selectedDocument);
                        _selectedProt.documents[index] = document;
                        // The field is set and the event is raised by hand, so the selection
                        // follows the replacing object.
                        _selectedDocument = document;
                        RaisePropertyChanged(nameof(SelectedDocument));
                    }
                    catch (Exception ex)
                    {
                        // Failures while applying the result are logged and not rethrown.
                        Logger.Error(ex);
                    }
                }
                else
                {
                    SetDefaultFocus = true;
                }
            });
        }

        /// <summary>
        /// Enabled whenever a document is selected, whatever CanReportEdit says; the dialog
        /// receives that flag as canEdit instead.
        /// </summary>
        private bool CanExecuteDocumentsEditCommand() => _selectedDocument != null;

        private DelegateCommand _documentsRemoveCommand;
        public DelegateCommand DocumentsRemoveCommand =>
            _documentsRemoveCommand ?? (_documentsRemoveCommand = new DelegateCommand(ExecuteDocumentsRemoveCommand, CanExecuteDocumentsRemoveCommand)
            .ObservesProperty(() => SelectedDocument)
            .ObservesProperty(() => CanReportEdit)
        );

        private void ExecuteDocumentsRemoveCommand()
        {
            // The RemoveCommand extension works on the prot's document list, and its return value,
            // cast to document, becomes the new selection.
            _selectedDocument = (document)_selectedDocument.RemoveCommand(_selectedProt?.documents);
            // The prot is marked modified, not the document, because the list itself changed.
            _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
            // Raising SelectedDocument makes the observing commands re-check CanExecute for the
            // new selection.
            RaisePropertyChanged(nameof(SelectedDocument));
        }

        private bool CanExecuteDocumentsRemoveCommand() => _selectedDocument != null && CanReportEdit;

        private DelegateCommand _documentsDownCommand;
        public DelegateCommand DocumentsDownCommand =>
            _documentsDownCommand ?? (_documentsDownCommand = new DelegateCommand(ExecuteDocumentsDownCommand, CanExecuteDocumentsDownCommand)
            .ObservesProperty(() => SelectedDocument)
            .ObservesProperty(() => CanReportEdit)
        );

        /// <summary>
        /// Moving down needs CanExecuteMoveDownCommand to allow the move within the prot's list,
        /// and it also needs edit permission.
        /// </summary>
        private bool CanExecuteDocumentsDownCommand() => _selectedDocument.CanExecuteMoveDownCommand(_selectedProt?.documents) && CanReportEdit;

        private void ExecuteDocumentsDownCommand()
        {
            _selectedDocument.MoveDownCommand(_selectedProt?.documents);
            _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
            RaisePropertyChanged(nameof(SelectedDocument));
        }

        private DelegateCommand _documentsUpCommand;
        public DelegateCommand DocumentsUpCommand =>
            _documentsUpCommand ?? (_documentsUpCommand = new DelegateCommand(ExecuteDocumentsUpCommand, CanExecuteDocumentsUpCommand)
            .ObservesProperty(() => SelectedDocument)
            .ObservesProperty(() => CanReportEdit)
        );

        private bool CanExecuteDocumentsUpCommand() => _selectedDocument.CanExecuteMoveUpCommand(_selectedProt?.documents) && CanReportEdit;

        private void ExecuteDocumentsUpCommand()
        {
            _selectedDocument.MoveUpCommand(_selectedProt?.documents);
            _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
            RaisePropertyChanged(nameof(SelectedDocument));
        }

        #endregion

        #region INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            try
            {
                // The fields are written directly and the notifications are raised together
                // afterwards; the first document becomes the selection, or null when the list is
                // missing or empty.
                _selectedProt = navigationContext.Parameters.GetValue<prot>("prot");
                _canReportEdit = navigationContext.Parameters.GetValue<bool>("canReportEdit");
                _selectedDocument = _selectedProt?.documents?.FirstOrDefault();
                RaisePropertyChanged(nameof(SelectedProt));
                RaisePropertyChanged(nameof(SelectedDocument));
                RaisePropertyChanged(nameof(CanReportEdit));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            // Placed after the try block, so any override cursor is cleared even when reading the
            // parameters failed.
            Mouse.OverrideCursor = null;
        }

        #endregion
    }
}
