using System;
using System.Collections.Generic;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;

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

        public static IDialogResult Ok(params (string Key, object Value)[] values)
        {
            var result = new DialogResult(ButtonResult.OK);
            foreach (var (key, value) in values)
                result.Parameters.Add(key, value);
            return result;
        }
    }
}
