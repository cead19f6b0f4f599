// Stand-in for Prism's modules (Prism is not served here): a module registers its types and is
// initialised once the application's container is ready.
using Prism.Ioc;

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);

        void OnInitialized(IContainerProvider containerProvider);
    }
}
