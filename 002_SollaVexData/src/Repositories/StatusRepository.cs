using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;
using RefactorThis.GraphDiff;

namespace SollaVex.Data.Repositories
{
    /// <summary>
    /// Repository for protocol statuses.
    /// </summary>
    public class StatusRepository : Repository<p_status>, IStatusRepository
    {
        public StatusRepository(ProtonContext context) : base(context) { }

        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public async Task<IEnumerable<p_status>> GetSortedAsync()
        {
            return await ProtonContext.p_status.OrderBy(e => e.pos).ThenBy(e => e.id).AsNoTracking().ToListAsync();
        }

        /// <summary>
        /// Writes every given status: stored ones (positive id) are updated, the others added.
        /// </summary>
        public void UpdateRange(IEnumerable<p_status> statuses)
        {
            foreach (var status in statuses)
            {
                ProtonContext.UpdateGraph(status, status.id > 0);
            }
        }
    }
}
