/*
 * Returns the first line of SQL Server's @@version text for the active connection in
 * LastConnections, opening it through ConnectionHelper.OpenAsync first. Errors inside the query
 * are returned as the exception message in place of a version, so callers get text either way.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Helpers;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Data.Helpers
{
    public static class InfoHelper
    {
        public static async Task<string> GetSqlVersion(AppSettings appSettings)
        {
            string result = null;

            var connection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);

            using (var context = ProtonContextHelper.CreateProtonContext(connection))
            {
                try
                {

                    bool isOpen = await ConnectionHelper.OpenAsync(context?.Database?.Connection);
                    if (!isOpen)
                        return result;

                    var sqlResult = context.Database.SqlQuery<string>("Select @@version").ToArray();
                    if (sqlResult.Length > 0)
                    {
                        result = sqlResult[0];
                        result.IndexOf("\n");
                        // Keeps the text before the first newline; text without a newline makes
                        // Substring throw, and the catch then returns that exception's message.
                        result = result.Substring(0, result.IndexOf("\n"));
                    }
                }
                catch (Exception ex)
                {

                    result = ex.Message;
                }
            }
            return result;
        }
    }



}
