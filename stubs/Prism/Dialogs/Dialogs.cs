// Stand-in for Prism's dialog contracts (Prism is not served here).
using System;
using System.Collections.Generic;
using Prism.Common;

namespace Prism.Services.Dialogs
{
    /// <summary>
    /// Prism's enum also has Abort, Retry, Ignore, Yes and No.
    /// </summary>
    public enum ButtonResult
    {
        None = 0,
        OK = 1,
        Cancel = 2
    }

    public interface IDialogParameters
    {
        IEnumerable<string> Keys { get; }

        void Add(string key, object value);

        bool ContainsKey(string key);

        T GetValue<T>(string key);
    }

    public class DialogParameters : ParametersBase, IDialogParameters
    {
    }

    public interface IDialogResult
    {
        IDialogParameters Parameters { get; }

        ButtonResult Result { get; }
    }

    public class DialogResult : IDialogResult
    {
        public DialogResult()
        {
        }

        /// <summary>
        /// Prism also takes the parameters in a constructor; here they can only be added to
        /// Parameters afterwards.
        /// </summary>
        public DialogResult(ButtonResult result)
        {
            Result = result;
        }

        public IDialogParameters Parameters { get; } = new DialogParameters();

        public ButtonResult Result { get; }
    }

    /// <summary>Implemented by a dialog's view model: the dialog service opens, titles and closes the window through it.</summary>
    public interface IDialogAware
    {
        string Title { get; }

        event Action<IDialogResult> RequestClose;

        bool CanCloseDialog();

        void OnDialogClosed();

        void OnDialogOpened(IDialogParameters parameters);
    }

    public interface IDialogService
    {
        void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback);
    }

    public static class IDialogServiceExtensions
    {
        public static void ShowDialog(this IDialogService dialogService, string name, Action<IDialogResult> callback)
        {
            dialogService.ShowDialog(name, new DialogParameters(), callback);
        }
    }
}
