/*
 * Lists ProtlistItem rows for one deletion state, Normal by default, with a number format
 * defaulting to "#/yyyy", and counts alarms over a given day window.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface IProtlistRepository : IRepository<ProtlistItem> {
        Task<IEnumerable<ProtlistItem>> GetProtlistAsync(ProtDeletedType protDeletedType = ProtDeletedType.Normal, string numberFormat = "#/yyyy");
        Task<int> GetAlarmCount(int days);
    }
}
