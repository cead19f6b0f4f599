/*
 * Reads and edits circuit groups through the shared context: the read loads every group with its
 * circuits, while add-or-update and remove only stage changes for a later save. Removing a group
 * removes each of its circuits first.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;

namespace SollaVex.Data.Repositories
{
    public class CircuitGroupRepository : Repository<circuts_groups>, ICircuitGroupRepository
    {
        public CircuitGroupRepository(DbContext context) :
            base(context)
        {
        }

        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public async Task<IEnumerable<circuts_groups>> GetCircuitsGroupsAsync()
        {
            // Results are not tracked, so edits to them are not saved unless attached again.
            return await ProtonContext.circuts_groups
                .Include(e => e.circuts)
                .AsNoTracking()
                .ToListAsync();
        }

        public void AddOrUpdateCircuitsGroups(circuts_groups group)
        {
            AddOrUpdate(group);
        }

        public void RemoveCircuitsGroupsAsync(circuts_groups group) 
        {
            // Loops over a copy, so removing circuits cannot change the collection being iterated.
            foreach (circut c in group.circuts.ToList())
            {
                ProtonContext.circuts.Remove(c);
            }

            ProtonContext.circuts_groups.Remove(group);
        }

    }
}
