using SollaVex.Business.Core;
using SollaVex.Business.Helpers;

namespace SollaVex.Data.Helpers
{
    public static class ProtonContextHelper
    {
        /// <summary>
        /// A context on the database of the connection.
        /// </summary>
        public static ProtonContext CreateProtonContext(this ProtonConnection protonConnection)
        {
            return new ProtonContext(ProtonConnectionHelper.GetConnectionString(protonConnection));
        }
    }
}
