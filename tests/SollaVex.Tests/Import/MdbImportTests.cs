/*
 * Tests import of an old-format database file, built by MdbFile.Make, into a seeded current
 * database through DatabaseConvertHelper and MdbImport. SeededAndOldFile prepares both sides for
 * each test. The tests follow the order of calls an import makes: check the file's version, list
 * its protocols, import its dictionaries with ImportRepositories, then import one chosen protocol
 * with ImportProtocol on the same context. Every check reads through a new context, so it sees
 * only what the import saved.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SollaVex.Business.Core;
using SollaVex.Business.Dto;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Import;
using SollaVex.Import.Helpers;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Import
{
    /// <summary>
    /// Import of an old-format database into the current one, through the calls 012's protocol list makes.
    /// </summary>
    [Collection(DataDb.Collection)]
    public class MdbImportTests
    {
        /// <summary>
        /// Seeds the current database and writes an old file of the given version. The file is
        /// built with the lowest p_kind id of the seeded database. The default version of 727 is
        /// the lowest one CheckDbVersion takes.
        /// </summary>
        private static async Task<(ProtonConnection connection, string fileName)> SeededAndOldFile(int version = 727)
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                return (connection, MdbFile.Make(version, context.p_kind.OrderBy(e => e.id).First().id));
            }
        }

        /// <summary>
        /// 727 and 726 sit on either side of the limit: 727 is taken and 726 is refused.
        /// </summary>
        [Theory]
        [InlineData(727, true)]
        [InlineData(726, false)]
        public async Task CheckDbVersion_TakesOnlyFilesAboveVersion726(int version, bool taken)
        {
            var (_, fileName) = await SeededAndOldFile(version);

            Assert.Equal(taken, await DatabaseConvertHelper.CheckDbVersion(fileName));
        }

        [Fact]
        public async Task GetProtList_ListsTheProtocolsOfTheFile()
        {
            var (_, fileName) = await SeededAndOldFile();

            // GetProtList reads only the file and needs no context.
            var list = await new MdbImport(fileName).GetProtList();

            // The file holds one protocol, with id ProtId, number "12" and the firm of its
            // customer.
            var item = Assert.Single(list);
            Assert.Equal(MdbFile.ProtId, item.id);
            Assert.Equal("12", item.number_text);
            Assert.Equal("Stara Firma", item.customer_firm);
        }

        [Fact]
        public async Task ImportRepositories_AddsTheDictionariesOnceWhenRunTwice()
        {
            var (connection, fileName) = await SeededAndOldFile();
            var import = new MdbImport(fileName);

            // The same MdbImport runs twice, each time on a new context. Both runs report success,
            // and every dictionary entry checked below exists once, so the second run adds no
            // duplicates.
            for (var run = 0; run < 2; run++)
            {
                using (var context = connection.CreateProtonContext())
                {
                    Assert.True(await import.ImportRepositories(context, new Progress<ProgressReportModel>(), CancellationToken.None));
                }
            }

            using (var context = connection.CreateProtonContext())
            {
                Assert.Single(context.meters.Where(e => e.serial == "AB123"));
                Assert.Single(context.users.Where(e => e.leg_name == "E/123"));
                Assert.Single(context.decisions.Where(e => e.firstline == "Instalacja sprawna"));
                Assert.Single(context.circuts.Where(e => e.description == "Gniazda kuchnia"));
                Assert.Single(context.notes.Where(e => e.firstline == "Uwaga"));
                // The protection comes with its current entries, whose in values are 48 and 80.
                var protection = Assert.Single(context.protections.Include(e => e.protections_ia).Where(e => e.description == "Wyłącznik S301 B16"));
                Assert.Equal(new double?[] { 48, 80 }, protection.protections_ia.Select(e => e._in).OrderBy(e => e));
                Assert.Single(context.p_status.Where(e => e.description == "Do poprawy"));
                Assert.Single(context.p_type.Where(e => e.description == "Odbiorczy"));
                // The customer STARA is imported together with its single object, HALA.
                var customer = Assert.Single(context.customers.Include(e => e.objects).Where(e => e.id_txt == "STARA"));
                Assert.Equal("HALA", Assert.Single(customer.objects).id_txt);
                // The norm is imported with its group and that group's value, whose value_E is
                // 500.
                var norm = Assert.Single(context.osw_norms.Include(e => e.osw_groups.Select(g => g.osw_values)).Where(e => e.reference == "PN-EN 12464"));
                Assert.Equal(500, Assert.Single(Assert.Single(norm.osw_groups).osw_values).value_E);
            }
        }

        [Fact]
        public async Task ImportRepositories_Cancelled_ThrowsAndStoresNothing()
        {
            var (connection, fileName) = await SeededAndOldFile();

            using (var context = connection.CreateProtonContext())
            {
                // The token is already cancelled, so the import throws OperationCanceledException
                // or a type derived from it. Afterwards the meter AB123 is not in the database.
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => new MdbImport(fileName).ImportRepositories(context, new Progress<ProgressReportModel>(), new CancellationToken(true)));
            }

            using (var context = connection.CreateProtonContext())
            {
                Assert.Empty(context.meters.Where(e => e.serial == "AB123"));
            }
        }

        [Fact]
        public async Task ImportProtocol_AddsTheProtocolWithItsCustomerObjectTreeAndValues()
        {
            var (connection, fileName) = await SeededAndOldFile();
            var import = new MdbImport(fileName);
            using (var context = connection.CreateProtonContext())
            {
                // The dictionaries are imported first on the same context. The protocol is then
                // expected to point at the customer, object, type and user rows that this import
                // added.
                await import.ImportRepositories(context, new Progress<ProgressReportModel>(), CancellationToken.None);
                Assert.True(await import.ImportProtocol(context, new SelectionItem { Id = MdbFile.ProtId }, CancellationToken.None, null));
            }

            using (var context = connection.CreateProtonContext())
            {
                var prot = context.prots.Include(e => e.p_users).Include(e => e.prot_struct.Select(s => s.m_values)).Single(e => e.number_text == "12");
                Assert.Equal(context.customers.Single(e => e.id_txt == "STARA").id, prot.customer_id);
                Assert.Equal(context.objects.Single(e => e.id_txt == "HALA").id, prot.object_id);
                Assert.Equal(context.p_type.Single(e => e.description == "Odbiorczy").id, prot.type_id);
                Assert.Equal(21, prot.meas_temp);
                Assert.Equal(context.users.Single(e => e.leg_name == "E/123").id, Assert.Single(prot.p_users).user_id);
                // The tree has a root of type 1000, one switchboard under it and one table under
                // the switchboard, three nodes in all.
                var root = prot.prot_struct.Single(e => e.type == 1000);
                var switchboard = Assert.Single(root.prot_struct_childs);
                Assert.Equal("Rozdzielnia RG", switchboard.description);
                var table = Assert.Single(switchboard.prot_struct_childs);
                // The table's values are compared in lp order: 0.42, then 0.57.
                Assert.Equal(new double?[] { 0.42, 0.57 }, table.m_values.OrderBy(e => e.lp).Select(e => e.value1));
                Assert.Equal(3, prot.prot_struct.Count);
            }
        }

        /// <summary>A protocol whose tree has lost its root can't be built: the import fails and stores no protocol.</summary>
        [Fact]
        public async Task ImportProtocol_ATreeWithoutItsRoot_FailsAndStoresNoProtocol()
        {
            var (connection, fileName) = await SeededAndOldFile();
            // Edits the old file directly through SQLite, deleting every prot_struct row of type
            // 1000, which is the root.
            using (var file = new System.Data.SQLite.SQLiteConnection("Data Source=" + fileName))
            {
                file.Open();
                new System.Data.SQLite.SQLiteCommand("DELETE FROM prot_struct WHERE type = 1000", file).ExecuteNonQuery();
            }
            var import = new MdbImport(fileName);
            using (var context = connection.CreateProtonContext())
            {
                await import.ImportRepositories(context, new Progress<ProgressReportModel>(), CancellationToken.None);
                // Any exception type counts as failure here.
                await Assert.ThrowsAnyAsync<Exception>(() => import.ImportProtocol(context, new SelectionItem { Id = MdbFile.ProtId }, CancellationToken.None, null));
            }

            using (var context = connection.CreateProtonContext())
            {
                // No protocol numbered "12" is saved by the failed import.
                Assert.Empty(context.prots.Where(e => e.number_text == "12"));
            }
        }
    }
}
