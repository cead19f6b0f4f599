// Stand-in for Prism's application base on Unity (Prism is not served here): builds the container
// with the stand-in's services, lets the application register its types, then creates the shell
// with the region manager on it and shows it.
using System.Windows;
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

            var shell = CreateShell();
            RegionManager.SetRegionManager(shell, container.Resolve<IRegionManager>());
            MainWindow = shell;
            shell.Show();
        }

        protected abstract Window CreateShell();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);
    }
}
