/*
 * Lets the user add, edit and delete stored type records, then save every change in one database
 * transaction. Each row carries a DirtyFlag. Adding a row marks it Added, and the grid's edit
 * callback marks a row Modified. Deleting a row only removes it from the list. SaveDataAsync
 * compares the list with the table: it deletes rows that are no longer listed, updates rows
 * flagged Modified and inserts rows flagged Added, then commits and clears the flags. Loading
 * starts when the dialog opens, and a successful save closes it with the selected type.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using RefactorThis.GraphDiff;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Dialogs.ViewModels
{
    public class ProtTypesDialogViewModel : BindableBase, IDialogAware
    {
        #region Properties
        /// <summary>
        /// Resolved once in the constructor; load and save each create their own context on this
        /// connection.
        /// </summary>
        private ProtonConnection _protonConnection;

        private readonly IEventAggregator _eventAggregator;

        private bool _isDirty;
        private bool _isBusy;

        private ObservableCollection<p_type> _protTypes;
        private p_type _selectedProtType;

        public string Title => $"{Resources.string_prottypes_title} - {GlobalHelper.GetApplicationName(false)}";

        private string _busyText = Resources.string_common_busy;

        public ProtTypesDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
        {
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);

            _eventAggregator = eventAggregator;
        }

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

        public ObservableCollection<p_type> ProtTypes
        {
            get { return _protTypes; }
            set { SetProperty(ref _protTypes, value); }
        }

        public p_type SelectedProtType
        {
            get { return _selectedProtType; }
            set { SetProperty(ref _selectedProtType, value); }
        }
        #endregion

        #region Interface Implementation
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
            LoadAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync();
        }
        #endregion

        #region Command Handlers
        private DelegateCommand addTypeCommand;
        public DelegateCommand AddTypeCommand =>
            addTypeCommand ?? (addTypeCommand = new DelegateCommand(ExecuteAddTypeCommand));

        private void ExecuteAddTypeCommand()
        {
            // Before the first load finishes the list is null, so Add does nothing rather than
            // failing.
            if (_protTypes == null)
            {
                return;
            }

            p_type type = new()
            {
                description = Resources.string_common_noname
            };

            // SaveDataAsync inserts this row only because of the Added flag; without it the new
            // row would never reach the database.
            type.DirtyFlag = DirtyFlagType.Added;

            _protTypes.Add(type);

            // The field is set and the notice raised by hand below. Raising SelectedProtType also
            // makes the delete command, which observes that property, re-check whether it can run.
            _selectedProtType = type;
            IsDirty = true;

            RaisePropertyChanged(nameof(ProtTypes));
            RaisePropertyChanged(nameof(SelectedProtType));
        }

        private DelegateCommand<object> _iemEditedCommand;
        public DelegateCommand<object> ItemEditedCommand =>
            _iemEditedCommand ?? (_iemEditedCommand = new DelegateCommand<object>(ExecuteItemEditedCommand));

        private void ExecuteItemEditedCommand(object item)
        {
            (item as p_type).DirtyFlag = DirtyFlagType.Modified;
        }

        private DelegateCommand _deleteTypeCommand;
        public DelegateCommand DeleteTypeCommand =>
            _deleteTypeCommand ?? (_deleteTypeCommand = new DelegateCommand(ExecuteDeleteTypeCommand, CanExecuteDeleteTypeCommand)
                .ObservesProperty(() => SelectedProtType));

        private void ExecuteDeleteTypeCommand()
        {
            try
            {
                // Removal is all a delete needs. At save time any stored row whose id is no longer
                // in the list is marked Deleted.
                _protTypes.Remove(_selectedProtType);

                RaisePropertyChanged(nameof(ProtTypes));
                IsDirty = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private bool CanExecuteDeleteTypeCommand()
        {
            // Deletion is allowed only for a selected row whose id is above 3; rows with ids 1 to
            // 3 can never be removed here. With no selection the lifted comparison null > 3 is
            // false, so the command is disabled.
            return (_selectedProtType?.id > 3) && (_selectedProtType != null);
        }

        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));

        private void ExecuteCancelCommand()
        {
            DialogResult result = new(ButtonResult.Cancel);
            RequestClose.Invoke(result);
        }

        private AsyncCommand _loadAsyncCommand;
        public AsyncCommand LoadAsyncCommand =>
            _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;

            await GetDataAsync();

            IsBusy = false;

            RaisePropertyChanged(nameof(ProtTypes));
            RaisePropertyChanged(nameof(SelectedProtType));
        }

        private AsyncCommand _saveAsyncCommand;
        public AsyncCommand SaveAsyncCommand =>
            _saveAsyncCommand ?? (_saveAsyncCommand = new AsyncCommand(ExecuteSaveAsyncCommand));

        /// <summary>
        /// Unlike the status dialog, this save command has no can-execute check, so it is always
        /// enabled.
        /// </summary>
        private async Task ExecuteSaveAsyncCommand()
        {
            BusyText = Resources.string_common_busy_saving;
            IsBusy = true;

            bool result = await SaveDataAsync();

            IsBusy = false;

            if (result)
            {
                EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);

                // The caller receives the current selection under "selectedItem" in the OK result.
                DialogResult dialogResult = new (ButtonResult.OK);
                dialogResult.Parameters.Add("selectedItem", SelectedProtType);
                RequestClose.Invoke(dialogResult);
            }
        }
        #endregion

        #region Methods
        private async Task<bool> GetDataAsync()
        {
            bool result = false;

            try
            {
                using UnitOfWork unitOfWork = new(ProtonContextHelper.CreateProtonContext(_protonConnection));

                // The list is rebuilt from sorted database rows. Any DirtyFlag values from earlier
                // edits are lost on reload.
                IEnumerable<p_type> types = await unitOfWork.Prottypes.GetSortedAsync();

                _protTypes = new ObservableCollection<p_type>(types);
                _selectedProtType = _protTypes.FirstOrDefault();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;

                Logger.Error(ex);

                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }

            return result;
        }

        private async Task<bool> SaveDataAsync()
        {
            bool result = false;

            using ProtonContext context = ProtonContextHelper.CreateProtonContext(_protonConnection);

            try
            {
                // If the connection cannot be opened the method returns false. It shows no message
                // of its own here, and the dialog stays open.
                if (!await ConnectionHelper.OpenAsync(context?.Database?.Connection))
                {
                    return false;
                }

                using (DbContextTransaction transaction = context.Database.BeginTransaction())
                {
                    // The steps run in a fixed order: deletions, then updates, then additions. For
                    // deletions, every stored row is loaded and each one whose id is missing from
                    // the list is marked Deleted. The trailing ToArray is what forces the lazy
                    // Select to run those state assignments. For example, with stored ids 1 to 5
                    // and listed ids 1, 2 and 4, rows 3 and 5 are deleted. Rows flagged Modified
                    // then go through UpdateGraph, and rows flagged Added are attached to the set
                    // for insert.
                    try
                    {
                        // Prevent tracking problem
                        // fill up deletions first

                        context.p_type
                            .ToList()
                            .Where(m =>
                                _protTypes.All(m_upd => m_upd.id != m.id))
                                    .ToList()
                                    .Select(m => context.Entry(m).State = EntityState.Deleted).ToArray();

                        // updates
                        _protTypes
                            .Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified)
                            .ToList()
                            .ForEach(e => context.UpdateGraph(e, e.id > 0));

                        // additions
                        _protTypes
                            .Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added)
                            .ToList()
                            .ForEach(m => context.Set<p_type>().Add(m));

                        // commit
                        context.SaveChanges();
                        // SaveChanges runs inside the transaction, so deletes, updates and inserts
                        // either all commit here or are all rolled back in the handlers below.
                        transaction.Commit();

                        // update dirty flag

                        foreach (p_type p_type in _protTypes)
                        {
                            // Flags are cleared only after a commit, so a failed save keeps every
                            // Added or Modified mark for the next attempt.
                            p_type.DirtyFlag = DirtyFlagType.Clear;
                        }

                        IsDirty = false;

                        result = true;
                    }
                    catch (DbUpdateException ex)
                    {
                        // Both handlers roll back the same way. The DbUpdateException case is
                        // caught separately but handled identically to any other error.
                        transaction.Rollback();

                        result = false;

                        Logger.Error(ex);

                        EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();

                        result = false;

                        Logger.Error(ex);

                        EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;

                Logger.Error(ex);

                // This outer handler covers failures while opening the connection or starting the
                // transaction. It reports them with ShowInfo, where every other handler in these
                // dialogs uses ShowError.
                EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
            }

            return result;
        }

        #endregion
    }
}
