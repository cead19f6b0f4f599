using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using SollaVex.Business.Core;
using Prism.Commands;
using Prism.Events;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// Uređivanje spiska strujnih krugova
    /// </summary>
    public class CircuitsDialogViewModel : BindableBase, IDialogAware
    {
        /// <summary>
        /// Veza s bazom
        /// </summary>
        private readonly ProtonConnection _protonConnection;

        /// <summary>
        /// Agregator događaja
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Postavke aplikacije
        /// </summary>
        private AppSettings _appSettings;

        /// <summary>
        /// Je li obrazac izmijenjen?
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// Odabrani strujni krug za koji je obrazac otvoren
        /// </summary>
        private static circut _startupCircuit;

        #region properties

        /// <summary>
        /// Naslov
        /// </summary>
        public string Title => $"{Resources.string_circuits_title} - {GlobalHelper.GetApplicationName(false)}";

        /// <summary>
        /// TRUE ako je obrazac zauzet
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Tekst obavijesti kad je obrazac zuzet
        /// </summary>
        private string _busyText = Resources.string_common_busy;

        /// <summary>
        /// Spisak svih dostupnih strujnih krugova
        /// </summary>
        private ObservableCollection<circut> _circuits = new ObservableCollection<circut>();

        /// <summary>
        /// Odrani strujni krug
        /// </summary>
        private circut _selectedCircuit;

        /// <summary>
        /// Odrani strujni krug za obradu
        /// </summary>
        private ObservableCollection<circut> _selectedCircuits;

        /// <summary>
        /// Odabrani strujni krug u autocomplete textboxu
        /// </summary>
        private circut _selectedAutoComplete;

        /// <summary>
        /// Tekst pretrage
        /// </summary>
        private string _searchText;

        /// <summary>
        /// Je li dodavanje novih strujnih krugova dopušteno
        /// </summary>
        private bool _appendCircuits;

        /// <summary>
        /// Ponuditi korisniku opciju za dodavanje novih strujnih krugova prilikom iterativnog dodavanja
        /// </summary>
        private bool _appendCircuitsAsk;

        /// <summary>
        /// Početni strujni krug
        /// </summary>
        public circut StartupCircuit
        {
            // The backing field is static, so the startup circuit is shared by every instance of
            // this dialog and is still set the next time it opens. OnDialogOpened relies on this
            // to restore a missing description, and to reuse the previous circuit when no
            // "selectedItem" is passed.
            get => _startupCircuit;
            set => SetProperty(ref _startupCircuit, value);
        }

        /// <summary>
        /// Tekst obavijesti kad je obrazac zauzet
        /// </summary>
        public string BusyText
        {
            get => _busyText;
            set => SetProperty(ref _busyText, value);
        }

        /// <summary>
        /// Spisak svih dostupnih strujnih krugova
        /// </summary>
        public ObservableCollection<circut> Circuits
        {
            get => _circuits;
            set => SetProperty(ref _circuits, value);
        }

        /// <summary>
        /// Koji je odabrani strujni krug za obradu
        /// </summary>
        public circut SelectedCircuit
        {
            get => _selectedCircuit;
            set => SetProperty(ref _selectedCircuit, value);
        }

        /// <summary>
        /// Koji su odabrani strujni krugovi za obradu
        /// </summary>
        public ObservableCollection<circut> SelectedCircuits
        {
            // Created on first read, so the binding never receives null.
            get => _selectedCircuits ??= new ObservableCollection<circut>();
            set => SetProperty(ref _selectedCircuits, value);
        }

        /// <summary>
        /// Označeni strujni krug u autocomplete komponenti
        /// </summary>
        public circut SelectedAutoComplete
        {
            get => _selectedAutoComplete;
            set => SetProperty(ref _selectedAutoComplete, value);
        }

        /// <summary>
        /// Tekst tekuće pretrage
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        /// <summary>
        /// Je li dodavanje novih strujnih krugova dopušteno
        /// </summary>
        public bool AppendCircuits
        {
            // The value lives in the settings object, so it lasts as long as those settings do.
            // The backing field only feeds SetProperty's change check.
            get => _appSettings.Settings.ProgramSettings.CircuitsSettings.AppendCircuit;
            set
            {
                _appSettings.Settings.ProgramSettings.CircuitsSettings.AppendCircuit = value;
                SetProperty(ref _appendCircuits, value);
            }
        }

        /// <summary>
        /// Ponuditi korisniku opciju za dodavanje novih strujnih krugova prilikom iterativnog dodavanja
        /// </summary>
        public bool AppendCircuitsAsk
        {
            // The value lives in the settings object. The backing field only feeds SetProperty's
            // change check.
            get => _appSettings.Settings.ProgramSettings.CircuitsSettings.AppendCircuitAsk;
            set
            {
                _appSettings.Settings.ProgramSettings.CircuitsSettings.AppendCircuitAsk = value;
                SetProperty(ref _appendCircuitsAsk, value);
            }
        }

        /// <summary>
        /// Filtriranje strujnih krugova po vrsti početnog strujnog kruga
        /// </summary>
        private bool _autoFilter = true;
        public bool AutoFilter
        {
            get => _autoFilter;
            set
            {
                SetProperty(ref _autoFilter, value);
                // Every change reloads from the database. GetDataAsync replaces the list, so rows
                // not yet saved are not kept.
                TaskUtilities.FireAndForgetSafeAsync(LoadAsyncCommand.ExecuteAsync());
            }
        }

        /// <summary>
        /// Spisak svih dostupnih vrsta strujnih krugova za obradu
        /// </summary>
        private IEnumerable<object> _protKinds = Enum.GetValues(typeof(Business.ProtDefinition.ProtKind)).Cast<int>()
            .Where(k => k < (int)Business.ProtDefinition.ProtKind.StructTypeRoot)
            .Select(k => new { Id = k, Name = Business.ProtDefinition.ProtKindLang.GetDescription(k) }).ToList();
        public IEnumerable<object> ProtKinds
        {
            get => _protKinds;
            set => SetProperty(ref _protKinds, value);
        }
        #endregion

        #region Commands

        /// <summary>
        /// Asinkrono učitavanja strujnih krugova
        /// </summary>
        private AsyncCommand _loadAsyncCommand;

        /// <summary>
        /// Asinkronon spremanja strujnih krugova
        /// </summary>
        private AsyncCommand _saveAsyncCommand;

        /// <summary>
        /// Odustajanje od rada
        /// </summary>
        private DelegateCommand _cancelCommand;

        /// <summary>
        /// Postupak dodavanja novog strujnog kruga
        /// </summary>
        private DelegateCommand _addCircuitCommand;

        /// <summary>
        /// Postupak obrisivanja strujnih krugova
        /// </summary>
        private DelegateCommand _deleteCircuitCommand;

        /// <summary>
        /// Korisnik je dva puta kliknuo na stavku (to inicira upis strujnog kruga u stavku)
        /// </summary>
        private DelegateCommand<string> _dblClickCommand;
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CircuitsDialogViewModel(IEventAggregator eventAggregator, AppSettings appSettings)
        {
            // The connection is chosen once, at construction. Each load and save then opens and
            // disposes its own context on it.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _eventAggregator = eventAggregator;
            _appSettings = appSettings;
        }

        /// <summary>
        /// Izvršava pokretanje async komande i pokazuje loading animaciju
        /// </summary>
        public AsyncCommand LoadAsyncCommand => _loadAsyncCommand ??= new AsyncCommand(ExecuteLoadAsyncCommand);
        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;

            // Dohvat strukture pregleda
            await GetDataAsync();

            IsBusy = false;
            // GetDataAsync replaces the backing fields without SetProperty, so the bindings are
            // refreshed here.
            RaisePropertyChanged(nameof(Circuits));
            RaisePropertyChanged(nameof(SelectedCircuit));
        }

        /// <summary>
        /// Izvršava pokretanje async komande i pokazuje loading animaciju
        /// </summary>
        public AsyncCommand SaveAsyncCommand => _saveAsyncCommand ??= new AsyncCommand(ExecuteSaveAsyncCommand);
        private async Task ExecuteSaveAsyncCommand()
        {
            bool operationCanceled = false;

            circut selectedItem = _selectedCircuit;

            if (!string.IsNullOrEmpty(_searchText))
            {
                // A new circuit is made only when the typed text differs from the selected circuit
                // and matches no description in the list exactly (case-sensitive). If appending is
                // off or the user answers No, that new circuit is still returned to the caller but
                // is not added to the list.
                if (_selectedCircuit == null || _selectedCircuit?.description != _searchText)
                {
                    if (_circuits.Where(c => c.description == _searchText).FirstOrDefault() == null)
                    {
                        selectedItem = new circut { description = _searchText, kind_id = _startupCircuit?.kind_id };

                        if (AppendCircuits == true)
                        {
                            bool addIt = true;

                            if (AppendCircuitsAsk == true)
                            {
                                // Yes is the default button. Cancel, or closing the box, aborts
                                // the whole save and leaves the dialog open.
                                MessageBoxResult messageBoxResult = MessageBox.Show($"\"{_searchText}\"\n{Resources.string_common_append_question}", GlobalHelper.GetApplicationName(false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);

                                if (messageBoxResult == MessageBoxResult.Yes)
                                    addIt = true;
                                else if (messageBoxResult == MessageBoxResult.No)
                                    addIt = false;
                                else
                                {
                                    addIt = false;
                                    operationCanceled = true;
                                }
                            }

                            if (addIt == true)
                            {
                                _circuits.Add(selectedItem);

                                // Assigns the backing field without notification. The caller
                                // receives selectedItem, not this field.
                                _selectedCircuit = selectedItem;
                            }
                        }
                    }
                }
            }
            if (operationCanceled == true)
                return;

            BusyText = Resources.string_common_busy_saving;
            IsBusy = true;

            // Captured before saving because a successful SaveDataAsync resets IsDirty. The
            // "saved" notice appears only when there were edits. A circuit appended from the
            // search text does not set IsDirty, so it gives no notice.
            bool wasDirty = _isDirty;
            bool result = await SaveDataAsync();

            IsBusy = false;

            // If the save fails, SaveDataAsync has already shown the error and the dialog stays
            // open.
            if (result == true)
            {
                if (wasDirty == true)
                    EventHelper.ShowInfo(_eventAggregator, Resources.string_common_msg_saved, Title);

                DialogResult dialogResult = new DialogResult(ButtonResult.OK);
                // Uses the same key that OnDialogOpened reads, so the returned circuit can be
                // passed back when the dialog is opened again.
                dialogResult.Parameters.Add("selectedItem", selectedItem);
                RequestClose(dialogResult);
            }
        }

        /// <summary>
        /// Događaj obrade pritiska tipke Cancel
        /// </summary>
        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));
        private void ExecuteCancelCommand()
        {
            DialogResult dialogResult = new DialogResult(ButtonResult.Cancel);
            RequestClose(dialogResult);
        }

        /// <summary>
        /// Događaj dodavanja novog strujnog kruga
        /// </summary>
        public DelegateCommand AddCircuitCommand => _addCircuitCommand ?? (_addCircuitCommand = new DelegateCommand(ExecuteAddCircuitCommand));
        private void ExecuteAddCircuitCommand()
        {
            // The new row takes the kind of the selected circuit, or 1 when nothing is selected.
            // Kind 1 is also accepted when GetDataAsync matches the startup circuit.
            _circuits.Add(new circut { description = Resources.string_common_noname, kind_id = (_selectedCircuit?.kind_id ?? 1), DirtyFlag = DirtyFlagType.Added | DirtyFlagType.Modified });
            _selectedCircuit = _circuits.Last();
            IsDirty = true;

            RaisePropertyChanged(nameof(Circuits));
            RaisePropertyChanged(nameof(SelectedCircuit));
        }

        /// <summary>
        /// A circuit edited in the grid is marked for saving; an added one stays Added.
        /// </summary>
        private DelegateCommand<object> _itemEditedCommand;
        public DelegateCommand<object> ItemEditedCommand => _itemEditedCommand ??= new DelegateCommand<object>(ExecuteItemEditedCommand);
        private void ExecuteItemEditedCommand(object item)
        {
            if (item is circut circuit && circuit.DirtyFlag != DirtyFlagType.Added)
                circuit.DirtyFlag = DirtyFlagType.Modified;
        }

        /// <summary>
        /// Događaj obrisivanje strujnog kruga
        /// </summary>
        public DelegateCommand DeleteCircuitCommand => _deleteCircuitCommand ?? (_deleteCircuitCommand = new DelegateCommand(ExecuteDeleteCircuitCommand, CanExecuteDeleteCircuitCommand).ObservesProperty(() => SelectedCircuit));
        private void ExecuteDeleteCircuitCommand()
        {
            try
            {
                // Iterates over a copy because items are removed from the bound list inside the
                // loop. The command can execute based on SelectedCircuit, but it deletes the
                // SelectedCircuits set.
                foreach (circut item in _selectedCircuits.ToList())
                {
                    _circuits.Remove(item);
                }

                IsDirty = true;

                // SelectedCircuit is not re-raised here, so it can still point to a removed row.
                RaisePropertyChanged(nameof(Circuits));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        private bool CanExecuteDeleteCircuitCommand() => _selectedCircuit != null;

        /// <summary>
        /// Događaj kad korisnik dva puta klikne na zapis (sprema i zatvara obrazac ako se strujni krug dodaje u stavku)
        /// </summary>
        public DelegateCommand<string> DblClickCommand => _dblClickCommand ?? (_dblClickCommand = new DelegateCommand<string>(ExecuteDblClickCommand));
        private void ExecuteDblClickCommand(string parameter)
        {
            // The dialog saves and closes on double-click only when it was opened for adding to a
            // prot item. Otherwise the click does nothing.
            if (AddingToProt == true)
                TaskUtilities.FireAndForgetSafeAsync(SaveAsyncCommand.ExecuteAsync());
        }
        #region events

        /// <summary>
        /// Je li obrazac zauzet
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // OverrideCursor applies to the whole application, so every busy period must end
                // with IsBusy = false to restore the cursor.
                if (value == true)
                    Mouse.OverrideCursor = Cursors.Wait;
                else
                    Mouse.OverrideCursor = null;

                SetProperty(ref _isBusy, value);
            }
        }

        /// <summary>
        /// Je li obrazac izmijenjen
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set { SetProperty(ref _isDirty, value); }
        }

        /// <summary>
        /// Je li objekt dodal strujni krug u prot-stavku
        /// </summary>
        public Boolean AddingToProt { get; set; } = false;
        #endregion

        /// <summary>
        /// Homina li obrazac pravo zatvaranja
        /// </summary>
        /// <returns></returns>
        public bool CanCloseDialog()
        {
            bool result = true;

            if (IsDirty == true)
            {
                result = false;

                // Ponudi upis
                MessageBoxResult messageBoxResult = MessageBox.Show(Resources.string_common_msg_canclose, GlobalHelper.GetApplicationName(false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);

                // Yes saves, No closes and discards the edits, and Cancel keeps the dialog open.
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    // The save is started but not awaited, so this returns false and the dialog
                    // stays open. A successful save closes it through RequestClose. SaveDataAsync
                    // clears IsDirty first, so a repeated close check no longer prompts.
                    SaveAsyncCommand.ExecuteAsync();
                    result = false;
                }
                else if (messageBoxResult == MessageBoxResult.No)
                    result = true;
            }

            return result;
        }

        public event Action<IDialogResult> RequestClose;

        /// <summary>
        /// Događaj zatvaranja obrazca
        /// </summary>
        public void OnDialogClosed()
        {
        }

        /// <summary>
        /// Događaj otvaranja obrasca
        /// </summary>
        public void OnDialogOpened(IDialogParameters parameters)
        {
            // When the key is missing, this is false.
            AddingToProt = parameters.GetValue<bool>("addingToProt");

            // Tekući (početni) strujni krug
            if (parameters.ContainsKey("selectedItem") == true)
            {
                circut result = parameters.GetValue<circut>("selectedItem");
                
                // U slučaju da se vraćaju krugovi -> taj je dosad spremljen pa mu ne znamo description 
                if (_startupCircuit != null && string.IsNullOrEmpty(result.description))
                    result.description = _startupCircuit.description;

                _startupCircuit = result;
            }

            if (_startupCircuit == null)
            {
                // Buduči da nemamo početni strujni krug, znači da nije penjan filter po vrsti strujnog kruga (razvodni strujni krugovi ili izlazni strujni krugovi)
                _startupCircuit = new circut { kind_id = 15 };
                // Sets the field directly so the AutoFilter setter does not start a second load.
                // The notification and the load follow below.
                _autoFilter = false;
            }

            RaisePropertyChanged(nameof(AutoFilter));
            
            // Učitaj podatke u gird
            TaskUtilities.FireAndForgetSafeAsync(LoadAsyncCommand.ExecuteAsync());
        }

        /// <summary>
        /// Dohvat podataka o strujnim krugovim
        /// </summary>
        private async Task<bool> GetDataAsync()
        {
            bool result = false;

            try
            {
                using ProtonContext context = ProtonContextHelper.CreateProtonContext(_protonConnection);

                using UnitOfWork unitOfWork = new UnitOfWork(context);

                // _startupCircuit is dereferenced without a null check. OnDialogOpened always sets
                // it before the first load.
                IEnumerable<circut> items = await unitOfWork.Circuts.GetAllAsync(_autoFilter, _startupCircuit.kind_id);

                _circuits = new ObservableCollection<circut>(items);

                // Selects the first circuit whose description equals the startup one and whose
                // kind is either the startup kind or 1.
                _selectedCircuit = _circuits?.Where(c => c.description == _startupCircuit?.description && (c?.kind_id == _startupCircuit?.kind_id || c?.kind_id == 1))?.FirstOrDefault();

                if (_selectedCircuit == null)
                {
                    // When nothing matches but the startup circuit has a description, an unsaved
                    // copy is added so it can be selected. The list is not marked dirty for it.
                    if (!string.IsNullOrEmpty(_startupCircuit?.description))
                    {
                        circut circut = new circut
                        {
                            description = _startupCircuit.description,
                            kind_id = _startupCircuit?.kind_id
                        };
                        _circuits?.Add(circut);

                        _selectedCircuit = circut;
                    }
                }

                result = true;
            }
            catch (Exception ex)
            {
                // The list keeps its previous contents. ExecuteLoadAsyncCommand ignores this
                // result.
                result = false;

                Logger.Error(ex);

                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }

            return result;
        }

        /// <summary>
        /// Spremanje podataka o strujnim krugovima
        /// </summary>
        private async Task<bool> SaveDataAsync()
        {
            bool result = false;

            try
            {
                using ProtonContext context = ProtonContextHelper.CreateProtonContext(_protonConnection);

                using UnitOfWork unitOfWork = new UnitOfWork(context);

                // Uses the same filter and kind as the load, so the list is written back against
                // the same set it was read from.
                unitOfWork.Circuts.UpdateCircutsRange(_circuits, _autoFilter, _startupCircuit.kind_id);

                await unitOfWork.Complete();

                IsDirty = false;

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
    }
}
