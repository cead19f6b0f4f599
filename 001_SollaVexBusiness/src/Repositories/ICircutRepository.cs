/*
 * Adds to the circut repository a listing and a bulk update, both taking an auto-filter flag and
 * an optional kind.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface ICircutRepository : IRepository<circut> {
        Task<IEnumerable<circut>> GetAllAsync(bool autoFilter, int? kind);
        void UpdateCircutsRange(IEnumerable<circut> circuts, bool autoFilter, int? type);
    }
}
