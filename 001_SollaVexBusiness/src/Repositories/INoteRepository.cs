/*
 * Adds to the note repository a sorted listing and bulk update and bulk add of notes.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface INoteRepository : IRepository<note> {
        Task<IEnumerable<note>> GetSortedAsync();
        void UpdateNotesRange(IEnumerable<note> notes);
        void AddNotesRange(IEnumerable<note> notes);
    }
}
