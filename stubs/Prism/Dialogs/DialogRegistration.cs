// Stand-in for Prism's dialog registration (Prism is not served here): a dialog's view is
// registered under its name, and its view model is the one the dialog service wires to it,
// as for a view registered for navigation.
namespace Prism.Ioc
{
    public static class DialogRegistrationExtensions
    {
        public static IContainerRegistry RegisterDialog<TView, TViewModel>(this IContainerRegistry registry, string name) =>
            registry.RegisterForNavigation<TView, TViewModel>(name);
    }
}
