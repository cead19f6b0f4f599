// Stand-in for Prism's application base on Unity (Prism is not served here): builds the container
// with the stand-in's services, lets the application register its types, then creates the shell
// with the region manager on it and shows it (OnInitialized). The modules the application lists in
// ConfigureModuleCatalog register their types before the shell is made and are initialised after.
using System;
using System.Collections.Generic;
using System.Windows;
using Prism.Modularity;
using Prism.Events;
using Prism.Ioc;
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
            container.RegisterSingleton<IEventAggregator, EventAggregator>();
            container.RegisterSingleton<IRegionManager, RegionManager>();
            container.RegisterSingleton<IDialogService, DialogService>();

            RegisterTypes(container);

            var catalog = new ModuleCatalog();
            ConfigureModuleCatalog(catalog);
            var modules = new List<IModule>();
            foreach (var type in catalog.Modules)
            {
                var module = (IModule)Activator.CreateInstance(type);
                module.RegisterTypes(container);
                modules.Add(module);
            }

            var shell = CreateShell();
            RegionManager.SetRegionManager(shell, container.Resolve<IRegionManager>());
            modules.ForEach(m => m.OnInitialized(container));
            MainWindow = shell;
            OnInitialized();
        }

        protected virtual void OnInitialized()
        {
            MainWindow.Show();
        }

        protected abstract Window CreateShell();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
        }
    }
}
