// Stand-in for Prism's dialog service (Prism is not served here): resolves the view registered
// under the dialog's name, hosts it in a modal window and talks to its IDialogAware view model.
using System;
using System.Windows;
using System.Windows.Data;
using Prism.Mvvm;

namespace Prism.Services.Dialogs
{
    public class DialogService : IDialogService
    {
        public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
        {
            var view = ViewModelLocator.ResolveView(name);
            if (!(view.DataContext is IDialogAware viewModel))
                throw new InvalidOperationException($"The view model of dialog '{name}' does not implement IDialogAware.");

            // The window's look is fixed here; Prism's service also applies a style and startup
            // location set on the view through its Dialog attached properties, which this stub
            // ignores.
            var window = new Window
            {
                Content = view,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowInTaskbar = false
            };
            var owner = Application.Current?.MainWindow;
            if (owner != null && owner.IsLoaded)
                window.Owner = owner;
            window.SetBinding(Window.TitleProperty, new Binding(nameof(IDialogAware.Title)) { Source = viewModel });

            IDialogResult result = null;
            Action<IDialogResult> requestClose = r =>
            {
                result = r;
                window.Close();
            };
            viewModel.RequestClose += requestClose;
            window.Closing += (s, e) => e.Cancel = !viewModel.CanCloseDialog();
            window.Closed += (s, e) =>
            {
                viewModel.RequestClose -= requestClose;
                viewModel.OnDialogClosed();
                window.Content = null;
                callback?.Invoke(result ?? new DialogResult());
            };

            viewModel.OnDialogOpened(parameters ?? new DialogParameters());
            window.ShowDialog();
        }
    }
}
