using SollaVex.Business.Core;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Business.Helpers
{
    /// <summary>
    /// Names, picks and turns into connection strings the saved database connections.
    /// </summary>
    public static class ProtonConnectionHelper
    {
        public static string GetName(ProtonConnection connection)
        {
            return connection?.GetName();
        }

        /// <summary>
        /// The active entry among the last connections; null when there is none.
        /// </summary>
        public static ProtonConnection GetActive(List<ProtonConnection> connections)
        {
            return connections?.FirstOrDefault(e => e.IsActive);
        }

        public static string GetConnectionString(ProtonConnection connection)
        {
            switch (connection?.Type)
            {
                case ProtonConnectionType.MsSqlServer:
                    return connection.IntegratedSecurity
                        ? $"Data Source={connection.DbServer};Initial Catalog={connection.DbName};Integrated Security=True;MultipleActiveResultSets=True"
                        : $"Data Source={connection.DbServer};Initial Catalog={connection.DbName};User ID={connection.DbUser};Password={connection.DbPassword};MultipleActiveResultSets=True";
                case ProtonConnectionType.MsSqlLocalDb:
                    return $@"Data Source=(LocalDB)\{connection.DbServer};AttachDbFilename={connection.DbFileName};Initial Catalog={connection.DbName};Integrated Security=True;MultipleActiveResultSets=True";
                case ProtonConnectionType.BackUp:
                    // Another database file, attached beside the active one under its own file name.
                    return $@"Data Source=(LocalDB)\MSSQLLocalDB;AttachDbFilename={connection.DbFileName};Integrated Security=True;MultipleActiveResultSets=True";
                case ProtonConnectionType.MsAccess:
                    return $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={connection.DbFileName};Jet OLEDB:Database Password={connection.DbPassword}";
                default:
                    return null;
            }
        }
    }
}
