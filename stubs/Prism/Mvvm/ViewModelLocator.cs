// Stand-in for Prism's ViewModelLocator (Prism is not served here): AutoWireViewModel="True" sets
// the view's DataContext to its view model, found by name (Foo.Views.Bar -> Foo.ViewModels.BarViewModel,
// Foo.Views.BarView -> Foo.ViewModels.BarViewModel) and built by the application's container.
using System;
using System.Windows;
using Prism.Ioc;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        public static readonly DependencyProperty AutoWireViewModelProperty = DependencyProperty.RegisterAttached(
            "AutoWireViewModel", typeof(bool), typeof(ViewModelLocator), new PropertyMetadata(false, OnAutoWireViewModelChanged));

        public static bool GetAutoWireViewModel(DependencyObject obj) => (bool)obj.GetValue(AutoWireViewModelProperty);

        public static void SetAutoWireViewModel(DependencyObject obj, bool value) => obj.SetValue(AutoWireViewModelProperty, value);

        private static void OnAutoWireViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue || !(d is FrameworkElement view))
                return;
            var viewModelType = GetViewModelType(view.GetType());
            if (viewModelType == null)
                return;
            view.DataContext = ContainerLocator.Container.Resolve(viewModelType);
        }

        /// <summary>The view registered under the name, its view model wired when it has none.</summary>
        internal static FrameworkElement ResolveView(string name)
        {
            if (!(ContainerLocator.Container.Resolve(typeof(object), name) is FrameworkElement view))
                throw new InvalidOperationException($"No view is registered under the name '{name}'.");
            if (view.DataContext == null)
                SetAutoWireViewModel(view, true);
            return view;
        }

        /// <summary>View models registered for views whose names don't lead to them.</summary>
        private static readonly System.Collections.Generic.Dictionary<Type, Type> Registered = new System.Collections.Generic.Dictionary<Type, Type>();

        internal static void Register(Type viewType, Type viewModelType) => Registered[viewType] = viewModelType;

        private static Type GetViewModelType(Type viewType)
        {
            if (Registered.TryGetValue(viewType, out var registered))
                return registered;
            var name = viewType.FullName.Replace(".Views.", ".ViewModels.");
            name += name.EndsWith("View") ? "Model" : "ViewModel";
            return viewType.Assembly.GetType(name);
        }
    }
}
