/*
 * Base for dictionary dialogs. A subclass supplies the title, how rows are loaded from and saved
 * to a database context, and optionally how a new row starts. Opening reads addingToProt and
 * starts loading without waiting for it. Each load and each save opens its own context on the
 * active connection and disposes it afterwards. The edit right is fixed once, at construction:
 * without it the list can still be browsed and closed with OK, but nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// A dictionary dialog (users, meters, decisions): the list of the active database, add, delete,
    /// save; opened with "addingToProt" it hands the selected row back as "selectedItem" on save.
    /// Adding and writing the list take the dialog's edit right; picking does not.
    /// </summary>
    public abstract class ListDialogViewModel<T> : BindableBase, IDialogAware where T : class, new()
    {
        private readonly ProtonConnection _protonConnection;
        private readonly IEventAggregator _eventAggregator;
        private readonly bool _canEdit;
        private ObservableCollection<T> _items;
        private T _selectedItem;
        private bool _isBusy;
        private DelegateCommand _addCommand;
        private DelegateCommand _deleteCommand;
        private DelegateCommand _cancelCommand;
        private AsyncCommand _loadAsyncCommand;
        private AsyncCommand _saveAsyncCommand;

        protected ListDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator, AccessActionType editAction)
        {
            // The entry marked active among the last connections, or null when there are no
            // settings or no entry is active.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _eventAggregator = eventAggregator;
            // Anything other than a CustomPrincipal on the current thread counts as no permission.
            _canEdit = (Thread.CurrentPrincipal as CustomPrincipal)?.CanDoIt(editAction) ?? false;
        }

        public abstract string Title { get; }

        public bool AddingToProt { get; private set; }

        public ObservableCollection<T> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public T SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public DelegateCommand AddCommand => _addCommand ??= new DelegateCommand(() =>
        {
            var item = NewItem();
            // New rows stay in memory until Save. The ?. makes the command do nothing while no
            // list has loaded.
            Items?.Add(item);
            SelectedItem = item;
        }, () => _canEdit);

        public DelegateCommand DeleteCommand => _deleteCommand ??= new DelegateCommand(() =>
        {
            // Deletion has no right check of its own, because removed rows reach the database only
            // through Save, which writes only with the edit right.
            if (SelectedItem != null)
                Items?.Remove(SelectedItem);
        });

        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));

        public AsyncCommand LoadAsyncCommand => _loadAsyncCommand ??= new AsyncCommand(async () =>
        {
            IsBusy = true;
            try
            {
                using var context = ProtonContextHelper.CreateProtonContext(_protonConnection);
                // The list is replaced as a whole and its first row selected, which is null when
                // the list is empty.
                Items = new ObservableCollection<T>(await LoadAsync(context));
                SelectedItem = Items.FirstOrDefault();
            }
            catch (Exception ex)
            {
                // A failing load is logged and shown. IsBusy is cleared after the catch, so both
                // the success and the failure path end it.
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }
            IsBusy = false;
        });

        public AsyncCommand SaveAsyncCommand => _saveAsyncCommand ??= new AsyncCommand(async () =>
        {
            IsBusy = true;
            try
            {
                // Without the edit right nothing is written, yet the dialog still closes with OK,
                // so a picker can return its choice.
                if (_canEdit)
                {
                    using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
                    using (var unitOfWork = new UnitOfWork(context))
                    {
                        // SaveAsync only stages changes on this context, and Complete on the unit
                        // of work built over it writes them, so this order must stay.
                        // Items.ToList() hands over a snapshot of the current list.
                        await SaveAsync(context, unitOfWork, Items.ToList());
                        await unitOfWork.Complete();
                    }
                    EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);
                }
                var result = new DialogResult(ButtonResult.OK);
                // The caller gets the selected row only when it opened the dialog to pick one.
                if (AddingToProt)
                    result.Parameters.Add("selectedItem", SelectedItem);
                RequestClose?.Invoke(result);
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with the list as it was, so the user can try
                // again.
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }
            IsBusy = false;
        });

        /// <summary>
        /// Subclasses override this when a new row needs preset fields.
        /// </summary>
        protected virtual T NewItem() => new T();

        protected abstract Task<IEnumerable<T>> LoadAsync(ProtonContext context);

        /// <summary>Makes the stored rows those of the list; the caller saves the changes.</summary>
        protected abstract Task SaveAsync(ProtonContext context, UnitOfWork unitOfWork, List<T> items);

        public event Action<IDialogResult> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        public virtual void OnDialogOpened(IDialogParameters parameters)
        {
            // Read before loading starts, so Save and the message below see the mode.
            AddingToProt = parameters.GetValue<bool>("addingToProt");
            // Loading is not awaited, so the dialog opens at once while IsBusy shows that the load
            // is running.
            LoadAsyncCommand.ExecuteAsync().FireAndForgetSafeAsync();
            // Opened to edit the list rather than to pick from it, the missing right is told.
            if (!_canEdit && !AddingToProt)
                EventHelper.ShowError(_eventAggregator, Resources.string_common_no_edit_permission, Title);
        }
    }
}
