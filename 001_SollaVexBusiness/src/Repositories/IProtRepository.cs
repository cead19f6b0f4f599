/*
 * Adds batch writes by prot id: deleted, printed and status values, and alarm clearing; it also
 * returns one user's prot ids. Only the status write is awaited, returning an int.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface IProtRepository : IRepository<prot> {
        /// <summary>
        /// The default 2 equals ProtDeletedType.Deleted.
        /// </summary>
        void SetDeletedRangeAsync(List<int> ids, int value = 2);
        void SetPrintedRangeAsync(List<int> ids, short? value = 1);
        Task<int> SetStatusRangeAsync(List<int> ids, int value);
        void ClearAlarmRangeAsync(List<int> protIds ,List<int> alarmIds);
        List<int> GetUserProts(int userId);
    }
}
