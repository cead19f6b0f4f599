/*
 * Shows a list of note templates loaded from the database and lets a user with edit rights add,
 * edit, delete and reorder them, then writes the whole list back in one unit of work. Opening
 * reads the "addingToProt" flag and the user's edit right, then starts an asynchronous load.
 * Editing navigates a separate editor view into a region, and that editor answers through
 * DocsEditorEvent, which copies its fields into the selected note and ends edit mode. Add, edit,
 * delete and reorder set IsDirty, which decides whether saving touches the database and whether
 * closing asks first. A successful save closes the dialog, returning the selected note when
 * "addingToProt" is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Language;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System.Windows.Input;

namespace SollaVex.Dialogs.ViewModels
{
    public class TemplatesDialogViewModel : BindableBase, IDialogAware
    {
        private IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Resolved once in the constructor; GetDataAsync and SaveDataAsync each build a fresh
        /// context from it.
        /// </summary>
        private Business.Core.ProtonConnection _protonConnection;       // Have to create new instance of this in each dialog because of threading contexts.

        /// <summary>
        /// Set by add, edit, delete and reorder; cleared only after SaveDataAsync commits, so it
        /// gates both the database write and the close prompt.
        /// </summary>
        private bool _isDirty;
        private bool _isBusy;
        private ObservableCollection<note> _notes;
        /// <summary>
        /// Taken from the dialog parameters; when true, a double-click saves and closes with the
        /// selected note instead of opening the editor.
        /// </summary>
        private bool _addingToProt;
        private note _selectedNote;
        /// <summary>
        /// True from EditNoteCommand until the editor replies; while true ShowToolsBar is false.
        /// </summary>
        private bool _selectedNoteIsEdited;
        /// <summary>
        /// Filled from the current principal's TemplatesEdit right; every editing command's
        /// CanExecute depends on it.
        /// </summary>
        private bool _canEdit;

        public string Title
        {
            get { return $"{Resources.string_templates_title} - {GlobalHelper.GetApplicationName(false)}"; }
        }

        private string _busyText = Resources.string_common_busy;

        public TemplatesDialogViewModel(AppSettings appSettings, IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            // If appSettings or its Settings is null, null is passed on as the connection list.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            // Paired with the Unsubscribe in OnDialogClosed so a closed dialog stops reacting to
            // editor replies.
            _eventAggregator.GetEvent<DocsEditorEvent>().Subscribe(OnDocsEditorEvent);
        }

        /// <summary>
        /// Handles the editor's reply: only a true Result copies title, print place and details
        /// into the selected note, but both outcomes leave edit mode through SaveNoteCommand. The
        /// note was already flagged Modified and IsDirty set when editing began, so a cancelled
        /// edit still counts as a change.
        /// </summary>
        private void OnDocsEditorEvent(DocsEditorPayload result)
        {
            if (result == null)
            {
                return;
            }

            if (result.Result)
            {
                _selectedNote.firstline = result.Title;
                // Stores the print place enum as its integer value; ExecuteEditNoteCommand turns
                // it back with PrintPlacesHelper.Convert.
                _selectedNote.kind_id = (int)result.PrintPlace;
                _selectedNote.description = result.Details;
            }

            // Just update datagrid.
            SaveNoteCommand.Execute();
        }

        #region Fields & properties

        public bool IsDirty
        {
            get { return _isDirty; }
            set { SetProperty(ref _isDirty, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }

        public string BusyText
        {
            get { return _busyText; }
            set { SetProperty(ref _busyText, value); }
        }

        public ObservableCollection<note> Notes
        {
            get { return _notes; }
            set { SetProperty(ref _notes, value); }
        }

        public bool AddingToProt
        {
            get { return _addingToProt; }
            set { SetProperty(ref _addingToProt, value); }
        }

        /// <summary>
        /// Computed with no backing field, so code that changes SelectedNoteIsEdited or
        /// AddingToProt through their fields raises "ShowToolsBar" by hand. Example: editing true
        /// and adding false gives false, hiding the bar.
        /// </summary>
        public bool ShowToolsBar
        {
            get { return SelectedNoteIsEdited == false && AddingToProt == false; }
        }

        public note SelectedNote
        {
            get { return _selectedNote; }
            set { SetProperty(ref _selectedNote, value); }
        }

        public bool SelectedNoteIsEdited
        {
            get { return _selectedNoteIsEdited; }
            set { SetProperty(ref _selectedNoteIsEdited, value); }
        }

        public bool CanEdit
        {
            get { return _canEdit; }
            set { SetProperty(ref _canEdit, value); }
        }

        #endregion

        #region RequestClose & individual commands

        public event Action<IDialogResult> RequestClose;

        /// <summary>
        /// Returns true when nothing is dirty. With changes: No discards them and closes, Cancel
        /// keeps the dialog open, and Yes starts a save and returns false.
        /// </summary>
        public bool CanCloseDialog()
        {
            bool canClose = true;

            if (IsDirty)
            {
                canClose = false;

                MessageBoxResult mbResult = MessageBox.Show(Resources.string_common_msg_canclose, GlobalHelper.GetApplicationName(false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);

                if (mbResult == MessageBoxResult.Yes)
                {
                    // Not awaited; the dialog stays open for now, and ExecuteSaveAsyncCommand
                    // raises RequestClose itself once the save succeeds. If the save fails, the
                    // error is shown and the dialog stays open.
                    SaveAsyncCommand.ExecuteAsync();
                    canClose = false;
                }
                else if (mbResult == MessageBoxResult.No)
                {
                    canClose = true;
                }
            }

            return canClose;
        }

        public void OnDialogClosed()
        {
            _eventAggregator.GetEvent<DocsEditorEvent>().Unsubscribe(OnDocsEditorEvent);

            // Clear all references
            _protonConnection = null;
            _selectedNote = null;
            // _notes is still null if the load never completed, hence the null check.
            _notes?.Clear();
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            _addingToProt = parameters.GetValue<bool>("addingToProt");

            // Has UI update access?
            _canEdit = (Thread.CurrentPrincipal as CustomPrincipal)?.CanDoIt(AccessActionType.TemplatesEdit) ?? false;

            // The backing fields were set directly above, so bound views and command guards learn
            // of the change only through these calls.
            RaisePropertyChanged("ShowToolsBar");
            RaisePropertyChanged("CanEdit");

            // We need to config _notes and _selectedNote first.
            LoadAsyncCommand.ExecuteAsync();
        }
        #endregion

        #region EditNoteCommand

        private DelegateCommand _editNoteCommand;

        /// <summary>
        /// Gets the EditNoteCommand.
        /// </summary>
        public DelegateCommand EditNoteCommand
        {
            // ObservesProperty re-queries CanExecute only when SelectedNote or CanEdit raise a
            // change, which is why code that writes _selectedNote directly raises "SelectedNote"
            // itself.
            get { return _editNoteCommand ?? (_editNoteCommand = new DelegateCommand(ExecuteEditNoteCommand, CanExecuteEditNoteCommand).ObservesProperty(() => SelectedNote).ObservesProperty(() => CanEdit)); }
        }

        private bool CanExecuteEditNoteCommand()
        {
            return _selectedNote != null && CanEdit;
        }

        /// <summary>
        /// Marks the note Modified and the dialog dirty before the editor opens, sets a wait
        /// cursor, and sends the note's fields as a payload by navigating "DocsEditor" into
        /// "EditorRegion". The answer comes back through OnDocsEditorEvent.
        /// </summary>
        private void ExecuteEditNoteCommand()
        {
            _selectedNoteIsEdited = true;
            _selectedNote.DirtyFlag = DirtyFlagType.Modified;
            IsDirty = true;

            RaisePropertyChanged("SelectedNoteIsEdited");
            RaisePropertyChanged("ShowToolsBar");

            Mouse.OverrideCursor = Cursors.Wait;

            DocsEditorPayload docsEditorPayload = new DocsEditorPayload
            {
                Title = _selectedNote.firstline,
                ShowTitle = true,
                ShowButtonsPanel = false,
                Details = _selectedNote.description,
                Attachment = String.Empty,
                ShowAttachment = true,
                PrintPlace = PrintPlacesHelper.Convert(_selectedNote.kind_id ?? 1),
                ShowPrintPlace = true,
                Result = false
            };

            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("docsEditorPayload", docsEditorPayload);
            parameters.Add("addingToProt", AddingToProt);

            _regionManager.RequestNavigate("EditorRegion", "DocsEditor", parameters);
        }
        #endregion

        #region DblClickCommand
        private DelegateCommand dblClickCommand;

        /// <summary>
        /// Gets the DblClickCommand.
        /// </summary>
        public DelegateCommand DblClickCommand
        {
            get { return dblClickCommand ?? (dblClickCommand = new DelegateCommand(ExecuteDblClickCommand, CanExecuteDblClickCommand).ObservesProperty(() => CanEdit)); }
        }

        private bool CanExecuteDblClickCommand()
        {
            return CanEdit;
        }

        /// <summary>
        /// In selecting mode a double-click saves and closes, returning the selected note;
        /// otherwise it opens that note in the editor. Both paths need CanEdit.
        /// </summary>
        private void ExecuteDblClickCommand()
        {
            if (AddingToProt)
            {
                // Use Fire&Forget
                SaveAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync();
            }
            else
            {
                EditNoteCommand.Execute();
            }
        }

        #endregion

        #region DeleteNoteCommand

        private DelegateCommand _deleteNoteCommand;

        /// <summary>
        /// Gets the DeleteNoteCommand.
        /// </summary>
        public DelegateCommand DeleteNoteCommand
        {
            get { return _deleteNoteCommand ?? (_deleteNoteCommand = new DelegateCommand(ExecuteDeleteNoteCommand, CanExecuteDeleteNoteCommand).ObservesProperty(() => SelectedNote).ObservesProperty(() => CanEdit)); }
        }

        private bool CanExecuteDeleteNoteCommand()
        {
            return _selectedNote != null && CanEdit;
        }

        /// <summary>
        /// Removes the note only from the in-memory collection; nothing reaches the database until
        /// SaveDataAsync sends the remaining collection. CanExecute keeps a null selection from
        /// getting here, and exceptions are logged without being shown.
        /// </summary>
        private void ExecuteDeleteNoteCommand()
        {
            try
            {
                IsDirty = true;

                Notes.Remove(_selectedNote);
                RaisePropertyChanged("Notes");
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        #endregion

        #region SaveNoteCommand

        private DelegateCommand _saveNoteCommand;

        /// <summary>
        /// Gets the SaveNoteCommand.
        /// </summary>
        public DelegateCommand SaveNoteCommand
        {
            get { return _saveNoteCommand ?? (_saveNoteCommand = new DelegateCommand(ExecuteSaveNoteCommand, CanExecuteSaveNoteCommand).ObservesProperty(() => CanEdit)); }
        }

        private bool CanExecuteSaveNoteCommand()
        {
            return CanEdit;
        }

        /// <summary>
        /// Writes nothing to the database: it only ends edit mode and re-raises Notes and
        /// ShowToolsBar so the grid shows the edited fields. OnDocsEditorEvent calls it after every
        /// editor reply, and it does nothing if no edit is open.
        /// </summary>
        private void ExecuteSaveNoteCommand()
        {
            if (_selectedNoteIsEdited)
            {
                _selectedNoteIsEdited = false;

                RaisePropertyChanged("SelectedNoteIsEdited");
                RaisePropertyChanged("_selectedNoteIsEdited");
                RaisePropertyChanged("Notes");
                RaisePropertyChanged("ShowToolsBar");
            }
        }
        #endregion

        #region AddNoteCommand

        private DelegateCommand _addNoteCommand;

        /// <summary>
        /// Gets the AddNoteCommand.
        /// </summary>
        public DelegateCommand AddNoteCommand
        {
            get { return _addNoteCommand ?? (_addNoteCommand = new DelegateCommand(ExecuteAddNoteCommand, CanExecuteAddNoteCommand).ObservesProperty(() => CanEdit)); }
        }

        private bool CanExecuteAddNoteCommand()
        {
            return CanEdit;
        }

        /// <summary>
        /// Returns without effect before the load has filled _notes. The new note gets the Added
        /// flag and the default name, is appended and selected, and opens in the editor at once.
        /// </summary>
        private void ExecuteAddNoteCommand()
        {
            if (_notes == null)
            {
                return;
            }

            note n = new note();

            n.DirtyFlag = DirtyFlagType.Added;
            IsDirty = true;
            
            n.firstline = Resources.string_common_noname;

            Notes.Add(n);
            // Assigned through the field so EditNoteCommand sees the new note straight away; the
            // change is raised just below.
            _selectedNote = n;

            RaisePropertyChanged("Notes");
            RaisePropertyChanged("SelectedNote");

            EditNoteCommand.Execute();
        }
        #endregion

        #region UpCommand

        private DelegateCommand _upCommand;

        /// <summary>
        /// Gets the UpCommand.
        /// </summary>
        public DelegateCommand UpCommand
        {
            get { return _upCommand ?? (_upCommand = new DelegateCommand(ExecuteUpCommand, CanExecuteUpCommand).ObservesProperty(() => SelectedNote).ObservesProperty(() => CanEdit)); }
        }

        /// <summary>
        /// CollectionHelper moves the selection one step up, and SetSort then renumbers the whole
        /// list to match.
        /// </summary>
        private void ExecuteUpCommand()
        {
            CollectionHelper.MoveUpCommand(SelectedNote, _notes);
            RaisePropertyChanged("SelectedNote");

            SetSort();
        }

        private bool CanExecuteUpCommand()
        {
            return CollectionHelper.CanExecuteMoveUpCommand(SelectedNote, _notes) && CanEdit;
        }
        #endregion

        #region DownCommand

        private DelegateCommand _downCommand;

        /// <summary>
        /// Gets the DownCommand.
        /// </summary>
        public DelegateCommand DownCommand
        {
            get { return _downCommand ?? (_downCommand = new DelegateCommand(ExecuteDownCommand, CanExecuteDownCommand).ObservesProperty(() => SelectedNote).ObservesProperty(() => CanEdit)); }
        }

        /// <summary>
        /// Mirrors ExecuteUpCommand in the other direction, followed by the same full renumbering.
        /// </summary>
        private void ExecuteDownCommand()
        {
            CollectionHelper.MoveDownCommand(SelectedNote, _notes);
            RaisePropertyChanged("SelectedNote");

            SetSort();
        }

        private bool CanExecuteDownCommand()
        {
            return CollectionHelper.CanExecuteMoveDownCommand(SelectedNote, _notes) && CanEdit;
        }
        #endregion

        #region CancelCommand
        private DelegateCommand _cancelCommand;

        /// <summary>
        /// Gets the CancelCommand.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand)); }
        }

        /// <summary>
        /// Closes with Cancel and saves nothing.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            IDialogResult result = new DialogResult(ButtonResult.Cancel);
            RequestClose(result);
        }

        #endregion

        #region LoadAsyncCommand
        private AsyncCommand _loadAsyncCommand;
        public AsyncCommand LoadAsyncCommand
        {
            get { return _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand)); }
        }

        /// <summary>
        /// GetDataAsync writes _notes and _selectedNote through their fields, so Notes and
        /// SelectedNote are raised after it. If the load fails, _notes stays null and the error has
        /// already been shown.
        /// </summary>
        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;

            await GetDataAsync();

            IsBusy = false;

            RaisePropertyChanged("Notes");
            RaisePropertyChanged("SelectedNote");
        }

        #endregion

        #region OkAsyncCommand

        private AsyncCommand _saveAsyncCommand;

        /// <summary>
        /// Gets the SaveAsyncCommand.
        /// </summary>
        public AsyncCommand SaveAsyncCommand
        {
            get { return _saveAsyncCommand ?? (_saveAsyncCommand = new AsyncCommand(ExecuteSaveAsyncCommand)); }
        }

        /// <summary>
        /// With no changes it closes with OK at once and never touches the database. With changes
        /// it saves first and shows a saved message; a failed save keeps the dialog open.
        /// </summary>
        private async Task ExecuteSaveAsyncCommand()
        {
            bool isSaved = true;

            if (IsDirty)
            {
                BusyText = Resources.string_common_busy_saving;
                IsBusy = true;

                var wasDirty = _isDirty;

                isSaved = await SaveDataAsync();

                IsBusy = false;

                if (isSaved)
                {
                    if (wasDirty)
                    {
                        EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);
                    }
                }
            }

            if (isSaved)
            {
                IDialogResult result = new DialogResult(ButtonResult.OK);

                if (_addingToProt)
                {
                    // The caller reads the chosen note from "selectedItem", and only in selecting
                    // mode.
                    result.Parameters.Add("selectedItem", _selectedNote);
                }

                RequestClose(result);
            }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Opens a new UnitOfWork for this one read and disposes it afterwards. The list arrives
        /// already sorted and its first note is selected, or null when the table is empty. Errors
        /// are logged and shown and false is returned, a result the load command ignores.
        /// </summary>
        private async Task<bool> GetDataAsync()
        {
            bool result = false;

            try
            {
                using (UnitOfWork context = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
                {
                    var notes = await context.Notes.GetSortedAsync();

                    _notes = new ObservableCollection<note>(notes);
                    _selectedNote = _notes.FirstOrDefault();                    
                    
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }

            return result;
        }

        /// <summary>
        /// Passes the whole collection to UpdateNotesRange and commits with Complete. IsDirty is
        /// cleared only after the commit succeeds, so a failure keeps the close prompt and the save
        /// path active.
        /// </summary>
        private async Task<bool> SaveDataAsync()
        {
            bool result = false;

            try
            {
                using (UnitOfWork context = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
                {
                    context.Notes.UpdateNotesRange(_notes);

                    await context.Complete();

                    IsDirty = false;

                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }

            return result;
        }

        /// <summary>
        /// Sets each note's sort to its position and flags it Modified so the save writes the new
        /// order. Example: [A, B, C] after moving C up becomes [A, C, B] with sorts 0, 1, 2, and
        /// all three are rewritten.
        /// </summary>
        private void SetSort()
        {
            // If _notes is null, the lifted comparison is false and the loop does not run, but
            // IsDirty is still set below.
            for (int i = 0; i < _notes?.Count; i++)
            {
                _notes[i].sort = i;
                _notes[i].DirtyFlag = DirtyFlagType.Modified;
            }

            IsDirty = true;
        }
        #endregion
    }
}
