/*
 * Copies data from a second database file into the current one through two ProtonContext
 * instances. ImportRepositories adds the dictionary rows and customers, with their objects, that
 * no current row matches. ImportProtocol copies one protocol with its children and points each key
 * it holds at the matching row of the current database. Rows are matched by comparing fields, not
 * ids. Both methods read the import context without tracking, change the loaded objects in memory
 * and write them with one SaveChangesAsync on the current context.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SollaVex.Import
{
    /// <summary>
    /// Import from another database file of this program, opened as a second ProtonContext: the
    /// dictionaries the current database doesn't hold yet, and chosen protocols with their tree.
    /// </summary>
    public class MdfImport
    {
        public MdfImport(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public async Task<bool> ImportRepositories(ProtonContext protonContext, ProtonContext importContext)
        {
            // With lazy loading and proxies off, the loaded rows are plain entity objects whose
            // navigations hold only what Include loaded, so they can be added to protonContext
            // without reaching back into the import file.
            importContext.Configuration.LazyLoadingEnabled = false;
            importContext.Configuration.ProxyCreationEnabled = false;
            await AddMissing(protonContext.meters, importContext.meters, (ex, e) => ex.type == e.type && ex.description == e.description && ex.serial == e.serial);
            await AddMissing(protonContext.users, importContext.users, SameUser);
            await AddMissing(protonContext.decisions, importContext.decisions, (ex, e) => ex.firstline == e.firstline && ex.description == e.description && ex.kind_id == e.kind_id);
            await AddMissing(protonContext.circuts, importContext.circuts, (ex, e) => ex.description == e.description && ex.kind_id == e.kind_id);
            await AddMissing(protonContext.notes, importContext.notes, (ex, e) => ex.description == e.description && ex.kind_id == e.kind_id && ex.firstline == e.firstline);
            // The Include makes a missing protection arrive with its protections_ia rows; a
            // protection that matches an existing one brings none of them.
            await AddMissing(protonContext.protections, importContext.protections.Include(e => e.protections_ia), (ex, e) => ex.description == e.description && ex.type == e.type);
            await AddMissing(protonContext.p_status, importContext.p_status, (ex, e) => ex.description == e.description);
            await AddMissing(protonContext.p_type, importContext.p_type, (ex, e) => ex.description == e.description);
            await AddMissing(protonContext.osw_norms, importContext.osw_norms.Include(e => e.osw_groups.Select(g => g.osw_values)), (ex, e) => ex.reference == e.reference && ex.description == e.description && ex.licdate == e.licdate);
            // Customers are merged one level deeper than AddMissing: a matching customer keeps its
            // row and only gains the imported objects it lacks.
            var existing = await protonContext.customers.Include(e => e.objects).ToListAsync();
            foreach (var customer in await importContext.customers.Include(e => e.objects).AsNoTracking().ToListAsync())
            {
                var found = existing.FirstOrDefault(ex => SameCustomer(ex, customer));
                if (found == null)
                {
                    protonContext.customers.Add(customer);
                    continue;
                }

                // ToList takes the missing objects first, because the Where reads found.objects,
                // which the loop then grows; adding while that query is enumerated would throw.
                foreach (var _object in customer.objects.Where(o => !found.objects.Any(ex => SameObject(ex, o))).ToList())
                {
                    // Clearing the reference to the imported customer leaves found.objects as the
                    // only link, so the object is attached to the matched customer.
                    _object.customer = null;
                    found.objects.Add(_object);
                }
            }

            await protonContext.SaveChangesAsync();
            return true;
        }

        public async Task<bool> ImportProtocol(ProtonContext protonContext, ProtonContext importContext, SelectionItem selectedItem, CancellationToken token)
        {
            importContext.Configuration.LazyLoadingEnabled = false;
            importContext.Configuration.ProxyCreationEnabled = false;
            var prot = await importContext.prots.AsNoTracking()
                .Include(e => e.p_meters)
                .Include(e => e.p_users)
                .Include(e => e.p_nextdates)
                .Include(e => e.documents)
                .Include(e => e.prot_struct.Select(s => s.m_values))
                .Where(e => e.id == selectedItem.Id).FirstOrDefaultAsync(token);
            // An id that is not in the import file ends the import with false and writes nothing.
            if (prot == null)
            {
                return false;
            }

            // The dictionaries are those of the current database, found as ImportRepositories matches them.
            var customer = await importContext.customers.AsNoTracking().FirstOrDefaultAsync(e => e.id == prot.customer_id, token);
            var customers = await protonContext.customers.Include(e => e.objects).ToListAsync(token);
            var foundCustomer = customer == null ? null : customers.FirstOrDefault(ex => SameCustomer(ex, customer));
            var _object = await importContext.objects.AsNoTracking().FirstOrDefaultAsync(e => e.id == prot.object_id, token);
            prot.customer_id = foundCustomer?.id;
            // The object is searched only among the matched customer's objects, so when the
            // customer has no match the object key becomes null too, even if an equal object
            // exists under another customer.
            prot.object_id = _object == null ? null : foundCustomer?.objects.FirstOrDefault(ex => SameObject(ex, _object))?.id;
            // FindId gives null both for a null id and for a row with no match. For example,
            // type_id 5 whose row in the import file is described "X" becomes the id of the
            // current row described "X", or null if there is none.
            prot.type_id = await FindId(protonContext.p_type, importContext.p_type, prot.type_id, (ex, e) => ex.description == e.description);
            prot.status_id = await FindId(protonContext.p_status, importContext.p_status, prot.status_id, (ex, e) => ex.description == e.description);
            // p_weather is not among the tables ImportRepositories fills, so the weather carries
            // over only when the current database already holds the same description.
            prot.meas_weather_id = await FindId(protonContext.p_weather, importContext.p_weather, prot.meas_weather_id, (ex, e) => ex.description == e.description);
            // Users match on the name fields and notactive together, so a user who differs only in
            // notactive is not found and the key becomes null.
            prot.user_createdby_id = await FindId(protonContext.users, importContext.users, prot.user_createdby_id, SameUser);
            prot.user_modifyby_id = await FindId(protonContext.users, importContext.users, prot.user_modifyby_id, SameUser);
            foreach (var pUser in prot.p_users)
            {
                pUser.user_id = await FindId(protonContext.users, importContext.users, pUser.user_id, SameUser);
            }

            foreach (var pMeter in prot.p_meters)
            {
                pMeter.meter_id = await FindId(protonContext.meters, importContext.meters, pMeter.meter_id, (ex, e) => ex.type == e.type && ex.description == e.description && ex.serial == e.serial);
            }

            // The tree is joined by its navigations, so the new rows get the new keys.
            foreach (var node in prot.prot_struct)
            {
                // A node whose parent_node_id is null or names no node of this protocol gets no
                // parent and ends up as a root.
                node.prot_struct_parent = prot.prot_struct.FirstOrDefault(e => e.id == node.parent_node_id);
                node.parent_node_id = null;
                node.prot_id = null;
                foreach (var mValue in node.m_values)
                {
                    mValue.struct_id = null;
                    mValue.p_id = null;
                }
            }

            // Zero marks the protocol as a new row, and Add brings the whole loaded graph with it.
            prot.id = 0;
            protonContext.prots.Add(prot);
            await protonContext.SaveChangesAsync(token);
            return true;
        }

        private static bool SameUser(user ex, user e) => ex.firstname == e.firstname && ex.leg_name == e.leg_name && ex.leg_name2 == e.leg_name2 && ex.notactive == e.notactive;

        private static bool SameCustomer(customer ex, customer e) => ex.id_txt == e.id_txt && ex.firm == e.firm && ex.street == e.street && ex.zip == e.zip && ex.post == e.post;

        private static bool SameObject(_object ex, _object e) => ex.id_txt == e.id_txt && ex.description == e.description && ex.address == e.address && ex.voltage == e.voltage && ex.type == e.type && ex.serial_number == e.serial_number;

        /// <summary>
        /// Adds the rows of the other database that match no row of the current one; their keys
        /// are new, their children go in with them.
        /// </summary>
        private static async Task AddMissing<T>(DbSet<T> target, IQueryable<T> source, Func<T, T, bool> same) where T : class
        {
            // existing is read once, before any adding, so the added rows are not compared with
            // each other: two equal source rows that match nothing are both added.
            var existing = await target.ToListAsync();
            foreach (var item in await source.AsNoTracking().ToListAsync())
            {
                if (!existing.Any(ex => same(ex, item)))
                {
                    target.Add(item);
                }
            }
        }

        /// <summary>
        /// The key, in the current database, of the row that matches the other database's row id.
        /// </summary>
        private static async Task<int?> FindId<T>(DbSet<T> target, DbSet<T> source, int? id, Func<T, T, bool> same) where T : class
        {
            var item = id == null ? null : await source.FindAsync(id);
            var found = item == null ? null : (await target.ToListAsync()).FirstOrDefault(ex => same(ex, item));
            // The key is read by reflection from a public property named id, so T must have one;
            // no match gives null.
            return (int?)found?.GetType().GetProperty("id").GetValue(found);
        }
    }
}
