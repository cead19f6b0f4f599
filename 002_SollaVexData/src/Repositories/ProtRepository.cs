using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;

namespace SollaVex.Data.Repositories
{
    /// <summary>
    /// Repository for protocols; the range methods change the listed protocols in the context and
    /// the unit of work saves them.
    /// </summary>
    public class ProtRepository : Repository<prot>, IProtRepository
    {
        public ProtRepository(ProtonContext context) : base(context) { }

        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public void SetDeletedRangeAsync(List<int> ids, int value = 2)
        {
            ProtonContext.prots.Where(e => ids.Contains(e.id)).ToList().ForEach(e => e.deleted = value);
        }

        public void SetPrintedRangeAsync(List<int> ids, short? value = 1)
        {
            ProtonContext.prots.Where(e => ids.Contains(e.id)).ToList().ForEach(e => e.printed = value);
        }

        /// <summary>
        /// Returns how many of the protocols did not get the status: all of them when no status has
        /// that id.
        /// </summary>
        public async Task<int> SetStatusRangeAsync(List<int> ids, int value)
        {
            if (!await ProtonContext.p_status.AnyAsync(e => e.id == value))
                return ids.Count;

            var prots = await ProtonContext.prots.Where(e => ids.Contains(e.id)).ToListAsync();
            prots.ForEach(e => e.status_id = value);
            return ids.Count - prots.Count;
        }

        /// <summary>
        /// Switches off the alarm of the listed next dates of the listed protocols.
        /// </summary>
        public void ClearAlarmRangeAsync(List<int> protIds, List<int> alarmIds)
        {
            ProtonContext.p_nextdates.Where(e => alarmIds.Contains(e.id) && protIds.Contains(e.p_id ?? 0)).ToList().ForEach(e => e.noalarm = 1);
        }

        public List<int> GetUserProts(int userId)
        {
            return ProtonContext.prots.Where(e => e.user_createdby_id == userId).Select(e => e.id).ToList();
        }
    }
}
