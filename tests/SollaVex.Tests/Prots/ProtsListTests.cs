/*
 * Exercises the protocol list view model against the seeded test database. StoreReport writes
 * small reports straight to the database, and Prots reads them back untracked. List builds a view
 * model with chosen rows selected, and Call invokes its private import and delete steps. Commands
 * that return before their work ends are waited on through Until, which polls the database. Every
 * alert published on the shared aggregator is gathered in _alerts for the checks. The jobs covered
 * are duplicating, bulk status and flag changes, printing through an event, deleting for good,
 * refusing an unknown status, pxml round trips, meter file and other-database imports, and the
 * objects list's edit dialog.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Data;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Prots.ViewModels;
using SollaVex.Tests.Data;
using SollaVex.Tests.Dialogs;
using Telerik.Windows.Controls;
using Xunit;

namespace SollaVex.Tests.Prots
{
    /// <summary>
    /// The protocol list's data jobs through ProtsListViewModel on the SQLite stand-in. Its
    /// commands run their work in async lambdas, so the tests wait for the database to show it;
    /// the import and export steps behind the file dialogs are called as the commands call them.
    /// </summary>
    [Collection(DataDb.Collection)]
    public class ProtsListTests
    {
        /// <summary>
        /// Every DesktopAlertEvent payload published during one test, in order; xUnit builds a new
        /// class instance per test, so the list starts empty each time.
        /// </summary>
        private readonly List<DesktopAlertParameters> _alerts = new List<DesktopAlertParameters>();
        private readonly EventAggregator _events = new EventAggregator();

        /// <summary>
        /// Subscribing in the constructor catches the alerts of every view model built on _events.
        /// </summary>
        public ProtsListTests() => _events.GetEvent<DesktopAlertEvent>().Subscribe(_alerts.Add);

        /// <summary>
        /// Stores one report with the given number, status 1, type 2, not deleted and not printed.
        /// Its root is of type 1000, with a type 2 child linked to it as parent; the child holds
        /// one value of 0.4, and the report has one next date five years ahead.
        /// </summary>
        private static async Task<int> StoreReport(ProtonConnection connection, string number)
        {
            using (var context = connection.CreateProtonContext())
            {
                var report = new prot { number_text = number, print_date = DateTime.Now, status_id = 1, type_id = 2, deleted = 0, printed = 0 };
                var root = new prot_struct { type = 1000, description = "Budynek", prot = report };
                var room = new prot_struct { type = 2, description = "Rozdzielnia", prot = report, prot_struct_parent = root };
                room.m_values.Add(new m_values { lp = 1, description = "Gniazdo 1", value1 = 0.4 });
                report.prot_struct.Add(root);
                report.prot_struct.Add(room);
                report.p_nextdates.Add(new p_nextdates { next_date = DateTime.Today.AddYears(5) });
                context.prots.Add(report);
                await context.SaveChangesAsync();
                // The id is filled in by SaveChangesAsync, so it is read after the save.
                return report.id;
            }
        }

        /// <summary>
        /// Builds the list on settings whose connections include the test database. Each id becomes
        /// a ProtlistItem with only its id set, and the first becomes SelectedProt; with no ids,
        /// SelectedProt is null.
        /// </summary>
        private ProtsListViewModel List(ProtonConnection connection, IDialogService dialogs = null, params int[] selected)
        {
            var appSettings = new AppSettings();
            appSettings.Settings.LastConnections.Add(connection);
            var list = new ProtsListViewModel(new RegionManager(), _events, appSettings, dialogs ?? new DialogService());
            foreach (var id in selected)
                list.SelectedProts.Add(new ProtlistItem { id = id });
            list.SelectedProt = list.SelectedProts.FirstOrDefault();
            return list;
        }

        /// <summary>
        /// Invokes a non-public instance method by name and casts its result; a misspelt name makes
        /// GetMethod return null and the call fails.
        /// </summary>
        private static Task<T> Call<T>(ProtsListViewModel list, string method, params object[] args) =>
            (Task<T>)typeof(ProtsListViewModel).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, args);

        private static async Task<List<prot>> Prots(ProtonConnection connection)
        {
            using (var context = connection.CreateProtonContext())
            {
                // A new context per call and AsNoTracking make every read show the database as it
                // is now, not entities cached by an earlier read.
                return await context.prots.Include(e => e.prot_struct.Select(s => s.m_values)).Include(e => e.p_nextdates).AsNoTracking().OrderBy(e => e.id).ToListAsync();
            }
        }

        private static async Task Until(ProtonConnection connection, Func<List<prot>, bool> done)
        {
            // Polls every 100 ms until done holds and fails after 20 seconds; done is checked
            // before the first wait, so work already finished passes at once.
            for (var end = DateTime.Now.AddSeconds(20); !done(await Prots(connection)); await Task.Delay(100))
                Assert.True(DateTime.Now < end, "the list's command did not reach the database");
        }

        [Fact]
        public async Task Duplicate_AddsACopyWithTheNextNumberAndItsOwnTree()
        {
            var connection = await DataDb.Seeded();
            int id = await StoreReport(connection, "7");

            // The copy of report 7 must be numbered 8, be unprinted, and have its own root and
            // child, with the child pointing at the new root.
            await List(connection, null, id).DuplicateProtAsyncCommand.ExecuteAsync();

            var copy = (await Prots(connection)).Single(e => e.id != id);
            Assert.Equal("8", copy.number_text);
            Assert.Equal((short)0, copy.printed);
            var room = copy.prot_struct.Single(e => e.type == 2);
            Assert.Equal(copy.prot_struct.Single(e => e.type == 1000).id, room.parent_node_id);
            Assert.Equal("Gniazdo 1", room.m_values.Single().description);
        }

        [Fact]
        public async Task StatusPrintedArchiveAndUndelete_ApplyToEverySelectedRow()
        {
            var connection = await DataDb.Seeded();
            int first = await StoreReport(connection, "1"), second = await StoreReport(connection, "2");
            int status;
            using (var context = connection.CreateProtonContext())
                status = context.p_status.Max(e => e.id);
            var list = List(connection, null, first, second);

            // These commands are started and not awaited, so each step waits on the database
            // before the next command runs. The order matters: undelete must find the rows
            // archived.
            list.SetStatusProtAcyncCommand.Execute(status);
            await Until(connection, prots => prots.All(e => e.status_id == status));
            list.SetPrintedProtAsyncCommand.Execute();
            await Until(connection, prots => prots.All(e => e.printed == 1));
            list.SetArchivedProtAsyncCommand.Execute();
            await Until(connection, prots => prots.All(e => e.deleted == (int)ProtDeletedType.Archived));
            list.UnDeleteProtAsyncCommand.Execute();
            await Until(connection, prots => prots.All(e => e.deleted == (int)ProtDeletedType.Normal));
        }

        [Fact]
        public async Task SetPrintedOfThePrintOrThePreview_MarksThatProtocolPrinted()
        {
            var connection = await DataDb.Seeded();
            int first = await StoreReport(connection, "1"), second = await StoreReport(connection, "2");
            var list = List(connection);

            // Only the list's subscription to ProtCommandEvent can act on this, so only the second
            // report's printed flag may change.
            _events.GetEvent<ProtCommandEvent>().Publish(new ProtCommandPayload { Command = CommandEventType.SetPrinted.ToString(), Id = second });

            await Until(connection, prots => prots.Single(e => e.id == second).printed == 1);
            Assert.Equal((short)0, (await Prots(connection)).Single(e => e.id == first).printed);
            // Prism events hold subscribers weakly by default, so the view model is kept alive
            // until the checks end, or its subscription could be collected.
            GC.KeepAlive(list);
        }

        [Fact]
        public async Task DeleteForGood_RemovesTheProtocolWithItsTreeAndValues()
        {
            var connection = await DataDb.Seeded();
            int id = await StoreReport(connection, "1");

            // The delete step is called directly rather than through its command, and it must
            // remove the report's nodes and values as well.
            Assert.True(await Call<bool>(List(connection, null, id), "RemoveDataAsync"));

            Assert.Empty(await Prots(connection));
            using (var context = connection.CreateProtonContext())
                Assert.Empty(context.m_values);
        }

        [Fact]
        public async Task UnknownStatus_ChangesNothingAndIsReported()
        {
            var connection = await DataDb.Seeded();
            int id = await StoreReport(connection, "1");
            var list = List(connection, null, id);

            // 999 matches no seeded status, so the list must publish the no-permission alert and
            // leave the status at 1.
            list.SetStatusProtAcyncCommand.Execute(999);
            // The alert comes from the command's background work, so the test polls the alert list
            // for up to 20 seconds.
            for (var end = DateTime.Now.AddSeconds(20); _alerts.Count == 0 && DateTime.Now < end;)
                await Task.Delay(100);

            Assert.Contains(_alerts, e => (string)e.Content == SollaVex.Language.Resources.string_common_nopermission);
            Assert.Equal(1, (await Prots(connection)).Single().status_id);
        }

        [Fact]
        public async Task PxmlExportAndImport_BringTheProtocolBackWithItsNumberAndTree()
        {
            var connection = await DataDb.Seeded();
            int id = await StoreReport(connection, "12");
            // Files go into DataDb.Folder under a random name, so tests don't collide.
            var file = Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N") + ".pxml");
            var appSettings = new AppSettings();
            var report = await DataHelper.GetSelectedProtAsync(id, connection);

            // Writes the report as the export does, then reads it back and passes it to
            // AddProtsAsync as the import does. With false the imported copy keeps number 12,
            // whereas the meter import below, which passes true, gets new numbers.
            SerializationHelper.SerializeProt(report, appSettings, LicenseHelper.GetLicenseType(appSettings.Settings.ProtonUser), file);
            Assert.True(await Call<bool>(List(connection), "AddProtsAsync", await SerializationHelper.DeserializeProt(file), false));

            var imported = (await Prots(connection)).Single(e => e.id != id);
            Assert.Equal("12", imported.number_text);
            var room = imported.prot_struct.Single(e => e.type == 2);
            Assert.Equal(imported.prot_struct.Single(e => e.type == 1000).id, room.parent_node_id);
            Assert.Equal(0.4, room.m_values.Single().value1);
            Assert.Single(imported.p_nextdates);
        }

        [Fact]
        public async Task MeterFileImport_AddsTheProtocolsNumberedOnAndWorking()
        {
            var connection = await DataDb.Seeded();
            await StoreReport(connection, "4");
            var file = Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N") + ".csv");
            // A serial number line, a column header line and one data row, which give one
            // protocol.
            File.WriteAllLines(file, new[] { "Serial no;12345",
                "Index;TestType;Rpe (Ohm);Voc (VDC);Isc (ADC);Riso (MOhm);Viso (V);Iclamp (Amp);ac/dc;Irr (W/m2);Ta (C);Tpv (C);HH:MM:SS;DD/MM/YYYY;FF;Vmpp (V);Impp(A);IVCurve",
                "1;PV;1;600;9;40;1000;;dc;800;21;45;10:00:00;02/01/2024;;;;;" });
            var list = List(connection);

            // two files, as the import of several files gathers them
            var prots = await Call<List<prot>>(list, "GetDataFromBenningCsvFile", new AppSettings(), file);
            prots.AddRange(await Call<List<prot>>(list, "GetDataFromBenningCsvFile", new AppSettings(), file));
            // Each read of the file gives one protocol; they are numbered on from the stored 4, as
            // 5 and 6.
            Assert.True(await Call<bool>(list, "AddProtsAsync", prots, true));

            Assert.Equal(new[] { "4", "5", "6" }, (await Prots(connection)).Select(e => e.number_text));
            var imported = (await Prots(connection)).Last();
            Assert.Equal((int)ProtDeletedType.Normal, imported.deleted);
            // An imported protocol is not deleted, and its status description contains the working
            // status text.
            using (var context = connection.CreateProtonContext())
                Assert.Contains(SollaVex.Language.Resources.string_protstatuses_working, context.p_status.Single(e => e.id == imported.status_id).description);
        }

        [Fact]
        public async Task BrokenMeterFile_IsReportedAndAddsNothing()
        {
            var connection = await DataDb.Seeded();
            var file = Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N") + ".zst");
            File.WriteAllText(file, "not a meter file");

            // A file that is not a meter file gives null, exactly one alert and no protocols.
            Assert.Null(await Call<List<prot>>(List(connection), "GetDataFromZstFile", new AppSettings(), file));

            Assert.Single(_alerts);
            Assert.Empty(await Prots(connection));
        }

        /// <summary>Answers the selection dialog with every item offered.</summary>
        private sealed class SelectAll : IDialogService
        {
            /// <summary>
            /// Calls back at once with OK and returns the offered items under selectedItems, so the
            /// import goes on with all of them and no window opens.
            /// </summary>
            public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
            {
                var result = new DialogResult(ButtonResult.OK);
                result.Parameters.Add("selectedItems", parameters.GetValue<List<SelectionItem>>("items"));
                callback(result);
            }
        }

        [Fact]
        public async Task MdfImport_BringsTheChosenProtocolsOfTheOtherDatabaseWithTheirDictionariesAndTree()
        {
            var connection = await DataDb.Seeded();
            // A second database file of the backup kind acts as the other database. It is seeded
            // with the default data plus its own customer with one object, a user, a meter and one
            // report with a root and a table.
            var other = new ProtonConnection(ProtonConnectionType.BackUp) { DbFileName = Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N") + ".mdf") };
            using (var context = other.CreateProtonContext())
            {
                await DataSeeder.SeedDefaultData(context);
                var customer = new customer { firm = "Inna Firma", id_txt = "INNA" };
                customer.objects.Add(new _object { description = "Magazyn", id_txt = "MAG" });
                context.customers.Add(customer);
                var user = context.users.Add(new user { firstname = "Anna", lastname = "Nowak", leg_name = "E/9" });
                var meter = context.meters.Add(new meter { description = "Miernik", type = "MRU-200", serial = "X1" });
                await context.SaveChangesAsync();
                var report = new prot { number_text = "31", customer_id = customer.id, object_id = customer.objects.Single().id, type_id = context.p_type.First().id, user_createdby_id = user.id };
                report.p_users.Add(new p_users { user_id = user.id });
                report.p_meters.Add(new p_meters { meter_id = meter.id });
                var root = new prot_struct { type = 1000, description = "Protokół" };
                var table = new prot_struct { type = 5, description = "Pętla zwarcia" };
                table.m_values.Add(new m_values { type_id = 5, lp = 1, value1 = 0.3 });
                // The table is both the root's child and in the report's own node list, so the
                // tree and the flat list hold the same two nodes.
                root.prot_struct_childs.Add(table);
                report.prot_struct.Add(root);
                report.prot_struct.Add(table);
                context.prots.Add(report);
                await context.SaveChangesAsync();
            }
            int statuses;
            // The status count before the import lets the test check that no statuses come over
            // from the other database's default data.
            using (var context = connection.CreateProtonContext())
                statuses = context.p_status.Count();

            // The result isn't checked: the import goes on after this call returns, so the test
            // waits for the report in the database and then for the finished alert.
            await Call<bool>(List(connection, new SelectAll()), "GetDataFromMdfFile", new AppSettings(), other.DbFileName);

            await Until(connection, prots => prots.Any(e => e.number_text == "31"));
            for (var end = DateTime.Now.AddSeconds(20); !_alerts.Any(e => (string)e.Content == "Import został zakończony") && DateTime.Now < end;)
                await Task.Delay(100);
            Assert.Contains(_alerts, e => (string)e.Content == "Import został zakończony");
            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal(statuses, context.p_status.Count());
                var imported = context.prots.Include(e => e.p_users).Include(e => e.p_meters).Include(e => e.prot_struct.Select(s => s.m_values)).Single(e => e.number_text == "31");
                // The imported rows must point at this database's ids for the matching customer,
                // object, user and meter, found by their text keys, and not at the other
                // database's ids.
                Assert.Equal(context.customers.Single(e => e.id_txt == "INNA").id, imported.customer_id);
                Assert.Equal(context.objects.Single(e => e.id_txt == "MAG").id, imported.object_id);
                var user = context.users.Single(e => e.leg_name == "E/9");
                Assert.Equal(user.id, imported.user_createdby_id);
                Assert.Equal(user.id, Assert.Single(imported.p_users).user_id);
                Assert.Equal(context.meters.Single(e => e.serial == "X1").id, Assert.Single(imported.p_meters).meter_id);
                var root = imported.prot_struct.Single(e => e.type == 1000);
                Assert.Equal(0.3, Assert.Single(Assert.Single(root.prot_struct_childs).m_values).value1);
                // Only the root and its table come over, two nodes in all.
                Assert.Equal(2, imported.prot_struct.Count);
            }
        }

        [Fact]
        public async Task ObjectsList_EditOpensTheObjectDialogWithACopyOfTheSelectedObject()
        {
            var connection = await DataDb.Seeded();
            var appSettings = new AppSettings();
            appSettings.Settings.LastConnections.Add(connection);
            var dialogs = new AnsweringDialogService();
            _object edited = null;
            // Captures the object passed to the edit dialog and answers Cancel, so nothing is
            // saved.
            dialogs.Answers["ObjectEditDialog"] = p => { edited = p.GetValue<_object>("object"); return new DialogResult(ButtonResult.Cancel); };
            var list = new ObjectsListViewModel(new RegionManager(), _events, appSettings, dialogs);
            await list.LoadAsyncCommand.ExecuteAsync();

            // The seeded data holds one object; Single fails if there are none or several.
            list.SelectedObject = list.Objs.Single();
            list.ObjectEditCommand.Execute(null);

            // The dialog gets the selected object's description together with its customer, loaded
            // along with it.
            Assert.Equal("Biuro Główne", edited.description);
            Assert.Equal("PRIVIREX", edited.customer.firm);
        }
    }
}
