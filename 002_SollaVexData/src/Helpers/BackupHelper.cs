/*
 * Decides when a scheduled database backup is due, writes SQL Server backups into the configured
 * backup folder and restores LocalDb backups as new databases. CreateBackup picks the LocalDb or
 * server path by connection type. Both paths open the context connection through
 * ConnectionHelper.OpenAsync and run a parameterized BACKUP DATABASE, and the LocalDb path then
 * gzips the file. A successful backup stamps LastBackupBackupDate in the passed settings, which
 * IsBackupNeeded later compares with the period type. RestoreBackup handles LocalDb only: it
 * unpacks a .gz, restores through the master database under a new timestamped name and repoints
 * the passed connection at it.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using System;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SollaVex.Data.Helpers
{
    public static class BackupHelper
    {
        /// <summary>
        /// Checks if backup is needed (it takes backup settings into consideration)
        /// </summary>
        /// <param name="appSettings"></param>
        /// <returns></returns>
        public static bool IsBackupNeeded(AppSettings appSettings)
        {
            bool result = true;
            // Reads the nested settings without null checks, so appSettings and its Settings and
            // ProgramSettings chain must be populated.
            BackupSettings backupSettings = appSettings.Settings.ProgramSettings.BackupSettings;

            // A disabled backup or None always wins over the period check.
            if (!backupSettings.BackupPerforming || backupSettings.BackupPeriodType == BackupPeriodType.None)
            {
                return false;
            }

            // A period type that matches none of the branches below keeps 0 and so behaves like
            // EveryTime.
            int requiredSpan = 0;

            if(backupSettings.BackupPeriodType == BackupPeriodType.EveryTime)
            {
                requiredSpan = 0;
            }
            else if (backupSettings.BackupPeriodType == BackupPeriodType.OnceaDay)
            {
                // OnceaDay needs at least one full day since the last backup, for example 23.5
                // hours elapsed gives 0.98 days and no backup.
                requiredSpan = 1;
            }
            else if (backupSettings.BackupPeriodType == BackupPeriodType.OnceaWeek)
            {
                requiredSpan = 7;
            }
            else if (backupSettings.BackupPeriodType == BackupPeriodType.OnceaMonth)
            {
                // OnceaMonth is a fixed 31 days, not a calendar month.
                requiredSpan = 31;
            }

            // The elapsed time is measured in local time against LastBackupBackupDate. With EveryTime
            // the span is 0, so any elapsed time passes and a backup is due on every check.
            if ((DateTime.Now - backupSettings.LastBackupBackupDate).TotalDays < requiredSpan)
            {
                // A last-backup date later than now makes the elapsed days negative, which is
                // below every span including 0, so no backup is due until the clock passes that
                // date.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Creates a backup based on database type used by lastConnection/ActiveLast
        /// </summary>
        /// <param name="protonConnection"></param>
        /// <param name="appSettings"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static async Task<bool> CreateBackup(ProtonConnection protonConnection, AppSettings appSettings)
        {
            bool isSuccess;

            // The null-conditional compare sends a null connection to the final else branch rather
            // than to either backup method.
            if (protonConnection?.Type == ProtonConnectionType.MsSqlLocalDb)
            {
                isSuccess = await CreateLocalDbBackup(protonConnection, appSettings);
            }
            else if (protonConnection?.Type == ProtonConnectionType.MsSqlServer)
            {
                isSuccess = await CreateMsSqlBackup(protonConnection, appSettings);
            }
            else
            {
                throw new Exception($"Backup for {protonConnection.Type} not implemantd");
            }

            // IsBackupNeeded measures the backup period from this date.
            if (isSuccess)
            {
                // Stamped only after success, in local time as IsBackupNeeded measures it; a false
                // result or an exception leaves the old date, so the next check still reports a
                // backup as due.
                appSettings.Settings.ProgramSettings.BackupSettings.LastBackupBackupDate = DateTime.Now;
            }

            return isSuccess;
        }

        /// <summary>
        /// Restores a backup based on database type used by lastConnection/ActiveLast
        /// </summary>
        /// <param name="protonConnection"></param>
        /// <param name="bakFileName"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static async Task<bool> RestoreBackup(ProtonConnection protonConnection, string bakFileName)
        {
            bool isSuccess;

            if (protonConnection?.Type == ProtonConnectionType.MsSqlLocalDb)
            {
                // On success the callee rewrites Name and DbFileName on protonConnection, so the
                // caller's object then points at the restored copy rather than the original
                // database; a MsSqlServer connection reaches the throwing branch.
                isSuccess = await RestoreLocalDbBackup(protonConnection, bakFileName);
            }
            else
            {
                throw new Exception($"Backup for {protonConnection.Type} not implemantd");
            }

            return isSuccess;
        }

        #region Private methods

        /// <summary>
        /// Creates a SQL Server LocalDb backup in selected backup directory
        /// </summary>
        /// <param name="protonConnection"></param>
        /// <param name="appSettings"></param>
        /// <param name="backupFile"> if not specified a file name is "yyyy-MM-dd" + "kopia bazy" + "dbFileName" <b></b></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        /// <exception cref="DbUpdateException"></exception>
        private static async Task<bool> CreateLocalDbBackup(ProtonConnection protonConnection, AppSettings appSettings, string backupFile = null)
        {
            var isSuccess = false;

            try
            {
                // CreateBackup never passes backupFile, so on that path the name is always built
                // here from the backup folder.
                if (string.IsNullOrEmpty(backupFile))
                {
                    // Any null link in the chain gives a null directory, which Directory.Exists
                    // reports as missing, so the method throws.
                    string directory = appSettings?.Settings?.ProgramSettings?.FoldersSettings?.BackupFolder;

                    if (!Directory.Exists(directory))
                    {
                        throw new Exception("Backup directory not exist");
                    }

                    // Builds a name like 'yyyy-MM-dd kopia bazy [shop].bak' from a DbFileName of
                    // shop.mdf; RestoreLocalDbBackup later reads the database name back from the
                    // square brackets, so the bracketed part must stay.
                    backupFile = $"{DateTime.Now.ToString("yyyy-MM-dd")} {"kopia bazy"} [{Path.GetFileNameWithoutExtension(protonConnection.DbFileName)}].bak";
                    backupFile = Path.Combine(directory, backupFile);
                }

                // Keeps one backup file per database per day: an existing file of the same name is
                // deleted so BACKUP writes a fresh file instead of adding a backup set to it.
                if (File.Exists(backupFile))
                {
                    File.Delete(backupFile);
                }

                if (File.Exists(backupFile))
                {
                    throw new Exception("Backup file already exist");
                }

                string backupCommand = "BACKUP DATABASE @dbName TO DISK = @backupFile";

                using (var context = ProtonContextHelper.CreateProtonContext(protonConnection))
                {
                    try
                    {
                        // Allows the backup 180 seconds; CreateMsSqlBackup sets no timeout and
                        // keeps the context default.
                        context.Database.CommandTimeout = 180;

                        // OpenAsync returns false only for a missing connection object and throws
                        // when opening fails, so a false here returns without writing a file.
                        bool isOpen = await ConnectionHelper.OpenAsync(context?.Database?.Connection);
                        if (!isOpen)
                            return false;

                        // LocalDb is addressed by DbFileName as the database name, the same string
                        // RestoreLocalDbBackup stores after a restore. DoNotEnsureTransaction
                        // keeps EF from wrapping the call in a transaction, which SQL Server does
                        // not allow for BACKUP.
                        await context.Database.ExecuteSqlCommandAsync(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, backupCommand,
                            new SqlParameter("@dbName", protonConnection?.DbFileName ?? string.Empty),
                            new SqlParameter("@backupFile", backupFile));

                        // Compress
                        if(Compress(new FileInfo(backupFile)))
                            File.Delete(backupFile);

                        // Success does not depend on compression: a hidden .bak is left
                        // uncompressed and kept, otherwise the .gz replaces it.
                        isSuccess = true;
                    }
                    catch (System.Data.Entity.Infrastructure.DbUpdateException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return isSuccess;
        }

        /// <summary>
        /// Creates a SQL Server 2008+ backup in selected backup directory
        /// </summary>
        /// <param name="protonConnection"></param>
        /// <param name="appSettings"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        /// <exception cref="DbUpdateException"></exception>
        private static async Task<bool> CreateMsSqlBackup(ProtonConnection protonConnection, AppSettings appSettings)
        {
            var isSuccess = false;
            var backupFile = string.Empty;

            try
            {
                if (!Directory.Exists(appSettings?.Settings?.ProgramSettings?.FoldersSettings?.BackupFolder))
                {
                    throw new Exception("Backup directory not exist");
                }

                // As for LocalDb, the name is combined with the backup folder, which the server
                // must be able to reach; unlike LocalDb, the result is never compressed.
                backupFile = $"{DateTime.Now.ToString("yyyy-MM-dd")} {"kopia bazy"} [{protonConnection.DbName}].bak";
                // No existing file is removed here, so a second backup of the same database on the
                // same day is appended to that file as another backup set, since BACKUP without
                // INIT adds to existing media.
                backupFile = Path.Combine(appSettings.Settings.ProgramSettings.FoldersSettings.BackupFolder, backupFile);
                string backupCommand = "BACKUP DATABASE @dbName TO DISK = @backupFile";

                using (var context = ProtonContextHelper.CreateProtonContext(protonConnection))
                {
                    try
                    {
                        // No CommandTimeout is set here, so a long backup is bound by the
                        // context's default timeout; the database is named by DbName instead of
                        // DbFileName.
                        bool isOpen = await ConnectionHelper.OpenAsync(context?.Database?.Connection);
                        if (!isOpen)
                            return false;

                        await context.Database.ExecuteSqlCommandAsync(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, backupCommand,
                            new SqlParameter("@dbName", protonConnection?.DbName ?? string.Empty),
                            new SqlParameter("@backupFile", backupFile));
                        isSuccess = true;
                    }
                    catch (System.Data.Entity.Infrastructure.DbUpdateException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return isSuccess;
        }

        /// <summary>
        /// Restores a SQL Server LocalDb from a backup file
        /// </summary>
        /// <param name="protonConnection"></param>
        /// <param name="bakFileName"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private static async Task<bool> RestoreLocalDbBackup(ProtonConnection protonConnection, string bakFileName)
        {
            var isSuccess = false;
            // Set only when this method created the .bak by unpacking a .gz, so a .bak supplied by
            // the caller is never deleted.
            var deleteBakFileAfterRestore = false;

            try
            {
                // A bare file name yields an empty directory, which fails the check below, so
                // bakFileName must include its folder.
                string directory = Path.GetDirectoryName(bakFileName);

                if (!Directory.Exists(directory))
                {
                    throw new Exception("Backup directory not exist!");
                }

                // Decompress if needed
                if (Path.GetExtension(bakFileName) == ".gz")
                {
                    // Drops the .gz extension in the same folder, so 'X [shop].bak.gz' unpacks to
                    // 'X [shop].bak'; the comparison above is case-sensitive, so only a lower-case
                    // .gz is unpacked.
                    string decompressedFileName = Path.Combine(directory, Path.GetFileNameWithoutExtension(bakFileName));

                    // DeCompress either returns true or throws, so once it returns the restore
                    // continues with the unpacked file.
                    if (DeCompress(bakFileName, decompressedFileName))
                    {
                        bakFileName = decompressedFileName;
                        deleteBakFileAfterRestore = true;
                    }
                }

                if (!File.Exists(bakFileName))
                {
                    throw new Exception("There is no decompressed .bak file!");
                }

                // Runs on the whole path and takes the first bracketed text, so a folder name
                // containing brackets would be matched before the file name.
                string dbFileName = Regex.Match(bakFileName, @"(?<=\[).+?(?=\])").Value; // original name without anything,RegEx match text between [ and ]
                // Appends a timestamp down to the second, for example shop_odzyskana_ followed by
                // date and time, so each restore creates a new database and the existing one is
                // not overwritten.
                string restoredFileName = $"{dbFileName}_odzyskana_{DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss")}";
                // The folder of DbFileName is used here as the parent path of the restored files.
                string restoredDatabaseFullFileName = Path.Combine(Path.GetDirectoryName(protonConnection.DbFileName), restoredFileName);


                // Connects to master on the default LocalDB instance, not through
                // protonConnection, because the database being created cannot be the connection
                // target.
                string connectionMasterString = @"Data Source=(LocalDB)\MSSQLLocalDB;Database=Master;Integrated Security=True;Connect Timeout=30;";

                // MOVE needs the logical file names stored in the backup; they are taken to be the
                // bracketed name plus .mdf and _log.ldf, and RESTORE fails if the backup uses
                // other names.
                string restoreCommand = "RESTORE DATABASE " +
                        "@dbName " +
                        "FROM DISK = @bakFile " +
                        "WITH MOVE @dataName " +
                        "TO @dataFile, " +
                        "MOVE @logName " +
                        "TO @logFile";

                using (var conn = new SqlConnection())
                {
                    conn.ConnectionString = connectionMasterString;
                    conn.Open();
                    using (var command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = restoreCommand;
                        // The new database is named by its full .mdf path, the same string later
                        // stored in DbFileName, matching how CreateLocalDbBackup names a LocalDb
                        // database.
                        command.Parameters.AddWithValue("@dbName", restoredDatabaseFullFileName + ".mdf");
                        command.Parameters.AddWithValue("@bakFile", bakFileName);
                        command.Parameters.AddWithValue("@dataName", dbFileName + ".mdf");
                        command.Parameters.AddWithValue("@dataFile", restoredDatabaseFullFileName + ".mdf");
                        command.Parameters.AddWithValue("@logName", dbFileName + "_log.ldf");
                        command.Parameters.AddWithValue("@logFile", restoredDatabaseFullFileName + "_log.ldf");
                        // No CommandTimeout is set, so the restore is limited to the SqlCommand
                        // default of 30 seconds.
                        await command.ExecuteNonQueryAsync();

                        // Repoints the caller's connection at the restored files; Name becomes the
                        // file part, such as shop_odzyskana_ plus the timestamp.
                        protonConnection.Name = Path.GetFileNameWithoutExtension(restoredDatabaseFullFileName);
                        protonConnection.DbFileName = restoredDatabaseFullFileName + ".mdf";
                        isSuccess = true;
                    }
                    conn.Close();

                    // Runs only after a successful restore; an exception from the restore skips it
                    // and leaves the unpacked .bak, while the original .gz is always kept.
                    if (deleteBakFileAfterRestore)
                    {
                        File.Delete(bakFileName);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return isSuccess;
        }

        /// <summary>
        /// Writes the file name plus '.gz' beside the source, for example x.bak to x.bak.gz, which
        /// RestoreLocalDbBackup reverses; returns false without writing when the file is hidden or
        /// already ends in .gz, and lets I/O errors propagate.
        /// </summary>
        private static bool Compress(FileInfo fi)
        {
            bool result = false;

            // Get the stream of the source file.
            using (FileStream inFile = fi.OpenRead())
            {
                // Prevent compressing hidden and already compressed files.
                if ((File.GetAttributes(fi.FullName) & FileAttributes.Hidden) != FileAttributes.Hidden & fi.Extension != ".gz")
                {
                    // Create the compressed file.
                    using (FileStream outFile = File.Create(fi.FullName + ".gz"))
                    {
                        // File.Create truncates an existing .gz, so a same-day archive is
                        // replaced; disposing the GZipStream before outFile writes the final gzip
                        // block, so these using blocks must stay nested in this order.
                        using (GZipStream Compress = new GZipStream(outFile, CompressionMode.Compress))
                        {
                            // Copy the source file into the compression stream.
                            inFile.CopyTo(Compress);
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Unpacks a gzip file to decompressedFileName, replacing any existing file of that name,
        /// and returns true or throws.
        /// </summary>
        private static bool DeCompress(string compressedFileName, string decompressedFileName)
        {
            var result = false;

            var fi = new FileInfo(compressedFileName);

            using (FileStream inFile = fi.OpenRead())
            {
                if (File.Exists(decompressedFileName))
                {
                    File.Delete(decompressedFileName);
                }

                using (FileStream outFile = File.Create(decompressedFileName))
                {
                    using (GZipStream Decompress = new GZipStream(inFile, CompressionMode.Decompress))
                    {
                        try
                        {
                            // Input that is not gzip data makes CopyTo throw InvalidDataException,
                            // which reaches RestoreLocalDbBackup and leaves a partly written
                            // target file.
                            Decompress.CopyTo(outFile);
                            result = true;
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
            }

            return result;
        }

        #endregion

    }
}
