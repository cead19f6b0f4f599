// Stand-in for Microsoft SQL Server: serves on SQLite the few T-SQL statements the program sends itself, which
// SQLite does not know (BACKUP DATABASE, @@version, CAST(... AS DATE), and Access's ALTER TABLE ... ALTER COLUMN).
using System;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public sealed class TSqlCommandInterceptor : IDbCommandInterceptor
    {
        private static readonly Regex Backup = new Regex(@"^\s*BACKUP\s+DATABASE\s+(@\w+)\s+TO\s+DISK\s*=\s*(@\w+)\s*;?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex Version = new Regex(@"@@version", RegexOptions.IgnoreCase);
        private static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+\w+\s+ALTER\s+COLUMN\s+\w+\s+\w+\s*;?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex CastAsDate = new Regex(@"CAST\(([^()]+)\s+AS\s+DATE\)", RegexOptions.IgnoreCase);

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            if (!(command.Connection is SqlServerStandInConnection connection)) return;
            // A column's type: SQLite's columns take any value, so the data stays as it is.
            if (AlterColumn.IsMatch(command.CommandText))
            {
                interceptionContext.Result = 0;
                return;
            }
            var backup = Backup.Match(command.CommandText);
            if (!backup.Success) return;
            BackupDatabase(connection, (string)command.Parameters[backup.Groups[1].Value].Value, (string)command.Parameters[backup.Groups[2].Value].Value);
            interceptionContext.Result = -1;
        }

        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            if (!(command.Connection is SqlServerStandInConnection)) return;
            // @@version: a first line naming the server and its version, then further lines, as SQL Server's does.
            var text = Version.Replace(command.CommandText,
                "('SQL Server stand-in on SQLite ' || sqlite_version() || char(10) || char(9) || sqlite_source_id())");
            command.CommandText = CastAsDate.Replace(text, "date($1)");
        }

        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { }
        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }

        /// <summary>BACKUP DATABASE: SQLite's online backup of the named database of this server into the given file.</summary>
        private static void BackupDatabase(SqlServerStandInConnection connection, string database, string backupFile)
        {
            var source = SqlServerStandInConnection.PathFor(connection.DataSource, database);
            if (!File.Exists(source))
                throw new InvalidOperationException($"Database '{database}' does not exist. BACKUP DATABASE is terminating abnormally.");
            // A relative name lands where the server keeps its backups: the stand-in's folder.
            backupFile = Path.Combine(SqlServerStandInConnection.Folder, backupFile);
            using (var from = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = source }.ToString()))
            using (var to = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = backupFile }.ToString()))
            {
                from.Open();
                to.Open();
                from.BackupDatabase(to, "main", "main", -1, null, 0);
            }
        }
    }
}
