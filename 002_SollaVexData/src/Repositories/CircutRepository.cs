using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;
using SollaVex.Business.Helpers;
using RefactorThis.GraphDiff;

namespace SollaVex.Data.Repositories
{
    public class CircutRepository : Repository<circut>, ICircutRepository
    {
        public ProtonContext ProtonContext
        {
            get { return _context; }
        }
        public CircutRepository(ProtonContext context) :
            base(context)
        {
        }

		/// <summary>
		/// Detaches tracked circuits that are not in the incoming set, then stages updates for
		/// Modified items and inserts for Added items, and finally resets every flag to Clear.
		/// Items already flagged Clear are not staged.
		/// </summary>
		public void UpdateCircutsRange(IEnumerable<circut> circuts, bool autoFilter, int? kind)
		{
			List<circut> enumerable;
			// With autoFilter on, only circuits whose kind_id equals kind are detached, and a null
			// kind matches only a null kind_id. All other circuits stay tracked.
			if (autoFilter)
			{
				enumerable = ProtonContext.circuts
				.ToList()
				.Where
				(
					d => circuts.All
						 (
						   d_upd =>
						   d.kind_id == kind &&
						   d_upd.id != d.id
						 ))
				.ToList();
			}
			else
			{
				enumerable = ProtonContext.circuts
				.ToList()
				.Where
				(
					d => circuts.All
						 (
						   d_upd =>
						   d_upd.id != d.id
						 ))
				.ToList();
			}

			// ToArray forces the lazy Select to run. Without it, no entity would be detached.
			enumerable
				.Select(d => ProtonContext.Entry(d).State = EntityState.Detached)
				.ToArray();

			circuts
				.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified)
				.ToList()
				.ForEach(e => ProtonContext.UpdateGraph(e, map => map.AssociatedEntity(x => x.kind)));

			circuts
				.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added)
				.ToList()
				.ForEach(e => ProtonContext.circuts.Add(e));

			// This runs after staging because resetting flags first would leave the filters above
			// with nothing to match.
			foreach (var b in circuts.OrEmptyIfNull())
			{
				b.DirtyFlag = DirtyFlagType.Clear;
			}
		}

		public async Task<IEnumerable<circut>> GetAllAsync(bool autoFilter, int? kind)
        {
            // Each circuit comes with its kind: saving an edited one maps the kind, read after this
            // context is disposed.
            if (autoFilter == true)
            {
                // kind_id 1 is always included along with the requested kind.
                return await ProtonContext.circuts
                .Where(c => c.kind_id == kind || c.kind_id == 1)
                .OrderBy(m => m.kind_id)
                .ThenBy(m => m.description)
                .Include(m => m.kind)
                .AsNoTracking()
                .ToListAsync();
            }
            else
            {
                return await ProtonContext.circuts
                .OrderBy(m => m.kind_id)
                .ThenBy(m => m.description)
                .Include(m => m.kind)
                .AsNoTracking()
                .ToListAsync();
            }
        }
    }
}
