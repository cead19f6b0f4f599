// Stand-in for Prism's navigation registration (Prism is not served here): a view registered under
// a name of its own, wired to a view model its name doesn't lead to.
using Prism.Mvvm;

namespace Prism.Ioc
{
    public static class NavigationRegistrationExtensions
    {
        public static IContainerRegistry RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry, string name)
        {
            ViewModelLocator.Register(typeof(TView), typeof(TViewModel));
            return registry.Register(typeof(object), typeof(TView), name);
        }
    }
}
