using System;
using System.IO;
using System.Threading.Tasks;
using SollaVex.Business.Core;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using Xunit;

namespace SollaVex.Tests.Data
{
    [CollectionDefinition(DataDb.Collection)]
    public class DatabaseCollection
    {
    }


    /// <summary>
    /// The databases of the data tests: files of the SQL Server stand-in in one temporary folder, a
    /// new database for each test.
    /// </summary>
    internal static class DataDb
    {
        /// <summary>
        /// Entity Framework 6 shares one migration model differ (not thread-safe) per migrations
        /// configuration, and ProtonContext's initializer shares one configuration, so first-time
        /// migrations of several databases at once corrupt each other: the database tests run one at
        /// a time, as the program opens its one database.
        /// </summary>
        public const string Collection = "Database";

        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "sollavex-data-" + Guid.NewGuid().ToString("N"));

        static DataDb()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_FOLDER", Folder);
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Directory.Delete(Folder, true);
        }

        public static ProtonConnection LocalDb()
        {
            return new ProtonConnection(ProtonConnectionType.MsSqlLocalDb)
            {
                DbFileName = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".mdf"),
                IsActive = true
            };
        }

        public static ProtonConnection Server()
        {
            return new ProtonConnection(ProtonConnectionType.MsSqlServer)
            {
                DbServer = @"srv01\SQLEXPRESS",
                DbName = "proton_" + Guid.NewGuid().ToString("N"),
                IsActive = true
            };
        }

        /// <summary>A LocalDB database with the default data the start seeds.</summary>
        public static async Task<ProtonConnection> Seeded()
        {
            var connection = LocalDb();
            using (var context = connection.CreateProtonContext())
            {
                await DataSeeder.SeedDefaultData(context);
            }
            return connection;
        }
    }
}
