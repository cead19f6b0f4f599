/*
 * Runs against a new database for each test from DataDb, in the Database collection, so migrations
 * never run at the same time. Checks that the context for the active connection creates the schema
 * on first use, and that SeedDefaultData fills empty tables on its first call and adds nothing on
 * the next. It also checks that the nologin setting is 1 only for LocalDB, and that emptying just
 * the customers makes the seed add the sample customer again while it answers false.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using Xunit;

namespace SollaVex.Tests.Data
{
    [Collection(DataDb.Collection)]
    public class ContextAndSeedTests
    {
        [Fact]
        public async Task ContextForTheActiveConnection_CreatesTheSchemaOnFirstUse()
        {
            // The default-constructed connection is not active, so GetActive must pick the LocalDB
            // one.
            var connection = ProtonConnectionHelper.GetActive(new List<ProtonConnection> { new ProtonConnection(), DataDb.LocalDb() });

            using (var context = ProtonContextHelper.CreateProtonContext(connection))
            {
                var customer = new customer { firm = "Firma", id_txt = "K1" };
                customer.objects.Add(new _object { description = "Hala", id_txt = "O1" });
                context.customers.Add(customer);
                context.prots.Add(new prot { number_text = "1", customer = customer });
                // Three rows are saved: the customer, its object, and the report.
                Assert.Equal(3, await context.SaveChangesAsync());
            }

            // A second context on the same connection proves the rows were stored, not just held
            // by the first context.
            using (var context = connection.CreateProtonContext())
            {
                var report = await context.prots.Include(e => e.customer).SingleAsync();
                Assert.Equal("Firma", report.customer.firm);
                Assert.Equal("Hala", context.objects.Include(e => e.customer).Single().description);
            }
        }

        [Fact]
        public async Task SeedDefaultData_FillsEmptyTablesOnceAndAddsNothingTheSecondTime()
        {
            var connection = DataDb.LocalDb();
            using (var context = connection.CreateProtonContext())
            {
                // True on the first call because every table starts empty.
                Assert.True(await DataSeeder.SeedDefaultData(context));
            }

            using (var context = connection.CreateProtonContext())
            {
                // The second call answers false, so the counts below are those of a single
                // seeding.
                Assert.False(await DataSeeder.SeedDefaultData(context));

                Assert.Equal(new[] { 1, 2, 3 }, context.p_type.Select(e => e.id).OrderBy(e => e));
                Assert.Equal(13, context.acls.Count());
                Assert.Equal(42, context.p_kind.Count());
                Assert.Equal("UNI", context.p_kind.Single(e => e.id == 1).symbol);
                Assert.Equal(2, context.users.Count());
                // The S301B protection has exactly one Ia entry, and its _in value is 16.
                Assert.Equal(16, context.protections.Include(e => e.protections_ia).Single(e => e.description == "S301B").protections_ia.Single()._in);
                Assert.Equal("BIURO", context.objects.Include(e => e.customer).Single(e => e.customer.firm == "PRIVIREX").id_txt);
            }
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public async Task SeedDefaultData_NoLoginIsOnOnlyForLocalDb(bool localDb, int nologin)
        {
            // Server connections get a unique DbName, so each run has its own database.
            var connection = localDb ? DataDb.LocalDb() : DataDb.Server();
            using (var context = connection.CreateProtonContext())
            {
                await DataSeeder.SeedDefaultData(context);
                // The nologin setting is read as an integer: 1 for LocalDB, 0 for a server
                // connection.
                Assert.Equal(nologin, await DatabaseSettingsHelper.GetValueInteger(context, "nologin"));
            }
        }

        [Fact]
        public async Task SeedDefaultData_OnlyCustomersEmpty_AddsTheSampleCustomerButAnswersFalse()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                // The objects are loaded with the customers, so the context tracks them too when
                // the customers are removed.
                context.customers.RemoveRange(context.customers.Include(e => e.objects).ToList());
                context.SaveChanges();

                // One sample customer is added again, yet the call answers false, so the result
                // does not mean that anything was added.
                Assert.False(await DataSeeder.SeedDefaultData(context));
                Assert.Equal(1, context.customers.Count());
            }
        }
    }
}
