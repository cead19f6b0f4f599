/*
 * Adds to the osw_norms repository bulk update and bulk add of norm collections.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;

namespace SollaVex.Business.Repositories{
    public interface IOswnormRepository : IRepository<osw_norms>{
        void UpdateOswnormRange(IEnumerable<osw_norms> norms);
        void AddOswnormRange(IEnumerable<osw_norms> norms);
    }
}
