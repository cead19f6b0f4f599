/*
 * Extends the meter repository with Alarm listing and counting over a day window, 30 days unless
 * given, and an awaited bulk list update.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface IMeterRepository : IRepository<meter> {
        Task<IEnumerable<Alarm>> GetAlarmsAsync(int days = 30);
        Task<int> GetAlarmCountAsync(int days = 30);
        Task UpdateMetersListAsync(List<meter> meters);
    }
}
