/*
 * Backs a dialog that lists light standards, each with its groups and each group with its values,
 * and lets a user with the StandardsEdit right add and remove them before writing everything back
 * in one transaction. Data are loaded without tracking when the view model is built, so edits live
 * only in the in-memory graph and in the DirtyFlag marker on each row. The add and delete commands
 * change that graph and set _isDirty, and UpdateDirty lifts group and value flags to their
 * standard before a save or a close. Saving compares the graph with the stored rows in a fresh
 * context, then deletes, updates and adds, commits, clears the flags and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using Telerik.Windows.Controls.GridView;

using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;

using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using SollaVex.Language;
using SollaVex.Infrastructure;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// Prism shows this as a dialog; RequestClose is how each way out hands back a result.
    /// </summary>
    public class LightStandardsDialogViewModel : BindableBase, IDialogAware

    {
        #region Private Variables
        /// <summary>
        /// Chosen once in the constructor; each load and each save opens its own context on it.
        /// </summary>
        private readonly Business.Core.ProtonConnection _protonConnection;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Set by the edit commands and by UpdateDirty, and reset only by ClearDirty after a
        /// committed save; several commands write this field directly and raise IsDirty by name.
        /// </summary>
        private bool _isDirty;
        private bool _isBusy;
        private string _busyText;

        /// <summary>
        /// Graph loaded without tracking; the save treats it as the wanted state and brings the
        /// database in line with it.
        /// </summary>
        private ObservableCollection<osw_norms> _lightStandards;
        private osw_norms _selectedLightStandard;
        private osw_groups _selectedLightGroup;
        private osw_values _selectedLightValue;

        /// <summary>
        /// Read from the thread's principal in the constructor; each edit command checks it in
        /// CanExecute and again when it runs.
        /// </summary>
        private bool _canStandardsEdit;

        #endregion

        public string Title
        {
            get { return $"{Resources.string_lightstandard_title} - {GlobalHelper.GetApplicationName(isLongVersion: false)}"; }
        }

        #region Constructors
        public LightStandardsDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
            : base()
        {
            _busyText = Resources.string_common_busy;
            // LastConnections may be null, and the null-conditional then passes null on to the
            // helper.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);

            _eventAggregator = eventAggregator;

            // Without a CustomPrincipal on the thread, or without the right, editing stays off.
            CustomPrincipal principal = Thread.CurrentPrincipal as CustomPrincipal;
            _canStandardsEdit = principal?.CanDoIt(AccessActionType.StandardsEdit) ?? false;

            // The load is started but not awaited, so the constructor returns before the data
            // arrive; IsBusy covers the wait and the load raises LightStandards when it is done.
            LoadAsyncCommand.ExecuteAsync().GetAwaiter();
        }
        #endregion

        #region Knockout Properties

        public bool IsDirty
        {
            get => _isDirty;
            set => SetProperty(ref _isDirty, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public string BusyText
        {
            get => _busyText;
            set => SetProperty(ref _busyText, value);
        }

        public ObservableCollection<osw_norms> LightStandards
        {
            get => _lightStandards;
            set => SetProperty(ref _lightStandards, value);
        }

        public osw_norms SelectedLightStandard
        {
            get => _selectedLightStandard;
            set => SetProperty(ref _selectedLightStandard, value);
        }

        public osw_groups SelectedLightGroup
        {
            get => _selectedLightGroup;
            set
            {
                // When the selection is cleared on a standard that has no groups, a first group is
                // created (only with the edit right); the field that ExecuteGroupAddCommand sets
                // is then set again to value by the SetProperty below.
                if (value == null && _selectedLightStandard != null)
                {
                    if (_selectedLightStandard?.osw_groups?.Count == 0)
                    {
                        ExecuteGroupAddCommand();
                    }
                }

                SetProperty(ref _selectedLightGroup, value);
            }
        }

        public osw_values SelectedLightValue
        {
            get => _selectedLightValue;
            set => SetProperty(ref _selectedLightValue, value);
        }

        public bool CanStandardsEdit
        {
            get => _canStandardsEdit;
            set => SetProperty(ref _canStandardsEdit, value);
        }
        #endregion

        #region IDialogAware
        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog()
        {
            bool result = true;

            // Runs first so changes held only in group or value flags also count as unsaved.
            UpdateDirty();
            if (IsDirty)
            {
                result = false;
                // Yes starts a save and keeps the dialog open, because the save closes it itself
                // through RequestClose once it succeeds. No discards the changes and closes.
                // Cancel, or closing the box, leaves result false.
                MessageBoxResult messageBoxResult = MessageBox.Show(Resources.string_common_msg_canclose, GlobalHelper.GetApplicationName(isLongVersion: false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    // The task is not awaited; a failed save leaves the dialog open with the edits
                    // still flagged.
                    var _ = SaveAsyncCommand.ExecuteAsync();
                    result = false;
                }
                else if (messageBoxResult == MessageBoxResult.No)
                {
                    result = true;
                }
            }
            return result;
        }

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            // StandardAddCommand observes this property, so raising it makes that command evaluate
            // its CanExecute again.
            RaisePropertyChanged("CanStandardsEdit");
            // Users without the right still see the data but get an error notice.
            if (!_canStandardsEdit)
            {
                EventHelper.ShowError(_eventAggregator, Resources.string_common_no_edit_permission, Title);
            }
        }
        #endregion

        #region Command Cancel
        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));

        private void ExecuteCancelCommand()
        {
            var dialogResult = new DialogResult(ButtonResult.Cancel);
            // Cancel hands back no parameters.
            RequestClose(dialogResult);
        }
        #endregion

        #region Command Load
        private AsyncCommand _loadAsyncCommand;
        public AsyncCommand LoadAsyncCommand => _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;
            // The bool result is not looked at: on failure the fields keep their earlier values
            // and the notifications below still fire.
            await GetDataAsync();
            IsBusy = false;

            // GetDataAsync writes the backing fields directly, so the bindings learn of the new
            // list and selection only here.
            RaisePropertyChanged("LightStandards");
            RaisePropertyChanged("SelectedLightStandard");
        }

        private async Task<bool> GetDataAsync()
        {
            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    // A connection that cannot be opened returns false with no message from this
                    // method.
                    if (!await ConnectionHelper.OpenAsync(context?.Database?.Connection))
                    {
                        return false;
                    }

                    // Rows with id 0 or below are left out, and groups and values come in the same
                    // query. AsNoTracking leaves the graph detached from this context, which is
                    // disposed at the end of the using, so the save must find the stored rows
                    // again in its own context.
                    var lightStandards = await context.osw_norms
                        .Where(n => n.id > 0)
                        .OrderBy(n => n.reference)
                        .Include(s => s.osw_groups.Select(g => g.osw_values))
                        .AsNoTracking()
                        .ToListAsync();

                    _lightStandards = new ObservableCollection<osw_norms>(lightStandards);

                    // The first standard by reference is selected; an empty result leaves the
                    // selection null.
                    _selectedLightStandard = _lightStandards.FirstOrDefault();
                    // Loaded rows start as Clear so that UpdateDirty sees only edits made in the
                    // dialog.
                    foreach (var lightStandard in _lightStandards)
                    {
                        lightStandard.DirtyFlag = DirtyFlagType.Clear;
                        foreach (var lightGroup in lightStandard.osw_groups)
                        {
                            lightGroup.DirtyFlag = DirtyFlagType.Clear;
                            foreach (var lightValue in lightGroup.osw_values)
                            {
                                lightValue.DirtyFlag = DirtyFlagType.Clear;
                            }
                        }
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                }

            }

            return false;
        }
        #endregion

        #region Command Save and Close
        private AsyncCommand _saveAsyncCommand;
        public AsyncCommand SaveAsyncCommand => _saveAsyncCommand ?? (_saveAsyncCommand = new AsyncCommand(ExecuteSaveAsyncCommand, CanExecuteSaveAsyncCommand));

        private bool CanExecuteSaveAsyncCommand()
        {
            return _canStandardsEdit;
        }

        private async Task ExecuteSaveAsyncCommand()
        {
            BusyText = Resources.string_common_busy_saving;
            IsBusy = true;

            // Runs before the save so that standards whose groups or values changed are flagged
            // Modified and are picked up by the update step.
            UpdateDirty();
            // Captured here because a successful save calls ClearDirty, which resets _isDirty; the
            // saved notice then shows only when something had changed.
            bool isDirty = _isDirty;
            bool result = await SaveDataAsync();

            IsBusy = false;
            // On failure the dialog stays open and the busy overlay is lifted.
            if (result)
            {
                if (isDirty)
                {
                    EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);
                }

                var dialogResult = new DialogResult(ButtonResult.OK);
                // The caller gets the selected standard under the key selectedItem.
                dialogResult.Parameters.Add("selectedItem", SelectedLightStandard);
                RequestClose(dialogResult);
            }
        }

        private async Task<bool> SaveDataAsync()
        {
            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    if (!await ConnectionHelper.OpenAsync(context?.Database?.Connection))
                    {
                        return false;
                    }

                    // All deletes, updates and inserts are committed together or not at all.
                    using (var trans = context.Database.BeginTransaction())
                    {
                        try
                        {
                            // Each stored standard whose id no longer appears in the graph is to
                            // be deleted. Example: stored ids 1, 2 and 3 with graph ids 1 and 3
                            // pick out id 2.
                            var deletedLightStandards = context.osw_norms.ToList().Where(e => _lightStandards.All(e_upd => e_upd.id != e.id)).ToList();
                            foreach (var norm in deletedLightStandards)
                            {
                                // The child rows of a deleted standard are removed explicitly:
                                // each group's values, then the groups themselves.
                                foreach (var group in norm.osw_groups)
                                {
                                    context.osw_values.RemoveRange(context.osw_values.Where(e => e.group_id == group.id));
                                }
                                context.osw_groups.RemoveRange(context.osw_groups.Where(e => e.norm_id == norm.id));
                            }

                            // Select is lazy; ToArray forces it so that each Deleted state is
                            // actually set.
                            deletedLightStandards.Select(e => context.Entry(e).State = EntityState.Deleted).ToArray();
                            // Only stored standards marked Modified are rewritten through
                            // UpdateStored; the other stored standards are left as they are.
                            _lightStandards.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified && e_upd.id > 0).ToList().ForEach(e => UpdateStored(context, e));
                            // Standards whose id matches no stored row, such as those added in the
                            // dialog with id 0, are added to the context together with their
                            // groups and values.
                            _lightStandards.Where(e_upd => context.osw_norms.ToList().All(e => e.id != e_upd.id)).ToList().ForEach(e => context.osw_norms.Add(e));

                            // One SaveChanges writes all staged changes inside the transaction.
                            context.SaveChanges();

                            trans.Commit();

                            // Flags are cleared only after the commit.
                            ClearDirty();
                        }
                        catch (DbUpdateException dbEx)
                        {
                            // On failure the transaction is rolled back and the flags keep their
                            // values, so the changes still count as unsaved and the dialog stays
                            // open.
                            trans.Rollback();
                            Logger.Error(dbEx);
                            return false;
                        }
                        catch (Exception ex)
                        {
                            // Other errors are rolled back the same way and go only to the log.
                            trans.Rollback();
                            Logger.Error(ex);
                            return false;
                        }
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    // Errors outside the transaction block, such as when opening the connection,
                    // are shown as an info notice.
                    EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
                }
            }

            return false;
        }

        #endregion

        #region Command delete Standard
        private DelegateCommand _standardDeleteCommand;
        public DelegateCommand StandardDeleteCommand => _standardDeleteCommand ?? (_standardDeleteCommand = new DelegateCommand(ExecuteStandardDeleteCommand, CanExecuteStandardDeleteCommand));

        private bool CanExecuteStandardDeleteCommand()
        {
            return _canStandardsEdit;
        }

        private void ExecuteStandardDeleteCommand()
        {
            if (!_canStandardsEdit)
            {
                return;
            }

            // Only the in-memory list changes; the stored row, its groups and its values are
            // deleted at save time, when its id no longer appears in the list.
            _lightStandards?.Remove(_selectedLightStandard);
            _isDirty = true;
            RaisePropertyChanged("LightStandards");
            RaisePropertyChanged("IsDirty");
        }
        #endregion

        #region Command Add Standard
        private DelegateCommand _standardAddCommand;
        /// <summary>
        /// Only this command observes CanStandardsEdit, so it alone evaluates its CanExecute again
        /// when that property is raised.
        /// </summary>
        public DelegateCommand StandardAddCommand => _standardAddCommand ?? (_standardAddCommand = new DelegateCommand(ExecuteStandardAddCommand, CanExecuteStandardAddCommand).ObservesProperty(() => CanStandardsEdit));

        private bool CanExecuteStandardAddCommand()
        {
            return _canStandardsEdit;
        }

        private void ExecuteStandardAddCommand()
        {
            if (!_canStandardsEdit)
            {
                return;
            }

            // The new standard has id 0, so the save inserts it. Its name counts on from the list:
            // with 3 standards it becomes Norma 4.
            var lightStandard = new osw_norms { description = $"{"Norma"} {_lightStandards?.Count + 1}", DirtyFlag = DirtyFlagType.Added };
            _lightStandards?.Add(lightStandard);
            // Set through the field, so the change is raised by name below.
            _selectedLightStandard = lightStandard;

            RaisePropertyChanged("LightStandards");
            RaisePropertyChanged("SelectedLightStandard");
        }
        #endregion

        #region Command Delete Group
        private DelegateCommand _groupDeleteCommand;
        public DelegateCommand GroupDeleteCommand => _groupDeleteCommand ?? (_groupDeleteCommand = new DelegateCommand(ExecuteGroupDeleteCommand, CanExecuteGroupDeleteCommand));

        private bool CanExecuteGroupDeleteCommand()
        {
            return _canStandardsEdit;
        }

        private void ExecuteGroupDeleteCommand()
        {
            if (!_canStandardsEdit)
            {
                return;
            }

            _selectedLightStandard?.osw_groups?.Remove(_selectedLightGroup);
            // The save writes a stored standard's groups back only when it is marked Modified.
            if (_selectedLightStandard != null) _selectedLightStandard.DirtyFlag = DirtyFlagType.Modified;
            _isDirty = true;
            RaisePropertyChanged("IsDirty");
        }
        #endregion

        #region Command Add Group
        private DelegateCommand _groupAddCommand;
        public DelegateCommand GroupAddCommand => _groupAddCommand ?? (_groupAddCommand = new DelegateCommand(ExecuteGroupAddCommand, CanExecuteGroupAddCommand));

        private bool CanExecuteGroupAddCommand()
        {
            return _canStandardsEdit;
        }

        private void ExecuteGroupAddCommand()
        {
            if (!_canStandardsEdit)
            {
                return;
            }

            // norm_id takes the standard's id, which is 0 for a standard that has not been saved;
            // UpdateStored sets it again when the group is added under a stored standard.
            var lightGroup = new osw_groups { norm_id = _selectedLightStandard?.id };
            // With 2 groups the new one is named Grupa 3.
            lightGroup.description = $"{"Grupa"} {_selectedLightStandard?.osw_groups?.Count + 1}";
            _selectedLightStandard.osw_groups?.Add(lightGroup);
            _selectedLightGroup = lightGroup;

            // The Added flag lets UpdateDirty mark the standard Modified, and the group's id of 0
            // makes UpdateStored insert it.
            lightGroup.DirtyFlag = DirtyFlagType.Added;

            _isDirty = true;

            RaisePropertyChanged("SelectedLightStandard");
            RaisePropertyChanged("SelectedLightGroup");
            RaisePropertyChanged("IsDirty");
        }
        #endregion

        #region Command Delete Value
        private DelegateCommand _valueDeleteCommand;
        public DelegateCommand ValueDeleteCommand => _valueDeleteCommand ?? (_valueDeleteCommand = new DelegateCommand(ExecuteValueDeleteCommand, CanExecuteValueDeleteCommand));

        private bool CanExecuteValueDeleteCommand()
        {
            return _canStandardsEdit;
        }

        private void ExecuteValueDeleteCommand()
        {
            if (!_canStandardsEdit)
            {
                return;
            }

            // Flagging the standard Modified makes UpdateStored run for it, and that deletes the
            // stored value that is missing from the edited group.
            _selectedLightGroup?.osw_values?.Remove(_selectedLightValue);
            if (_selectedLightStandard != null) _selectedLightStandard.DirtyFlag = DirtyFlagType.Modified;
            _isDirty = true;
            RaisePropertyChanged("IsDirty");
        }
        #endregion

        #region Command Add Value
        private DelegateCommand _valueAddCommand;
        public DelegateCommand ValueAddCommand => _valueAddCommand ?? (_valueAddCommand = new DelegateCommand(ExecuteValueAddCommand, CanExecuteValueAddCommand));

        private bool CanExecuteValueAddCommand()
        {
            return _canStandardsEdit;
        }

        private void ExecuteValueAddCommand()
        {
            if (!_canStandardsEdit)
            {
                return;
            }

            var lightValue = new osw_values();
            // With 4 values the new one is named Wartość 5.
            lightValue.description = $"{"Wartość"} {_selectedLightGroup?.osw_values?.Count + 1}";
            _selectedLightGroup.osw_values.Add(lightValue);
            _selectedLightValue = lightValue;

            // Its id of 0 makes UpdateStored insert it with the group's id when the group is
            // already stored.
            lightValue.DirtyFlag = DirtyFlagType.Added;

            _isDirty = true;

            RaisePropertyChanged("SelectedLightGroup");
            RaisePropertyChanged("SelectedLightValue");
            RaisePropertyChanged("IsDirty");
        }
        #endregion

        #region Helpers

        /// <summary>
        /// The stored standard takes the edited values, and its groups and their values the edited
        /// rows: new ones added, removed ones deleted. Their ids stay, so the protocols that name a
        /// group keep finding it.
        /// </summary>
        private static void UpdateStored(ProtonContext context, osw_norms edited)
        {
            // The tracked stored row takes every scalar value of the detached edited standard.
            context.Entry(context.osw_norms.Find(edited.id)).CurrentValues.SetValues(edited);
            // First pass, over the stored groups: values missing from the edited group are
            // deleted, and a group missing from the edited standard loses all its values and is
            // deleted itself. Example: stored group 7 with values 1 and 2, and edited group 7 with
            // only value 1, deletes value 2.
            foreach (var group in context.osw_groups.Where(e => e.norm_id == edited.id).ToList())
            {
                var editedGroup = edited.osw_groups.FirstOrDefault(e => e.id == group.id);
                // When the edited group is gone, the ?? true selects every stored value of that
                // group.
                context.osw_values.Where(e => e.group_id == group.id).ToList()
                    .Where(e => editedGroup?.osw_values.All(v => v.id != e.id) ?? true).ToList().ForEach(e => context.Entry(e).State = EntityState.Deleted);
                if (editedGroup == null)
                    context.Entry(group).State = EntityState.Deleted;
            }
            // Second pass, over the edited groups: new ones are inserted and existing ones copied
            // onto their stored rows.
            foreach (var group in edited.osw_groups)
            {
                if (group.id <= 0)
                {
                    group.norm_id = edited.id;
                    // Adding a new group also adds the values it holds, since they are reachable
                    // from it.
                    context.osw_groups.Add(group);
                    continue;
                }
                // An existing group copies its scalars onto the stored row, then each of its
                // values is either inserted or copied in the same way.
                context.Entry(context.osw_groups.Find(group.id)).CurrentValues.SetValues(group);
                foreach (var value in group.osw_values)
                {
                    if (value.id <= 0)
                    {
                        value.group_id = group.id;
                        context.osw_values.Add(value);
                    }
                    else
                    {
                        context.Entry(context.osw_values.Find(value.id)).CurrentValues.SetValues(value);
                    }
                }
            }
        }

        /// <summary>
        /// Marks a standard Modified when any of its groups, or any value of an unchanged group,
        /// carries a flag other than Clear. The standard's own flag is not read here. This
        /// method only ever sets _isDirty; ClearDirty is what resets it.
        /// </summary>
        private void UpdateDirty()
        {
            foreach (var lightStandart in ForeachHelper.OrEmptyIfNull(_lightStandards))
            {
                foreach (var lightGroup in lightStandart.osw_groups)
                {
                    if (lightGroup.DirtyFlag != DirtyFlagType.Clear)
                    {
                        lightStandart.DirtyFlag = DirtyFlagType.Modified;
                        _isDirty = true;
                    }
                    else
                    {
                        // Values are checked only when the group itself is Clear, since a flagged
                        // group has already marked the standard.
                        foreach (var lightValue in lightGroup.osw_values)
                        {
                            if (lightValue.DirtyFlag != DirtyFlagType.Clear)
                            {
                                lightStandart.DirtyFlag = DirtyFlagType.Modified;
                                _isDirty = true;
                            }
                        }
                    }
                }

            }
        }

        private void ClearDirty()
        {
            // Called only after a committed save; every standard, group and value goes back to
            // Clear.
            foreach (var lightStandart in _lightStandards)
            {
                lightStandart.DirtyFlag = DirtyFlagType.Clear;
                foreach (var lightGroup in lightStandart.osw_groups)
                {
                    lightGroup.DirtyFlag = DirtyFlagType.Clear;
                    foreach (var lightValue in lightGroup.osw_values)
                    {
                        lightValue.DirtyFlag = DirtyFlagType.Clear;
                    }
                }
            }

            // Set through the property so that bindings on IsDirty are notified, unlike the direct
            // field writes in the commands.
            IsDirty = false;
        }
        #endregion
    }
}
