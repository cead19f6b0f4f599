/*
 * Adds to the p_type repository a sorted listing and bulk update and bulk add of types.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface IProttypesRepository : IRepository<p_type> {
        Task<IEnumerable<p_type>> GetSortedAsync();
        void UpdateProttypesRange(IEnumerable<p_type> types);
        void AddProttypesRange(IEnumerable<p_type> types);
    }
}
