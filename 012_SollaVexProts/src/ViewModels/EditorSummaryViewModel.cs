/*
 * Drives the summary page of the editor for one protocol record (`prot`). `OnNavigatedTo` receives
 * the record and an edit permission as navigation parameters. It stores them in fields and raises
 * change notifications, so the bindings and every command's `CanExecute` re-read them. The
 * commands edit the record's next-date and user lists, the decision text and the notes. Every
 * command is gated by `CanReportEdit`, and the list commands are also gated by the current
 * selection. Picking a user, a decision or notes text goes through Prism dialogs whose callbacks
 * write the result back into the record. Generated measurement remarks are merged into the RTF
 * notes with the Telerik text and RTF format providers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Language;
using SollaVex.Prots.Helpers;
using Telerik.Windows.Documents.FormatProviders.Rtf;
using Telerik.Windows.Documents.FormatProviders.Txt;
using Telerik.Windows.Documents.Model;

namespace SollaVex.Prots.ViewModels
{
    public class EditorSummaryViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Returning false makes the region drop this view model when it is navigated away from, so
        /// no selection or state carries over to a later visit.
        /// </summary>
        public bool KeepAlive => false;

        private readonly IDialogService _dialogService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ProtonConnection _protonConnection;
        /// <summary>
        /// The backing fields below are assigned directly in `OnNavigatedTo` and in the remove
        /// commands, which then raise the matching property change by hand because `SetProperty` is
        /// bypassed.
        /// </summary>
        private prot _selectedProt;
        private p_nextdates _selectedNextDate;
        private p_users _selectedUser;
        private bool _canReportEdit;

        public string Title = Resources.string_prots_summary_title;

        public EditorSummaryViewModel(IDialogService dialogService, IEventAggregator eventAggregator,
            AppSettings appSettings)
        {
            _dialogService = dialogService;
            _eventAggregator = eventAggregator;
            // Picks the active connection from the saved connection list; missing settings pass
            // null along. Only the add-selected-users command opens a context on it.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
        }

        public prot SelectedProt
        {
            get => _selectedProt;
            set => SetProperty(ref _selectedProt, value);
        }

        public p_nextdates SelectedNextDate
        {
            get => _selectedNextDate;
            set => SetProperty(ref _selectedNextDate, value);
        }

        public p_users SelectedUser
        {
            get => _selectedUser;
            set => SetProperty(ref _selectedUser, value);
        }

        public bool CanReportEdit
        {
            get => _canReportEdit;
            set => SetProperty(ref _canReportEdit, value);
        }

        /// <summary>
        /// Builds a new list on every read, so the change notification raised in `OnNavigatedTo` is
        /// enough to refresh it. The six fixed resource titles always come first, in this order.
        /// They are followed by the descriptions of structure nodes under the root.
        /// </summary>
        public List<string> NextDatesDescriptions
        {
            get
            {
                var result = new List<string>();

                result.Add(TextHelper.RemoveSymbolFromTitle(Resources.string_prots_struct_ritns));
                result.Add(TextHelper.RemoveSymbolFromTitle(Resources.string_prots_struct_ritnc));
                result.Add(TextHelper.RemoveSymbolFromTitle(Resources.string_prots_struct_swz));
                result.Add(TextHelper.RemoveSymbolFromTitle(Resources.string_prots_struct_rcd));
                result.Add(TextHelper.RemoveSymbolFromTitle(Resources.string_prots_struct_osw));
                result.Add(TextHelper.RemoveSymbolFromTitle(Resources.string_prots_struct_kable));

                // The root is the structure entry with type 1000. With no such entry, or no record
                // loaded, the list holds only the six fixed titles.
                var root = _selectedProt?.prot_struct.Where(ee => ee.type == 1000).FirstOrDefault();
                if (root != null)
                {   var no_entries = root?.Flatten().Where(e => e.type > 0 && e.type < 1000);
                    if (no_entries != null)
                        foreach (var entry in no_entries)
                        {
                            result.Add(entry.description);
                        }
                }

                return result;
            }
        }

        #region NextDates COMMAND

        private DelegateCommand _nextDateAddCommand;
        /// <summary>
        /// Created lazily on first binding. `ObservesProperty` re-queries `CanExecute` whenever
        /// `CanReportEdit` raises a change, including the manual raise in `OnNavigatedTo`.
        /// </summary>
        public DelegateCommand NextDateAddCommand =>
            _nextDateAddCommand ?? (_nextDateAddCommand = new DelegateCommand(ExecuteNextDateAddCommand,
                    CanExecuteNextDateAddCommand)
                .ObservesProperty(() => CanReportEdit));

        private bool CanExecuteNextDateAddCommand()
        {
            return CanReportEdit;
        }

        private void ExecuteNextDateAddCommand()
        {
            // The new entry is assigned through the property setter so that it becomes the
            // selection and the remove, up and down commands re-evaluate.
            SelectedNextDate = _selectedProt.AddNextDate(60);
        }

        private DelegateCommand _nextDateRemoveCommand;
        public DelegateCommand NextDateRemoveCommand =>
        _nextDateRemoveCommand ?? (_nextDateRemoveCommand = new DelegateCommand(ExecuteNextDateRemoveCommand,
                CanExecuteNextDateRemoveCommand)
            .ObservesProperty(() => SelectedNextDate)
            .ObservesProperty(() => CanReportEdit));

        private void ExecuteNextDateRemoveCommand()
        {
            if (_selectedNextDate == null)
                return;
            try
            {
                // The position is taken before removal so a neighbouring entry can be selected
                // afterwards. It is -1 when there is no record or list.
                int index = _selectedProt?.p_nextdates?.IndexOf(_selectedNextDate) ?? -1;
                _selectedProt.p_nextdates.Remove(_selectedNextDate);
                // The helper turns the remaining count and the old position into the index to
                // select next; a negative result means nothing remains to select.
                index = CollectionHelper.GetSelectedIndexAfterRemove(_selectedProt?.p_nextdates?.Count, index);
                if (index >= 0)
                    _selectedNextDate = _selectedProt.p_nextdates[index];
                else
                    _selectedNextDate = null;
                // Raising the property by hand both refreshes the view and makes the observing
                // commands re-check `CanExecute` for the new selection.
                RaisePropertyChanged(nameof(SelectedNextDate));
            }
            catch (Exception e)
            {
            }
        }

        private bool CanExecuteNextDateRemoveCommand()
        {
            return _selectedNextDate != null && CanReportEdit;
        }

        private DelegateCommand _nextDateUpCommand;
        public DelegateCommand NextDateUpCommand =>
        _nextDateUpCommand ?? (_nextDateUpCommand = new DelegateCommand(ExecuteNextDateUpCommand,
                CanExecuteNextDateUpCommand)
            .ObservesProperty(() => SelectedNextDate)
            .ObservesProperty(() => CanReportEdit));

        private void ExecuteNextDateUpCommand()
        {
            // The extension method moves the selected entry within the record's list. The change
            // is raised afterwards so that the up and down commands re-check whether the entry has
            // reached either end.
            SelectedNextDate.MoveUpCommand(_selectedProt?.p_nextdates);
            RaisePropertyChanged(nameof(SelectedNextDate));
        }

        private bool CanExecuteNextDateUpCommand()
        {
            // The position check on the selected entry runs before the permission check.
            return SelectedNextDate.CanExecuteMoveUpCommand(_selectedProt?.p_nextdates) && CanReportEdit;
        }

        private DelegateCommand _nextDateDownCommand;
        public DelegateCommand NextDateDownCommand =>
        _nextDateDownCommand ?? (_nextDateDownCommand = new DelegateCommand(ExecuteNextDateDownCommand,
                CanExecuteNextDateDownCommand)
            .ObservesProperty(() => SelectedNextDate)
            .ObservesProperty(() => CanReportEdit));

        private void ExecuteNextDateDownCommand()
        {
            SelectedNextDate.MoveDownCommand(_selectedProt?.p_nextdates);
            RaisePropertyChanged(nameof(SelectedNextDate));
        }

        private bool CanExecuteNextDateDownCommand()
        {
            return SelectedNextDate.CanExecuteMoveDownCommand(_selectedProt?.p_nextdates) && CanReportEdit;
        }

        private DelegateCommand<string> _setNextDateCommand;
        public DelegateCommand<string> SetNextDateCommand =>
        _setNextDateCommand ?? (_setNextDateCommand = new DelegateCommand<string>(ExecuteSetNextDateCommand,
                CanExecuteSetNextDateCommand)
            .ObservesProperty(() => CanReportEdit));

        private bool CanExecuteSetNextDateCommand(string arg)
        {
            return CanReportEdit;
        }

        private void ExecuteSetNextDateCommand(string parameter)
        {
            try
            {
                // The command parameter is a month count given as text. For "12", the next date
                // becomes the record's print date plus twelve months. A parse failure, a missing
                // print date or a missing selection throws, and the catch leaves the date
                // unchanged.
                int months = Int32.Parse(parameter);
                var date = _selectedProt?.print_date.Value.AddMonths(months);
                SelectedNextDate.next_date = date;
                RaisePropertyChanged(nameof(SelectedNextDate));
            }
            catch (Exception e)
            {
            }
        }
        #endregion

        #region Users COMMAND

        private DelegateCommand _usersAddCommand;
        public DelegateCommand UsersAddCommand =>
            _usersAddCommand ?? (_usersAddCommand = new DelegateCommand(ExecuteUsersAddCommand,
                    CanExecuteUsersAddCommand)
                .ObservesProperty(() => CanReportEdit));

        private bool CanExecuteUsersAddCommand()
        {
            return CanReportEdit;
        }

        private void ExecuteUsersAddCommand()
        {
            var dialogParameters = new DialogParameters();
            // Tells the users dialog that it is being opened to add to a record.
            dialogParameters.Add("addingToProt", true);
            _dialogService.ShowDialog("UsersDialog", dialogParameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    // The chosen user is read only when the dialog closes with OK. The entry
                    // returned by `AddUser` becomes the new selection.
                    var user = r.Parameters.GetValue<user>("selectedItem");
                    SelectedUser = _selectedProt.AddUser(user);
                }
            });
        }

        private DelegateCommand _usersAddSelectedCommand;
        public DelegateCommand UsersAddSelectedCommand =>
            _usersAddSelectedCommand ?? (_usersAddSelectedCommand = new DelegateCommand(ExecuteUsersAddSelectedCommand,
                    CanExecuteUsersAddSelectedCommand)
                .ObservesProperty(() => CanReportEdit));

        private bool CanExecuteUsersAddSelectedCommand()
        {
            return CanReportEdit;
        }

        private void ExecuteUsersAddSelectedCommand()
        {
            // A context is opened only for this call and disposed right after. The record is
            // marked modified once the selected users have been added.
            using (ProtonContext context = _protonConnection.CreateProtonContext())
            {
                SelectedUser = context.AddSelectedUsers(_selectedProt);
                _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
            }
        }

        private DelegateCommand _usersRemoveCommand;
        public DelegateCommand UsersRemoveCommand =>
            _usersRemoveCommand ?? (_usersRemoveCommand = new DelegateCommand(ExecuteUsersRemoveCommand,
                    CanExecuteUsersRemoveCommand)
                .ObservesProperty(() => SelectedUser)
                .ObservesProperty(() => CanReportEdit));

        private bool CanExecuteUsersRemoveCommand()
        {
            return _selectedUser != null && CanReportEdit;
        }

        private void ExecuteUsersRemoveCommand()
        {
            if (_selectedUser == null)
                return;
            try
            {
                // Same selection-preserving removal as for next dates, applied to the record's
                // user list.
                int index = _selectedProt?.p_users?.IndexOf(_selectedUser) ?? -1;
                _selectedProt.p_users.Remove(_selectedUser);
                index = CollectionHelper.GetSelectedIndexAfterRemove(_selectedProt?.p_users?.Count, index);
                if (index >= 0)
                    _selectedUser = _selectedProt.p_users[index];
                else
                    _selectedUser = null;
                RaisePropertyChanged(nameof(SelectedUser));
            }
            catch (Exception e)
            {
            }
        }

        private DelegateCommand _usersUpCommand;
        public DelegateCommand UsersUpCommand =>
            _usersUpCommand ?? (_usersUpCommand = new DelegateCommand(ExecuteUsersUpCommand,
                    CanExecuteUsersUpCommand)
                .ObservesProperty(() => SelectedUser)
                .ObservesProperty(() => CanReportEdit));

        private void ExecuteUsersUpCommand()
        {
            // Moves the selected user within the list, then raises the selection so the up and
            // down commands re-evaluate.
            SelectedUser.MoveUpCommand(_selectedProt?.p_users);
            RaisePropertyChanged(nameof(SelectedUser));
        }

        private bool CanExecuteUsersUpCommand()
        {
            return SelectedUser.CanExecuteMoveUpCommand(_selectedProt?.p_users) && CanReportEdit;
        }

        private DelegateCommand _usersDownCommand;
        public DelegateCommand UsersDownCommand =>
            _usersDownCommand ?? (_usersDownCommand = new DelegateCommand(ExecuteUsersDownCommand,
                    CanExecuteUsersDownCommand)
                .ObservesProperty(() => SelectedUser)
                .ObservesProperty(() => CanReportEdit));

        private void ExecuteUsersDownCommand()
        {
            SelectedUser.MoveDownCommand(_selectedProt?.p_users);
            RaisePropertyChanged(nameof(SelectedUser));
        }

        private bool CanExecuteUsersDownCommand()
        {
            return SelectedUser.CanExecuteMoveDownCommand(_selectedProt?.p_users) && CanReportEdit;
        }

        #endregion

        #region Decisions COMMAND

        private DelegateCommand _decisionsDialogCommand;
        public DelegateCommand DecisionsDialogCommand =>
            _decisionsDialogCommand ?? (_decisionsDialogCommand = new DelegateCommand(ExecuteDecisionsDialogCommand,
                    CanExecuteDecisionsDialogCommand)
                .ObservesProperty(() => CanReportEdit));

        private bool CanExecuteDecisionsDialogCommand()
        {
            return CanReportEdit;
        }

        private void ExecuteDecisionsDialogCommand()
        {
            var dialogParameters = new DialogParameters();
            dialogParameters.Add("addingToProt", true);
            _dialogService.ShowDialog("DecisionsDialog", dialogParameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    var decision = r.Parameters.GetValue<decision>("selectedItem");
                    // A non-empty decision text gets the chosen description appended on a new
                    // line. For existing text "A" and a chosen "B", the result is "A\nB". Empty or
                    // missing text is replaced outright.
                    if (_selectedProt?.decision?.Length > 0)
                    {
                        _selectedProt.decision += '\n';
                        _selectedProt.decision += decision?.description;
                    }
                    else
                        _selectedProt.decision = decision?.description;
                    // The record instance itself is unchanged, so a change on `SelectedProt` is
                    // raised to refresh bindings to its decision text.
                    RaisePropertyChanged(nameof(SelectedProt));
                }
            });          
        }

        #endregion

        #region Notes COMMAND

        private DelegateCommand _notesDialogCommand;
        public DelegateCommand NotesDialogCommand =>
            _notesDialogCommand ?? (_notesDialogCommand = new DelegateCommand(ExecuteNotesDialogCommand,
                    CanExecuteNotesDialogCommand)
                .ObservesProperty(() => CanReportEdit));

        private bool CanExecuteNotesDialogCommand()
        {
            return CanReportEdit;
        }

        private void ExecuteNotesDialogCommand()
        {
            var dialogParameters = new DialogParameters();
            // Configures the editor to show only the details text and the button panel; the title,
            // attachment and print place are hidden. The current notes are passed in as the
            // starting details.
            var paragraph = new DocsEditorPayload
            {
                Title = string.Empty,
                ShowTitle = false,
                Details = _selectedProt.notes,
                Attachment = string.Empty,
                ShowAttachment = false,
                PrintPlace = Business.Helpers.PrintPlaceType.MiddlePage,
                ShowPrintPlace = false,
                ShowButtonsPanel = true,
                Result = false
            };
            dialogParameters.Add("docsEditorPayload", paragraph);
            dialogParameters.Add("addingToProt", true);
            // Passes the edit permission through, so the dialog receives the same flag that gates
            // this page's commands.
            dialogParameters.Add("canEdit", CanReportEdit);

            _dialogService.ShowDialog("DocsEditorDialog", dialogParameters, r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    try
                    {
                        // The edited payload is read back only on OK. A missing payload leaves the
                        // notes and dirty flag untouched, and any failure is logged rather than
                        // rethrown.
                        var docsEditorPayload = r.Parameters.GetValue<DocsEditorPayload>("docsEditorPayload");
                        if (docsEditorPayload == null)
                            return;

                        _selectedProt.notes = docsEditorPayload.Details;
                        _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            });
        }

        private DelegateCommand _notesGenerteCommand;
        public DelegateCommand NotesGenerteCommand =>
            _notesGenerteCommand ?? (_notesGenerteCommand = new DelegateCommand(ExecuteNotesGenerteCommand,
                    CanExecuteNotesGenerteCommand)
                .ObservesProperty(() => CanReportEdit));

        private bool CanExecuteNotesGenerteCommand()
        {
            return CanReportEdit;
        }

        private void ExecuteNotesGenerteCommand()
        {
            List<string> messages = new List<string>();
            // A value whose result equals one of these resource texts is reported even when its
            // description is empty.
            List<string> forbidden = new List<string> { Resources.string_common_no, Resources.string_common_result_negative };

            // `Single` requires exactly one root of type 1000; zero or several such roots throw.
            var root = _selectedProt?.prot_struct.Where(e => e.type == 1000).Single();
            foreach (var node in root.Flatten())
            {
                // The node's full path is written once, as a header line before the first value
                // reported for that node. Nodes with no reportable values add nothing.
                var master = true;
                foreach (var mvalue in node.m_values)
                    if (!string.IsNullOrEmpty(mvalue.description) || forbidden.Contains(mvalue.result))
                    {
                        if (master)
                            messages.Add(node.GetFullPath(null));
                        master = false;
                        // Given lp_txt "3", symbol "X1" and circuit "L1", the line starts " - 3.
                        // X1 L1, " and goes on with the lower-cased result header, a colon, the
                        // result and the description.
                        var message = string.Format(" - {0}. {1} {2}, {3}: {4} {5}",
                            mvalue.lp_txt, mvalue.symbol, mvalue.circuit, 
                            Resources.string_prots_common_result_header?.ToLower(), mvalue.result, mvalue.description);
                        messages.Add(message);
                    }
            }

            if (messages.Count > 0)
            {
                // The fixed heading is inserted at the top only when at least one remark exists.
                // The lines are then joined with the platform newline.
                messages.Insert(0, "Uwagi do pomiarów:");
                string content = string.Join(Environment.NewLine, messages);
                // Merges the plain-text remarks after the existing RTF notes, then raises
                // `SelectedProt` so bindings to the notes refresh.
                _selectedProt.notes = this.MergeTxt2Rtf(_selectedProt.notes, content);
                RaisePropertyChanged(nameof(SelectedProt));
            }
            else
            {
                // With no remarks, the user is informed by a message box and the notes stay as
                // they were.
                System.Windows.MessageBox.Show(
                    "Nie ma żadnych uwag do pomiarów", GlobalHelper.GetApplicationName(false),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }
        }

        #endregion

        #region NavigationAware

        /// <summary>
        /// Returning true lets the region reuse an existing instance of this view for any
        /// navigation request.
        /// </summary>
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
                // The record and the edit flag come from the navigation parameters under the keys
                // "prot" and "canReportEdit". The first next date and the first user are
                // preselected, and each selection is null when its list is empty.
                _selectedProt = navigationContext.Parameters.GetValue<prot>("prot");
                _canReportEdit = navigationContext.Parameters.GetValue<bool>("canReportEdit");
                _selectedNextDate = _selectedProt?.p_nextdates?.FirstOrDefault();
                _selectedUser = _selectedProt?.p_users?.FirstOrDefault();

                // Notifications are raised only after all fields are set, so the observing
                // commands evaluate `CanExecute` against a consistent state.
                RaisePropertyChanged(nameof(SelectedProt));
                RaisePropertyChanged(nameof(SelectedNextDate));
                RaisePropertyChanged(nameof(SelectedUser));
                RaisePropertyChanged(nameof(CanReportEdit));
                RaisePropertyChanged(nameof(NextDatesDescriptions));
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

            // Runs after the try block, so any application-wide cursor override is cleared whether
            // loading succeeded or not.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Returns RTF that holds the existing notes followed by the plain text. It starts from the
        /// original RTF, so an empty `txtText` or any exception during import or export gives back
        /// `rtfText` unchanged.
        /// </summary>
        private string MergeTxt2Rtf(string rtfText, string txtText)
        {
            string rtfToFill = rtfText;

            if (string.IsNullOrEmpty(txtText))
                return rtfText;

            try
            {
                var rtfFormatProvider = new RtfFormatProvider();
                var txtFormatProvider = new TxtFormatProvider();

                RadDocument rtfForImport = new RadDocument();
                RadDocument txtForImport = new RadDocument();
                RadDocument newDocument = new RadDocument();

                // With no existing RTF, the plain text is imported alone and exported as a fresh
                // RTF document.
                if (string.IsNullOrEmpty(rtfText))
                {
                    rtfForImport = txtFormatProvider.Import(txtText);
                }
                else
                {
                    rtfForImport = rtfFormatProvider.Import(rtfText);
                    txtForImport = txtFormatProvider.Import(txtText);
                    // `ToList` takes a snapshot first because sections are removed from the source
                    // collection inside the loop. Each removed section is deep-copied and appended
                    // after the existing RTF sections, in its original order.
                    foreach (Section section in txtForImport.Sections.Cast<Section>().ToList())
                    {
                        Section cloned = section.CreateDeepCopy() as Section;
                        txtForImport.Sections.Remove(section);
                        rtfForImport.Sections.Add(cloned);
                    }
                }

                // The combined document is exported back to an RTF string, and that string
                // replaces the original only if every step succeeded.
                rtfToFill = rtfFormatProvider.Export(rtfForImport);

            }
            catch (Exception ex)
            {
            }

            return rtfToFill;
        }

        #endregion
    }

}
