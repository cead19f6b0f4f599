/*
 * Adds to the p_status repository a sorted listing and a bulk update of statuses.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface IStatusRepository : IRepository<p_status> {
        Task<IEnumerable<p_status>> GetSortedAsync();
        void UpdateRange(IEnumerable<p_status> statuses);
    }
}
