/*
 * Reads the object table through the shared context, either alone or with each object's customer
 * loaded alongside, and returns the whole table as a list.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data.Entity;


namespace SollaVex.Data.Repositories
{
    public class ObjectRepository : Repository<_object>, IObjectRepository
    {
        public ObjectRepository(ProtonContext context) : base(context) { }

        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public async Task<IEnumerable<_object>> GetObjectlistAsync()
        {
            return await ProtonContext.objects.ToListAsync();
        }

        public async Task<IEnumerable<_object>> GetObjectWithCustomerlistAsync()
        {
            // Include fetches each object's customer in the same query, so reading customer on a
            // returned object needs no further query per object.
            return await ProtonContext.objects.Include(e => e.customer).ToListAsync();
        }
    }
}
