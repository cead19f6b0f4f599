/*
 * Reads rows of the settings table, checks the users table for an admin, and saves edited
 * settings, all through a ProtonContext supplied by the caller. Every method first opens the
 * context's connection with ConnectionHelper.OpenAsync and queries with AsNoTracking, so read
 * results are detached. The readers catch every exception and return null, -1 or false instead,
 * which a caller cannot tell apart from a missing row. SaveValues merges a list of settings with
 * GraphDiff's UpdateGraph inside one transaction, committing all or none.
 */
using SollaVex.Business.Domain;
using RefactorThis.GraphDiff;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Data.Helpers
{
    public static class DatabaseSettingsHelper
    {
        /// <summary>
        /// Returns all settings
        /// </summary>
        /// <param name="protonContext"></param>
        /// <returns></returns>
        public static async Task<List<setting>> GetValues(ProtonContext protonContext)
        {
            List<setting> result = null;
            try
            {
                bool isOpen = await ConnectionHelper.OpenAsync(protonContext?.Database?.Connection);
                if (!isOpen)
                    return null;

                // Rows with id 0 or below are excluded from every settings read in this class. A
                // null context makes OpenAsync return false, so the method returns null.
                result = protonContext?.settings?.AsNoTracking()?.Where(e => e.id > 0).ToList();
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Returns integer value of setting with specified param_name
        /// </summary>
        /// <param name="protonContext"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static async Task<int> GetValueInteger(ProtonContext protonContext, string paramName)
        {
            // -1 is the not-found value, so a stored param_int of -1 or null looks the same as a
            // missing setting.
            var result = -1;

            if (protonContext == null || string.IsNullOrEmpty(paramName))
            {
                return result;
            }

            try
            {
                bool isOpen = await ConnectionHelper.OpenAsync(protonContext?.Database?.Connection);
                if (!isOpen)
                    return -1;

                // ToList loads every settings row before the name filter, so the name match is an
                // ordinal, case-sensitive C# comparison rather than the database collation; with
                // duplicate names the first returned row wins.
                int? value = protonContext?.settings?.AsNoTracking()?.Where(e => e.id > 0)?.ToList()?.Where(e => e.param_name == paramName)?.FirstOrDefault()?.param_int;
                result = value.GetValueOrDefault(-1);
            }
            catch (Exception)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Check if value for provided id exists in users_admin
        /// </summary>
        /// <param name="protonContext"></param>
        /// <returns>True if login exists as admin in database</returns>
        /// <exception cref="Exception"></exception>
        public static async Task<bool> IsAdminInDatabseAndLogged(ProtonContext protonContext, int? id)
        {
            var result = false;

            // A null id returns false before the database is touched. Only the users row is
            // checked: true needs a row with this id and isadmin equal to 1.
            if (!id.HasValue)
            {
                return false;
            }

            try
            {
                bool isOpen = await ConnectionHelper.OpenAsync(protonContext?.Database?.Connection);
                if (!isOpen)
                    return false;

                result = protonContext.users.AsNoTracking().Where(e => e.isadmin == 1 && e.id == id).Any();
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns string value of setting with specified param_name
        /// </summary>
        /// <param name="protonContext"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static async Task<string> GetValueString(ProtonContext protonContext, string paramName)
        {
            string result = null;

            if (protonContext == null || string.IsNullOrEmpty(paramName))
            {
                return result;
            }

            try
            {
                bool isOpen = await ConnectionHelper.OpenAsync(protonContext?.Database?.Connection);
                if (!isOpen)
                    return result;

                // Same in-memory, case-sensitive lookup as GetValueInteger; a missing row and a
                // null param_str both give null.
                setting setting = protonContext?.settings?.AsNoTracking()?.Where(e => e.id > 0)?.ToList()?.Where(e => e.param_name == paramName)?.FirstOrDefault();
                result = setting?.param_str ?? null;
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Saves values to database
        /// </summary>
        /// <param name="protonContext"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static async Task<bool> SaveValues(ProtonContext protonContext, List<setting> values)
        {
            var result = false;

            try
            {
                // Open connection
                bool isOpen = await ConnectionHelper.OpenAsync(protonContext?.Database?.Connection);
                if (!isOpen)
                    return false;

                // Execute
                using (DbContextTransaction transaction = protonContext.Database.BeginTransaction())
                {
                    try
                    {
                        // Update all settings (a setting has no related entities to map)
                        values.ForEach(e =>
                        {
                            protonContext.UpdateGraph(e);
                        });
                        // One SaveChanges inside the explicit transaction, so either every setting
                        // in the list is written or, after a rollback, none is.
                        protonContext.SaveChanges();
                        transaction.Commit();
                        result = true;
                    }
                    catch (DbUpdateException)
                    {
                        transaction.Rollback();
                        result = false;
                    }
                    catch (Exception)
                    {
                        // Also reached when values is null, since ForEach is then called on null;
                        // like the DbUpdateException branch it rolls back and reports false
                        // without passing the exception on.
                        transaction.Rollback();
                        result = false;
                    }
                }
            }
            catch (Exception)
            {
                // Catches failures from OpenAsync and BeginTransaction, which happen before a
                // transaction exists to roll back.
                result = false;
            }

            return result;
        }
    }
}
