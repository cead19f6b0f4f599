/*
 * Backs the protocol list screen: it loads list rows from the active database connection, tracks
 * the focused row and the multi-selection, and runs commands that print, export, duplicate,
 * delete, archive, mark printed, set status, exchange protocols with meters and import them from
 * several file kinds. Loading goes through LoadAsyncCommand, which fills the rows, rebuilds the
 * status menu, shows the alarm notice on the first load only, and then focuses the row requested
 * in _protToSelect. RefreshAsyncCommand wraps that load and keeps the row that was focused before.
 * Each write opens its own unit of work or context on _protonConnection and then reloads directly
 * or publishes DbRefresh, which this instance also subscribes to and answers with a reload. Batch
 * inserts from duplication, meters and files run inside one transaction and leave the last new id
 * in _protToSelect. All long operations share the busy properties, and ReportProgress feeds them
 * from background imports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Printing;

using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;

using Microsoft.Win32;
using Ookii.Dialogs.Wpf;

using SollaVex.Infrastructure.Events;
using SollaVex.Language;
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using SollaVex.Business.Repositories;
using SollaVex.Business.Domain;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Dto;
using SollaVex.Business.Data;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Prots.Core;
using SollaVex.Prots.Helpers;
using SollaVex.Infrastructure.Async;
using SollaVex.Data;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Data.Helpers;
using SollaVex.Meters.Helpers;
using SollaVex.Meters.Meters.Benning;
using SollaVex.Meters.Meters.Htitalia;
using SollaVex.Meters.Fluke;
using SollaVex.Import;
using SollaVex.Import.Helpers;
using SollaVex.Meters.Meters.Helpers;

namespace SollaVex.Prots.ViewModels
{
    /// <summary>
    /// Implements INavigationAware so that Prism calls OnNavigatedTo on every arrival at the list,
    /// and IDisposable only to drop the event subscriptions made in the constructor.
    /// </summary>
    public class ProtsListViewModel : BindableBase, INavigationAware, IDisposable
    {
        #region Fields
        /// <summary>
        /// Resolved once in the constructor from the saved connection list and never reassigned.
        /// Every unit of work and context opened by the list, its commands and its imports is built
        /// on it, so this instance works against the connection that was active when it was
        /// created.
        /// </summary>
        private readonly ProtonConnection _protonConnection;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Used both to subscribe and to publish. The write commands publish DbRefresh on it, and
        /// this same instance receives that event and reloads.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly AppSettings _appSettings;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// True until the first load has run CheckAlarmsAsync, then cleared, so the alarm notice
        /// appears at most once per instance however many refreshes follow.
        /// </summary>
        private bool showAlarmsInfo = true;

        /// <summary>
        /// Id of the row to focus after the next load. SelectLastProt acts only on values above
        /// zero, so -1 (constructor, row not found) and 0 (set on each navigation) both mean that
        /// no row is requested. Edit, the DbChenged and DbRefresh events with a positive id, a find
        /// navigation, and the duplicate and add paths write it.
        /// </summary>
        private int _protToSelect;

        /// <summary>
        /// Caches overwritten on every call of GetProtTypesAsync and GetProtStatusesAsync.
        /// AddProtsAsync works with the returned lists, not with these fields.
        /// </summary>
        private List<p_type> _pTypes;
        private List<p_status> _pStatuses;

        /// <summary>
        /// Static, so all instances share it. It is passed as the starting answer of the repository
        /// option in the MDB selection dialog; no member of this class assigns it, so that option
        /// always opens as false.
        /// </summary>
        private static bool _importRepo = false;

        /// <summary>
        /// 1-based index into the import dialog's filter list. It survives between imports and is
        /// overwritten for each processed file according to its extension, so the last file of a
        /// multi-file import decides which filter the next dialog opens with.
        /// </summary>
        private int _lastImportFromFileSelectedFilter = 1;

        /// <summary>
        /// Created when an MDF or MDB selection is confirmed, cancelled by CancelCommand and
        /// disposed when that import ends. DoProcessing reads it too, so it must exist before that
        /// method runs.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        private bool _showMdbConvert;
        private string _mdbFileName;

        private bool _isBusy;
        private int _busyPercentage;
        private bool _isBusyIndeterminate;
        /// <summary>
        /// Starts as the generic busy text. Loads and duplicates switch it to the loading text and
        /// background imports overwrite it through ReportProgress; nothing sets it back afterwards.
        /// </summary>
        private string _busyText = Resources.string_common_busy;

        private bool _setDefaultFocus;

        private ObservableCollection<ProtlistItem> _prots;
        private ProtlistItem _selectedProt;
        private int _protsCount;
        private ObservableCollection<ProtlistItem> _selectedProts;
        private bool _isFiltered;
        private bool _isSearching;
        private bool _isGrouping;
        /// <summary>
        /// Which deletion state the list shows. GetDataAsync and GetProtList pass it to the
        /// repository; change it through ProtDeleted so that a reload follows.
        /// </summary>
        private ProtDeletedType _protDeleted;
        // Typed IList so that the class loads where WPF is missing (Mono runs the list's data jobs);
        // it always holds the List<MenuItem> that GetRelatedDataAsync builds.
        private System.Collections.IList _statusItems;
        #endregion

        #region Constructors
        /// <summary>
        /// Prism supplies the four services. The connection chosen here is kept for the life of the
        /// instance, and the subscriptions made here last until Dispose removes them.
        /// </summary>
        public ProtsListViewModel(IRegionManager regionManager, IEventAggregator eventAggregator,
            AppSettings appSettings, IDialogService dialogService)
        {
            // GetActive receives the saved connection list, or null when the settings or the list
            // are missing.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _appSettings = appSettings;
            _dialogService = dialogService;

            // Both handlers are removed again in Dispose, which ties the subscriptions to the
            // lifetime of this instance.
            _eventAggregator.GetEvent<CommonInfoEvent>().Subscribe(OnCommonInfoEvent);
            _eventAggregator.GetEvent<ProtCommandEvent>().Subscribe(OnProtCommandEvent);

            _protToSelect = -1;
            // The user column is shown only when the database uses logins; NoLogin set to true
            // hides it.
            ShowUserColumn = !_appSettings.RuntimeSettings.DatabaseSettings.NoLogin;
        }
        #endregion

        #region EventAggregator functions
        /// <summary>
        /// DbChenged and DbRefresh are handled alike: a positive id is remembered in _protToSelect,
        /// then a refresh starts. GetAwaiter only fetches the awaiter, so the handler returns
        /// without waiting for the reload. SetPrinted marks the payload id as printed; PrintCommand
        /// publishes it once per printed protocol, and this instance handles it here. Any other
        /// command is ignored.
        /// </summary>
        private void OnProtCommandEvent(ProtCommandPayload parameter)
        {
            if (parameter.Command == CommandEventType.DbChenged.ToString())
            {
                if (parameter.Id > 0)
                {
                    _protToSelect = parameter.Id;
                }
                RefreshAsyncCommand.ExecuteAsync().GetAwaiter();
            }
            else if (parameter.Command == CommandEventType.DbRefresh.ToString())
            {
                if (parameter.Id > 0)
                {
                    _protToSelect = parameter.Id;
                }
                RefreshAsyncCommand.ExecuteAsync().GetAwaiter();
            }
            else if (parameter.Command == CommandEventType.SetPrinted.ToString())
            {
                SetPrintedAsync(parameter.Id).GetAwaiter();
            }
        }

        /// <summary>
        /// This string-only form of the same refresh requests carries no id, so RefreshAsyncCommand
        /// alone decides the focus after the reload. This instance's own write commands and imports
        /// publish DbRefresh, so their reloads arrive through this handler.
        /// </summary>
        private void OnCommonInfoEvent(string command)
        {
            if (command == CommandEventType.DbChenged.ToString())
            {
                RefreshAsyncCommand.ExecuteAsync().GetAwaiter();
            }
            else if (command == CommandEventType.DbRefresh.ToString())
            {
                RefreshAsyncCommand.ExecuteAsync().GetAwaiter();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Raised by hand at the end of every load; nothing in this class assigns it.
        /// </summary>
        public bool ShowMdbConvert
        {
            get
            {
                return _showMdbConvert;
            }
            set
            {
                SetProperty(ref _showMdbConvert, value);
            }
        }

        /// <summary>
        /// Reads and writes the settings object directly. SetProperty takes its target by ref, so
        /// Settings.MdbConverted must be a field. The new value is stored on the settings object
        /// itself, and the change notification is raised from this view model.
        /// </summary>
        public bool MdbConverted
        {
            get
            {
                return _appSettings.Settings.MdbConverted;
            }
            set
            {
                SetProperty(ref _appSettings.Settings.MdbConverted, value);
            }
        }

        public string MdbFileName
        {
            get
            {
                return _mdbFileName;
            }
            set
            {
                SetProperty(ref _mdbFileName, value);
            }
        }

        /// <summary>
        /// Always Collapsed; no state of this view model changes it.
        /// </summary>
        public Visibility CloseButtonVisibility
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        #region Busy properties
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

        /// <summary>
        /// IsBusyIndeterminate is raised together with the percentage, so bindings re-read the
        /// indeterminate flag on every progress step, even when only the percentage changed.
        /// </summary>
        public int BusyPercentage
        {
            get { return _busyPercentage; }
            set
            {
                SetProperty(ref _busyPercentage, value);
                RaisePropertyChanged("IsBusyIndeterminate");
            }
        }

        public bool IsBusyIndeterminate
        {
            get { return _isBusyIndeterminate; }
            set { SetProperty(ref _isBusyIndeterminate, value); }
        }

        /// <summary>
        /// Set to true at the end of every load. SetProperty raises a change only when the value
        /// differs, so a later load raises nothing unless the flag was set back to false in
        /// between.
        /// </summary>
        public bool SetDefaultFocus
        {
            get { return _setDefaultFocus; }
            set { SetProperty(ref _setDefaultFocus, value); }
        }
        #endregion

        public string Title
        {
            get
            {
                return Resources.string_menu_protocols;
            }
        }

        /// <summary>
        /// GetDataAsync replaces the collection through the backing field, which raises no
        /// notification; LoadAsyncCommand raises Prots and ProtsCount afterwards.
        /// </summary>
        public ObservableCollection<ProtlistItem> Prots
        {
            get
            {
                return _prots;
            }
            set
            {
                SetProperty(ref _prots, value);
            }
        }

        public int ProtsCount
        {
            get
            {
                return _protsCount;
            }
            set
            {
                SetProperty(ref _protsCount, value);
            }
        }

        /// <summary>
        /// Delete and duplicate are AsyncCommand instances that cannot observe this property, so
        /// their CanExecute is raised here by hand; the DelegateCommands observe SelectedProt
        /// themselves. GetDataAsync and SelectLastProt write _selectedProt directly, bypassing this
        /// setter, and the load raises the same events afterwards.
        /// </summary>
        public ProtlistItem SelectedProt
        {
            get
            {
                return _selectedProt;
            }
            set
            {
                SetProperty(ref _selectedProt, value);
                DeleteProtAsyncCommand.RaiseCanExecuteChanged();
                DuplicateProtAsyncCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Created on first read and never replaced, so a view binding to it keeps the same
        /// collection across reloads. The commands read the backing field rather than this getter.
        /// </summary>
        public ObservableCollection<ProtlistItem> SelectedProts
        {
            get
            {
                if (_selectedProts == null)
                {
                    _selectedProts = new ObservableCollection<ProtlistItem>();
                }
                return _selectedProts;
            }
        }

        public bool IsFiltered
        {
            get { return _isFiltered; }
            set { SetProperty(ref _isFiltered, value); }
        }

        public bool IsSearching
        {
            get { return _isSearching; }
            set { SetProperty(ref _isSearching, value); }
        }

        public bool IsGrouping
        {
            get { return _isGrouping; }
            set { SetProperty(ref _isGrouping, value); }
        }

        /// <summary>
        /// Every assignment starts a refresh, even one that repeats the current value, because the
        /// refresh call does not depend on the result of SetProperty. ProtDeletedCommand is the
        /// usual writer.
        /// </summary>
        public ProtDeletedType ProtDeleted
        {
            get { return _protDeleted; }
            set
            {
                SetProperty(ref _protDeleted, value);
                RefreshAsyncCommand.ExecuteAsync().GetAwaiter();
            }
        }

        /// <summary>
        /// Returns the list left by an earlier build and only starts a new build on a worker
        /// thread, without waiting for it. GetRelatedDataAsync replaces the field with a new list
        /// rather than filling the one returned, so the fresh menu appears only on a later read;
        /// before the first build finishes the getter returns null.
        /// </summary>
        public List<MenuItem> StatusItems
        {
            get
            {
                Task.Run(async () => await GetRelatedDataAsync());
                return (List<MenuItem>)_statusItems;
            }
        }

        private bool _showUserColumn;
        public bool ShowUserColumn
        {
            get { return _showUserColumn; }
            set { SetProperty(ref _showUserColumn, value); }
        }
        #endregion

        #region Commands
        #region PrintPreviewCommand
        private DelegateCommand _printPreviewCommand;
        /// <summary>
        /// Created lazily on first read. ObservesProperty re-runs CanExecute whenever SelectedProt
        /// raises a change, so the command is enabled only while a row is focused.
        /// </summary>
        public DelegateCommand PrintPreviewCommand =>
            _printPreviewCommand ?? (_printPreviewCommand = new DelegateCommand(ExecutePrintPreviewCommand,
                CanExecutePrintPreviewCommand)).ObservesProperty(() => SelectedProt);

        private bool CanExecutePrintPreviewCommand()
        {
            return _selectedProt != null;
        }

        /// <summary>
        /// Preview uses only the focused row, while PrintCommand prints the whole selection. The
        /// full protocol is loaded by id on the calling thread through RunSync; a null id yields a
        /// null protocol without a database call. The license type comes from the stored user.
        /// </summary>
        private void ExecutePrintPreviewCommand()
        {
            var prot = AsyncHelpers.RunSync(() => GetSelectedProtAsync(_selectedProt?.id));
            PrintHelper.PrintPreview(_regionManager, prot, LicenseHelper.GetLicenseType(_appSettings?.Settings?.ProtonUser));
        }
        #endregion

        #region PrintCommand
        private DelegateCommand _printCommand;
        public DelegateCommand PrintCommand =>
            _printCommand ?? (_printCommand = new DelegateCommand(ExecutePrintCommand,
                CanExecutePrintCommand)).ObservesProperty(() => SelectedProt);

        private bool CanExecutePrintCommand()
        {
            return _selectedProt != null;
        }

        /// <summary>
        /// Translates the WPF print dialog into the System.Drawing PrinterSettings that
        /// PrintHelper.Print takes, then prints every selected row. The copy count from the ticket
        /// is cast to short. A user page range becomes SomePages with From and To copied over;
        /// anything else becomes AllPages. Nothing happens when the dialog is not confirmed.
        /// </summary>
        private void ExecutePrintCommand()
        {
            var dialog = new System.Windows.Controls.PrintDialog();
            var settings = new PrinterSettings();
            dialog.UserPageRangeEnabled = true;
            // ShowDialog returns a nullable bool, and the cast takes its value; a cancelled dialog
            // gives false.
            if ((bool)dialog.ShowDialog())
            {
                settings.PrinterName = dialog.PrintQueue.Name;
                settings.Copies = (short)dialog.PrintTicket.CopyCount.Value;
                if (dialog.PageRangeSelection == System.Windows.Controls.PageRangeSelection.UserPages)
                {
                    settings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                    settings.FromPage = dialog.PageRange.PageFrom;
                    settings.ToPage = dialog.PageRange.PageTo;
                }
                else
                {
                    settings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                }
                // The two APIs name the edges differently: TwoSidedShortEdge maps to
                // Duplex.Vertical and TwoSidedLongEdge to Duplex.Horizontal. One-sided and unset
                // values fall to Simplex.
                switch (dialog.PrintTicket.Duplexing)
                {
                    case Duplexing.TwoSidedShortEdge:
                        settings.Duplex = System.Drawing.Printing.Duplex.Vertical;
                        break;
                    case Duplexing.TwoSidedLongEdge:
                        settings.Duplex = System.Drawing.Printing.Duplex.Horizontal;
                        break;
                    default:
                        settings.Duplex = System.Drawing.Printing.Duplex.Simplex;
                        break;
                }

                // Ids are gathered first and published only after every print has been sent. Each
                // SetPrinted publish lands in OnProtCommandEvent, which opens its own unit of work
                // and then publishes DbRefresh, so printing three protocols gives three database
                // updates and three reload requests.
                var items = new List<int>();
                foreach (var item in _selectedProts)
                {
                    var prot = AsyncHelpers.RunSync(() => GetSelectedProtAsync(item?.id));
                    PrintHelper.Print(_regionManager, prot,
                        LicenseHelper.GetLicenseType(_appSettings?.Settings?.ProtonUser), settings);
                    items.Add(prot.id);
                }

                foreach (var id in items)
                { 
                    _eventAggregator.GetEvent<ProtCommandEvent>().
                        Publish(new ProtCommandPayload() { Command = CommandEventType.SetPrinted.ToString(), Id = id });
                }
            }
        }
        #endregion

        #region ExportCommand
        private DelegateCommand<string> _exportCommand;
        public DelegateCommand<string> ExportCommand =>
            _exportCommand ?? (_exportCommand = new DelegateCommand<string>(ExecuteExportCommand,
                CanExecuteExportCommand).ObservesProperty(() => SelectedProt));

        /// <summary>
        /// Asks for a destination: a save dialog with a suggested name when exactly one row is
        /// selected, a folder browser otherwise, including when the selection is empty. From the
        /// save dialog, the folder of the chosen path becomes the export folder. The folder is
        /// stored in the settings, each protocol is loaded in full and written there (PXML through
        /// the serializer, every other format through PrintHelper.Export), and Explorer then opens
        /// on the folder.
        /// </summary>
        private void ExecuteExportCommand(string exportFormat)
        {
            var ok = false;
            string exportPath = _appSettings.Settings.ProgramSettings.FoldersSettings.ExportFolder;
            string fileName = string.Empty;
            if (_selectedProts?.Count == 1)
            {
                var dlg = new VistaSaveFileDialog();
                // The suggested name is the report name, a space and the row's number. Every
                // character that is invalid in file names becomes '_', and the lower-cased format
                // becomes the extension. A number 12/A with format PDF gives '<report name>
                // 12_A.pdf'.
                fileName = string.Format("{0} {1}", Resources.string_report_reportname, _selectedProt?.number_calc);
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                    fileName = fileName.Replace(c, '_');
                fileName = System.IO.Path.ChangeExtension(fileName, exportFormat.ToLower());

                if (Directory.Exists(_appSettings.Settings.ProgramSettings.FoldersSettings.ExportFolder))
                    dlg.InitialDirectory = _appSettings.Settings.ProgramSettings.FoldersSettings.ExportFolder;
                dlg.FileName = fileName;
                // The filter offers only the chosen format, for example 'Format PDF|*.pdf'.
                dlg.Filter = string.Format("Format {0}|*.{1}", exportFormat, exportFormat?.ToLower());
                if (dlg.ShowDialog().GetValueOrDefault())
                {
                    ok = true;
                    exportPath = Path.GetDirectoryName(dlg.FileName);
                }
            }
            else
            {
                var folderBrowserDialog = new VistaFolderBrowserDialog();
                folderBrowserDialog.SelectedPath = _appSettings.Settings.ProgramSettings.FoldersSettings.ExportFolder + "\\";
                folderBrowserDialog.ShowNewFolderButton = true;
                folderBrowserDialog.Description = string.Format("{0} {1}", "Wybierz folder eksportu", fileName);
                folderBrowserDialog.UseDescriptionForTitle = true;
                if (folderBrowserDialog.ShowDialog().GetValueOrDefault())
                {
                    ok = true;
                    exportPath = folderBrowserDialog.SelectedPath;
                }
            }
            if (ok)
            {
                try
                {
                    // Busy stays on for the whole loop. It is cleared after this block, so a
                    // cancelled dialog and a failed export both end with IsBusy false.
                    IsBusy = true;
                    _appSettings.Settings.ProgramSettings.FoldersSettings.ExportFolder = exportPath;
                    bool first = true;
                    foreach (var item in _selectedProts)
                    {
                        var prot = AsyncHelpers.RunSync(() => GetSelectedProtAsync(item?.id));

                        // The name built before the save dialog is reused for the first protocol
                        // only. Folder-browser exports start with an empty name, so each of their
                        // protocols gets its own name, built from its number in the same way.
                        if (!first || string.IsNullOrEmpty(fileName))
                        {
                            fileName = string.Format("{0} {1}", Resources.string_report_reportname,
                            prot?.number_calc);
                            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                                fileName = fileName.Replace(c, '_');
                            fileName = System.IO.Path.ChangeExtension(fileName, exportFormat.ToLower());
                        }

                        var path = Path.Combine(exportPath, fileName);
                        // The format string is compared exactly: only the upper-case 'PXML' goes
                        // to the serializer.
                        if (exportFormat == "PXML")
                        {
                            SerializationHelper.SerializeProt(prot, _appSettings,
                                LicenseHelper.GetLicenseType(_appSettings?.Settings?.ProtonUser), path);
                        }
                        else
                        {
                            PrintHelper.Export(_regionManager, prot,
                            LicenseHelper.GetLicenseType(_appSettings?.Settings?.ProtonUser), exportFormat, path);
                        }
                        first = false;
                    }                    
                    // Explorer opens once all files are written. An exception in any protocol ends
                    // the loop; files already written stay, and the error is logged and shown
                    // instead.
                    Process.Start("explorer.exe", exportPath);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                }
            }
            IsBusy = false;
        }

        private bool CanExecuteExportCommand(string parameter)
        {
            return _selectedProt != null;
        }
        #endregion

        #region DblClickCommaqnd
        private DelegateCommand<object> _dblClickCommand;
        public DelegateCommand<object> DblClickCommand
        {
            get
            {
                return _dblClickCommand ?? (_dblClickCommand = new DelegateCommand<object>(ExecuteDblClickCommand,
                    CanExecuteDblClickCommand).ObservesProperty(() => SelectedProt));
            }
        }

        private bool CanExecuteDblClickCommand(Object parameter)
        {
            return _selectedProt != null;
        }

        /// <summary>
        /// The grid arrives as the command parameter. A parameter that is not a grid, or a grid
        /// without a current cell, does nothing; otherwise EditProtCommand runs, including its
        /// remembering of the row to refocus.
        /// </summary>
        private void ExecuteDblClickCommand(object parameter)
        {
            var gridview = parameter as RadGridView;
            var sel = gridview?.CurrentCell;
            if (sel != null)
            {
                EditProtCommand.Execute();
            }
        }
        #endregion

        #region AddProtCommand
        private DelegateCommand _addProtCommand;
        public DelegateCommand AddProtCommand
        {
            get { return _addProtCommand ?? (_addProtCommand = new DelegateCommand(ExecuteAddProtCommand, CanExecuteAddProtCommand)); }
        }

        private bool CanExecuteAddProtCommand()
        {
            return true;
        }

        /// <summary>
        /// Navigates the content region to the editor with id -1, whereas EditProtCommand passes
        /// the id of the focused row.
        /// </summary>
        private void ExecuteAddProtCommand()
        {
            var param = new NavigationParameters();
            param.Add("id", -1);
            _regionManager.RequestNavigate("ContentRegion", "ProtEditor", param);
        }
        #endregion

        #region EditProtCommand
        private DelegateCommand _editProtCommand;
        public DelegateCommand EditProtCommand =>
            _editProtCommand ?? (_editProtCommand = new DelegateCommand(ExecuteEditProtCommand,
                CanExecuteEditProtCommand)).ObservesProperty(() => SelectedProt);

        private void ExecuteEditProtCommand()
        {
            var param = new NavigationParameters();
            // The id is passed as int? and is null only when no row is focused, which CanExecute
            // excludes.
            param.Add("id", _selectedProt?.id);
            //Zapamiętujemy protokół, żeby na liście go zaznaczyć
            _protToSelect = _selectedProt?.id ?? -1;
            _regionManager.RequestNavigate("ContentRegion", "ProtEditor", param);
        }

        private bool CanExecuteEditProtCommand()
        {
            return _selectedProt != null;
        }
        #endregion

        #region RefreshAsyncCommand

        private AsyncCommand _refreshAsyncCommand;
        public AsyncCommand RefreshAsyncCommand =>
            _refreshAsyncCommand ?? (_refreshAsyncCommand = new AsyncCommand(ExecuteRefreshAsyncCommand,
                CanExecuteRefreshAsyncCommand));

        private bool CanExecuteRefreshAsyncCommand()
        {
            return true;
        }

        private async Task ExecuteRefreshAsyncCommand()
        {
            // The focused id is read before loading because GetDataAsync moves the focus to the
            // first row. After LoadAsyncCommand, including its own SelectLastProt, the row with
            // the old id is focused again through the setter, so this choice overrides
            // _protToSelect. If that row is gone, or -1 was read because nothing was focused, the
            // focus ends up null.
            var id = _selectedProt?.id ?? -1;
            await LoadAsyncCommand.ExecuteAsync();
            SelectedProt = _prots?.Where(e => e.id == id).FirstOrDefault();
        }
        #endregion

        #region ProtDeletedCommand
        private DelegateCommand<string> _protDeletedCommand;
        public DelegateCommand<string> ProtDeletedCommand
        {
            get { return _protDeletedCommand ?? (_protDeletedCommand = new DelegateCommand<string>(ExecuteProtDeletedCommand, CanExecuteProtDeletedCommand)); }
        }

        /// <summary>
        /// Unknown or null parameters fall to Normal. Each branch assigns ProtDeleted, whose setter
        /// starts a reload, so choosing a view reloads the list even when it already shows that
        /// state.
        /// </summary>
        private void ExecuteProtDeletedCommand(string parameter)
        {
            if (parameter == ProtDeletedType.Deleted.ToString())
            {
                ProtDeleted = ProtDeletedType.Deleted;
            }
            else if (parameter == ProtDeletedType.Archived.ToString())
            {
                ProtDeleted = ProtDeletedType.Archived;
            }
            else
            {
                ProtDeleted = ProtDeletedType.Normal;
            }
        }

        private bool CanExecuteProtDeletedCommand(string parameter)
        {
            return true;
        }
        #endregion

        #region LoadAsyncCommand
        private AsyncCommand _loadAsyncCommand;
        public AsyncCommand LoadAsyncCommand =>
            _loadAsyncCommand ?? (_loadAsyncCommand = new AsyncCommand(ExecuteLoadAsyncCommand));

        /// <summary>
        /// GetDataAsync and SelectLastProt write backing fields without notifications, so once
        /// loading ends ShowMdbConvert, Prots, ProtsCount and SelectedProt are raised by hand, and
        /// the two AsyncCommands have their CanExecute raised for the new focus. The status menu is
        /// built after the rows, and the alarm check runs only on the first load. If GetDataAsync
        /// fails, the remaining steps still run against the previous rows.
        /// </summary>
        private async Task ExecuteLoadAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;
            await GetDataAsync();
            await GetRelatedDataAsync();
            if (showAlarmsInfo)
            {
                await CheckAlarmsAsync();
                showAlarmsInfo = false;
            }
            
            IsBusy = false;
            RaisePropertyChanged("ShowMdbConvert");
            RaisePropertyChanged("Prots");
            RaisePropertyChanged("ProtsCount");
            // Focuses the row requested in _protToSelect, overriding the first-row focus set by
            // GetDataAsync. A request for a row that is not in the list clears the focus.
            SelectLastProt(_protToSelect);
            RaisePropertyChanged("SelectedProt");
            DeleteProtAsyncCommand.RaiseCanExecuteChanged();
            DuplicateProtAsyncCommand.RaiseCanExecuteChanged();
            SetDefaultFocus = true;
        }
        #endregion

        #region DuplicateProtAsyncCommand
        private AsyncCommand _duplicateProtAsyncCommand;
        public AsyncCommand DuplicateProtAsyncCommand =>
            _duplicateProtAsyncCommand ?? 
                    (_duplicateProtAsyncCommand = new AsyncCommand(ExecuteDuplicateProtAsyncCommand, 
                        CanExecuteDuplicateProtAsyncCommand));

        private bool CanExecuteDuplicateProtAsyncCommand()
        {
            return _selectedProt != null;
        }

        /// <summary>
        /// Copies the selected rows, reloads and focuses the last copy. DuplicateDataAsync leaves
        /// the copy's id in _protToSelect. The refresh focuses the copy inside its load but then
        /// focuses the previously focused row again, so SelectLastProt runs once more here; the
        /// load's SelectLastProt kept the found id in _protToSelect, so this second call lands on
        /// the copy.
        /// </summary>
        private async Task ExecuteDuplicateProtAsyncCommand()
        {
            BusyText = Resources.string_common_busy_loading;
            IsBusy = true;
            await DuplicateDataAsync();
            await RefreshAsyncCommand.ExecuteAsync();
            IsBusy = false;
            RaisePropertyChanged("Prots");
            SelectLastProt(_protToSelect);
            RaisePropertyChanged("SelectedProt");
        }
        #endregion

        #region DeleteProtAsyncCommand
        private AsyncCommand _deleteProtAsyncCommand;
        public AsyncCommand DeleteProtAsyncCommand =>
            _deleteProtAsyncCommand ?? (_deleteProtAsyncCommand = 
                new AsyncCommand(ExecuteDeleteProtAsyncCommand, CanExecuteDeleteProtAsyncCommand));

        private bool CanExecuteDeleteProtAsyncCommand()
        {
            return _selectedProt != null;
        }

        /// <summary>
        /// Only a Yes answer acts. No, Cancel or closing the box leaves the rows untouched, and no
        /// reload follows.
        /// </summary>
        private async Task ExecuteDeleteProtAsyncCommand()
        {
            var message = Resources.string_protlist_delete_confirm + "?";
            // The chosen action follows the state of the focused row, but it is applied to every
            // selected row. Rows already in the Deleted state are deleted for good; all other rows
            // are moved to Deleted.
            if (_selectedProt.deleted.GetValueOrDefault() == (int)ProtDeletedType.Deleted)
                message = Resources.string_protlist_remove_confirm + "?";
            if (MessageBox.Show(message, GlobalHelper.GetApplicationName(), MessageBoxButton.YesNoCancel, 
                MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
            {
                if (_selectedProt.deleted.GetValueOrDefault() == (int)ProtDeletedType.Deleted)
                {
                    await RemoveDataAsync();
                }
                else
                {
                    await SetRemovedDataAsync(ProtDeletedType.Deleted);
                }
                // The list is reloaded after either action.
                await RefreshAsyncCommand.ExecuteAsync();
            }
        }
        #endregion

        #region UnDeleteProtAsyncCommand
        private DelegateCommand _unDeleteProtAsyncCommand;
        /// <summary>
        /// The lambda runs the async method, so Execute returns at its first await, and callers of
        /// Execute don't wait for the write or the reload.
        /// </summary>
        public DelegateCommand UnDeleteProtAsyncCommand =>
            _unDeleteProtAsyncCommand ?? (_unDeleteProtAsyncCommand =
                new DelegateCommand(async () => await ExecuteUnDeleteProtAsyncCommand(), CanExecuteUnDeleteProtAsyncCommand));

        /// <summary>
        /// Sets the deleted state of every selected row to ProtDeletedType.Normal, then reloads.
        /// The command is enabled whatever the selection; an empty selection passes an empty id
        /// list.
        /// </summary>
        private async Task ExecuteUnDeleteProtAsyncCommand()
        {
            await SetRemovedDataAsync(ProtDeletedType.Normal);
            await RefreshAsyncCommand.ExecuteAsync();
        }

        private bool CanExecuteUnDeleteProtAsyncCommand()
        {
            return true;
        }
        #endregion

        #region SetPrintedProtAsyncCommand
        private DelegateCommand _setPrintedProtAsyncCommand;
        public DelegateCommand SetPrintedProtAsyncCommand =>
            _setPrintedProtAsyncCommand ?? (_setPrintedProtAsyncCommand =
                new DelegateCommand(async () => await ExecuteSetPrintedProtAsyncCommand(), 
                CanExecuteSetPrintedProtAsyncCommand));

        /// <summary>
        /// Collects the ids of all selected rows, passes them to the repository with printed flag 1
        /// and completes the unit of work. It then publishes DbRefresh, which this instance answers
        /// with a reload.
        /// </summary>
        private async Task ExecuteSetPrintedProtAsyncCommand()
        {
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                var ids = new List<int>();
                foreach (var prot in _selectedProts)
                {
                    ids.Add(prot.id);
                }
                unitOfWork.Prots.SetPrintedRangeAsync(ids, (short)(1));
                await unitOfWork.Complete();

                _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
            }
        }

        private bool CanExecuteSetPrintedProtAsyncCommand()
        {
            return true;
        }

        /// <summary>
        /// Marks one printed protocol (the list's print and the preview publish SetPrinted) as the
        /// command above marks the selected ones.
        /// </summary>
        private async Task SetPrintedAsync(int id)
        {
            // Each SetPrinted event opens its own unit of work for its single id, so printing N
            // rows commits N times.
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                unitOfWork.Prots.SetPrintedRangeAsync(new List<int> { id }, (short)(1));
                await unitOfWork.Complete();

                _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
            }
        }
        #endregion

        #region SetUnPrintedProtAsyncCommand
        private DelegateCommand _setUnPrintedProtAsyncCommand;
        public DelegateCommand SetUnPrintedProtAsyncCommand =>
            _setUnPrintedProtAsyncCommand ?? (_setUnPrintedProtAsyncCommand =
                new DelegateCommand(async () => await ExecuteSetUnPrintedProtAsyncCommand(),
                CanExecuteSetUnPrintedProtAsyncCommand));

        /// <summary>
        /// Same flow as the printed command, with flag 0.
        /// </summary>
        private async Task ExecuteSetUnPrintedProtAsyncCommand()
        {
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                var ids = new List<int>();
                foreach (var prot in _selectedProts)
                {
                    ids.Add(prot.id);
                }
                unitOfWork.Prots.SetPrintedRangeAsync(ids, (short)(0));
                await unitOfWork.Complete();

                _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
            }
        }

        private bool CanExecuteSetUnPrintedProtAsyncCommand()
        {
            return true;
        }
        #endregion

        #region SetArchivedProtAsyncCommand
        private DelegateCommand _setArchivedProtAsyncCommand;
        public DelegateCommand SetArchivedProtAsyncCommand =>
            _setArchivedProtAsyncCommand ?? (_setArchivedProtAsyncCommand =
                new DelegateCommand(async () => await ExecuteSetArchivedProtAsyncCommand(),
                CanExecuteSetArchivedProtAsyncCommand));

        /// <summary>
        /// Passes the raw deleted value 1 for every selected row, whereas the delete and undelete
        /// paths pass ProtDeletedType values and the restore command passes 0. The reload arrives
        /// through the DbRefresh event.
        /// </summary>
        private async Task ExecuteSetArchivedProtAsyncCommand()
        {
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                var ids = new List<int>();
                foreach (var prot in _selectedProts)
                {
                    ids.Add(prot.id);
                }
                unitOfWork.Prots.SetDeletedRangeAsync(ids, 1);
                await unitOfWork.Complete();

                _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
            }
        }

        private bool CanExecuteSetArchivedProtAsyncCommand()
        {
            return true;
        }
        #endregion

        #region SetRestoredProtAsyncCommand
        private DelegateCommand _setRestoredProtAsyncCommand;
        public DelegateCommand SetRestoredProtAsyncCommand =>
            _setRestoredProtAsyncCommand ?? (_setRestoredProtAsyncCommand =
                new DelegateCommand(async () => await ExecuteSetRestoredProtAsyncCommand(),
                CanExecuteSetRestoredProtAsyncCommand));

        private async Task ExecuteSetRestoredProtAsyncCommand()
        {
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                var ids = new List<int>();
                foreach (var prot in _selectedProts)
                {
                    ids.Add(prot.id);
                }
                unitOfWork.Prots.SetDeletedRangeAsync(ids, 0);
                await unitOfWork.Complete();

                _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
            }
        }

        private bool CanExecuteSetRestoredProtAsyncCommand()
        {
            return true;
        }
        #endregion

        #region SetStatusProtAcyncCommand
        private DelegateCommand<int?> _setStatusProtAcyncCommand;
        public DelegateCommand<int?> SetStatusProtAcyncCommand =>
            _setStatusProtAcyncCommand ?? (_setStatusProtAcyncCommand =
                new DelegateCommand<int?>(async (id) => await ExecuteSetStatusProtAcyncCommand(id),
                CanExecuteSetStatusProtAcyncCommand));

        /// <summary>
        /// A null parameter becomes -1 before it reaches the repository. A positive count returned
        /// by SetStatusRangeAsync shows the no-permission error, but the unit of work is still
        /// completed and the reload still requested. The menu items built in GetRelatedDataAsync
        /// pass their status id as the parameter.
        /// </summary>
        private async Task ExecuteSetStatusProtAcyncCommand(int? statusId)
        {
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                var ids = new List<int>();
                foreach (var prot in _selectedProts)
                {
                    ids.Add(prot.id);
                }
                if(await unitOfWork.Prots.SetStatusRangeAsync(ids, statusId.GetValueOrDefault(-1)) > 0)
                {
                    EventHelper.ShowError(_eventAggregator, Resources.string_common_nopermission, Title);
                }

                await unitOfWork.Complete();

                _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
            }
        }

        private bool CanExecuteSetStatusProtAcyncCommand(int? id)
        {
            return true;
        }
        #endregion

        #region CopyListToClipboardCommand
        private DelegateCommand _copyListToClipboardCommand;
        public DelegateCommand CopyListToClipboardCommand =>
            _copyListToClipboardCommand ?? (_copyListToClipboardCommand = new DelegateCommand(ExecuteCopyListToClipboardCommand,
                CanExecuteCopyListToClipboardCommand));

        /// <summary>
        /// Builds tab-separated text: a header line, then one line per selected row, joined with a
        /// bare line feed. The date format applies to print_date in the row lines; in the header
        /// the same slot holds a string, which the format leaves unchanged. Two selected rows give
        /// three lines of nine columns each. The clipboard is cleared before the new data is set,
        /// and the catch only rethrows.
        /// </summary>
        private void ExecuteCopyListToClipboardCommand()
        {
            try
            {
                var rows = new List<string>();
                string newRow = string.Format("{0}\t{1}\t{2}\t{3:yyyy-MM-dd}\t{4}\t{5}\t{6}\t{7}\t{8}", "Numer", Resources.string_protlist_printed, Resources.string_protlist_deleted, Resources.string_protlist_date_header, Resources.string_protlist_status_header, Resources.string_protlist_type_header, Resources.string_protlist_customer_header, Resources.string_protlist_object_header, Resources.string_protlist_address_header);
                rows.Add(newRow);
                foreach (var s in _selectedProts)
                {
                    newRow = string.Format("{0}\t{1}\t{2}\t{3:yyyy-MM-dd}\t{4}\t{5}\t{6}\t{7}\t{8}", s.number_calc, s.printed, s.deleted, s.print_date, s.status_description, s.type_description, s.customer_firm, s.object_description, s.object_address);
                    rows.Add(newRow);
                }
                DataObject data = new DataObject();
                data.SetData(string.Join("\n", rows.ToArray()));
                Clipboard.Clear();
                Clipboard.SetDataObject(data);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private bool CanExecuteCopyListToClipboardCommand()
        {
            return true;
        }
        #endregion

        #region TransferProtCommand
        private AsyncCommand _transferProtCommand;
        public AsyncCommand TransferProtCommand => _transferProtCommand ?? 
            (_transferProtCommand = new AsyncCommand(ExecuteTransferProtCommand, CanExecuteTransferProtCommand));

        private bool CanExecuteTransferProtCommand()
        {
            return true;
        }

        /// <summary>
        /// Reads protocols from a meter. The transfers dialog is modal, so its callback has set the
        /// port and manufacturer before the check below; 'auto' in any letter case becomes a null
        /// port for FindMeter. When a meter answers, its port is stored as the last one used, a
        /// workspace may be chosen, the list is read on a worker thread and saved with new numbers
        /// through AddProtsAsync. The finally block clears busy and reloads whatever the outcome.
        /// </summary>
        private async Task ExecuteTransferProtCommand()
        {
            bool startTransfer = false;
            string selectedSerialPort = null;
            MeterManufacturerType selectedManufacturer = MeterManufacturerType.Auto;
            _dialogService.ShowDialog("TransfersDialog", r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    startTransfer = true;
                    selectedSerialPort = r.Parameters.GetValue<string>("selectedSerialPort");
                    if (selectedSerialPort?.ToLower() == "auto")
                    {
                        selectedSerialPort = null;
                    }
                    selectedManufacturer = (MeterManufacturerType)r.Parameters.GetValue<MeterManufacturerType>("selectedManufacturer");
                }
            });
            if (!startTransfer)
                return;
            try
            {
                IsBusy = true;
                var meter = await SollaVex.Meters.Helpers.MeterHelper.FindMeter(_appSettings, selectedSerialPort, selectedManufacturer);
                if (meter != null)
                {
                    _appSettings.Settings.MetersSettings.MetersCommonSettings.LastSerialName = selectedSerialPort;
                    string workspaceName = string.Empty;
                    // For the listed meter types the workspace names are read. More than one opens
                    // a selection dialog that starts on the first name; exactly one is used
                    // directly; none leaves the name empty.
                    if (meter.GetMeterType() == MeterType.Elsalix_MI3152 || meter.GetMeterType() == MeterType.Elsalix_MI3152H
                        || meter.GetMeterType() == MeterType.Elsalix_MI3155 || meter.GetMeterType() == MeterType.Elsalix_MI3102BT
                        || meter.GetMeterType() == MeterType.Elsalix_MI3102HBT || meter.GetMeterType() == MeterType.Elsalix_MI3100SE)
                    {
                        // Only these meter types are cast to the Elsalix meter to read their
                        // workspaces. Any other type of object here would throw, and the catch
                        // below reports that.
                        var workspaces = ((SollaVex.Meters.Elsalix.MeterElsalix)meter).workspacesNames;
                        if(workspaces.Count() > 1)
                        {
                            IsBusy = false;
                            var param = new DialogParameters();
                            param.Add("title", SollaVex.Language.Resources.string_select_elsalix_workspace_title);
                            param.Add("items", workspaces);
                            param.Add("selectedItem", workspaces.FirstOrDefault());
                            // The wait cursor is lifted while the user chooses. A confirmed choice
                            // sets it back; a cancelled one clears startTransfer.
                            Mouse.OverrideCursor = null;
                            _dialogService.ShowDialog("SelectDialog", param, r =>
                            {
                                if (r.Result == ButtonResult.OK)
                                {
                                    var selectedItemId = r.Parameters.GetValue<string>("selectedItemId");
                                    try
                                    {
                                        // When no workspace matches the returned id,
                                        // FirstOrDefault gives null and reading Description
                                        // throws; the catch turns that into an empty workspace
                                        // name.
                                        workspaceName = workspaces.Where(e => e.Id.ToString() == selectedItemId).FirstOrDefault().Description;
                                    }
                                    catch (Exception)
                                    {
                                        workspaceName = string.Empty;
                                    }
                                    Mouse.OverrideCursor = Cursors.Wait;
                                }
                                else
                                {
                                    startTransfer = false;
                                }
                            }
                            );
                        }
                        else if (workspaces.Count() == 1)
                        {
                            workspaceName = workspaces.FirstOrDefault().Description;
                        }
                    }
                    // A cancelled workspace choice ends here by throwing. The outer catch logs it
                    // and shows its message as an error, and finally still reloads the list.
                    if (!startTransfer)
                        throw new Exception("Przerwano transmisję");
                    EventHelper.ShowInfo(_eventAggregator, string.Format("{0} {1}...", "Pobieram dane z miernika", meter.GetMeterType().ToString()), Title);
                    IsBusy = true;
                    // GetProtList runs on a worker thread. AddProtsAsync is called with
                    // changeNumber true, so every protocol read from the meter gets a new number.
                    var prots = await Task.Run(() => meter.GetProtList(_appSettings, workspaceName));

                    await AddProtsAsync(prots, true);

                    // The count shown is the length of the list read from the meter; a null list
                    // shows an empty count.
                    EventHelper.ShowInfo(_eventAggregator, $"Liczba dodanych protokłów: {prots?.Count}", Title);
                }
                else
                {
                    EventHelper.ShowInfo(_eventAggregator, "Nie znaleziono miernika", Title);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }
            finally
            {
                IsBusy = false;
                await RefreshAsyncCommand.ExecuteAsync();
            }
        }
        #endregion

        #region SendProtsToMeterCommand
        private AsyncCommand _SendProtToMeterCommand;
        public AsyncCommand SendProtToMeterCommand => _SendProtToMeterCommand ??
            (_SendProtToMeterCommand = new AsyncCommand(ExecuteSendProtToMeterCommand, CanExecuteSendProtToMeterCommand));

        private bool CanExecuteSendProtToMeterCommand()
        {
            return true;
        }

        /// <summary>
        /// Sends the selected list rows, not fully loaded protocols, to a meter found through the
        /// same transfers dialog and port rules as the transfer command. The return in the
        /// not-found branch still runs finally, so busy is cleared on every path. No reload
        /// follows.
        /// </summary>
        private async Task ExecuteSendProtToMeterCommand()
        {
            bool startTransfer = false;
            string selectedSerialPort = null;
            MeterManufacturerType selectedManufacturer = MeterManufacturerType.Auto;
            _dialogService.ShowDialog("TransfersDialog", r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    startTransfer = true;
                    selectedSerialPort = r.Parameters.GetValue<string>("selectedSerialPort");
                    if (selectedSerialPort?.ToLower() == "auto")
                    {
                        selectedSerialPort = null;
                    }
                    selectedManufacturer = (MeterManufacturerType)r.Parameters.GetValue<MeterManufacturerType>("selectedManufacturer");
                }
            });
            if (!startTransfer)
                return;
            try
            {
                var meter = await SollaVex.Meters.Helpers.MeterHelper.FindMeter(_appSettings, selectedSerialPort, selectedManufacturer);
                if (meter != null)
                {
                    _appSettings.Settings.MetersSettings.MetersCommonSettings.LastSerialName = selectedSerialPort;
                    IsBusy = true;
                    await meter.SendProtList(_appSettings, _selectedProts.ToList());

                    EventHelper.ShowInfo(_eventAggregator, $"Protokoły zostały wysłane", Title);
                }
                else
                {
                    EventHelper.ShowInfo(_eventAggregator, "Nie znaleziono miernika", Title);
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        #region ImportFromFileCommand
        private DelegateCommand<string> _importFromFileCommand;
        public DelegateCommand<string> ImportFromFileCommand =>
            _importFromFileCommand ?? (_importFromFileCommand = new DelegateCommand<string>(async(e) => await ExecuteImportFromFileCommand(e),
                CanExecuteImportFromFileCommand));

        /// <summary>
        /// Lets the user pick one or more files and routes each by extension. Database files (.mdf,
        /// .mdb) run their own selection dialog and import directly. Meter and serialized files
        /// return protocols that are gathered and saved together through AddProtsAsync, followed by
        /// a count message and a reload. An error in one file is shown as information, and the loop
        /// moves on to the next file.
        /// </summary>
        private async Task ExecuteImportFromFileCommand(string parameter)
        {
            var dlg = new VistaOpenFileDialog();
            if (Directory.Exists(_appSettings.Settings.ProgramSettings.FoldersSettings.ImportFolder))
                dlg.InitialDirectory = _appSettings.Settings.ProgramSettings.FoldersSettings.ImportFolder;
            else
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            dlg.CheckFileExists = true;
            dlg.ValidateNames = false;
            dlg.Multiselect = true;
            dlg.Title = Resources.string_protlist_import_fromfile;
            // Filter indexes are 1-based: 1 all supported types, 2 database files, 3 .padfx, 4
            // .zst, 5 .csv, 6 .pxml, 7 .proton. The PXML parameter opens on 6; any other
            // parameter, such as the MDB fallback, reopens the last remembered filter.
            dlg.Filter = string.Format("{0} | *.mdf;*.mdb;*.padfx;*.zst;*.csv;*.pxml;*.proton", Resources.string_fileimport_filter);
            dlg.Filter += string.Format("|{0} (.mdb .mdf) | *.mdb;*.mdf", Resources.string_protonimport_filter);
            dlg.Filter += string.Format("|{0} (.padfx) | *.padfx", Resources.string_metrelimport_filter);
            dlg.Filter += string.Format("|{0} (.zst) | *.zst", Resources.string_htitaliaimport_filter);
            dlg.Filter += string.Format("|{0} (.csv) | *.csv", Resources.string_csvimport_filter);
            dlg.Filter += string.Format("|{0} (.pxml) | *.pxml", Resources.string_protonxmlimport_filter);
            dlg.Filter += string.Format("|{0} (.proton) | *.proton", Resources.string_protonmobileimport_filter);
            if (parameter == "PXML")
                dlg.FilterIndex = 6;
            else
                dlg.FilterIndex = _lastImportFromFileSelectedFilter;

            if (dlg.ShowDialog().GetValueOrDefault())
            {
                IsBusy = true;
                // Stored at once, then overwritten per file by extension: .mdf stores 1, the
                // all-types entry, while .mdb stores 2.
                _lastImportFromFileSelectedFilter = dlg.FilterIndex;

                List<prot> prots = new List<prot>();
                // FileName is the first selected file, so its folder becomes the next starting
                // folder.
                _appSettings.Settings.ProgramSettings.FoldersSettings.ImportFolder = Path.GetDirectoryName(dlg.FileName);
                // One flag covers the whole batch: a single .pxml or .proton file turns
                // renumbering off for every gathered protocol, including those read from meter
                // files in the same selection. A .zst and a .pxml chosen together are therefore
                // both saved with their own numbers.
                bool changeNumber = true;
                foreach (var fileName in dlg.FileNames)
                {
                    try
                    {
                        // Checked here because name validation is turned off in the dialog.
                        if (File.Exists(fileName))
                        {
                            var ext = Path.GetExtension(fileName);
                            var currentProts = new List<prot>();
                            switch (ext?.ToLower())
                            {
                                case ".mdf":
                                    _lastImportFromFileSelectedFilter = 1;
                                    await GetDataFromMdfFile(_appSettings, fileName);
                                    break;
                                case ".mdb":
                                    _lastImportFromFileSelectedFilter = 2;
                                    await GetDataFromMdbFile(_appSettings, fileName);
                                    break;
                                case ".padfx":
                                    _lastImportFromFileSelectedFilter = 3;
                                    currentProts = await GetDataFromPadfxFile(_appSettings, fileName);
                                    if (currentProts?.Count > 0)
                                    {
                                        prots.AddRange(currentProts);
                                    }
                                    break;
                                case ".zst":
                                    _lastImportFromFileSelectedFilter = 4;
                                    currentProts = await GetDataFromZstFile(_appSettings, fileName);
                                    if (currentProts?.Count > 0)
                                    {
                                        prots.AddRange(currentProts);
                                    }
                                    break;
                                case ".csv":
                                    _lastImportFromFileSelectedFilter = 5;
                                    // The CSV layout decides the reader. Only the two recognized
                                    // meter types are imported; any other CSV adds nothing and
                                    // reports nothing.
                                    var meterType = SollaVex.Meters.Meters.Helpers.CsvHelper.GetMeterType(fileName);
                                    if(meterType == MeterType.Fluke_1664FC)
                                    {
                                        currentProts = await GetDataFromFlukeCsvFile(_appSettings, fileName);
                                        if (currentProts?.Count > 0)
                                        {
                                            prots.AddRange(currentProts);
                                        }
                                    }
                                    else if (meterType == MeterType.Benning_PV3)
                                    {
                                        currentProts = await GetDataFromBenningCsvFile(_appSettings, fileName);
                                        if (currentProts?.Count > 0)
                                        {
                                            prots.AddRange(currentProts);
                                        }
                                    }
                                    break;
                                case ".pxml":
                                    changeNumber = false;
                                    _lastImportFromFileSelectedFilter = 6;
                                    currentProts = await SerializationHelper.DeserializeProt(fileName);
                                    if (currentProts?.Count > 0)
                                    {
                                        prots.AddRange(currentProts);
                                    }
                                    break;
                                case ".proton":
                                    changeNumber = false;
                                    _lastImportFromFileSelectedFilter = 7;
                                    currentProts = await SerializationHelper.DeserializeProtonMobile(fileName, 
                                        _appSettings?.Settings?.ProgramSettings?.FoldersSettings?.AttachmentsFolder);
                                    if (currentProts?.Count > 0)
                                    {
                                        prots.AddRange(currentProts);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
                    }                                     
                }
                // When nothing was gathered, for example after database files only, the method
                // ends here with no count message and no reload.
                IsBusy = false;

                if (prots?.Count > 0)
                {
                    IsBusy = true;
                    await AddProtsAsync(prots, changeNumber);
                    EventHelper.ShowInfo(_eventAggregator, $"Liczba dodanych protokłów: {prots?.Count}", 
                        Title);
                    await RefreshAsyncCommand.ExecuteAsync();
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Handler for the Progress instances that the database imports create. Progress&lt;T&gt;
        /// posts to the synchronization context captured when it was built, so reports sent from
        /// the worker arrive on that thread and can update the bound busy properties. Every report
        /// forces IsBusy on.
        /// </summary>
        private void ReportProgress(object sender, ProgressReportModel e)
        {
            IsBusy = true;
            IsBusyIndeterminate = e.IsIndeterminate;
            BusyText = e.StatusText;
            BusyPercentage = e.PercentageComplete;
        }

        private bool CanExecuteImportFromFileCommand(string parameter)
        {
            return true;
        }
        #endregion

        #region ImportFromMdbFileCommand
        private DelegateCommand _importFromMdbFileCommand;
        public DelegateCommand ImportFromMdbFileCommand =>
            _importFromMdbFileCommand ?? (_importFromMdbFileCommand = new DelegateCommand(async () => await ExecuteImportFromMdbFileCommand(),
                CanExecuteImportFromMdbFileCommand));

        /// <summary>
        /// The database path comes from the current user's registry; a missing key or value gives
        /// null, and File.Exists treats null as absent. When the file exists, an information box
        /// names it before the MDB import starts. Otherwise a notice is shown and the general
        /// import dialog opens with the last used filter.
        /// </summary>
        private async Task ExecuteImportFromMdbFileCommand()
        {
            var fileName = GetMdbFileName();
            if (File.Exists(fileName))
            {
                MessageBox.Show("Import kartotek z bazy danych programu w wersj 7.xx " + 
                    "W następnym kroku wybierz które protokoły chcesz przekopiować lub zaznacz wszystkie" + "\n\nPlik: " + fileName, 
                    GlobalHelper.GetApplicationName(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                await GetDataFromMdbFile(_appSettings, fileName);
            }
            else
            {
                MessageBox.Show("Plik bazy danych nie istnieje", GlobalHelper.GetApplicationName(), 
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                ImportFromFileCommand.Execute("MDB");
            }            
        }

        private bool CanExecuteImportFromMdbFileCommand()
        {
            return true;
        }
        #endregion

        #region CostCalcCommand
        private DelegateCommand _costCalcCommand;
        public DelegateCommand CostCalcCommand =>
            _costCalcCommand ?? (_costCalcCommand = new DelegateCommand(ExecuteCostCalcCommand,
                CanExecuteCostCalcCommand).ObservesProperty(() => SelectedProt));

        /// <summary>
        /// Passes the ids of all selected rows to the cost calculation view through navigation.
        /// ToList copies the selection first, so selection changes during the loop don't affect it.
        /// </summary>
        private void ExecuteCostCalcCommand()
        {
            var items = new List<int>();
            foreach (var item in _selectedProts.ToList())
            {
                items.Add(item.id);
            }
            
            var param = new NavigationParameters();
            param.Add("items", items);
            _regionManager.RequestNavigate("ContentRegion", "CostCalc", param);
        }

        /// <summary>
        /// For each selected row, reports progress, checks the current cancellation source and
        /// waits one second. The percentage uses integer division before i is increased, so four
        /// rows report 0, 25, 50 and 75, never 100. An empty selection reports nothing.
        /// _cancellationTokenSource must already exist when this runs.
        /// </summary>
        public void DoProcessing(IProgress<ProgressReportModel> progress)
        {
            var items = _selectedProts.ToList();
            var i = 0;
            IsBusy = true;
            IsBusyIndeterminate = false;
            foreach (var item in items)
            {
                var text = string.Format("Import {0}", i);
                int percentComplete = (100 * i++) / items.Count;
                progress.Report(new ProgressReportModel { PercentageComplete = percentComplete, StatusText = text });
                if (_cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }
                Thread.Sleep(1000); //Symulacja przetwarzania
            }
            IsBusy = false;
        }

        private bool CanExecuteCostCalcCommand()
        {
            return _selectedProt != null;
        }
        #endregion

        #region CancelCommand
        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));

        /// <summary>
        /// Cancels the running import's token. Once an import has disposed the source, Cancel
        /// throws ObjectDisposedException; that is read as nothing left to cancel and only clears
        /// busy.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            try
            {
                if (_cancellationTokenSource != null)
                    _cancellationTokenSource.Cancel();
            }
            catch (ObjectDisposedException)
            {
                IsBusy = false;
            }
        }
        #endregion

        #region CloseCommand
        private DelegateCommand _closeCommand;
        public DelegateCommand CloseCommand =>
            _closeCommand ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));

        /// <summary>
        /// Removes whichever view is active in the content region, not necessarily the list itself.
        /// An empty region is left alone.
        /// </summary>
        private void ExecuteCloseCommand()
        {
            var activeView = _regionManager.Regions["ContentRegion"].ActiveViews.FirstOrDefault();
            if (activeView != null)
            {
                _regionManager.Regions["ContentRegion"].Remove(activeView);
            }
        }
        #endregion

        #endregion

        #region Methods
        #region INavigationAware
        /// <summary>
        /// Always true, so Prism reuses this instance for every navigation to the list instead of
        /// creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Clears any earlier focus request, then sets a new one only for a 'find' command with a
        /// positive id; any other parameters load the list with the first row focused. The load is
        /// started and not awaited.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string command = null;
            int id = 0;
            _protToSelect = 0;
            if (navigationContext?.Parameters?.ContainsKey("command") == true)
            {
                command = navigationContext.Parameters.GetValue<string>("command");
            }
            if (navigationContext?.Parameters?.ContainsKey("id") == true)
            {
                id = navigationContext.Parameters.GetValue<int>("id");
            }
            if (!String.IsNullOrEmpty(command) && command == "find" && id > 0)
            {
                _protToSelect = id;
            }
            LoadAsyncCommand.ExecuteAsync().GetAwaiter();
        }
        #endregion

        #region Data functions
        /// <summary>
        /// Reads the rows for the current deletion view and number format into the backing fields,
        /// which raise no notifications; LoadAsyncCommand raises them afterwards. The repository
        /// result is cast to List, so it must be one. The focus moves to the first row (null for an
        /// empty list) and the count follows the list. On failure the error is logged and shown,
        /// false is returned and the previous rows stay.
        /// </summary>
        private async Task<bool> GetDataAsync()
        {
            var result = false;
            try
            {
                using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
                {
                    List<ProtlistItem> prots = (List<ProtlistItem>) await unitOfWork.Protlist.GetProtlistAsync(_protDeleted, _appSettings?.Settings?.ProgramSettings?.PrintSettings?.NumberingSettings?.NumberFormat);
                    _prots = new ObservableCollection<ProtlistItem>(prots);
                    _selectedProt = _prots?.FirstOrDefault();
                    _protsCount = _prots?.Count ?? 0;
                    result = true;
                    await unitOfWork.Complete();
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
        /// Used for an import file's context, not for the working database. It reads with the fixed
        /// number format '#/yyyy' and the current deletion view, turns any error into a null result
        /// without a message, and switches busy on and off itself.
        /// </summary>
        private async Task<List<ProtlistItem>> GetProtList(ProtonContext context)
        {
            List<ProtlistItem> result = null;
            try
            {
                IsBusy = true;
                using (var unitOfWork = new UnitOfWork(context))
                {
                    IEnumerable<ProtlistItem> prots = await unitOfWork.Protlist.GetProtlistAsync(_protDeleted, "#/yyyy");
                    result = (List<ProtlistItem>)prots;
                    await unitOfWork.Complete();
                }
            }
            catch (Exception)
            {
                result = null;
            }
            IsBusy = false;
            return result;
        }

        /// <summary>
        /// A null id returns null without opening a context. A load error is logged and shown and
        /// null is returned; the print and export loops pass that null on.
        /// </summary>
        private async Task<prot> GetSelectedProtAsync(int? id)
        {
            prot result = null;
            if(!id.HasValue)
            {
                return result;
            }
            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    result = await DataHelper.GetProtAsync(id, context);
                }
                catch (Exception ex)
                {
                    result = null;
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the given deleted value to every selected row in one unit of work; the default is
        /// Deleted. Errors are not caught here and reach the command that called it.
        /// </summary>
        private async Task<bool> SetRemovedDataAsync(ProtDeletedType protDeletedType = ProtDeletedType.Deleted)
        {
            bool result = false;
            IsBusy = true;
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                var ids = _selectedProts.Select(e => e.id).ToList();
                unitOfWork.Prots.SetDeletedRangeAsync(ids, (int)protDeletedType);
                await unitOfWork.Complete();
                result = true;
            }
            IsBusy = false;
            return result;
        }

        /// <summary>
        /// Loads the entities whose ids are selected and removes them for good in one unit of work.
        /// </summary>
        private async Task<bool> RemoveDataAsync()
        {
            bool result = false;
            IsBusy = true;
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {                
                var ids = _selectedProts.Select(e => e.id).ToList();
                var prots = await unitOfWork.Prots.Find(e => ids.Contains(e.id));
                unitOfWork.Prots.RemoveRangeAsync(prots);
                await unitOfWork.Complete();
                result = true;
            }
            IsBusy = false;
            return result;
        }

        /// <summary>
        /// Copies every selected protocol with its documents, meters, next dates, users and
        /// structure values. The connection is opened first so that one transaction covers all
        /// inserts. Each source is loaded with AsNoTracking, so adding it to the context treats the
        /// whole loaded graph as new entities. Copies get the current time as print and measurement
        /// date, printed 0 and the Normal state, and the offset numbers them one after another
        /// before anything is saved. After commit, the last copy's id, filled in by SaveChanges, is
        /// left in _protToSelect.
        /// </summary>
        private async Task<bool> DuplicateDataAsync()
        {
            var result = false;
            prot lastAdded = null;
            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    if(!await ConnectionHelper.OpenAsync(context?.Database?.Connection))
                    {
                        return false;
                    }
                    using (var contextTransaction = context.Database.BeginTransaction())
                    {
                        try
                        {
                            var prots = _selectedProts.ToList();
                            int offset = 0;
                            foreach (var prot in prots)
                            {
                                // SingleAsync throws when the row no longer exists; the catch
                                // below rolls the transaction back and shows the error.
                                var dupProt = await context.prots.Where(e => e.id == prot.id).Include(e => e.documents)
                                .Include(e => e.p_meters).Include(e => e.p_nextdates).Include(e => e.p_users)
                                .Include(e => e.prot_struct.Select(s => s.m_values)).AsNoTracking().SingleAsync();
                                dupProt.print_date = DateTime.Now;
                                dupProt.meas_date = DateTime.Now;
                                dupProt.printed = 0;
                                dupProt.deleted = (int)ProtDeletedType.Normal;
                                ProtHelper.SetNewProtNumber(context, dupProt, offset++);
                                lastAdded = context.prots.Add(dupProt);
                            }
                            context.SaveChanges();
                            contextTransaction.Commit();
                            _protToSelect = lastAdded?.id ?? -1;
                            IsBusy = false;
                            result = true;
                        }
                        catch (DbUpdateException ex)
                        {
                            contextTransaction.Rollback();
                            result = false;
                            Logger.Error(ex);
                            EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                        }
                        catch (Exception ex)
                        {
                            contextTransaction.Rollback();
                            result = false;
                            Logger.Error(ex);
                            EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                        }
                    }
                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                    Logger.Error(ex);
                    EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
                }
            }

            return result;
        }

        /// <summary>
        /// Saves protocols read from meters or files in one transaction, filling in what the list
        /// needs. Types and statuses are read first, each through its own unit of work. Meter and
        /// user entries get sort positions 0, 1, 2 and so on in their current order, plus their
        /// query-item kinds; meters are also tied to company 1 and object 1. Every protocol is
        /// marked Normal and unprinted, with the current time as edit and measurement date. On
        /// success the last added id is left in _protToSelect; errors roll back and are shown.
        /// </summary>
        private async Task<bool> AddProtsAsync(List<prot> prots, bool changeNumber = true)
        {
            var result = false;
            var protTypes = await this.GetProtTypesAsync();
            var protStatuses = await this.GetProtStatusesAsync();
            // The working status is the lowest-id status whose description contains the localized
            // working text; it is null when none matches.
            var protWorkingStatus = protStatuses?.Where(e => e.description.Contains(Resources.string_protstatuses_working))
                .OrderBy(e => e.id).FirstOrDefault();
            prot lastAdded = null;
            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    if (!await ConnectionHelper.OpenAsync(context?.Database?.Connection))
                    {
                        return false;
                    }
                    using (var contextTransaction = context.Database.BeginTransaction())
                    {
                        try
                        {
                            int offset = 0;
                            foreach (var prot in prots)
                            {
                                prot.lastedit_date = DateTime.Now;
                                prot.meas_date = DateTime.Now;
                                if(prot.p_meters?.Any() == true)
                                {
                                    int index = 0;
                                    foreach (var pMeter in prot.p_meters)
                                    {
                                        pMeter.sort = index++;
                                        pMeter.query_items_d = (int)SollaVex.Business.Helpers.QueryItemsType.QIMeters;
                                        pMeter.query_items_e = (int)SollaVex.Business.Helpers.QueryItemsType.QIMeters;
                                        pMeter.query_items_f = (int)SollaVex.Business.Helpers.QueryItemsType.QIMeters;
                                        pMeter.query_items_p = (int)SollaVex.Business.Helpers.QueryItemsType.QIMeters;
                                        pMeter.company_id = 1;
                                        pMeter.object_id = 1;
                                    }
                                }
                                if (prot.p_users?.Any() == true)
                                {
                                    int index = 0;
                                    foreach (var pUser in prot.p_users)
                                    {
                                        pUser.sort = index++;
                                        pUser.query_items_d = (int)SollaVex.Business.Helpers.QueryItemsType.QIUsers;
                                        pUser.query_items_e = (int)SollaVex.Business.Helpers.QueryItemsType.QIUsers;
                                        pUser.query_items_f = (int)SollaVex.Business.Helpers.QueryItemsType.QIUsers;
                                        pUser.query_items_p = (int)SollaVex.Business.Helpers.QueryItemsType.QIUsers;
                                    }
                                }
                                prot.query_items_d = (int)SollaVex.Business.Helpers.QueryItemsType.QIProt;
                                prot.query_items_e = (int)SollaVex.Business.Helpers.QueryItemsType.QIProt;
                                prot.query_items_f = (int)SollaVex.Business.Helpers.QueryItemsType.QIProt;
                                prot.query_items_p = (int)SollaVex.Business.Helpers.QueryItemsType.QIProt;
                                prot.deleted = (int)ProtDeletedType.Normal;
                                prot.printed = 0;
                                // A missing or unknown type falls back to the lowest-id active
                                // type, then to the lowest-id type of any kind. With types 2
                                // (inactive), 5 and 7 (both active), a protocol with type 9 gets
                                // 5; with only type 2 it gets 2. With no types at all the second
                                // lookup yields 0.
                                if (prot.type_id == null || protTypes?.Select(e => e.id).Contains(prot.type_id.GetValueOrDefault()) == false)
                                {
                                    prot.type_id = protTypes?.OrderBy(e => e.id)?.Where(e => e.active == true)?.Select(e => (int?)e.id)?.FirstOrDefault();
                                    if (prot.type_id == null)
                                        prot.type_id = protTypes?.OrderBy(e => e.id).Select(e => e.id).FirstOrDefault();
                                }
                                // A missing or unknown status becomes the working status, or null
                                // when there is none.
                                if (prot.status_id == null || protStatuses?.Select(e => e.id).Contains(prot.status_id.GetValueOrDefault()) == false)
                                {
                                    prot.status_id = protWorkingStatus?.id;
                                }
                                if (changeNumber)
                                {
                                    // None of the batch is saved before SaveChanges, so the offset
                                    // numbers them on one after another, as the duplicate does.
                                    ProtHelper.SetNewProtNumber(context, prot, offset++);
                                }
                                else
                                {
                                    // The query runs against saved rows; protocols added earlier
                                    // in this batch are not saved yet and are not matched.
                                    var p = context.prots.Where(e => e.number_text == prot.number_text && e.number_sort == prot.number_sort)?.FirstOrDefault();
                                    if(p != null)
                                    {
                                        // On a clash only number_sort is recomputed from the
                                        // protocol itself. The number_text field is left as imported.
                                        prot.number_sort = prot.CalculateNumberInYear();
                                    }
                                }

                                lastAdded = context.prots.Add(prot);
                            }
                            context.SaveChanges();
                            contextTransaction.Commit();
                            _protToSelect = lastAdded?.id ?? -1;
                            result = true;
                        }
                        catch (DbUpdateException ex)
                        {
                            contextTransaction.Rollback();
                            result = false;
                            Logger.Error(ex);
                            EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                        }
                        catch (Exception ex)
                        {
                            contextTransaction.Rollback();
                            result = false;
                            Logger.Error(ex);
                            EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                        }
                    }
                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                    Logger.Error(ex);
                    EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
                }
            }
            return result;
        }

        /// <summary>
        /// Acts only for ids above zero. A found row becomes the focus through the backing field
        /// and its id stays requested; a missing row leaves no focus and resets the request to -1.
        /// Callers raise SelectedProt themselves.
        /// </summary>
        private void SelectLastProt(int id)
        {
            if(id > 0)
            {
                _selectedProt = _prots.Where(e => e.id == id).FirstOrDefault();
                _protToSelect = _selectedProt?.id ?? -1;
            }
        }

        /// <summary>
        /// Undoes the constructor's two subscriptions; nothing else is released.
        /// </summary>
        public void Dispose()
        {
            _eventAggregator.GetEvent<CommonInfoEvent>().Unsubscribe(this.OnCommonInfoEvent);
            _eventAggregator.GetEvent<ProtCommandEvent>().Unsubscribe(OnProtCommandEvent);
        }
        #endregion

        #region Import functions
        /// <summary>
        /// Reads the DataFile value under a fixed key of the current user's registry. A missing key
        /// or value, a value that is not a string, and any exception all give null.
        /// </summary>
        private string GetMdbFileName()
        {
            string result = null;
            try
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\PriviRex\Proton"))
                {
                    if (key != null)
                    {
                        object o = key.GetValue("DataFile");
                        if (o != null)
                        {
                            result = o as String;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Win32 open dialog with one filter per handled file type and no filter for the others.
        /// Returns the chosen path, or null when the dialog is not confirmed.
        /// </summary>
        private string GetFileName(ImportFileType importFileType)
        {
            string result = null;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.ValidateNames = false;
            switch (importFileType)
            {
                case ImportFileType.FileMdb:
                    dlg.Filter = $"{Resources.string_database_filter} (.mdb) | *.mdb";
                    break;
                case ImportFileType.FileMdf:
                    dlg.Filter = $"{Resources.string_database_filter} (.mdf) | *.mdf";
                    break;
                case ImportFileType.FilePadfx:
                    dlg.Filter = $"{Resources.string_database_filter} (.padfx) | *.padfx";
                    break;
                default:
                    break;
            }
            if ((bool)dlg.ShowDialog())
            {
                result = dlg.FileName;
            }
            return result;
        }      

        /// <summary>
        /// Lists the protocols in an MDF file and imports the ones the user picks. The file is
        /// opened as a BackUp connection and read through GetProtList; any error shows the message
        /// with the inner exception's text and ends the method. The multi-select dialog then
        /// receives one item per row. On OK the import runs on a worker thread with a new
        /// cancellation source, followed by a DbRefresh publish and a completion notice.
        /// </summary>
        private async Task<bool> GetDataFromMdfFile(AppSettings appSettings, string fileName)
        {
            bool result = false;
            var items = new List<SelectionItem>();
            var mdfImport = new MdfImport(fileName);
            //Progress
            var progress = new Progress<ProgressReportModel>();
            // The Progress object is created on the calling thread, so ReportProgress runs on that
            // thread when the worker reports.
            progress.ProgressChanged += ReportProgress;
            try
            {
                var connection = new ProtonConnection(ProtonConnectionType.BackUp);
                connection.DbFileName = fileName;
                List<ProtlistItem> protList = new List<ProtlistItem>();
                using (var importContext = ProtonContextHelper.CreateProtonContext(connection))
                {
                    if (await ConnectionHelper.OpenAsync(importContext?.Database?.Connection))
                    {
                        protList = await GetProtList(importContext);
                    }
                }
                if (protList != null)
                {
                    foreach (var protlistItem in protList.OrEmptyIfNull())
                    {
                        items.Add(new SelectionItem() { Id = protlistItem.id, Description = protlistItem.ToString() });
                    }
                }               
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                result = false;
                string message = ex.Message;
                if (ex.InnerException != null)
                {
                    message = string.Format("{0}\n{1}", message, ex.InnerException?.ToString());
                }
                EventHelper.ShowError(_eventAggregator, message, Title);
                return result;
            }
            finally
            {
                IsBusy = false;
            }
            //Dialog zaznaczenia
            var param = new DialogParameters();
            param.Add("title", "Wybierz protokoły do importu");
            param.Add("items", items);
            param.Add("multiSelect", true);

            _dialogService.ShowDialog("SelectDialog", param, async r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    try
                    {
                        // A fresh source for each import, so CancelCommand reaches the import that
                        // is running.
                        _cancellationTokenSource = new CancellationTokenSource();
                        CancellationToken token = _cancellationTokenSource.Token;
                        var selectedItems = r.Parameters.GetValue<List<SelectionItem>>("selectedItems");
                        await Task.Run(() => DoProcessingGetDataFromMdfFile(token, progress, mdfImport, selectedItems));
                        result = true;
                        _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
                        if (result)
                            EventHelper.ShowInfo(_eventAggregator, "Import został zakończony", Title);
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        Logger.Error(ex);
                        EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
                    }
                    finally
                    {
                        IsBusy = false;
                        _cancellationTokenSource.Dispose();
                    }
                }
            });
            IsBusy = false;
            return result;
        }
        //Import from MDF 
        private async Task DoProcessingGetDataFromMdfFile(CancellationToken token, IProgress<ProgressReportModel> progress, 
            MdfImport mdfImport, List<SelectionItem> items, bool importRepositories = false)
        {
            var connection = new ProtonConnection(ProtonConnectionType.BackUp);
            connection.DbFileName = mdfImport.FileName;
            using (var importContext = ProtonContextHelper.CreateProtonContext(connection))
            {
                using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
                {
                    try
                    {
                        progress.Report(new ProgressReportModel
                        {
                            PercentageComplete = 0,
                            StatusText = "Import kartotek.."
                        });

                        if (await mdfImport.ImportRepositories(context, importContext))
                        {
                            progress.Report(new ProgressReportModel
                            {
                                PercentageComplete = 1,
                                StatusText = Resources.string_protlist_import_fromfile
                            });

                            for (var i = 0; i < items.Count; i++)
                            {
                                try
                                {
                                    await mdfImport.ImportProtocol(context, importContext, items[i], token);
                                    if (token.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                    
                                }
                                finally
                                {
                                    var percentage = 100.0 * (i + 1) / items.Count;
                                    var statusText = string.Format("{0} {1}/{2}", Resources.string_protlist_import_fromfile, i + 1,
                                        items.Count);
                                    progress.Report(new ProgressReportModel
                                    {
                                        PercentageComplete = (int)percentage,
                                        StatusText = statusText
                                    });
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            IsBusy = false;
            _cancellationTokenSource.Dispose();
        }

        /// <summary>
        /// Same flow as the MDF import, for an MDB file, with a version check first and a
        /// repository option in the dialog. The repository import runs only when the dialog reports
        /// the option as both enabled and answered yes. The worker's result selects between the
        /// completion notice and the message that not every chosen protocol was imported; DbRefresh
        /// is published in either case.
        /// </summary>
        private async Task<bool> GetDataFromMdbFile(AppSettings appSettings, string fileName)
        {
            bool result = true;
            var items = new List<SelectionItem>();
            var mdbImport = new MdbImport(fileName);
            //Progress
            var progress = new Progress<ProgressReportModel>();
            progress.ProgressChanged += ReportProgress;
            try
            {
                // A file that fails the version check ends the method here with an error, before
                // any listing.
                if (!await DatabaseConvertHelper.CheckDbVersion(fileName))
                {
                    EventHelper.ShowError(_eventAggregator, "Baza danych musi być dla wersji 7.26 lub nowszej", Title);
                    return false;
                }
                var protList = await mdbImport.GetProtList();
                foreach (var protlistItem in protList)
                {
                    // A row whose description cannot be built is reported and left out; the other
                    // rows still reach the dialog.
                    try
                    {
                        items.Add(new SelectionItem() { Id = protlistItem.id, Description = protlistItem.ToString() });
                    }
                    catch (Exception ex)
                    {
                        EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                    }
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                EventHelper.ShowError(_eventAggregator, ex.InnerException == null ? ex.Message :
                    string.Format("{0}\n{1}", ex.Message, ex.InnerException.ToString()), Title);
                return false;
            }
            finally
            {
                IsBusy = false;
            }
            //Dialog zaznaczenia
            var param = new DialogParameters();
            param.Add("title", "Wybierz protokoły do importu");
            param.Add("items", items);
            param.Add("multiSelect", true);
            param.Add("yesNoText", "Zaimportuj wszystkie kartoteki (Zleceniodawcy, Obiekty, Mierniki, Wykonawcy, Orzeczenia, Obiekty, Obwody, Szblony, Zabezpieczenia, Statusy, Normy)");
            param.Add("yesNoAnswer", _importRepo);

            _dialogService.ShowDialog("SelectDialog", param, async r =>
            {
                if (r.Result == ButtonResult.OK)
                {
                    try
                    {
                        _cancellationTokenSource = new CancellationTokenSource();
                        CancellationToken token = _cancellationTokenSource.Token;
                        var selectedItems = r.Parameters.GetValue<List<SelectionItem>>("selectedItems");
                        var importRepositories = false;
                        if(r.Parameters.ContainsKey("yesNoEnabled") && r.Parameters.ContainsKey("yesNoAnswer"))
                        {
                            importRepositories = r.Parameters.GetValue<bool>("yesNoEnabled") && r.Parameters.GetValue<bool>("yesNoAnswer");
                        }
                        result = await Task.Run(() => DoProcessingGetDataFromMdbFile(token, progress, mdbImport, selectedItems,
                            importRepositories));
                        _eventAggregator.GetEvent<CommonInfoEvent>().Publish(CommandEventType.DbRefresh.ToString());
                        if (result)
                            EventHelper.ShowInfo(_eventAggregator, "Import został zakończony", Title);
                        else
                            EventHelper.ShowError(_eventAggregator, "Nie wszystkie wybrane protokoły zostały zaimportowane", Title);
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        Logger.Error(ex);
                        EventHelper.ShowInfo(_eventAggregator, ex.Message, Title);
                    }
                    finally
                    {
                        IsBusy = false;
                        _cancellationTokenSource.Dispose();
                    }
                }
            });
            IsBusy = false;
            return result;
        }

        /// <summary>
        /// importRepository starts as true, so skipping the repository step goes straight to the
        /// protocols, while a failed repository import leads to no protocol imports. The repository
        /// call blocks on Result inside this worker. imported is ANDed with each protocol's outcome
        /// and cleared by any exception, so outcomes true, false, true give false.
        /// </summary>
        private async Task<bool> DoProcessingGetDataFromMdbFile(CancellationToken token, IProgress<ProgressReportModel> progress, 
            MdbImport mdbImport, List<SelectionItem> items, bool importRepositories = false)
        {
            bool importRepository = true;
            bool imported = true;
            using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
            {
                try
                {
                    if (importRepositories)
                    {
                        progress.Report(new ProgressReportModel
                        {
                            PercentageComplete = 0,
                            StatusText = "Import kartotek.."
                        });
                        importRepository = mdbImport.ImportRepositories(context, progress, token).Result;
                    }
                    if (importRepository && !token.IsCancellationRequested)
                    {
                        progress.Report(new ProgressReportModel
                        {
                            PercentageComplete = 1,
                            StatusText = Resources.string_protlist_import_fromfile
                        });

                        for (var i = 0; i < items.Count; i++)
                        {
                            try
                            {
                                imported &= await mdbImport.ImportProtocol(context, items[i], token, _appSettings);
                                //Żeby bylo możliwe zatrzynaie importu łapiemy cancelationtoken i pytamy
                                if (token.IsCancellationRequested)
                                {
                                    // Once cancellation is requested, the token stays cancelled,
                                    // so the question comes back after each further protocol until
                                    // Yes ends the loop.
                                    if (MessageBox.Show(Resources.string_common_update_question_no_support,
                                    GlobalHelper.GetApplicationName(),
                                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                                    {
                                        break;
                                    }
                                }
                                // Unlike the MDF path, progress is reported only for protocols
                                // that did not throw.
                                var percentage = 100.0 * (i + 1) / items.Count;
                                var statusText = string.Format("{0} {1}/{2}", Resources.string_protlist_import_fromfile, i + 1,
                                    items.Count);
                                progress.Report(new ProgressReportModel
                                {
                                    PercentageComplete = (int)percentage,
                                    StatusText = statusText
                                });
                            }
                            catch (Exception ex)
                            {
                                imported = false;
                                Logger.Error(ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            IsBusy = false;
            _cancellationTokenSource.Dispose();
            return imported;
        }
        //From file
        private async Task<List<prot>> GetDataFromPadfxFile(AppSettings appSettings, string fileName)
        {
            List<prot> result = null;
            using (var meter = new SollaVex.Meters.Elsalix.MeterElsalix(_appSettings, null))            
            {
                result = await meter?.GetDataFromFile(_appSettings, fileName);
            }
            return result;
        }

        /// <summary>
        /// The meter object is disposed once reading ends; on error, null is returned after the
        /// error is logged and shown.
        /// </summary>
        private async Task<List<prot>> GetDataFromZstFile(AppSettings appSettings, string fileName)
        {
            List<prot> result = null;
            using (var meter = new MeterHtitalia(_appSettings))
            {
                try
                {
                    result = await meter?.GetDataFromFile(_appSettings, fileName);
                }
                catch(Exception ex)
                {
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the .zst reader, for CSV files the helper recognized as the first of its
        /// two meter types.
        /// </summary>
        private async Task<List<prot>> GetDataFromBenningCsvFile(AppSettings appSettings, string fileName)
        {
            List<prot> result = null;
            using (var meter = new MeterBenning(_appSettings))
            {
                try
                {
                    result = await meter?.GetDataFromFile(_appSettings, fileName);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern again, for the other recognized CSV meter type.
        /// </summary>
        private async Task<List<prot>> GetDataFromFlukeCsvFile(AppSettings appSettings, string fileName)
        {
            List<prot> result = null;
            using (var meter = new MeterFluke(_appSettings))
            {
                try
                {
                    result = await meter?.GetDataFromFile(_appSettings, fileName);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                }
            }
            return result;
        }
        #endregion

        #region Related data functions
        /// <summary>
        /// Reads the statuses in sort order and rebuilds the status menu: one item per status, in
        /// that order, bound to SetStatusProtAcyncCommand with the status id as parameter. Any
        /// failure, including one in the menu build, is logged and shown and returns false, and the
        /// load that called it continues.
        /// </summary>
        private async Task<bool> GetRelatedDataAsync()
        {
            bool result = false;
            try
            {
                using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
                {                    
                    var statuses = await unitOfWork.Statuses.GetSortedAsync();
                    result = true;
                    await unitOfWork.Complete();

                    BuildStatusItems();

                    // A method of its own, so that where WPF is missing (Mono) only the menu fails
                    // and the load goes on.
                    void BuildStatusItems()
                    {
                        _statusItems = new List<MenuItem>();
                        foreach (var status in statuses)
                        {
                            var menu = new MenuItem()
                            {
                                Header = status.description,
                                Command = SetStatusProtAcyncCommand,
                                CommandParameter = status.id
                            };
                            _statusItems.Add(menu);
                        }
                    }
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
        /// Each call opens a fresh unit of work and overwrites the cache with the sorted types.
        /// </summary>
        private async Task<List<p_type>> GetProtTypesAsync()
        {
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                _pTypes = (await unitOfWork.Prottypes.GetSortedAsync()).ToList();
            }
            return _pTypes;
        }

        /// <summary>
        /// Same as the types lookup, for statuses; AddProtsAsync picks the working status from this
        /// list.
        /// </summary>
        private async Task<List<p_status>> GetProtStatusesAsync()
        {
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                _pStatuses = (await unitOfWork.Statuses.GetSortedAsync()).ToList();
            }
            return _pStatuses;
        }

        /// <summary>
        /// Sums the protocol, user and meter alarm counts within the configured number of days, or
        /// 31 when the setting is missing. Only a positive total shows the notice, which names each
        /// count: 2 protocol, 0 user and 1 meter alarms give a total of 3 and one notice.
        /// </summary>
        private async Task<int> CheckAlarmsAsync()
        {
            var result = 0;
            var days = _appSettings?.Settings?.ProgramSettings?.AlarmsSettings?.AlarmsPriorDays ?? 31;
            using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(_protonConnection)))
            {
                int protAlarms = await unitOfWork.Protlist.GetAlarmCount(days);
                int userAlarms = await unitOfWork.Users.GetAlarmCountAsync(days);
                int meterAlarms = await unitOfWork.Meters.GetAlarmCountAsync(days);
                result = protAlarms + userAlarms + meterAlarms;
                if (result > 0)
                {
                    string message = $"Istnieją alarmy! Protokoły {protAlarms}, Wykonawcy {userAlarms}, Mierniki {meterAlarms}";
                    EventHelper.ShowInfo(_eventAggregator, message, Title);
                }
            }
            return result;
        }
        #endregion
        #endregion
    }
}
