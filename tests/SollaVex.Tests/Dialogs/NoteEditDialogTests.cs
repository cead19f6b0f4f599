/*
 * Checks that the note editor, asked to fetch a note, opens the decisions dialog through a
 * scripted dialog service and appends the chosen decision to the note it was opened with. One
 * NOTES decision whose text spans two lines is stored first. The scripted answer loads the
 * decisions, selects that item and saves, and the editor's save then returns the joined note
 * through RequestClose.
 */
using System.Threading.Tasks;
using Prism.Events;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Dialogs
{
    [Collection(DataDb.Collection)]
    public class NoteEditDialogTests
    {
        [Fact]
        public async Task APhraseOfNotes_IsAppendedOnOneLine_AndTheNoteHandedBack()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                // The line break here has to come back as a single space, with one more space
                // after the existing note, for the expected text to match.
                context.decisions.Add(new decision { kind_id = (int)DecisionKind.NOTES, description = "Pomiar\nwykonano" });
                await context.SaveChangesAsync();
            }
            var dialogs = new AnsweringDialogService();
            // The scripted answer runs on a pool thread and blocks until it finishes, so the
            // delegate returns the finished dialog result synchronously; the commands inside it
            // are waited on for the same reason.
            dialogs.Answers["DecisionsDialog"] = p => Task.Run(() => AnsweringDialogService.Through(
                new DecisionsDialogViewModel(DialogsDb.Settings(connection), new EventAggregator()), p, d =>
                {
                    DialogsDb.Loaded(d.LoadAsyncCommand).Wait();
                    // Assert.Single selects the item and also fails the test unless exactly one
                    // decision was loaded.
                    d.SelectedItem = Assert.Single(d.Items);
                    d.SaveAsyncCommand.ExecuteAsync().Wait();
                })).GetAwaiter().GetResult();
            var vm = new NoteEditDialogViewModel(dialogs);
            IDialogResult closed = null;
            vm.RequestClose += r => closed = r;
            vm.OnDialogOpened(DialogsDb.Parameters(("note", "Uwagi:")));

            vm.GetNoteCommand.Execute();
            vm.SaveCommand.Execute();

            Assert.Equal("Uwagi: Pomiar wykonano", closed.Parameters.GetValue<string>("note"));
        }
    }
}
