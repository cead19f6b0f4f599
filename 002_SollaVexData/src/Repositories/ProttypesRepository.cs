/*
 * Reads protocol types sorted by description, skipping rows with id 0 or below, without the
 * context tracking the results.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;

namespace SollaVex.Data.Repositories
{
    public class ProttypesRepository : Repository<p_type>, IProttypesRepository
    {
        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public ProttypesRepository(ProtonContext context) : base(context)
        { 
        }

        public async Task<IEnumerable<p_type>> GetSortedAsync()
        {
            // Because of AsNoTracking, the context does not watch the returned types, so edits
            // made to them are not saved by SaveChanges.
            return await ProtonContext.p_type.Where(pt => pt.id > 0).OrderBy(pt => pt.description).AsNoTracking().ToListAsync();
        }

        public void UpdateProttypesRange(IEnumerable<p_type> types)
        {
        }

        public void AddProttypesRange(IEnumerable<p_type> types)
        {
        }
    }
}
