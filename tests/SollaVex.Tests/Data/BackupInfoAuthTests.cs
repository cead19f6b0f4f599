/*
 * Tests the backup and information helpers and the password hash against the test databases.
 * Settings builds AppSettings with no file path, the given connection as the only last connection
 * and the chosen backup folder. The backup tests then check what CreateBackup leaves in that
 * folder and how it changes IsBackupNeeded.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using Xunit;

namespace SollaVex.Tests.Data
{
    /// <summary>
    /// Shares the database collection, so these tests run one at a time with the other database
    /// tests.
    /// </summary>
    [Collection(DataDb.Collection)]
    public class BackupInfoAuthTests
    {
        private static AppSettings Settings(ProtonConnection connection = null, string backupFolder = null)
        {
            // The cast picks the string overload of the constructor.
            var appSettings = new AppSettings((string)null);
            if (connection != null) appSettings.Settings.LastConnections = new List<ProtonConnection> { connection };
            appSettings.Settings.ProgramSettings.FoldersSettings.BackupFolder = backupFolder;
            return appSettings;
        }

        /// <summary>
        /// The name a backup gets on the day the test runs, with the database name in square
        /// brackets.
        /// </summary>
        private static string BackupName(string database) => $"{DateTime.Now:yyyy-MM-dd} kopia bazy [{database}].bak";

        /// <summary>
        /// Rows traced: backups turned off, or period None, give false whatever the age. EveryTime
        /// gives true even at 0 hours. 23.5 hours is within a day and 720 hours is within a month
        /// as the helper counts it, but 192 hours (8 × 24) is past a week.
        /// </summary>
        [Theory]
        [InlineData(true, BackupPeriodType.None, 1000, false)]
        [InlineData(false, BackupPeriodType.EveryTime, 1000, false)]
        [InlineData(true, BackupPeriodType.EveryTime, 0, true)]
        [InlineData(true, BackupPeriodType.OnceaDay, 23.5, false)]
        [InlineData(true, BackupPeriodType.OnceaWeek, 8 * 24, true)]
        [InlineData(true, BackupPeriodType.OnceaMonth, 30 * 24, false)]
        public void IsBackupNeeded_FollowsTheSettingsAndTheTimeSinceTheLastBackup(bool performing, BackupPeriodType period, double hoursAgo, bool needed)
        {
            var appSettings = Settings();
            var backup = appSettings.Settings.ProgramSettings.BackupSettings;
            backup.BackupPerforming = performing;
            backup.BackupPeriodType = period;
            backup.LastBackupBackupDate = DateTime.Now.AddHours(-hoursAgo);

            Assert.Equal(needed, BackupHelper.IsBackupNeeded(appSettings));
        }

        [Fact]
        public async Task CreateBackup_LocalDb_LeavesTheCompressedCopyOfTheDatabaseInTheBackupFolder()
        {
            var connection = await DataDb.Seeded();
            var folder = Directory.CreateDirectory(Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N"))).FullName;

            Assert.True(await BackupHelper.CreateBackup(connection, Settings(connection, folder)));

            // For a LocalDB database the name comes from the file name without .mdf, and only the
            // gzip-compressed file stays; the uncompressed .bak is not left beside it.
            var bak = Path.Combine(folder, BackupName(Path.GetFileNameWithoutExtension(connection.DbFileName)));
            Assert.False(File.Exists(bak));
            // Decompressing back to the .bak path and opening the result with SQLite shows that
            // the copy holds the seeded data, whose users table has two rows.
            using (var gz = new GZipStream(File.OpenRead(bak + ".gz"), CompressionMode.Decompress))
            using (var copy = File.Create(bak))
            {
                gz.CopyTo(copy);
            }
            using (var restored = new SQLiteConnection("Data Source=" + bak))
            {
                restored.Open();
                Assert.Equal(2L, new SQLiteCommand("SELECT COUNT(*) FROM users", restored).ExecuteScalar());
            }
        }

        [Fact]
        public async Task CreateBackup_RecordsItsDate_SoNoBackupIsNeededWithinThePeriod()
        {
            var connection = await DataDb.Seeded();
            var appSettings = Settings(connection, Directory.CreateDirectory(Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N"))).FullName);
            // Fresh settings call for a backup; once CreateBackup succeeds, the same settings
            // object no longer does, because the backup recorded its date there.
            Assert.True(BackupHelper.IsBackupNeeded(appSettings));

            Assert.True(await BackupHelper.CreateBackup(connection, appSettings));

            Assert.False(BackupHelper.IsBackupNeeded(appSettings));
        }

        [Fact]
        public async Task CreateBackup_Server_WritesTheBackupFileInTheBackupFolder()
        {
            var connection = DataDb.Server();
            using (var context = connection.CreateProtonContext())
            {
                // The server database is seeded through its own context, since DataDb.Seeded only
                // builds LocalDB databases.
                await SollaVex.Data.DataSeeder.SeedDefaultData(context);
            }
            var folder = Directory.CreateDirectory(Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N"))).FullName;

            Assert.True(await BackupHelper.CreateBackup(connection, Settings(connection, folder)));
            // On a server the file is named after DbName and is expected without a .gz suffix.
            Assert.True(File.Exists(Path.Combine(folder, BackupName(connection.DbName))));
        }

        [Fact]
        public async Task CreateBackup_NoBackupFolderOrAnAccessDatabase_Throws()
        {
            var connection = await DataDb.Seeded();
            var missing = Path.Combine(DataDb.Folder, "missing");

            // Both failures must be a plain Exception; the folder check carries the message
            // asserted below, while the .mdb connection is refused with no message checked.
            var noFolder = await Assert.ThrowsAsync<Exception>(() => BackupHelper.CreateBackup(connection, Settings(connection, missing)));
            Assert.Equal("Backup directory not exist", noFolder.Message);
            await Assert.ThrowsAsync<Exception>(() => BackupHelper.CreateBackup(new ProtonConnection("a.mdb"), Settings(connection, DataDb.Folder)));
        }

        [Fact]
        public async Task GetSqlVersion_GivesTheFirstLineOfTheServerVersion()
        {
            var connection = DataDb.LocalDb();
            var version = await InfoHelper.GetSqlVersion(Settings(connection));

            Assert.False(string.IsNullOrWhiteSpace(version));
            // Only the first line of the server's version text is kept, so no newline may remain.
            Assert.DoesNotContain("\n", version);
        }

        [Fact]
        public void CalculateHash_IsTheBase64Sha256OfPasswordAndSalt()
        {
            // The expected text is fixed, so changing the way password and salt are joined, the
            // text encoding of the non-ASCII password or the hash function breaks it.
            Assert.Equal("2xCUbnaEjIm02meyechcQIMffGHWj4+dMOS9uamOKfs=", AuthenticationHelper.CalculateHash("hasło", "1239f8e"));
        }
    }
}
