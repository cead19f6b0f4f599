using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.Repositories;
using RefactorThis.GraphDiff;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;

namespace SollaVex.Data.Repositories
{
    /// <summary>
    /// Repository for notes.
    /// </summary>
    public class NoteRepository : Repository<note>, INoteRepository
    {
        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public NoteRepository(ProtonContext context) : base(context) { }

        /// <summary>
        /// Unlike the protocol type list this query is tracked, so changes to returned notes are
        /// saved with the context.
        /// </summary>
        public async Task<IEnumerable<note>> GetSortedAsync()
        {
            return await ProtonContext.notes.OrderBy(n => n.sort).ToListAsync();
        }

        /// <summary>
        /// The passed set is the full desired state: stored notes whose id is missing from it are
        /// marked deleted, Modified items are merged and Added items are inserted. Nothing is
        /// written until SaveChanges.
        /// </summary>
        public void UpdateNotesRange(IEnumerable<note> entities)
        {
            // Delete entities removed.
            ProtonContext.notes.ToList().Where(e => entities.All(e_upd => e_upd.id != e.id)).Select(e => ProtonContext.Entry(e).State = EntityState.Deleted)
             .ToArray();

            // Update existing entity.
            entities.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified).ToList().ForEach(e =>
            {
                // The second argument is true only for ids above 0, marking the graph as an
                // existing row.
                ProtonContext.UpdateGraph(e, e.id > 0);
            });

            // Insert new entity.
            List<note> notesAdd = entities.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Added).ToList();
            AddRange(notesAdd);
        }

        /// <summary>
        /// Duplicates are checked against stored first lines only, so two new notes with the same
        /// first line are both added.
        /// </summary>
        public void AddNotesRange(IEnumerable<note> notes)
        {
            // Add only notes with a new first line.
            List<note> filtered = notes.Where(e_upd => ProtonContext.notes.ToList().All(e => e.firstline != e_upd.firstline)).ToList();
            this.AddRange(filtered);
        }
    }
}
