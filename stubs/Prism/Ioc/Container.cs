// Stand-in for Prism's container abstraction (Prism is not served here): what modules, the
// application and the stand-in's own services call to register and resolve types.
using System;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);

        object Resolve(Type type, string name);
    }

    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance);

        IContainerRegistry RegisterSingleton(Type from, Type to);

        IContainerRegistry Register(Type from, Type to, string name);
    }

    /// <summary>The application's container, for the parts of the stand-in that resolve views and view models.</summary>
    public static class ContainerLocator
    {
        public static IContainerProvider Container { get; set; }
    }

    public static class ContainerExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));

        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance) =>
            registry.RegisterInstance(typeof(T), instance);

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom =>
            registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        /// <summary>Registers a view under its class name as a navigation target.</summary>
        public static IContainerRegistry RegisterForNavigation<TView>(this IContainerRegistry registry) =>
            registry.Register(typeof(object), typeof(TView), typeof(TView).Name);
    }
}
