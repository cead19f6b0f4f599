// Stand-in for Microsoft SQL Server's Entity Framework provider: the provider factory and services for
// SqlServerStandInConnection, handing the SQL generation on to SQLite's Entity Framework provider.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory, IServiceProvider
    {
        public const string InvariantName = "SqlServerStandIn";
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() => new SqlServerStandInConnection();
        public override DbCommand CreateCommand() => new SqlServerStandInCommand(new SQLiteCommand());
        public override DbParameter CreateParameter() => new SQLiteParameter();
        /// <summary>
        /// Gives a plain DbConnectionStringBuilder, whereas SqlClientFactory gives a SQL Server
        /// builder that checks its keys and fills in defaults; here any key is taken as written.
        /// </summary>
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();

        public object GetService(Type serviceType)
            => serviceType == typeof(DbProviderServices) ? SqlServerStandInServices.Instance : null;
    }

    public sealed class SqlServerStandInServices : DbProviderServices
    {
        public static readonly DbProviderServices SQLiteServices =
            (DbProviderServices)((IServiceProvider)SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

        public static readonly SqlServerStandInServices Instance = new SqlServerStandInServices();

        private static SQLiteConnection Inner(DbConnection connection) => ((SqlServerStandInConnection)connection).Inner;

        protected override string GetDbProviderManifestToken(DbConnection connection)
            => SQLiteServices.GetProviderManifestToken(Inner(connection));

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
            => SQLiteServices.GetProviderManifest(manifestToken);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
            => new Definition(SQLiteServices.CreateCommandDefinition(providerManifest, commandTree));

        private sealed class Definition : DbCommandDefinition
        {
            private readonly DbCommandDefinition _inner;
            public Definition(DbCommandDefinition inner) => _inner = inner;
            public override DbCommand CreateCommand() => new SqlServerStandInCommand((SQLiteCommand)_inner.CreateCommand());
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => File.Exists(((SqlServerStandInConnection)connection).FileName);

        /// <summary>
        /// The timeout and the store model are ignored and only an empty file is made, whereas SQL
        /// Server's provider also creates the model's tables here.
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            // An empty SQLite file is an empty database; the schema comes from the migrations.
            var fileName = ((SqlServerStandInConnection)connection).FileName;
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            SQLiteConnection.CreateFile(fileName);
        }
    }

    /// <summary>Finds the provider factory of a connection (Mono's own lookup answers null for these).</summary>
    public sealed class SqlServerStandInFactoryResolver : IDbProviderFactoryResolver
    {
        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            switch (connection)
            {
                case SqlServerStandInConnection _: return SqlServerStandInFactory.Instance;
                case SQLiteConnection _: return SQLiteFactory.Instance;
                case EntityConnection _: return EntityProviderFactory.Instance;
                default: return DbProviderFactories.GetFactory(connection);
            }
        }
    }

    /// <summary>Makes the connection for a SQL Server connection string the program gives a DbContext.</summary>
    public sealed class SqlServerStandInConnectionFactory : IDbConnectionFactory
    {
        /// <summary>
        /// A bare name gets no server, unlike Entity Framework's SqlConnectionFactory, which adds a
        /// default one from its base connection string; so the name Shop maps to the file
        /// _shop.sqlite.
        /// </summary>
        public DbConnection CreateConnection(string nameOrConnectionString)
            => new SqlServerStandInConnection(nameOrConnectionString.Contains("=") ? nameOrConnectionString : "Initial Catalog=" + nameOrConnectionString);
    }
}
