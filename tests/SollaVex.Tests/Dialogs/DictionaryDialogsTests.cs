/*
 * Drives the dictionary dialogs' view models against seeded test databases the way a user would:
 * open the dialog, wait for its load, edit the lists, save, then read the rows back through a new
 * context. Rights come from the principal that DialogsDb.RunAs sets, so the same actions are tried
 * as the seeded Admin and as the seeded worker Adam Przykładowy. The light standard tests that
 * need saved rows start from StoredStandard, which adds one standard with two groups before the
 * dialog opens.
 */
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Dialogs
{
    [Collection(DataDb.Collection)]
    public class DictionaryDialogsTests
    {
        [Fact]
        public async Task ProtStatuses_SaveIsTheManagersRight_AndStoresTheEditedNames()
        {
            var connection = await DataDb.Seeded();
            // As the seeded worker the save command is disabled from the start, before any load.
            using (DialogsDb.RunAs(connection, "Adam Przykładowy"))
            {
                var worker = new ProtStatusesDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
                Assert.False(worker.SaveAsyncCommand.CanExecute(null));
            }
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var vm = new ProtStatusesDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
                IDialogResult closed = null;
                // The handler is attached before the dialog opens so the close raised by the save
                // is caught.
                vm.RequestClose += r => closed = r;
                vm.OnDialogOpened(new DialogParameters());
                // The dialog starts its load without awaiting it; Loaded polls until the load
                // command can run again.
                await DialogsDb.Loaded(vm.LoadAsyncCommand);
                // The edited status is the last in the list and is stored with id 3, which the
                // final check reads back; the selection is what the closing result carries as
                // selectedItem.
                vm.ProtStatuses.Last().description = "Zatwierdzony";
                vm.SelectedProtStatus = vm.ProtStatuses.Last();
                await vm.SaveAsyncCommand.ExecuteAsync();

                Assert.Equal("Zatwierdzony", closed.Parameters.GetValue<p_status>("selectedItem").description);
            }
            using (var context = connection.CreateProtonContext())
                Assert.Equal("Zatwierdzony", (await context.p_status.FindAsync(3)).description);
        }

        [Fact]
        public async Task ProtTypes_AddEditDelete_AndSave_ButTheBuiltInTypesStay()
        {
            var connection = await DataDb.Seeded();
            var vm = new ProtTypesDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
            vm.RequestClose += r => { };
            vm.OnDialogOpened(new DialogParameters());
            await DialogsDb.Loaded(vm.LoadAsyncCommand);

            vm.SelectedProtType = vm.ProtTypes.First();
            // The first, built-in type may not be deleted; casting to ICommand calls
            // CanExecute(object) as WPF does.
            Assert.False(((System.Windows.Input.ICommand)vm.DeleteTypeCommand).CanExecute(null));
            vm.ProtTypes.First().description = "Okresowy";
            // The renamed type is passed to ItemEditedCommand, as the circuits test does, before
            // the save stores the new name.
            vm.ItemEditedCommand.Execute(vm.ProtTypes.First());
            vm.AddTypeCommand.Execute();
            // Two types are added, but only the second, left selected, gets a name; the first
            // keeps the default no-name text that the reopened dialog finds it by.
            vm.AddTypeCommand.Execute();
            vm.SelectedProtType.description = "Odbiorczy";
            await vm.SaveAsyncCommand.ExecuteAsync();

            // Opening the dialog again starts a new load, awaited like the first.
            vm.OnDialogOpened(new DialogParameters());
            await DialogsDb.Loaded(vm.LoadAsyncCommand);
            vm.SelectedProtType = vm.ProtTypes.Single(e => e.description == SollaVex.Language.Resources.string_common_noname);
            Assert.True(((System.Windows.Input.ICommand)vm.DeleteTypeCommand).CanExecute(null));
            vm.DeleteTypeCommand.Execute();
            await vm.SaveAsyncCommand.ExecuteAsync();

            using (var context = connection.CreateProtonContext())
            {
                var stored = await context.p_type.OrderBy(e => e.id).ToListAsync();
                // 3 seeded types + 2 added − 1 deleted gives 4; ordered by id, the renamed
                // built-in type comes first and the named new type last.
                Assert.Equal(4, stored.Count);
                Assert.Equal("Okresowy", stored[0].description);
                Assert.Equal("Odbiorczy", stored[3].description);
            }
        }

        [Fact]
        public async Task LightStandards_AStandardWithAGroupAndAValue_IsStored()
        {
            var connection = await DataDb.Seeded();
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var vm = new LightStandardsDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
                vm.RequestClose += r => { };
                await DialogsDb.Loaded(vm.LoadAsyncCommand);
                // Each add works under the item the previous add selected: the group goes into the
                // new standard and the value into the new group, which then gets 500.
                vm.StandardAddCommand.Execute();
                vm.GroupAddCommand.Execute();
                vm.ValueAddCommand.Execute();
                vm.SelectedLightValue.value_E = 500;
                await vm.SaveAsyncCommand.ExecuteAsync();
            }
            using (var context = connection.CreateProtonContext())
            {
                // The new standard is found by its default description, which starts with "Norma".
                var norm = await context.osw_norms.Include("osw_groups.osw_values").SingleAsync(e => e.description.StartsWith("Norma"));
                Assert.Equal(500, norm.osw_groups.Single().osw_values.Single().value_E);
            }
        }

        /// <summary>
        /// A seeded database plus one saved standard "Zapisana", with group "Biura" holding values
        /// "Pisanie" (500) and "Archiwum" (200) and an empty group "Magazyny". The later checks
        /// take single rows from whole tables, which holds only because the seeded data has no
        /// standards, groups or values of its own.
        /// </summary>
        private static async Task<SollaVex.Business.Core.ProtonConnection> StoredStandard()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                var office = new osw_groups { description = "Biura" };
                office.osw_values.Add(new osw_values { description = "Pisanie", value_E = 500 });
                office.osw_values.Add(new osw_values { description = "Archiwum", value_E = 200 });
                var standard = new osw_norms { description = "Zapisana" };
                standard.osw_groups.Add(office);
                standard.osw_groups.Add(new osw_groups { description = "Magazyny" });
                context.osw_norms.Add(standard);
                await context.SaveChangesAsync();
            }
            return connection;
        }

        /// <summary>
        /// A stored standard's group and value deleted, then a value edited and one added: each
        /// save updates the standard's own rows, none doubled.
        /// </summary>
        [Fact]
        public async Task LightStandards_EditsOfAStoredStandard_UpdateItsRows()
        {
            var connection = await StoredStandard();
            IDialogResult closed = null;
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var vm = new LightStandardsDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
                vm.RequestClose += r => closed = r;
                await DialogsDb.Loaded(vm.LoadAsyncCommand);
                vm.SelectedLightStandard = vm.LightStandards.Single(e => e.description == "Zapisana");
                vm.SelectedLightGroup = vm.SelectedLightStandard.osw_groups.Single(e => e.description == "Magazyny");
                vm.GroupDeleteCommand.Execute();
                // With Magazyny gone only Biura is left, so Single picks it.
                vm.SelectedLightGroup = vm.SelectedLightStandard.osw_groups.Single();
                vm.SelectedLightValue = vm.SelectedLightGroup.osw_values.Single(e => e.description == "Archiwum");
                vm.ValueDeleteCommand.Execute();
                await vm.SaveAsyncCommand.ExecuteAsync();

                // The first save is checked in the database before the dialog is used again:
                // exactly one group and one value remain.
                using (var context = connection.CreateProtonContext())
                {
                    Assert.Equal("Biura", (await context.osw_groups.SingleAsync()).description);
                    Assert.Equal("Pisanie", (await context.osw_values.SingleAsync()).description);
                }

                vm.SelectedLightGroup.osw_values.Single().value_E = 750;
                // The second save carries an edited stored value and a new one without a value;
                // the count of 2 rows below shows that the first save's rows were updated, not
                // added again.
                vm.ValueAddCommand.Execute();
                await vm.SaveAsyncCommand.ExecuteAsync();
            }

            Assert.Equal(ButtonResult.OK, closed.Result);
            using (var context = connection.CreateProtonContext())
            {
                var standard = await context.osw_norms.Include("osw_groups.osw_values").SingleAsync(e => e.description == "Zapisana");
                var office = Assert.Single(standard.osw_groups);
                // Ordered by id, the stored value with its new 750 comes before the added value,
                // whose value_E is still null.
                Assert.Equal(new double?[] { 750, null }, office.osw_values.OrderBy(e => e.id).Select(e => e.value_E));
                Assert.Equal(2, await context.osw_values.CountAsync());
            }
        }

        /// <summary>
        /// Deleting a standard is a change; group delete with no standard selected does nothing; a
        /// save the database refuses keeps the dialog open and stores nothing.
        /// </summary>
        [Fact]
        public async Task LightStandards_DeletingIsAChange_AndARefusedSaveKeepsTheDialogOpen()
        {
            var connection = await StoredStandard();
            IDialogResult closed = null;
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var vm = new LightStandardsDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
                vm.RequestClose += r => closed = r;
                await DialogsDb.Loaded(vm.LoadAsyncCommand);
                vm.SelectedLightStandard = vm.LightStandards.Single();
                // Deleting the only standard sets IsDirty at once.
                vm.StandardDeleteCommand.Execute();
                Assert.True(vm.IsDirty);
                // With no standard selected, the group delete must return without an exception.
                vm.SelectedLightStandard = null;
                vm.GroupDeleteCommand.Execute();

                vm.StandardAddCommand.Execute();
                // The 256-character description is what makes the database refuse this save.
                vm.SelectedLightStandard.description = new string('x', 256);
                await vm.SaveAsyncCommand.ExecuteAsync();
            }

            // No close was raised, and the deleted standard is still stored, so the refused save
            // kept neither the deletion nor the new standard.
            Assert.Null(closed);
            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal("Zapisana", (await context.osw_norms.SingleAsync()).description);
            }
        }

        [Fact]
        public async Task UsersMetersAndNotePhrases_AddDeleteSave_AndPickForAProtocol()
        {
            var connection = await DataDb.Seeded();
            var settings = DialogsDb.Settings(connection);
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var users = new UsersDialogViewModel(settings, new EventAggregator());
                IDialogResult picked = null;
                users.RequestClose += r => picked = r;
                // With addingToProt set, the save closes the dialog with the selected user as
                // selectedItem.
                users.OnDialogOpened(DialogsDb.Parameters(("addingToProt", true)));
                await DialogsDb.Loaded(users.LoadAsyncCommand);
                users.SelectedItem = users.Items.Single(e => e.lastname == "Adam Przykładowy");
                // Adam Przykładowy, who created no protocol in this database, is deleted, and a
                // user named Nowak is added and left selected.
                users.DeleteCommand.Execute();
                users.AddCommand.Execute();
                users.SelectedItem.lastname = "Nowak";
                await users.SaveAsyncCommand.ExecuteAsync();
                Assert.Equal("Nowak", picked.Parameters.GetValue<user>("selectedItem").lastname);

                var meters = new MetersDialogViewModel(settings, new EventAggregator());
                meters.OnDialogOpened(new DialogParameters());
                await DialogsDb.Loaded(meters.LoadAsyncCommand);
                meters.AddCommand.Execute();
                meters.SelectedItem.description = "MPI-530";
                meters.SelectedItem.notactive = 1;
                await meters.SaveAsyncCommand.ExecuteAsync();

                var notes = new DecisionsDialogViewModel(settings, new EventAggregator());
                // The decisions dialog lists one kind at a time: NOTES starts empty, while the
                // seeded kind 0 decisions are not shown.
                notes.OnDialogOpened(DialogsDb.Parameters(("decisionKind", (int)DecisionKind.NOTES)));
                await DialogsDb.Loaded(notes.LoadAsyncCommand);
                Assert.Empty(notes.Items);
                notes.AddCommand.Execute();
                notes.SelectedItem.description = "Brak uwag";
                await notes.SaveAsyncCommand.ExecuteAsync();
            }
            using (var context = connection.CreateProtonContext())
            {
                // Only Admin and Nowak remain, so the deletion was stored.
                Assert.Equal(new[] { "Admin", "Nowak" }, context.users.Select(e => e.lastname).OrderBy(e => e).ToArray());
                Assert.Equal(1, context.meters.Single(e => e.description == "MPI-530").notactive);
                Assert.Equal("Brak uwag", context.decisions.Single(e => e.kind_id == (int)DecisionKind.NOTES).description);
                // The three seeded decisions of kind 0 are left untouched by the notes dialog.
                Assert.Equal(3, context.decisions.Count(e => e.kind_id == 0));
            }
        }

        [Fact]
        public async Task UsersMetersAndDecisions_WithoutTheirEditRight_AddAndStoreNothing_ButPickForAProtocol()
        {
            var connection = await DataDb.Seeded();
            var settings = DialogsDb.Settings(connection);
            using (DialogsDb.RunAs(connection, "Adam Przykładowy"))
            {
                var users = new UsersDialogViewModel(settings, new EventAggregator());
                IDialogResult picked = null;
                users.RequestClose += r => picked = r;
                users.OnDialogOpened(DialogsDb.Parameters(("addingToProt", true)));
                await DialogsDb.Loaded(users.LoadAsyncCommand);
                // Without the edit right the add command is disabled, but the save below still
                // closes with the picked user.
                Assert.False(((System.Windows.Input.ICommand)users.AddCommand).CanExecute(null));
                users.SelectedItem = users.Items.Single(e => e.lastname == "Admin");
                // The edit of Admin's leg_name is made in the dialog, but the check after the
                // block finds the stored field still null.
                users.SelectedItem.leg_name = "E 1/2024";
                await users.SaveAsyncCommand.ExecuteAsync();
                Assert.Equal("Admin", picked.Parameters.GetValue<user>("selectedItem").lastname);

                Assert.False(((System.Windows.Input.ICommand)new MetersDialogViewModel(settings, new EventAggregator()).AddCommand).CanExecute(null));
                Assert.False(((System.Windows.Input.ICommand)new DecisionsDialogViewModel(settings, new EventAggregator()).AddCommand).CanExecute(null));
            }
            using (var context = connection.CreateProtonContext())
                Assert.Null(context.users.Single(e => e.lastname == "Admin").leg_name);
        }

        [Fact]
        public async Task Users_AUserLeftOffTheListButCreatorOfAProtocol_IsKept()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                // A protocol whose creator is Adam Przykładowy ties that user to stored data.
                context.prots.Add(new prot { user_createdby_id = context.users.Single(e => e.lastname == "Adam Przykładowy").id });
                await context.SaveChangesAsync();
            }
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var users = new UsersDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
                IDialogResult closed = null;
                users.RequestClose += r => closed = r;
                users.OnDialogOpened(new DialogParameters());
                await DialogsDb.Loaded(users.LoadAsyncCommand);
                users.SelectedItem = users.Items.Single(e => e.lastname == "Adam Przykładowy");
                users.DeleteCommand.Execute();
                await users.SaveAsyncCommand.ExecuteAsync();
                // The save still closes with OK, although the check below finds the user kept.
                Assert.Equal(ButtonResult.OK, closed?.Result);
            }
            using (var context = connection.CreateProtonContext())
                Assert.Single(context.users.Where(e => e.lastname == "Adam Przykładowy"));
        }

        [Fact]
        public async Task Circuits_ARenamedCircuitIsSaved()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                context.circuts.Add(new circut { description = "Gniazda", kind_id = 1 });
                await context.SaveChangesAsync();
            }
            // StartupCircuit carries kind 1, the kind of the circuit added above.
            var vm = new CircuitsDialogViewModel(new EventAggregator(), DialogsDb.Settings(connection)) { StartupCircuit = new circut { kind_id = 1 } };
            // the load and save commands set WPF's wait cursor, which Mono lacks: their steps are called as the commands call them
            Task<bool> Step(string name) => (Task<bool>)typeof(CircuitsDialogViewModel).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, null);
            await Step("GetDataAsync");

            vm.Circuits.Single().description = "Gniazda kuchnia";
            vm.ItemEditedCommand.Execute(vm.Circuits.Single());
            // SaveDataAsync gives true once the renamed circuit is stored, and the circuit's kind
            // must still be 1.
            Assert.True(await Step("SaveDataAsync"));

            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal("Gniazda kuchnia", context.circuts.Single().description);
                Assert.Equal(1, context.circuts.Single().kind_id);
            }
        }
    }
}
