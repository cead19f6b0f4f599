/*
 * Adds to the generic circuts_groups repository an awaited listing, and synchronous add-or-update
 * and removal of single groups.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface ICircuitGroupRepository : IRepository<circuts_groups> {
        Task<IEnumerable<circuts_groups>> GetCircuitsGroupsAsync();
        void AddOrUpdateCircuitsGroups(circuts_groups group);
        void RemoveCircuitsGroupsAsync(circuts_groups group);
    }
}
