/*
 * Starts and stops the desktop program on Prism with a Unity container. OnStartup sets the culture
 * of the resource texts and the localization manager, creates the settings object and opens the
 * active database before handing over to Prism. Prism's startup then calls RegisterTypes, which
 * depends on that settings object, builds the shell, and finally navigates the content region to
 * the protocol list. On exit, a due backup of the active database runs before the settings are
 * written back to file. Each exit step is guarded separately, so one failure doesn't skip the
 * other.
 */
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Dialogs.Views;
using SollaVex.Infrastructure.Async;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Infrastructure.Localization;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Telerik.Windows.Controls;

namespace SollaVex
{
    /// <summary>
    /// The program's start: Polish texts, the one AppSettings, the active database, then the shell
    /// with its regions and everything registered in the container.
    /// </summary>
    public partial class App : PrismApplication
    {
        /// <summary>
        /// This is the single settings object for the whole run. It is created in OnStartup before
        /// Prism's startup, shared through the container and saved in OnExit.
        /// </summary>
        private AppSettings _appSettings;

        protected override void OnStartup(StartupEventArgs e)
        {
            // The culture is set before any window is built, so every lookup through the generated
            // resource class returns the Polish texts.
            Language.Resources.Culture = new CultureInfo("pl-PL");
            // Telerik controls read their built-in texts through this manager, so it must be in
            // place before the shell creates any of them.
            LocalizationManager.Manager = new ProtonLocalizationManager();

            // Both steps come before base.OnStartup, because Prism's startup calls RegisterTypes,
            // which registers this instance, and the views it builds expect the database to be
            // ready.
            _appSettings = new AppSettings();
            OpenActiveConnection();

            // Prism's bootstrapping runs from here: it creates the container, calls RegisterTypes
            // and ConfigureModuleCatalog, creates the shell and then calls OnInitialized.
            base.OnStartup(e);
        }

        protected override Window CreateShell()
        {
            // The shell is resolved through the container, so its constructor dependencies are
            // injected.
            return Container.Resolve<Shell>();
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Registered as an instance, every consumer receives this same object. Changes made
            // anywhere during the run are therefore the ones OnExit saves.
            containerRegistry.RegisterInstance(_appSettings);
            // Each string is the key the dialog service uses to find the view and view model pair
            // to show.
            containerRegistry.RegisterDialog<SelectDialog, SelectDialogViewModel>("SelectDialog");
            containerRegistry.RegisterDialog<DocsEditorDialog, DocsEditorDialogViewModel>("DocsEditorDialog");
            containerRegistry.RegisterDialog<TransfersDialog, TransfersDialogViewModel>("TransfersDialog");
            containerRegistry.RegisterDialog<ObjectEditDialog, ObjectEditDialogViewModel>("ObjectEditDialog");
            containerRegistry.RegisterDialog<ObjectsDialog, ObjectsDialogViewModel>("ObjectsDialog");
            containerRegistry.RegisterDialog<CustomerEditDialog, CustomerEditDialogViewModel>("CustomerEditDialog");
            containerRegistry.RegisterDialog<DecisionsDialog, DecisionsDialogViewModel>("DecisionsDialog");
            containerRegistry.RegisterDialog<UsersDialog, UsersDialogViewModel>("UsersDialog");
            containerRegistry.RegisterDialog<MetersDialog, MetersDialogViewModel>("MetersDialog");
            containerRegistry.RegisterDialog<ProtectionEditDialog, ProtectionEditDialogViewModel>("ProtectionEditDialog");
            containerRegistry.RegisterDialog<OswStandardDialog, OswStandardDialogViewModel>("OswStandardDialog");
            containerRegistry.RegisterDialog<OswCalcDialog, OswCalcDialogViewModel>("OswCalcDialog");
            containerRegistry.RegisterDialog<CircuitsDialog, CircuitsDialogViewModel>("CircuitsDialog");
            containerRegistry.RegisterDialog<ProtectionsDialog, ProtectionsDialogViewModel>("ProtectionsDialog");
            containerRegistry.RegisterDialog<TemplatesDialog, TemplatesDialogViewModel>("TemplatesDialog");
            containerRegistry.RegisterDialog<LightStandardsDialog, LightStandardsDialogViewModel>("LightStandardsDialog");
            containerRegistry.RegisterDialog<ProtStatusesDialog, ProtStatusesDialogViewModel>("ProtStatusesDialog");
            containerRegistry.RegisterDialog<ProtTypesDialog, ProtTypesDialogViewModel>("ProtTypesDialog");
            containerRegistry.RegisterDialog<OptionsDialog, OptionsDialogViewModel>("OptionsDialog");
            containerRegistry.RegisterDialog<NoteEditDialog, NoteEditDialogViewModel>("NoteEditDialog");
            containerRegistry.RegisterDialog<ToolsDialog, ToolsDialogViewModel>("ToolsDialog");
            containerRegistry.RegisterDialog<RandDialog, RandDialogViewModel>("RandDialog");
            containerRegistry.RegisterDialog<TableDialog, TableDialogViewModel>("TableDialog");
            containerRegistry.RegisterDialog<OswDialog, OswDialogViewModel>("OswDialog");
            containerRegistry.RegisterDialog<OswlDialog, OswlDialogViewModel>("OswlDialog");
            // The same view and view model pair is registered a second time under another key, so
            // both names open the same dialog type.
            containerRegistry.RegisterDialog<SelectDialog, SelectDialogViewModel>("RcdSelectTypeDialog");
            containerRegistry.RegisterDialog<SelectImageDialog, SelectImageDialogViewModel>("SelectImageDialog");
            // NumberEditDialog and its view model are registered under three keys; each key opens
            // the same numeric editor.
            containerRegistry.RegisterDialog<NumberEditDialog, NumberEditDialogViewModel>("OdgrKrDialog");
            containerRegistry.RegisterDialog<NumberEditDialog, NumberEditDialogViewModel>("OdgrRwDialog");
            containerRegistry.RegisterDialog<NumberEditDialog, NumberEditDialogViewModel>("R6015Editor");
            // Without an explicit name, a view is registered under its type name, for example
            // "ProtsList", which OnInitialized navigates to.
            containerRegistry.RegisterForNavigation<DocsEditor>();
            containerRegistry.RegisterForNavigation<Prots.Views.ProtsList>();
            containerRegistry.RegisterForNavigation<Prots.Views.ProtEditor>();
            containerRegistry.RegisterForNavigation<Prots.Views.CostCalc>();
            containerRegistry.RegisterForNavigation<Prots.Views.ObjectsList>();
            // This view is registered under the explicit key "AlarmsList" with its view model, so
            // navigation must use that key rather than the view's type name.
            containerRegistry.RegisterForNavigation<Prots.Views.GridView.AlarmsListView, Prots.ViewModels.AlarmsListViewModel>("AlarmsList");
            containerRegistry.RegisterForNavigation<Prots.Views.EditorHeader>();
            containerRegistry.RegisterForNavigation<Prots.Views.EditorSummary>();
            containerRegistry.RegisterForNavigation<Prots.Views.EditorDocuments>();
            containerRegistry.RegisterForNavigation<Prots.Views.EditorDoc>();
            containerRegistry.RegisterForNavigation<Prots.Views.EditorUni>();
            containerRegistry.RegisterForNavigation<Prots.Views.AddResultEditor>();
        }

        /// <summary>
        /// The shell opens on the protocol list.
        /// </summary>
        protected override void OnInitialized()
        {
            // The base call runs first and shows the shell; the "ContentRegion" the shell defines
            // is the target of the request below.
            base.OnInitialized();
            Container.Resolve<IRegionManager>().RequestNavigate("ContentRegion", "ProtsList", new NavigationParameters());
        }

        /// <summary>
        /// On closing, the active database is backed up when the backup settings say it is due,
        /// then the settings (changed in memory while the program ran) are saved.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            // This is null when no saved connection is marked active or the settings are missing;
            // the null-conditional operators keep a missing settings object from throwing here.
            var connection = ProtonConnectionHelper.GetActive(_appSettings?.Settings?.LastConnections);
            try
            {
                // Without an active connection there is nothing to back up, so only the settings
                // are saved.
                if (connection != null && BackupHelper.IsBackupNeeded(_appSettings))
                {
                    // The backup is asynchronous; RunSync blocks until it finishes so the process
                    // doesn't end in the middle of it.
                    AsyncHelpers.RunSync(() => BackupHelper.CreateBackup(connection, _appSettings));
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, so the settings are still saved and base.OnExit still
                // runs.
                Logger.Error(ex);
            }
            try
            {
                // This step has its own try, so a failed save doesn't keep base.OnExit from
                // running.
                _appSettings?.SaveSettingsToFile();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            base.OnExit(e);
        }

        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            // The reports module goes into the catalog, and Prism loads and initializes it during
            // startup.
            moduleCatalog.AddModule<Reports.ReportsModule>();
        }

        /// <summary>
        /// Opens the database of the active connection once, so its schema and default data are in
        /// place before the views use it, and sets the principal whose rights the views check. A failure is logged and shown; the program still starts.
        /// On a first start, with no active connection, the default LocalDb database becomes the active one.
        /// </summary>
        private void OpenActiveConnection()
        {
            // The active connection is looked up among the saved connections; null means none is
            // marked active.
            var connection = ProtonConnectionHelper.GetActive(_appSettings.Settings?.LastConnections);
            try
            {
                if (connection == null)
                {
                    // The new connection is marked active, so GetActive finds it on the next
                    // start.
                    connection = new ProtonConnection(ProtonConnectionType.MsSqlLocalDb) { IsActive = true };
                    // LocalDb creates the .mdf only in a folder that exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(connection.DbFileName));
                    // The backup refuses a folder that doesn't exist, so the default one is made too.
                    Directory.CreateDirectory(FoldersHelper.GetDefaultArchiwumFolder());
                    // It is saved before the database is opened below, so the next start reuses
                    // this connection even if opening it fails now.
                    _appSettings.Settings.LastConnections.Add(connection);
                    _appSettings.SaveSettingsToFile();
                }
                // This context serves only the one-time setup and is disposed at the end of the
                // block.
                using (var context = ProtonContextHelper.CreateProtonContext(connection))
                {
                    // With false, Entity Framework runs the database initializer only if it has
                    // not run yet for this context type, which creates or checks the schema.
                    context.Database.Initialize(false);
                    // Seeding waits for its task to finish, so the default data, including users
                    // and access lists, exists before the principal is read from them.
                    AsyncHelpers.RunSync(() => DataSeeder.SeedDefaultData(context));
                    // No sign-in: the program runs for the database's administrator.
                    Thread.CurrentPrincipal = new CustomPrincipal(context.users.FirstOrDefault(e => e.isadmin == 1), context.acls.ToList());
                }
            }
            catch (Exception ex)
            {
                // If anything above fails, Thread.CurrentPrincipal is not set by this method, and
                // since the exception is caught, startup continues into base.OnStartup.
                Logger.Error(ex);
                MessageBox.Show(ex.Message, GlobalHelper.GetApplicationName(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
