/*
 * Exercises the templates dialog together with the document editor that edits one of its notes,
 * the two sharing one event aggregator. Notes A, B and C are stored with sort 0, 1 and 2. C is
 * given a new title, text and print place in the editor, moved up, A is deleted, and the edited
 * note is picked on save. The stored notes must end as C2 then B, and the edited note's kind_id
 * must hold the print place chosen in the editor.
 */
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Dialogs
{
    [Collection(DataDb.Collection)]
    public class TemplatesDialogTests
    {
        [Fact]
        public async Task EditInTheDocumentEditor_MoveDeleteAndSave_StoresTheTemplatesInTheirOrder()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                context.notes.Add(new note { firstline = "A", sort = 0 });
                context.notes.Add(new note { firstline = "B", sort = 1 });
                context.notes.Add(new note { firstline = "C", sort = 2 });
                await context.SaveChangesAsync();
            }
            var events = new EventAggregator();
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                // The shared aggregator is the only link between this dialog and the editor
                // created below, so the editor's OK reaches the dialog through it.
                var vm = new TemplatesDialogViewModel(DialogsDb.Settings(connection), null, events);
                IDialogResult picked = null;
                vm.RequestClose += r => picked = r;
                vm.OnDialogOpened(DialogsDb.Parameters(("addingToProt", true)));
                await DialogsDb.Loaded(vm.LoadAsyncCommand);

                vm.SelectedNote = vm.Notes.Single(e => e.firstline == "C");
                var editor = new DocsEditorViewModel(events);
                var navigation = new NavigationParameters();
                // The editor is navigated to with a payload describing note C, the dialog's
                // selected note.
                navigation.Add("docsEditorPayload", new DocsEditorPayload { Title = "C", Details = "", PrintPlace = PrintPlaceType.LastPage });
                editor.OnNavigatedTo(new NavigationContext(navigation));
                editor.DocTitle = "C2";
                editor.Details = "Pomiary wykonano miernikiem";
                // On OK, the new title, text and print place reach the dialog's selected note C
                // through the shared aggregator, which turns it into C2.
                editor.OkCommand.Execute();
                // Moving the note up turns A, B, C into A, C2, B; deleting A then leaves C2 first
                // and B second.
                vm.UpCommand.Execute();
                vm.SelectedNote = vm.Notes.Single(e => e.firstline == "A");
                vm.DeleteNoteCommand.Execute();
                vm.SelectedNote = vm.Notes.Single(e => e.firstline == "C2");
                await vm.SaveAsyncCommand.ExecuteAsync();

                Assert.Equal("Pomiary wykonano miernikiem", picked.Parameters.GetValue<note>("selectedItem").description);
            }
            using (var context = connection.CreateProtonContext())
            {
                // The stored sort values follow the list order left by the move and the delete.
                Assert.Equal(new[] { "C2", "B" }, context.notes.OrderBy(e => e.sort).Select(e => e.firstline).ToArray());
                Assert.Equal((int)PrintPlaceType.LastPage, context.notes.Single(e => e.firstline == "C2").kind_id);
            }
        }
    }
}
