/*
 * Loads one prot record by id through Entity Framework, with its related rows, and stages its
 * deletion. GetSelectedProtAsync opens and disposes its own context and passes it to GetProtAsync,
 * which runs the query and returns null instead of throwing. DeleteProt only marks the prot and
 * its dependent rows as removed in the given context. Nothing is written until the caller saves
 * that context.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Data.Helpers
{
    public static class DataHelper
    {
        public static async Task<prot> GetSelectedProtAsync(int? id, ProtonConnection protonConnection = null)
        {
            prot result = null;

            if (id == null)
            {
                return result;
            }

            // The context exists only for this call, so the returned graph is detached once the
            // context is disposed. Any failure while loading yields null.
            using (ProtonContext protonContext = ProtonContextHelper.CreateProtonContext(protonConnection))
            {
                try
                {
                    result = await GetProtAsync(id, protonContext);
                }
                catch (Exception)
                {
                    result = null;
                }
            }

            return result;
        }


        public static async Task<prot> GetProtAsync(int? id, ProtonContext protonContext)
        {
            prot result = null;

            if (id == null)
            {
                return result;
            }

            try
            {
                // This also turns off lazy loading on the caller's context, and the setting stays
                // after this method returns. Related data therefore comes only from the Include
                // calls below.
                protonContext.Configuration.LazyLoadingEnabled = false;

                // SingleAsync throws when no row, or more than one row, has this id. The empty
                // catch below then leaves the result null.
                result = await protonContext.prots
                 .Include(e => e.p_type)
                 .Include(e => e.p_status)
                 .Include(e => e.p_kind)
                 .Include(e => e.p_meters)
                 .Include(e => e.customer)
                 .Include(e => e._object)
                 .Include(e => e.p_nextdates)
                 .Include(e => e.p_users)
                 .Include(e => e.documents)
                 .Include(e => e.prot_struct.Select(s => s.m_values))
                 .Where(e => e.id == id).SingleAsync();


                if (result?.object_id > 0)
                {
                    result._object = await protonContext.objects.Where(e => e.id == result.object_id).FirstOrDefaultAsync();
                }


                // The creator's last name is copied onto the prot only when a user with that id
                // exists. Otherwise the field keeps its loaded value.
                if (result?.user_createdby_id > 0)
                {
                    var user_createdby = protonContext.users.Where(e => e.id == result.user_createdby_id).FirstOrDefault();

                    if (user_createdby != null)
                    {
                        result.user_createdby_lastname = user_createdby.lastname;
                    }
                }
            }
            catch (Exception)
            {
            }

            result?.OrderByTemporaryFunction();

            return result;
        }



        public static void DeleteProt(prot p, ProtonContext protonContext)
        {
            if (p == null)
            {
                return;
            }

            // Dependent rows are removed before the prot itself, and m_values go before the
            // structure entries they belong to, so child rows are staged ahead of their parents.
            var p_metersCollection = protonContext.p_meters.Where(e => e.p_id ==  p.id).ToList();
            protonContext.p_meters.RemoveRange(p_metersCollection);

            var p_usersCollection = protonContext.p_users.Where(e => e.p_id == p.id).ToList();
            protonContext.p_users.RemoveRange(p_usersCollection);

            var p_nextdatesCollection = protonContext.p_nextdates.Where(e => e.p_id == p.id).ToList();
            protonContext.p_nextdates.RemoveRange(p_nextdatesCollection);

            var prot_structCollection = protonContext.prot_struct.Where(e => e.prot_id == p.id).ToList();
            foreach (var item in prot_structCollection)
            {
                var m_valueCollection = protonContext.m_values.Where(e => e.struct_id == item.id).ToList();
                protonContext.m_values.RemoveRange(m_valueCollection);
            }

            protonContext.prot_struct.RemoveRange(prot_structCollection);

            // Setting the entry state works even when this prot is not yet attached to this
            // context.
            protonContext.Entry(p).State = EntityState.Deleted;
        }
    }
}
