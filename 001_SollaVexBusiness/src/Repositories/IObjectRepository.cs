/*
 * Adds to the _object repository two async list queries, one plain and one named for customers.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface IObjectRepository : IRepository<_object> {
        Task<IEnumerable<_object>> GetObjectlistAsync();
        Task<IEnumerable<_object>> GetObjectWithCustomerlistAsync();
    }
}
