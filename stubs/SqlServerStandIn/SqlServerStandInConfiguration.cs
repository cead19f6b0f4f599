// Stand-in for Microsoft SQL Server, which can't be had here: Entity Framework configuration that hands the
// SQL Server connection strings the program builds on to SQLite files (see SqlServerStandInConnection).
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace SqlServerStandIn
{
    /// <summary>
    /// Named by the config file's &lt;entityFramework codeConfigurationType="SqlServerStandIn.SqlServerStandInConfiguration, SqlServerStandIn"&gt;.
    /// </summary>
    public class SqlServerStandInConfiguration : DbConfiguration
    {
        public SqlServerStandInConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderFactory(SqlServerStandInFactory.InvariantName, SqlServerStandInFactory.Instance);
            var sqliteServices = SqlServerStandInServices.SQLiteServices;
            SetProviderServices("System.Data.SQLite", sqliteServices);
            SetProviderServices("System.Data.SQLite.EF6", sqliteServices);
            SetProviderServices(SqlServerStandInFactory.InvariantName, SqlServerStandInServices.Instance);
            SetProviderFactoryResolver(new SqlServerStandInFactoryResolver());
            SetDefaultConnectionFactory(new SqlServerStandInConnectionFactory());
            SetMigrationSqlGenerator(SqlServerStandInFactory.InvariantName, () => new SQLiteMigrationSqlGenerator());
            AddInterceptor(new TSqlCommandInterceptor());
        }
    }
}
