/*
 * Adds to the protection repository bulk update and bulk add of protection collections.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;

namespace SollaVex.Business.Repositories{
    public interface IProtectionRepository : IRepository<protection>{
        void UpdateProtectionsRange(IEnumerable<protection> protections);
        void AddProtectionsRange(IEnumerable<protection> protections);
    }
}
