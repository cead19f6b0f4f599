/*
 * Copies data from an older Access file, read through MdbContext, into the current database behind
 * ProtonContext. Import first carries over the reference tables in one transaction on the current
 * database, and then the selected protocols; ImportProtocol handles a single protocol on its own.
 * Reference rows are skipped when a row with equal content already exists. A protocol's foreign
 * keys are mostly remapped by finding the matching customer, object, user or description in the
 * current database, not by reusing the old file's keys. Each protocol's structure tree is rebuilt
 * recursively with temporary negative ids and saved on its own, while CheckDbVersion and
 * GetAccessProtList open their own connection to the old file to check or list it.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.MdbBusiness;
using SollaVex.MdbData;
using RefactorThis.GraphDiff;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SollaVex.Import.Helpers
{
    public partial class DatabaseConvertHelper
    {
        #region Public Methods

        /// <summary>
        /// Runs the full import: reference tables first, then each selected protocol. It returns
        /// false without reading the old file when the current database's connection can't be
        /// opened. It also returns false when the reference step reports failure, and then no
        /// protocol is imported. Any exception is rethrown to the caller unchanged.
        /// </summary>
        public static async Task<bool> Import(ProtonContext protonContext, string fileName, List<SelectionItem> selectedItems = null, CancellationToken token = default)
        {
            var result = false;
            // The old file is described as an MsAccess connection, and ProtonConnectionHelper
            // turns that description into the connection string set on the context below.
            var accessConnection = new ProtonConnection();
            accessConnection.Type = ProtonConnectionType.MsAccess;
            accessConnection.DbPassword = "<db-password>";
            accessConnection.DbFileName = fileName;
            try
            {
                // The current database's connection is opened before any work, and a false answer
                // ends the import with nothing read or written.
                if (!await ConnectionHelper.OpenAsync(protonContext?.Database?.Connection))
                {
                    return false;
                }

                using (var accessContext = new MdbContext())
                {
                    // With proxy creation off, entities read from the old file are plain instances
                    // without lazy loading, so the related rows the import walks must be requested
                    // with Include.
                    accessContext.Configuration.ProxyCreationEnabled = false;
                    accessContext.Database.Connection.ConnectionString = ProtonConnectionHelper.GetConnectionString(accessConnection);
                    // The connection is opened by hand and stays open for the whole using block,
                    // so every query on the old file shares it until the context is disposed.
                    accessContext.Database.Connection.Open();
                    // A fresh Progress with no handler attached is passed, so the status texts
                    // that ImportRepositories reports are shown to no one on this path.
                    result = await ImportRepositories(protonContext, accessContext, new Progress<ProgressReportModel>(), token);
                    if (!result)
                    {
                        return result;
                    }

                    // Protocols come after the reference tables are committed because their
                    // foreign keys are remapped by querying those rows in the current database.
                    result = await ImportProtocols(protonContext, accessContext, selectedItems);
                }
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Imports one selected protocol without carrying the reference tables over, so its
        /// customer, object, users, type, status and weather resolve only to rows the current
        /// database already holds, and otherwise become null.
        /// </summary>
        public static async Task<bool> ImportProtocol(ProtonContext protonContext, string fileName, SelectionItem selectedItem, CancellationToken token = default, AppSettings appSettings = null)
        {
            var result = false;
            var accessConnection = new ProtonConnection();
            accessConnection.Type = ProtonConnectionType.MsAccess;
            accessConnection.DbPassword = "<db-password>";
            accessConnection.DbFileName = fileName;
            try
            {
                if (!await ConnectionHelper.OpenAsync(protonContext?.Database?.Connection))
                {
                    return false;
                }

                using (var accessContext = new MdbContext())
                {
                    accessContext.Configuration.ProxyCreationEnabled = false;
                    accessContext.Database.Connection.ConnectionString = ProtonConnectionHelper.GetConnectionString(accessConnection);
                    accessContext.Database.Connection.Open();
                    result = await ImportProtocol(protonContext, accessContext, selectedItem, appSettings);
                }
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Reads the version number from the old file's settings table and returns true only when
        /// it is above 726. If no row exists the value is null, and null &gt; 726 is false in C#,
        /// so such a file yields false. For example, version 727 returns true and 726 returns
        /// false.
        /// </summary>
        public static async Task<bool> CheckDbVersion(string fileName)
        {
            var result = false;
            var accessConnection = new ProtonConnection();
            accessConnection.Type = ProtonConnectionType.MsAccess;
            accessConnection.DbPassword = "<db-password>";
            accessConnection.DbFileName = fileName;
            try
            {
                using (var accessContext = new MdbContext())
                {
                    accessContext.Configuration.ProxyCreationEnabled = false;
                    accessContext.Database.Connection.ConnectionString = ProtonConnectionHelper.GetConnectionString(accessConnection);
                    accessContext.Database.Connection.Open();
                    var databaseVersion = await accessContext.Database.SqlQuery<int?>("SELECT param_int FROM settings WHERE param_name = \"number\"").SingleOrDefaultAsync();
                    if (databaseVersion > 726)
                    {
                        await accessContext.Database.ExecuteSqlCommandAsync("ALTER TABLE prot ALTER COLUMN printed SMALLINT;");
                        accessContext.SaveChanges();
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }

                    // These two column changes run whatever the version check decided, so every
                    // file that gets past the version query leaves with prot.printed as SMALLINT
                    // and m_values.isgroup as LONG.
                    await accessContext.Database.ExecuteSqlCommandAsync("ALTER TABLE prot ALTER COLUMN printed SMALLINT;");
                    await accessContext.Database.ExecuteSqlCommandAsync("ALTER TABLE m_values ALTER COLUMN isgroup LONG;");
                }
            }
            catch (Exception ex)
            {
                result = false;
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Copies ten reference tables, in a fixed order, into the change tracker of protonContext
        /// and writes them with one SaveChanges inside a transaction, so all of them are stored or
        /// none are. Cancellation and every other exception close the old file's connection, roll
        /// back and rethrow, so the method either returns true or throws.
        /// </summary>
        public static async Task<bool> ImportRepositories(ProtonContext protonContext, MdbContext accessContext, IProgress<ProgressReportModel> progress, CancellationToken cancellationToken)
        {
            var result = false;
            // The transaction covers only the current database and only this method's save;
            // protocols saved later by ImportProtocol fall outside it.
            using (var contextTransaction = protonContext.Database.BeginTransaction())
            {
                try
                {
                    var dynamicDbVersion = await accessContext.Database.SqlQuery<int?>("SELECT param_int FROM settings WHERE param_name = \"number\"").SingleOrDefaultAsync();
                    try
                    {
                        // PercentageComplete stays 0 for every step, so only StatusText tells the
                        // steps apart.
                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki mierników..." });

                        // The helpers only read both databases and add new entities to
                        // protonContext, and nothing is written until the save after the last
                        // table. A database query in a later helper therefore can't see rows that
                        // an earlier helper added.
                        await ImportMeters(protonContext, accessContext);
                        // Cancellation is checked between tables, not inside them, so a table
                        // already being copied finishes before cancellation takes effect.
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki użytkowników..." });
                        await ImportUsers(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki orzeczeń..." });
                        await ImportDecisions(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki obowdów..." });
                        await ImportCircuits(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki szablonów..." });
                        await ImportNotes(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki zabezpieczeń..." });
                        await ImportProtections(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki statusów..." });
                        await ImportStatuses(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki typów..." });
                        await ImportKinds(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki zleceniodawców..." });
                        await ImportCustomers(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();

                        progress.Report(new ProgressReportModel { PercentageComplete = 0, StatusText = "Importowanie kartoteki norm..." });

                        await ImportStandards(protonContext, accessContext);
                        cancellationToken.ThrowIfCancellationRequested();
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation is rethrown as is; because it is not a DbUpdateException,
                        // it reaches the general handler below, which rolls back.
                        result = false;
                        throw;
                    }

                    // One SaveChanges writes the new rows of every table; EF inserts parents
                    // before the children attached to their collections and fills in the
                    // children's foreign keys.
                    protonContext.SaveChanges();
                    contextTransaction.Commit();
                    result = true;
                }
                catch (DbUpdateException)
                {
                    // Both handlers do the same work: they close the old file's connection, roll
                    // back the transaction and rethrow.
                    accessContext?.Database?.Connection?.Close();
                    contextTransaction.Rollback();
                    result = false;
                    throw;
                }
                catch (Exception)
                {
                    accessContext?.Database?.Connection?.Close();
                    contextTransaction.Rollback();
                    result = false;
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Lists the old file's protocols, highest number_sort first, as ProtlistItem objects. Each
        /// returned column is matched to a property of the same name. A NULL value leaves the
        /// property at its default, and any other value is converted to the property's type, or to
        /// the underlying type when the property is nullable.
        /// </summary>
        public static async Task<List<Business.Domain.ProtlistItem>> GetAccessProtList(string fileName)
        {
            var result = new List<Business.Domain.ProtlistItem>();
            var accessConnection = new ProtonConnection();
            accessConnection.Type = ProtonConnectionType.MsAccess;
            accessConnection.DbPassword = "<db-password>";
            accessConnection.DbFileName = fileName;
            try
            {
                using (var accessContext = new MdbContext())
                {
                    accessContext.Configuration.ProxyCreationEnabled = false;
                    accessContext.Database.Connection.ConnectionString = ProtonConnectionHelper.GetConnectionString(accessConnection);
                    accessContext.Database.Connection.Open();
                    var sql = "SELECT id, nonoparse, number_text, printed, deleted, print_date, customer_firm, customer_address, object_description, object_address, number_sort FROM prot ORDER BY number_sort DESC";
                    // The old table lacks some of ProtlistItem's columns, which SqlQuery would demand:
                    // each row sets the members named by the columns the query returns.
                    using (var command = accessContext.Database.Connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        using (var reader = await command.ExecuteReaderAsync())
                        {
                            while (await reader.ReadAsync())
                            {
                                var item = new Business.Domain.ProtlistItem();
                                for (var i = 0; i < reader.FieldCount; i++)
                                {
                                    // The property is looked up by the column name exactly as the
                                    // reader reports it, so every selected column needs a property
                                    // with that same name.
                                    var property = typeof(Business.Domain.ProtlistItem).GetProperty(reader.GetName(i));
                                    if (!reader.IsDBNull(i))
                                    {
                                        // Convert.ChangeType can't target Nullable<T> directly,
                                        // which is why the underlying type is used. For example,
                                        // an int value for an int? property is converted to int
                                        // and then boxed into the property.
                                        property.SetValue(item, Convert.ChangeType(reader.GetValue(i), Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
                                    }
                                }
                                result.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = null;
                throw;
            }

            return result;
        }

        #endregion Public Methods

        #region Import Methods

        /// <summary>
        /// Adds each old-file meter with id above 0 whose type, description and serial match no
        /// meter already in the current database. The list to compare against is read once, before
        /// the loop, so two equal meters in the old file are both added.
        /// </summary>
        private static async Task<bool> ImportMeters(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var existing = await protonContext.meters.Where(e => e.id > 0).ToListAsync();
                foreach (var meter in await accessContext.meters.Where(e => e.id > 0).ToListAsync())
                {
                    // The comparison runs in memory with C# ==, so two nulls count as equal and
                    // strings are compared case-sensitively.
                    if (existing.Where(ex => ex.type == meter.type && ex.description == meter.description && ex.serial == meter.serial).Any())
                    {
                        continue;
                    }

                    var newMeter = new Business.Domain.meter();
                    ObjectHelper.CopyProperties(meter, newMeter);
                    // Clearing the key leaves the copy with no key from the old file, so it is
                    // added as a new row.
                    newMeter.id = 0;
                    // leg_date is set through ConvertUtils.ParseDateTime from the old record's
                    // value, not taken from CopyProperties.
                    newMeter.leg_date = ConvertUtils.ParseDateTime(meter.leg_date);

                    protonContext.meters.Add(newMeter);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Adds each old-file user that FindUser can't match on first name, both leg names and the
        /// not-active flag. FindUser queries the database, not the users added earlier in this
        /// loop, so equal users within the old file are each added.
        /// </summary>
        private static async Task<bool> ImportUsers(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var users = await accessContext.users.Where(e => e.id > 0).ToListAsync();
                foreach (var user in users)
                {
                    // The old user is passed in directly, which keeps FindUser from reading it
                    // again by id.
                    if (await FindUser(protonContext, accessContext, null, null, user) != null)
                    {
                        continue;
                    }

                    var newUser = new Business.Domain.user();
                    ObjectHelper.CopyProperties(user, newUser);
                    newUser.id = 0;
                    newUser.leg_date = ConvertUtils.ParseDateTime(user.leg_date);
                    newUser.leg_date2 = ConvertUtils.ParseDateTime(user.leg_date2);
                    newUser.leg_date2 = null;
                    protonContext.users.Add(newUser);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Decisions count as present when firstline, description and kind_id all match a decision
        /// already in the current database.
        /// </summary>
        private static async Task<bool> ImportDecisions(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var existing = await protonContext.decisions.Where(e => e.id > 0).ToListAsync();
                foreach (var decision in await accessContext.decisions.Where(e => e.id > 0).ToListAsync())
                {
                    if (existing.Where(ex => ex.firstline == decision.firstline && ex.description == decision.description && ex.kind_id == decision.kind_id).Any())
                    {
                        continue;
                    }

                    var newDecision = new Business.Domain.decision();
                    ObjectHelper.CopyProperties(decision, newDecision);
                    // The copied decision keeps the kind_id value from the old file; only its own
                    // key is cleared.
                    newDecision.id = 0;
                    protonContext.decisions.Add(newDecision);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Circuits are matched on description and kind_id against the list in the current
        /// database, which is read once before the loop.
        /// </summary>
        private static async Task<bool> ImportCircuits(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var existing = await protonContext.circuts.Where(e => e.id > 0).ToListAsync();
                foreach (var circuit in await accessContext.circuts.Where(e => e.id > 0).ToListAsync())
                {
                    if (existing.Where(ex => ex.description == circuit.description && ex.kind_id == circuit.kind_id).Any())
                    {
                        continue;
                    }

                    var newCircuit = new Business.Domain.circut();
                    ObjectHelper.CopyProperties(circuit, newCircuit);
                    newCircuit.id = 0;
                    protonContext.circuts.Add(newCircuit);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Notes are matched on description, kind_id and firstline, and are otherwise copied with
        /// their key cleared.
        /// </summary>
        private static async Task<bool> ImportNotes(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var existing = await protonContext.notes.Where(e => e.id > 0).ToListAsync();
                foreach (var note in await accessContext.notes.Where(e => e.id > 0).ToListAsync())
                {
                    if (existing.Where(ex => ex.description == note.description && ex.kind_id == note.kind_id && ex.firstline == note.firstline).Any())
                    {
                        continue;
                    }

                    var newNote = new Business.Domain.note();
                    ObjectHelper.CopyProperties(note, newNote);
                    newNote.id = 0;
                    protonContext.notes.Add(newNote);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Copies protections together with their protections_ia children. A protection counts as
        /// present when its description and type match; its children are not compared.
        /// </summary>
        private static async Task<bool> ImportProtections(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var existing = await protonContext.protections.Where(e => e.id > 0).Include(e => e.protections_ia).ToListAsync();
                foreach (var protection in await accessContext.protections.Where(e => e.id > 0).Include(e => e.protections_ia).ToListAsync())
                {
                    if (existing.Where(ex => ex.description == protection.description && ex.type == protection.type).Any())
                    {
                        continue;
                    }

                    var newProtection = new Business.Domain.protection();
                    ObjectHelper.CopyProperties(protection, newProtection);
                    // Each child is copied with its id and protection_id cleared and attached
                    // through the new parent's collection, so the save links it to the parent's
                    // new key.
                    foreach (var item in protection.protections_ia)
                    {
                        var newProtectionItem = new Business.Domain.protections_ia();
                        ObjectHelper.CopyProperties(item, newProtectionItem);
                        newProtectionItem.id = 0;
                        newProtectionItem.protection_id = 0;
                        newProtection.protections_ia.Add(newProtectionItem);
                    }

                    newProtection.id = 0;
                    protonContext.protections.Add(newProtection);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Statuses are matched on description alone; an unmatched status is copied with its key
        /// cleared.
        /// </summary>
        private static async Task<bool> ImportStatuses(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var existing = await protonContext.p_status.Where(e => e.id > 0).ToListAsync();
                foreach (var status in await accessContext.p_status.Where(e => e.id > 0).ToListAsync())
                {
                    if (existing.Where(ex => ex.description == status.description).Any())
                    {
                        continue;
                    }

                    var newStatus = new Business.Domain.p_status();
                    ObjectHelper.CopyProperties(status, newStatus);
                    newStatus.id = 0;
                    protonContext.p_status.Add(newStatus);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Copies the p_type table, matching rows on description alone.
        /// </summary>
        private static async Task<bool> ImportKinds(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var existing = await protonContext.p_type.Where(e => e.id > 0).ToListAsync();
                foreach (var kind in await accessContext.p_type.Where(e => e.id > 0).ToListAsync())
                {
                    if (existing.Where(ex => ex.description == kind.description).Any())
                    {
                        continue;
                    }

                    var newKind = new Business.Domain.p_type();
                    ObjectHelper.CopyProperties(kind, newKind);
                    newKind.id = 0;
                    protonContext.p_type.Add(newKind);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Merges customers and their objects. An unmatched customer is copied whole. A matched
        /// customer is the tracked entity from the current database, and the old record's objects
        /// it lacks are added to it.
        /// </summary>
        private static async Task<bool> ImportCustomers(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                Business.Domain.customer customer = null;
                var customers = await accessContext.customers.Where(e => e.id > 0).Include(e => e.objects).ToListAsync();
                foreach (var _customer in customers)
                {
                    // FindCustomer matches on id_txt, firm, street, zip and post, and queries the
                    // database, so a customer added earlier in this loop but not yet saved is not
                    // found again.
                    var foundCustomer = await FindCustomer(protonContext, accessContext, null, null, _customer);
                    if (foundCustomer == null)
                    {
                        customer = new Business.Domain.customer();
                        ObjectHelper.CopyProperties(_customer, customer);
                    }
                    else
                    {
                        customer = foundCustomer;
                    }

                    foreach (var _object in _customer.objects)
                    {
                        // An object is skipped only for a found customer that already has one
                        // equal in all six fields; a new customer receives every object of its
                        // old-file record.
                        if (foundCustomer != null && customer.objects.Any(o => o.id_txt == _object.id_txt && o.description == _object.description && o.address == _object.address && o.voltage == _object.voltage && o.type == _object.type && o.serial_number == _object.serial_number))
                        {
                            continue;
                        }

                        var newObject = new Business.Domain._object();
                        ObjectHelper.CopyProperties(_object, newObject);
                        newObject.id = 0;
                        // The object's key and customer_id are cleared, and the object is linked
                        // only through the customer's collection, so the save fills in the right
                        // customer key.
                        newObject.customer_id = 0;
                        customer.objects.Add(newObject);
                    }

                    if (foundCustomer == null)
                    {
                        customer.id = 0;
                        protonContext.customers.Add(customer);
                    }
                    else
                    {
                        // The found customer is marked Modified so its row is written with the
                        // save, and change detection picks up the objects newly added to its
                        // collection.
                        protonContext.Entry(customer).State = EntityState.Modified;
                    }
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Copies standards with their groups and the groups' values, three levels deep. A standard
        /// counts as present when its reference, description and licdate match.
        /// </summary>
        private static async Task<bool> ImportStandards(ProtonContext protonContext, MdbContext accessContext)
        {
            var result = false;
            try
            {
                var existing = await protonContext.osw_norms.Where(e => e.id > 0).ToListAsync();
                // AsNoTracking keeps the old context from tracking the loaded graph, while Include
                // still fills each standard's groups and their values.
                foreach (var standard in await accessContext.osw_norms
                    .Where(e => e.id > 0)
                    .Include(e => e.osw_groups.Select(g => g.osw_values))
                    .AsNoTracking()
                    .ToListAsync())
                {
                    if (existing.Where(ex => ex.reference == standard.reference && ex.description == standard.description && ex.licdate == standard.licdate).Any())
                    {
                        continue;
                    }

                    var newStandard = new Business.Domain.osw_norms();
                    ObjectHelper.CopyProperties(standard, newStandard);
                    foreach (var group in standard.osw_groups)
                    {
                        var newGroup = new Business.Domain.osw_groups();
                        ObjectHelper.CopyProperties(group, newGroup);
                        foreach (var value in group.osw_values)
                        {
                            var newValue = new Business.Domain.osw_values();
                            ObjectHelper.CopyProperties(value, newValue);
                            // Keys and parent links are cleared at every level, so the saved rows
                            // take new keys and link through the collections they were added to.
                            newValue.id = 0;
                            newValue.group_id = 0;
                            newGroup.osw_values.Add(newValue);
                        }

                        newGroup.id = 0;
                        newGroup.norm_id = 0;
                        newStandard.osw_groups.Add(newGroup);
                    }

                    newStandard.id = 0;
                    protonContext.osw_norms.Add(newStandard);
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }

        /// <summary>
        /// Imports each selected item in turn. Because &amp;= always evaluates its right side,
        /// every item is tried even after one returns false. The result is true only if all items
        /// returned true, and a null or empty list gives true. Each protocol is saved on its own,
        /// so protocols stored before a later failure or exception stay stored.
        /// </summary>
        private static async Task<bool> ImportProtocols(ProtonContext protonContext, MdbContext accessContext, List<SelectionItem> selectedItems)
        {
            var result = true;
            foreach (var selectedItem in selectedItems.OrEmptyIfNull())
            {
                result &= await ImportProtocol(protonContext, accessContext, selectedItem);
            }

            return result;
        }

        private static async Task<bool> ImportProtocol(ProtonContext protonContext, MdbContext accessContext, SelectionItem selectedItem, AppSettings appSettings = null)
        {
            // Reads the protocol by the selected id together with its p_users; for an unknown id
            // the method returns false and saves nothing.
            var mdbProt = await accessContext.prot.Where(e => e.id == selectedItem.Id).Include(e => e.p_users).FirstOrDefaultAsync();
            if (mdbProt == null)
            {
                return false;
            }

            var prot = new Business.Domain.prot();
            ObjectHelper.CopyProperties(mdbProt, prot);
            // The copy is inserted as a new protocol, not under the old file's key.
            prot.id = 0;
            // A short in the old file, a double here: CopyProperties leaves it out.
            prot.meas_temp = mdbProt.meas_temp;
            // The customer must be resolved first, because FindObject matches the object under
            // prot.customer_id, which at that point holds the current database's customer id. For
            // example, if old customer 5 maps to current customer 12, the object is then searched
            // among the objects of customer 12.
            prot.customer_id = (await FindCustomer(protonContext, accessContext, prot, mdbProt.customer_id))?.id;
            prot.object_id = (await FindObject(protonContext, accessContext, prot, mdbProt.customer_id, null, mdbProt.object_id))?.id;
            // Type, status and weather are looked up from the ids still copied into prot from the
            // old file: each is mapped to its description in the old file, and that description is
            // found here. Each lookup replaces its own field only after reading it.
            prot.type_id = await FindProtTypeId(protonContext, accessContext, prot);
            // The kind id is kept only when the current database's p_kind holds a row with the
            // same id; it is not mapped through a description.
            prot.kind_id = await FindProtKindId(protonContext, accessContext, prot);
            prot.status_id = await FindProtStatusId(protonContext, accessContext, prot);
            prot.meas_weather_id = await FindProtWeatherId(protonContext, accessContext, prot);
            // The creating and modifying users are remapped by user content, and each becomes null
            // when no equal user exists in the current database.
            prot.user_createdby_id = (await FindUser(protonContext, accessContext, prot, mdbProt.user_createdby_id))?.id;
            prot.user_modifyby_id = (await FindUser(protonContext, accessContext, prot, mdbProt.user_modifyby_id))?.id;
            // Each protocol user is copied with its keys cleared and attached through
            // prot.p_users, so the save links it to the new protocol; its user_id is remapped by
            // user content.
            foreach (var mdbUser in mdbProt.p_users)
            {
                var pUser = new Business.Domain.p_users();
                ObjectHelper.CopyProperties(mdbUser, pUser);
                pUser.id = 0;
                pUser.p_id = null;
                pUser.user_id = (await FindUser(protonContext, accessContext, prot, mdbUser.user_id))?.id;
                prot.p_users.Add(pUser);
            }

            // All structure rows and measured values of this protocol are read once; ImportStruct
            // then filters these lists in memory at each level of the tree.
            var mdbProtStruct = await accessContext.prot_struct.Where(e => e.prot_id == mdbProt.id).ToListAsync();
            var mdbMValues = await accessContext.m_values.Where(e => e.p_id == mdbProt.id).ToListAsync();
            ImportStruct(prot.prot_struct, null, null, mdbProtStruct, mdbMValues);
            // Every node of the tree belongs to the protocol, not only its root.
            foreach (var node in prot.prot_struct.SelectMany(e => e.prot_struct_childs.SelectMany(c => c.Flatten())).ToList())
            {
                prot.prot_struct.Add(node);
            }

            // SaveChangesAsync writes this protocol right away and on its own, outside the
            // transaction that ImportRepositories uses.
            protonContext.prots.Add(prot);
            await protonContext.SaveChangesAsync();
            return true;
        }

        /// <summary>
        /// Temporary ids for new structure nodes, so that a child's parent_node_id can name its
        /// parent before the database assigns real keys. The static field drops by one for each
        /// node and is never reset, so it keeps falling across protocols and calls. For example,
        /// the first root gets -2 and its first child -3.
        /// </summary>
        static int newStructId = -2;

        /// <summary>
        /// Rebuilds the old structure tree depth first. The top call, with a null mdbParent, takes
        /// the first row of type 1000 as the root and adds it to the protocol's collection. Nested
        /// calls take the rows whose parent_node_id is mdbParent's id. Each level is ordered by
        /// sort, and nodes of type 1 to 999 receive copies of their measured values.
        /// </summary>
        private static void ImportStruct(ObservableCollection<Business.Domain.prot_struct> prot_struct, Business.Domain.prot_struct parent, MdbBusiness.prot_struct mdbParent, List<MdbBusiness.prot_struct> mdbProtStruct, List<MdbBusiness.m_values> mdbMValues)
        {
            try
            {
                List<MdbBusiness.prot_struct> mdbStructs;

                if (mdbParent == null)
                {
                    mdbParent = mdbProtStruct.Where(e => e.type == 1000).FirstOrDefault();
                    // Under the root go its direct children plus nodes with no parent (null or 0)
                    // and a type below 1000. For example, a node of type 5 with parent_node_id 0
                    // ends up under the root.
                    mdbStructs = mdbProtStruct.Where(e => e.parent_node_id == mdbParent.id || ((e.parent_node_id == null || e.parent_node_id == 0) && e.type < 1000)).OrderBy(e => e.sort).ToList();
                    if (mdbParent != null)
                    {
                        parent = new Business.Domain.prot_struct();
                        Business.Helpers.ObjectHelper.CopyProperties(mdbParent, parent);
                        // The root takes the next temporary id and no parent or protocol key, and
                        // reaches the protocol through the collection it is added to.
                        parent.id = newStructId--;
                        parent.parent_node_id = null;
                        parent.prot_id = null;
                        prot_struct.Add(parent);
                    }
                }
                else
                {
                    mdbStructs = mdbProtStruct.Where(e => e.parent_node_id == mdbParent?.id).OrderBy(e => e.sort).ToList();
                }

                foreach (var mdbItem in mdbStructs.OrEmptyIfNull())
                {
                    Business.Domain.prot_struct child = new Business.Domain.prot_struct();
                    Business.Helpers.ObjectHelper.CopyProperties(mdbItem, child);
                    child.id = newStructId--;
                    // The child points at its new parent's temporary id, matching in the new tree
                    // the link its old row had.
                    child.parent_node_id = parent.id;
                    child.prot_id = null;
                    // Only nodes with a type from 1 to 999 carry measured values; the root (type
                    // 1000) and every other type get none.
                    if (child.type > 0 && child.type < 1000)
                    {
                        // Takes the values of the child's type that were recorded against the old
                        // parent node, or, directly under the root, values with no linked
                        // structure node, in lp order. For example, a child of type 7 under old
                        // node 40 takes the values with type_id 7 and struct_id 40.
                        foreach (var mdbMValue in mdbMValues.Where(e => e.type_id == child.type && ((e.struct_id == mdbParent.id)
                                                                                                    || (e.prot_struct == null && mdbParent.type == 1000)))
                                                                                                    .OrEmptyIfNull().ToList().OrderBy(e => e.lp))
                        {
                            Business.Domain.m_values mValue = new Business.Domain.m_values();
                            Business.Helpers.ObjectHelper.CopyProperties(mdbMValue, mValue);
                            // The value's keys are cleared; it reaches the database only through
                            // the child's m_values collection.
                            mValue.id = 0;
                            mValue.p_id = null;
                            mValue.struct_id = null;
                            child.m_values.Add(mValue);
                        }
                    }

                    parent.prot_struct_childs.Add(child);
                    // The new child becomes the parent and its old row becomes mdbParent, so the
                    // next level selects the old rows whose parent_node_id is this row's id.
                    // Recursion stops at nodes that have no children.
                    ImportStruct(parent.prot_struct_childs, child, mdbItem, mdbProtStruct, mdbMValues);
                }
            }
            catch (Exception)
            {
                // A tree that can't be built fails the protocol's import, so it is not stored
                // incomplete.
                throw;
            }
        }

        #endregion Import Methods

        #region Find Methods

        /// <summary>
        /// Reads from the old file the description of the p_type with the id that prot still
        /// carries, and returns the first p_type in the current database with that description. A
        /// null type_id is formatted as empty text, which leaves the statement ending in "id=". Any
        /// exception during the lookup yields null instead of stopping the import.
        /// </summary>
        private static async Task<int?> FindProtTypeId(ProtonContext protonContext, MdbContext accessContext, Business.Domain.prot prot)
        {
            int? result = null;
            var sql = String.Empty;
            try
            {
                sql = String.Format("SELECT description FROM p_type WHERE id={0}", prot.type_id);
                // More than one returned row makes SingleOrDefaultAsync throw, and the catch turns
                // that into null.
                var description = await accessContext.Database.SqlQuery<string>(sql).SingleOrDefaultAsync();
                var foundItem = protonContext.p_type.Where(e => e.description == description);
                var i = foundItem != null ? await foundItem.FirstOrDefaultAsync() : null;
                result = i?.id;
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Keeps the copied kind_id only when the current database's p_kind has a row with that id;
        /// otherwise, or on any exception, it returns null.
        /// </summary>
        private static async Task<int?> FindProtKindId(ProtonContext protonContext, MdbContext accessContext, Business.Domain.prot prot)
        {
            int? result = null;
            try
            {
                var foundItem = protonContext.p_kind.Where(e => e.id == prot.kind_id);
                var i = foundItem != null ? await foundItem.FirstOrDefaultAsync() : null;
                result = i?.id;
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Maps the status in the same way as the type: old id to old description, then to the
        /// first current p_status with that description, or null on no match or on any exception.
        /// </summary>
        private static async Task<int?> FindProtStatusId(ProtonContext protonContext, MdbContext accessContext, Business.Domain.prot prot)
        {
            int? result = null;
            var sql = String.Empty;
            try
            {
                sql = String.Format("SELECT description FROM p_status WHERE id={0}", prot.status_id);
                var description = await accessContext.Database.SqlQuery<string>(sql).SingleOrDefaultAsync();
                var foundItem = protonContext.p_status.Where(e => e.description == description);
                var i = foundItem != null ? await foundItem.FirstOrDefaultAsync() : null;
                result = i?.id;
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Maps the weather the same way, through the description in p_weather; any failure yields
        /// null.
        /// </summary>
        private static async Task<int?> FindProtWeatherId(ProtonContext protonContext, MdbContext accessContext, Business.Domain.prot prot)
        {
            int? result = null;
            var sql = String.Empty;
            try
            {
                sql = String.Format("SELECT description FROM p_weather WHERE id={0}", prot.meas_weather_id);
                var description = await accessContext.Database.SqlQuery<string>(sql).SingleOrDefaultAsync();
                var foundItem = protonContext.p_weather.Where(e => e.description == description);
                var i = foundItem != null ? await foundItem.FirstOrDefaultAsync() : null;
                result = i?.id;
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Resolves an old customer, given directly or by its id, to the first customer in the
        /// current database with equal id_txt, firm, street, zip and post. It returns null when
        /// neither input is given, when the id is not in the old file, when nothing matches, or
        /// when any exception occurs. It queries the database, so customers added but not yet saved
        /// are not found.
        /// </summary>
        private static async Task<Business.Domain.customer> FindCustomer(ProtonContext protonContext, MdbContext accessContext, Business.Domain.prot prot, int? customer_id, MdbBusiness.customers customer = null)
        {
            Business.Domain.customer result = null;
            if (customer_id == null && customer == null)
            {
                return null;
            }

            try
            {
                if (customer == null)
                {
                    var foundMdbCustomer = accessContext.customers.Where(e => e.id == customer_id);
                    customer = await foundMdbCustomer.FirstOrDefaultAsync();
                }

                if (customer == null)
                {
                    return null;
                }

                var foundCustomer = protonContext.customers.Where(e => e.id_txt == customer.id_txt && e.firm == customer.firm && e.street == customer.street && e.zip == customer.zip && e.post == customer.post);
                result = await foundCustomer.FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        private static async Task<Business.Domain._object> FindObject(ProtonContext protonContext, MdbContext accessContext, Business.Domain.prot prot, int? customer_id, MdbBusiness.customers customer = null, int? object_id = null, MdbBusiness.objects _object = null)
        {
            Business.Domain._object result = null;
            // && binds tighter than ||, so this returns null when neither form of the customer is
            // given, or when neither form of the object is given.
            if (customer_id == null && customer == null || object_id == null && _object == null)
            {
                return null;
            }

            try
            {
                if (customer == null)
                {
                    var foundMdbCustomer = accessContext.customers.Where(e => e.id == customer_id);
                    customer = await foundMdbCustomer.FirstOrDefaultAsync();
                }

                if (customer == null)
                {
                    return null;
                }

                if (_object == null)
                {
                    // The old object must belong to the resolved old customer as well as carry the
                    // given id.
                    var foundObject = accessContext.objects.Where(e => e.customer_id == customer.id && e.id == object_id);
                    _object = await foundObject.FirstOrDefaultAsync();
                }

                if (_object == null)
                {
                    return null;
                }

                // Beyond the six content fields, the match requires customer_id to equal
                // prot.customer_id, so prot must already carry the current database's customer id.
                var foundProtonObject = protonContext.objects.Where(e => e.id_txt == _object.id_txt && e.description == _object.description && e.address == _object.address && e.voltage == _object.voltage && e.type == _object.type && e.serial_number == _object.serial_number && e.customer_id == prot.customer_id);
                result = await foundProtonObject.FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Resolves an old user, given directly or by its id, to the first user in the current
        /// database with equal first name, both leg names and the not-active flag. It returns null
        /// when neither input is given, when nothing matches, or on any exception.
        /// </summary>
        private static async Task<Business.Domain.user> FindUser(ProtonContext protonContext, MdbContext accessContext, Business.Domain.prot prot, int? user_id, MdbBusiness.users user = null)
        {
            Business.Domain.user result = null;
            if (user_id == null && user == null)
            {
                return null;
            }

            try
            {
                if (user == null)
                {
                    var foundMdbUser = accessContext.users.Where(e => e.id == user_id);
                    user = await foundMdbUser.FirstOrDefaultAsync();
                }

                var foundUser = protonContext.users.Where(e => e.firstname == user.firstname && e.leg_name == user.leg_name && e.leg_name2 == user.leg_name2 && e.notactive == user.notactive);
                result = await foundUser.FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        #endregion Find Methods

        #region Obsolete Import Methods

        /// <summary>
        /// Walks a tree of current-database structure nodes. For each node of type 1 to 999 it
        /// loads that protocol's values of the node's type from the current database and links them
        /// to the node in both directions. Under a type-1000 parent it takes values with no
        /// struct_id; otherwise it takes values whose struct_id is the node's parent_node_id. Nodes
        /// of other types get m_values set to null, and the walk then recurses into the children.
        /// </summary>
        private static void ConvertProtStruct(ProtonContext protonContext, Business.Domain.prot prot, Business.Domain.prot_struct item)
        {
            // A null node returns at once, so the walk ends on null entries.
            if (item == null)
            {
                return;
            }

            if (item?.type > 0 && item.type < 1000)
            {
                List<Business.Domain.m_values> m_values = new List<Business.Domain.m_values>();

                if (item.parent_node_type == 1000)
                {
                    m_values = protonContext.m_values.Cast<Business.Domain.m_values>().Where(m => m.p_id == prot.id && m.struct_id == null && m.type_id == item.type).ToList();
                }
                else
                {
                    m_values = protonContext.m_values.Cast<Business.Domain.m_values>().Where(m => m.p_id == prot.id && m.struct_id == item.parent_node_id && m.type_id == item.type).ToList();
                }

                foreach (var m in m_values)
                {
                    m.prot_struct = item;
                    item.m_values.Add(m);
                }
            }
            else
            {
                item.m_values = null;
            }

            foreach (var child in item?.prot_struct_childs)
            {
                ConvertProtStruct(protonContext, prot, child);
            }
        }

        /// <summary>
        /// Clears id and parent_node_id on a node and, recursively, on all its descendants, so the
        /// whole tree carries no stored keys.
        /// </summary>
        private static void CleanProtStruct(ProtonContext protonContext, Business.Domain.prot prot, Business.Domain.prot_struct item)
        {
            item.id = 0;
            item.parent_node_id = null;

            foreach (var child in item.prot_struct_childs)
            {
                CleanProtStruct(protonContext, prot, child);
            }
        }

        #endregion Obsolete Import Methods
    }
}
