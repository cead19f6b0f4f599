/*
 * Adds protection entries to the shared context, skipping any whose description already exists
 * among the stored protections; nothing is written until SaveChanges.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Data.Repositories
{
    public class ProtectionRepository : Repository<protection>, IProtectionRepository
    {
        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public ProtectionRepository(ProtonContext context) : base(context) { }

        public void UpdateProtectionsRange(IEnumerable<protection> protections)
        {
        }

        public void AddProtectionsRange(IEnumerable<protection> protections)
        {
            // The stored table is loaded again for each candidate. Candidates are checked only
            // against stored rows, so two new items with the same description both get added.
            List<protection> filtered = protections.Where(e_upd => ProtonContext.protections.ToList().All(e => e.description != e_upd.description)).ToList();
            AddRange(filtered);
        }
    }
}
