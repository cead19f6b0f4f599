/*
 * Opens a DbConnection when it is not already open and reports whether it ends up open; the other
 * helpers call it before running queries through a context. A null connection yields false, an
 * open one is left as is, and an exception from opening is rethrown as a plain Exception carrying
 * only the original message.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace SollaVex.Data.Helpers
{
    public static class ConnectionHelper
    {
        /// <summary>
        /// Opens connection passed by parameter
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static async Task<bool> OpenAsync(DbConnection connection)
        {
            var isOpen = false;

            if(connection == null)
            {
                return isOpen;
            }

            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    await connection.OpenAsync();
                }

                isOpen = (connection.State == ConnectionState.Open);
            }
            catch (Exception ex)
            {
                isOpen = false;
                throw new Exception(ex.Message);
            }

            return isOpen;
        }
    }
}
