/*
 * Extends the user repository with Alarm listing and counting over a day window, 30 days by
 * default, an awaited bulk list update, and a usage check by nullable id.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface IUserRepository : IRepository<user> {
        Task<IEnumerable<Alarm>> GetAlarmsAsync(int days = 30);
        Task<int> GetAlarmCountAsync(int days = 30);
        Task UpdateUsersListAsync(List<user> users);
        bool IsUsed(int? id);
    }
}
