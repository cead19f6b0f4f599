/*
 * Tests DatabaseSettingsHelper's reading and writing of named settings rows and its admin check on
 * the seeded database. A list from GetValues is edited and handed back to SaveValues, then a fresh
 * context reads single values by name. Missing names, absent values and a null context give fixed
 * defaults: -1 for an integer, null for a string.
 */
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Domain;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using Xunit;

namespace SollaVex.Tests.Data
{
    [Collection(DataDb.Collection)]
    public class DatabaseSettingsTests
    {
        [Fact]
        public async Task SavedValuesAreReadBackAsIntegerAndString()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                var values = await DatabaseSettingsHelper.GetValues(context);
                // The seeded nologin row is changed and a new company row is added, so SaveValues
                // has to handle an update and an insert in one call.
                values.Single(e => e.param_name == "nologin").param_int = 0;
                values.Add(new setting { param_name = "company", param_str = "Elektro-Pomiar" });

                Assert.True(await DatabaseSettingsHelper.SaveValues(context, values));
            }

            // A fresh context makes sure the values come from the database, not from the entities
            // edited above.
            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal(0, await DatabaseSettingsHelper.GetValueInteger(context, "nologin"));
                Assert.Equal("Elektro-Pomiar", await DatabaseSettingsHelper.GetValueString(context, "company"));
                // Only two rows exist afterwards, so the seed held just nologin and saving did not
                // duplicate it.
                Assert.Equal(2, context.settings.Count());
            }
        }

        [Fact]
        public async Task MissingSettingsAndNoContext_GiveTheDefaults()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal(-1, await DatabaseSettingsHelper.GetValueInteger(context, "missing"));
                // The nologin setting, which the first test handles as an integer, reads as null
                // when asked for as a string.
                Assert.Null(await DatabaseSettingsHelper.GetValueString(context, "nologin"));
            }
            // Without a context there is nothing to read, so the integer default of -1 and a null
            // list come back.
            Assert.Equal(-1, await DatabaseSettingsHelper.GetValueInteger(null, "nologin"));
            Assert.Null(await DatabaseSettingsHelper.GetValues(null));
        }

        [Fact]
        public async Task AdminCheck_OnlyTheUserWithIsAdminOne()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                var admin = context.users.Single(e => e.lastname == "Admin").id;
                var other = context.users.Single(e => e.lastname != "Admin").id;

                Assert.True(await DatabaseSettingsHelper.IsAdminInDatabseAndLogged(context, admin));
                // The seeded user other than Admin does not pass the check.
                Assert.False(await DatabaseSettingsHelper.IsAdminInDatabseAndLogged(context, other));
                // A null user id is never taken as admin.
                Assert.False(await DatabaseSettingsHelper.IsAdminInDatabseAndLogged(context, null));
            }
        }
    }
}
