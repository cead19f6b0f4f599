/*
 * Seeds default lookup rows and sample records into an Entity Framework context, filling each
 * table only when it has no rows at all. SeedDefaultData opens the context's connection through
 * ConnectionHelper and starts one database transaction. It then runs a series of independent
 * blocks, each checking its own set with Any() and queuing fixed entities when that set is empty.
 * Everything queued is written by a single SaveChanges and committed together. Any exception rolls
 * the transaction back and yields false. ProtonDbConfiguration is an empty DbConfiguration
 * subclass declared alongside it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data.Helpers;
using SollaVex.Language;

namespace SollaVex.Data
{
    /// <summary>
    /// Static holder for the seeding routine; it keeps no state between calls, so each call
    /// re-checks every table against the current database contents.
    /// </summary>
    public static class DataSeeder
    {
        /// <summary>
        /// The null-conditional chain hands OpenAsync a null connection when the context or its
        /// Database is null. If OpenAsync reports false, the method returns false before any
        /// transaction is begun.
        /// </summary>
        public static async Task<bool> SeedDefaultData(ProtonContext protonContext)
        {
            // Only the seeding blocks set this to true, so a database whose tables all already
            // hold rows returns false even though SaveChanges and Commit both run and succeed.
            var result = false;
            try
            {
                if (!await ConnectionHelper.OpenAsync(protonContext?.Database?.Connection)) return false;
                // One transaction spans every block, so either all queued inserts reach the
                // database or none do; the using statement disposes it after commit or rollback.
                using (var transaction = protonContext.Database.BeginTransaction())
                {
                    try
                    {
                        // Each block tests only its own table, so on a partially seeded database
                        // just the empty tables are filled; a table with even one row is left
                        // exactly as it is.
                        if (!protonContext.p_type.Any())
                        {
                            var protTypes = new List<p_type>();
                            // Ids 1 to 3 are assigned in code rather than left to be generated
                            // here, and each description is read from a Resources string at the
                            // moment of seeding.
                            var protTypeP = new p_type {id = 1};
                            protTypeP.description = Resources.string_prottypes_periodic;
                            protTypes.Add(protTypeP);
                            protTypeP = new p_type { id = 2 };
                            protTypeP.description = Resources.string_prottypes_renovation;
                            protTypes.Add(protTypeP);
                            protTypeP = new p_type { id = 3 };
                            protTypeP.description = Resources.string_prottypes_acceptance;
                            protTypes.Add(protTypeP);
                            protonContext.p_type.AddRange(protTypes);
                            result = true;
                        }
                        if (!protonContext.p_status.Any())
                        {
                            var protStatuses = new List<p_status>();
                            // All three statuses share pos 1; print is 0 for the first and 1 for
                            // the other two.
                            var protStatus = new p_status { id = 1, pos = 1, print = 0 };
                            protStatus.description = Resources.string_protstatuses_normal;
                            protStatuses.Add(protStatus);
                            protStatus = new p_status { id = 2, pos = 1, print = 1 };
                            protStatus.description = Resources.string_protstatuses_negative;
                            protStatuses.Add(protStatus);
                            protStatus = new p_status { id = 3, pos = 1, print = 1 };
                            protStatus.description = Resources.string_protstatuses_working;
                            protStatuses.Add(protStatus);
                            protonContext.p_status.AddRange(protStatuses);
                            result = true;
                        }
                        if (!protonContext.p_weather.Any())
                        {
                            var protWeathers = new List<p_weather>();
                            var protWeather = new p_weather { id = 1 };
                            protWeather.description = Resources.string_protweathers_sunny;
                            protWeathers.Add(protWeather);
                            protWeather = new p_weather { id = 2 };
                            protWeather.description = Resources.string_protweathers_cloudy;
                            protWeathers.Add(protWeather);
                            protWeather = new p_weather { id = 3 };
                            protWeather.description = Resources.string_protweathers_rainy;
                            protWeathers.Add(protWeather);
                            protonContext.p_weather.AddRange(protWeathers);
                            result = true;
                        }
                        if (!protonContext.decisions.Any())
                        {
                            var decisionsList = new List<decision>();
                            // All three decisions are created with kind_id 0 and ids 1 to 3.
                            var decisionEnt = new decision { id = 1, kind_id = 0 };
                            decisionEnt.description = Resources.string_decisions_1;
                            decisionsList.Add(decisionEnt);
                            decisionEnt = new decision { id = 2, kind_id = 0 };
                            decisionEnt.description = Resources.string_decisions_2;
                            decisionsList.Add(decisionEnt);
                            decisionEnt = new decision { id = 3, kind_id = 0 };
                            decisionEnt.description = Resources.string_decisions_3;
                            decisionsList.Add(decisionEnt);
                            protonContext.decisions.AddRange(decisionsList);
                            result = true;
                        }
                        if (!protonContext.acls.Any())
                        {
                            var accesses = new List<acl>();
                            // Thirteen entries follow with pos equal to id in every case, while
                            // access_permissions takes values from 1 to 4 per entry.
                            var access = new acl { id = 1, pos = 1, access_permissions = 1 };
                            access.description = Resources.string_acls_desc_edit_acl;
                            accesses.Add(access);
                            access = new acl { id = 2, pos = 2, access_permissions = 3 };
                            access.description = Resources.string_acls_desc_change_dbase;
                            accesses.Add(access);
                            access = new acl { id = 3, pos = 3, access_permissions = 4 };
                            access.description = Resources.string_acls_desc_edit_reports_own;
                            accesses.Add(access);
                            access = new acl { id = 4, pos = 4, access_permissions = 3 };
                            access.description = Resources.string_acls_desc_edit_reports_all;
                            accesses.Add(access);
                            access = new acl { id = 5, pos = 5, access_permissions = 4 };
                            access.description = Resources.string_acls_desc_change_status_own;
                            accesses.Add(access);
                            access = new acl { id = 6, pos = 6, access_permissions = 3 };
                            access.description = Resources.string_acls_desc_change_status_all;
                            accesses.Add(access);
                            access = new acl { id = 7, pos = 7, access_permissions = 3 };
                            access.description = Resources.string_acls_desc_edit_meters;
                            accesses.Add(access);
                            access = new acl { id = 8, pos = 8, access_permissions = 3 };
                            access.description = Resources.string_acls_desc_edit_users;
                            accesses.Add(access);
                            access = new acl { id = 9, pos = 9, access_permissions = 2 };
                            access.description = Resources.string_acls_desc_edit_templates;
                            accesses.Add(access);
                            access = new acl { id = 10, pos = 10, access_permissions = 2};
                            access.description = Resources.string_acls_desc_edit_protections;
                            accesses.Add(access);
                            access = new acl { id = 11, pos = 11, access_permissions = 2 };
                            access.description = Resources.string_acls_desc_edit_decisions;
                            accesses.Add(access);
                            access = new acl { id = 12, pos = 12, access_permissions = 2 };
                            access.description = Resources.string_acls_desc_edit_lightings;
                            accesses.Add(access);
                            access = new acl { id = 13, pos = 13, access_permissions = 2 };
                            access.description = Resources.string_acls_desc_edit_statuses;
                            accesses.Add(access);
                            protonContext.acls.AddRange(accesses);
                            result = true;
                        }
                        if (!protonContext.p_kind.Any())
                        {
                            var protKinds = new List<p_kind>();
                            // Walks every member of the ProtKind enum. Replace strips the text
                            // "ProtKind" wherever it appears in the member name. For example, a
                            // member named ProtKindXY would get the symbol "XY".
                            foreach (ProtKind protKind in Enum.GetValues(typeof(ProtKind)))
                            {
                                var ent = new p_kind();
                                var symbol = protKind.ToString().Replace("ProtKind", "");
                                var id = (int)protKind;
                                // Members whose numeric value is 1000 or more are skipped and
                                // never stored. The check sits after the cast, so the symbol is
                                // still computed for them but is discarded.
                                if (id >= 1000) continue;
                                ent.id = id;
                                ent.symbol = symbol;
                                // The description is a fixed literal built around the symbol, not
                                // a Resources string, so it does not vary with the other localized
                                // texts.
                                ent.description = $@"Protokół typu {symbol}";
                                protKinds.Add(ent);
                            }
                            protonContext.p_kind.AddRange(protKinds);
                            result = true;
                        }
                        if (!protonContext.settings.Any())
                        {
                            var setList = new List<setting>();
                            // nologin is stored as 1 only when the connection's DataSource starts
                            // with "(localdb", compared after ToLower. For example,
                            // "(LocalDB)\MSSQLLocalDB" gives 1, while any other server name gives
                            // 0.
                            var add = 0;
                            if (protonContext.Database.Connection.DataSource.ToLower().StartsWith("(localdb"))
                                add = 1;
                            var set = new setting { param_name = "nologin", param_int = add };
                            setList.Add(set);
                            protonContext.settings.AddRange(setList);
                            result = true;
                        }
                        if (!protonContext.users.Any())
                        {
                            // Adds two users: the first has isadmin 1, and the second has isadmin
                            // 0 with add2newprot set to 1.
                            var userList = new List<user>()
                            {
                                new user { isadmin = 1, lastname = "Admin" },
                                new user { isadmin = 0, lastname = "Adam Przykładowy", leg_name = "E 007/2023", add2newprot = 1 }
                            };
                            protonContext.users.AddRange(userList);
                            result = true;
                        }
                        if (!protonContext.protections.Any())
                        {
                            // The first protection carries one protections_ia child, with _in 16
                            // and every t_ field at 80. Because the child is attached through the
                            // navigation collection, SaveChanges inserts it together with its
                            // parent. The second protection, of type 1, has no children.
                            var prots = new List<protection>()
                            {
                                new protection { description = "S301B", manufacturer = "Eaton", type = 0, protections_ia = new ObservableCollection<protections_ia>(new List<protections_ia>()
                                    {
                                        new protections_ia
                                        {
                                            _in = 16, t_01 = 80, t_02 = 80, t_04 = 80, t_1 = 80, t_4 = 80, t_5 = 80
                                        }
                                    })
                                },
                                new protection { description = "P304", manufacturer = "Eaton", type = 1 }
                            };
                            protonContext.protections.AddRange(prots);
                            result = true;
                        }
                        if (!protonContext.meters.Any())
                        {
                            // A single sample meter is added with add2newprot set to 1.
                            var meter = new meter { type = "MI3155", description = "Miernik wielofunkcyjny", serial = "SN 007", add2newprot = 1 };
                            protonContext.meters.Add(meter);
                            result = true;
                        }
                        if (!protonContext.customers.Any())
                        {
                            // The objects initializer calls Add on the collection the customer
                            // already holds, so that property must be non-null right after
                            // construction. If it were null, the resulting exception would fall
                            // into the general catch and roll everything back.
                            var customer = new customer
                            {
                                id_txt = "PRIVIREX", firm = "PRIVIREX", street = "Testowa 12/3", zip = "00-950", post = "Warszawa",
                                address = "Testowa 12/3 00-950 Warszawa",
                                objects =
                                {
                                    new _object
                                    {
                                        type = 0, id_txt = "BIURO", description = "Biuro Główne",
                                        address = "Testowa 12/3 00-950 Warszawa", test_interval = 60
                                    }
                                }
                            };
                            // Unlike the other blocks, this one leaves result unchanged. If
                            // customers was the only empty table, the customer and its object are
                            // saved and committed, yet the method still returns false.
                            protonContext.customers.Add(customer);
                        }

                        // Runs even when no block queued anything, in which case there is nothing
                        // to write and the commit only ends the empty transaction.
                        protonContext.SaveChanges();
                        transaction.Commit();
                    }
                    catch (DbUpdateException)
                    {
                        // A failed save, for example a key conflict on one of the explicit ids,
                        // lands here. Rolling back discards every table's inserts, not just the
                        // failing one.
                        result = false;
                        transaction.Rollback();
                    }
                    catch (Exception)
                    {
                        // Any other failure, such as a null collection during entity construction,
                        // gets the same treatment as a save failure: result false and a full
                        // rollback.
                        result = false;
                        transaction.Rollback();
                    }
                }
            }
            catch (Exception)
            {
                // Catches failures from OpenAsync, from BeginTransaction, or from a Rollback call
                // that itself throws. Any of these turns the whole call into a plain false with no
                // exception reaching the caller.
                result = false;
            }

            // True means at least one table other than customers was filled and the commit
            // completed; false covers both failure and the case where nothing needed seeding.
            return result;
        }
    }
    /// <summary>
    /// Declares no members or overrides, so it contributes nothing beyond the DbConfiguration base
    /// behaviour.
    /// </summary>
    public class ProtonDbConfiguration : DbConfiguration
    {
    }
}
