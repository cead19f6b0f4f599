// Stand-in for Microsoft SQL Server (System.Data.SqlClient.SqlConnection as Entity Framework sees it): takes the
// SQL Server connection string and works on a SQLite file that stands for the named database; an Access (Jet OLE DB)
// connection string names the file itself.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInConnection : DbConnection
    {
        /// <summary>Environment variable, or else appSettings key, naming the folder of the database files.</summary>
        public const string FolderSetting = "SQLSERVER_STANDIN_FOLDER";

        private readonly SQLiteConnection _inner = new SQLiteConnection();
        private string _connectionString = string.Empty;
        private string _dataSource = string.Empty;
        private string _database = string.Empty;

        public SqlServerStandInConnection()
        {
            _inner.StateChange += (s, e) => OnStateChange(e);
        }

        public SqlServerStandInConnection(string connectionString) : this()
        {
            ConnectionString = connectionString;
        }

        public SQLiteConnection Inner => _inner;

        /// <summary>The SQLite file standing for the database this connection names.</summary>
        public string FileName { get; private set; }

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                _connectionString = value ?? string.Empty;
                var builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
                _dataSource = Get(builder, "Data Source") ?? string.Empty;
                var attach = Get(builder, "AttachDbFilename");
                var catalog = Get(builder, "Initial Catalog", "Database");
                // A LocalDB database attached by file is known by its file name, any other by its catalog.
                _database = attach ?? catalog ?? "master";
                FileName = PathFor(_dataSource, _database);
                // An Access database (Jet or ACE OLE DB) is its file, which here holds SQLite.
                if (Get(builder, "Provider") != null)
                {
                    _database = Path.GetFileNameWithoutExtension(_dataSource);
                    FileName = _dataSource;
                }
                _inner.ConnectionString = new SQLiteConnectionStringBuilder { DataSource = FileName, ForeignKeys = true }.ToString();
            }
        }

        public override string Database => _database;
        public override string DataSource => _dataSource;
        public override string ServerVersion => "SQLite " + SQLiteConnection.SQLiteVersion;
        public override ConnectionState State => _inner.State;

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException("ChangeDatabase");

        public override void Open()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            _inner.Open();
        }

        public override void Close() => _inner.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
            => new SqlServerStandInTransaction(this, _inner.BeginTransaction(isolationLevel));

        protected override DbCommand CreateDbCommand() => new SqlServerStandInCommand(_inner.CreateCommand()) { Connection = this };

        protected override DbProviderFactory DbProviderFactory => SqlServerStandInFactory.Instance;

        protected override void Dispose(bool disposing)
        {
            if (disposing) _inner.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The file for a database of a server: folder/&lt;server&gt;_&lt;database&gt;.sqlite, lower-cased (SQL Server names
        /// ignore case) with every character a file name can't safely hold turned into '_'.
        /// </summary>
        public static string PathFor(string dataSource, string database)
        {
            var name = Regex.Replace($"{dataSource}_{database}".ToLowerInvariant(), @"[^a-z0-9()._-]", "_");
            return Path.Combine(Folder, name + ".sqlite");
        }

        public static string Folder =>
            Environment.GetEnvironmentVariable(FolderSetting)
            ?? ConfigurationManager.AppSettings[FolderSetting]
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SqlServerStandIn");

        private static string Get(DbConnectionStringBuilder builder, params string[] keys)
        {
            foreach (var key in keys)
            {
                if (builder.TryGetValue(key, out var value) && !string.IsNullOrWhiteSpace(value as string))
                    return (string)value;
            }
            return null;
        }
    }

    public sealed class SqlServerStandInTransaction : DbTransaction
    {
        private readonly SqlServerStandInConnection _connection;

        public SqlServerStandInTransaction(SqlServerStandInConnection connection, SQLiteTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        public SQLiteTransaction Inner { get; }
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        protected override DbConnection DbConnection => Inner.Connection == null ? null : _connection;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
