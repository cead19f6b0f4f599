/*
 * Drives the protections dialog against a seeded database, with each protection editor it opens
 * answered by a script that adds one Ia row. The first test edits the stored S301B, adds a new
 * protection named B10 and checks the pick that comes back: the new protection with the current
 * and time the dialog was opened with. It also checks that both protections are stored with their
 * rows. The second test edits S301B, copies it in the same opening and checks that the copy is
 * stored with its own rows.
 */
using System.Data.Entity;
using System.Linq;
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
    public class ProtectionsDialogTests
    {
        /// <summary>The protection editor as the program opens it: one Ia row added, a new protection named.</summary>
        private static AnsweringDialogService Editor(string name, double current, double ia)
        {
            var dialogs = new AnsweringDialogService();
            // The same script runs every time the dialog asks for ProtectionEditDialog, so each
            // edit or add through this service appends exactly one Ia row with the given _in and
            // t_04 values.
            dialogs.Answers["ProtectionEditDialog"] = p => AnsweringDialogService.Through(new ProtectionEditDialogViewModel(), p, editor =>
            {
                // Only a protection without a database id, a new one, gets the name; an edited
                // stored protection keeps its description.
                if (editor.Protection.id == 0)
                    editor.Protection.description = name;
                editor.AddIaCommand.Execute();
                editor.SelectedIa._in = current;
                editor.SelectedIa.t_04 = ia;
                editor.SaveCommand.Execute();
            });
            return dialogs;
        }

        [Fact]
        public async Task AddAProtectionWithItsIaTable_EditAStoredOne_AndPickWithCurrentAndTime()
        {
            var connection = await DataDb.Seeded();
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var dialogs = Editor("B10", 10, 50);
                var vm = new ProtectionsDialogViewModel(DialogsDb.Settings(connection), dialogs, new EventAggregator());
                IDialogResult picked = null;
                vm.RequestClose += r => picked = r;
                // The dialog is opened for adding to a protocol with a current of 10 and a time of
                // 0.4 preselected; the picked result is expected to carry these values back.
                vm.OnDialogOpened(DialogsDb.Parameters(("addingToProt", true), ("selectedCurrent", 10.0), ("selectedTime", 0.4)));
                await DialogsDb.Loaded(vm.LoadAsyncCommand);

                vm.SelectedProtectionOvercurrent = vm.ProtectionsOvercurrent.Single(e => e.description == "S301B");
                vm.ProtectionEditCommand.Execute();
                vm.ProtectionAddCommand.Execute();
                // After the add, the new B10 is selected, and its only Ia row has current 10, so
                // 10 is the only current offered and the preselected 10 still applies.
                Assert.Equal(new[] { 10.0 }, vm.Currents);
                Assert.Equal(10.0, vm.SelectedCurrent);
                Assert.Equal(0.4, vm.SelectedTime);
                await vm.SaveAsyncCommand.ExecuteAsync();

                // The edit and the add each opened the editor once.
                Assert.Equal(new[] { "ProtectionEditDialog", "ProtectionEditDialog" }, dialogs.Asked);
                Assert.Equal("B10", picked.Parameters.GetValue<protection>("selectedItem").description);
                Assert.Equal(10.0, picked.Parameters.GetValue<double>("selectedCurrent"));
                Assert.Equal(0.4, picked.Parameters.GetValue<double>("selectedTime"));
            }
            using (var context = connection.CreateProtonContext())
            {
                var stored = await context.protections.Include(e => e.protections_ia).Where(e => e.type == 0).ToListAsync();
                // B10 is stored with the single row the script gave it, t_04 = 50.
                Assert.Equal(50, stored.Single(e => e.description == "B10").protections_ia.Single().t_04);
                // S301B ends with currents 10 and 16: the row the edit added, next to the one it
                // already had.
                Assert.Equal(new double?[] { 10, 16 }, stored.Single(e => e.description == "S301B").protections_ia.Select(e => e._in).OrderBy(e => e));
            }
        }

        [Fact]
        public async Task CopyOfAProtectionEditedInTheSameOpening_IsSavedWithItsOwnIaTable()
        {
            var connection = await DataDb.Seeded();
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var vm = new ProtectionsDialogViewModel(DialogsDb.Settings(connection), Editor(null, 25, 125), new EventAggregator());
                // The close result is not checked in this test.
                vm.RequestClose += r => { };
                vm.OnDialogOpened(new DialogParameters());
                await DialogsDb.Loaded(vm.LoadAsyncCommand);

                vm.SelectedProtectionOvercurrent = vm.ProtectionsOvercurrent.Single(e => e.description == "S301B");
                vm.ProtectionEditCommand.Execute();
                // The copy is taken after the edit added the 25 row, so the copy starts with both
                // rows.
                vm.CopyCommand.Execute();
                await vm.SaveAsyncCommand.ExecuteAsync();
            }
            using (var context = connection.CreateProtonContext())
            {
                var stored = await context.protections.Include(e => e.protections_ia).Where(e => e.type == 0).ToListAsync();
                // The original and the copy each end with currents 16 and 25, stored as separate
                // rows under each protection.
                Assert.Equal(new double?[] { 16, 25 }, stored.Single(e => e.description == "S301B").protections_ia.Select(e => e._in).OrderBy(e => e));
                Assert.Equal(new double?[] { 16, 25 }, stored.Single(e => e.description == "S301B - kopia").protections_ia.Select(e => e._in).OrderBy(e => e));
            }
        }
    }
}
