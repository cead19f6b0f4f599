// Stand-in for Prism's application base on Unity (Prism is not served here): builds the container
// with the stand-in's services, lets the application and its modules register their types, creates
// the shell with the region manager on it, then initialises the modules and shows the shell.
using System.Linq;
using System.Windows;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Services.Dialogs;
using Unity;

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        protected IContainerProvider Container { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var container = new UnityContainerExtension(new UnityContainer());
            ContainerLocator.Container = container;
            Container = container;
            container.RegisterInstance<IContainerProvider>(container);
            container.RegisterInstance<IContainerRegistry>(container);
            container.RegisterInstance<IContainerExtension>(container);
            container.RegisterSingleton<IEventAggregator, EventAggregator>();
            container.RegisterSingleton<IRegionManager, RegionManager>();
            container.RegisterSingleton<IDialogService, DialogService>();

            RegisterTypes(container);

            var catalog = new ModuleCatalog();
            ConfigureModuleCatalog(catalog);
            container.RegisterInstance<IModuleCatalog>(catalog);
            var modules = catalog.Modules.Select(t => (IModule)container.Resolve(t)).ToList();
            foreach (var module in modules)
                module.RegisterTypes(container);

            var shell = CreateShell();
            if (shell != null)
            {
                RegionManager.SetRegionManager(shell, container.Resolve<IRegionManager>());
                MainWindow = shell;
            }

            foreach (var module in modules)
                module.OnInitialized(container);

            OnInitialized();
        }

        protected abstract Window CreateShell();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
        }

        /// <summary>Runs once everything is registered and initialised; shows the shell.</summary>
        protected virtual void OnInitialized()
        {
            MainWindow?.Show();
        }
    }
}
