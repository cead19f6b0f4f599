using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Async;

namespace SollaVex.Tests.Dialogs
{
    /// <summary>The dialogs' test helpers: settings on a test database and a dialog service that answers as the user would.</summary>
    internal static class DialogsDb
    {
        static DialogsDb()
        {
            // The objects dialog names its icon by a pack URI, a scheme WPF's start registers.
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
        }

        /// <summary>Waits for the load a dialog starts without awaiting it.</summary>
        public static async Task Loaded(AsyncCommand load)
        {
            while (!load.CanExecute(null))
                await Task.Delay(20);
        }

        /// <summary>Runs as the seeded user of the given name, as the start sets the principal.</summary>
        public static IDisposable RunAs(ProtonConnection connection, string lastname)
        {
            var previous = Thread.CurrentPrincipal;
            using (var context = connection.CreateProtonContext())
                Thread.CurrentPrincipal = new CustomPrincipal(context.users.Single(e => e.lastname == lastname), context.acls.ToList());
            return new Restore(() => Thread.CurrentPrincipal = previous);
        }

        private class Restore : IDisposable
        {
            private readonly Action _restore;

            public Restore(Action restore) => _restore = restore;

            public void Dispose() => _restore();
        }

        public static DialogParameters Parameters(params (string Key, object Value)[] values)
        {
            var parameters = new DialogParameters();
            foreach (var (key, value) in values)
                parameters.Add(key, value);
            return parameters;
        }

        public static AppSettings Settings(ProtonConnection connection)
        {
            var settings = new AppSettings(null);
            settings.Settings.LastConnections = new List<ProtonConnection> { connection };
            return settings;
        }
    }

    /// <summary>Answers each dialog asked for with the answer the test gives for its name, and keeps what was asked.</summary>
    internal class AnsweringDialogService : IDialogService
    {
        public readonly Dictionary<string, Func<IDialogParameters, IDialogResult>> Answers = new Dictionary<string, Func<IDialogParameters, IDialogResult>>();

        public readonly List<string> Asked = new List<string>();

        public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
        {
            Asked.Add(name);
            callback(Answers[name](parameters));
        }

        /// <summary>The dialog opened with the caller's parameters, then what the user does in it; its answer.</summary>
        public static IDialogResult Through<T>(T dialog, IDialogParameters parameters, Action<T> user) where T : IDialogAware
        {
            IDialogResult result = null;
            dialog.RequestClose += r => result = r;
            dialog.OnDialogOpened(parameters);
            user(dialog);
            return result;
        }
    }
}
