/*
 * Stores osw_norms rows. The update path hands each norm to the base AddOrUpdate. The add path
 * keeps only norms whose reference matches no norm already stored, then adds them together with
 * AddRange.
 */
using System.Collections.Generic;
using System.Linq;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.Repositories;
using RefactorThis.GraphDiff;


#pragma warning disable CS0252

namespace SollaVex.Data.Repositories {
  public class OswnormRepository : Repository<osw_norms>, IOswnormRepository {
    public ProtonContext ProtonContext => _context;

    public OswnormRepository(ProtonContext context) : base(context) {
    }

    public void UpdateOswnormRange(IEnumerable<osw_norms> norms) {
      foreach (var norm in norms) {
        AddOrUpdate(norm);
      }
    }

    public void AddOswnormRange(IEnumerable<osw_norms> norms) {
      var adds = norms
          .Where(e_upd => ProtonContext.osw_norms.ToList().All(e => e.reference != e_upd.reference))
          .ToList();
      AddRange(adds);
    }
  }
}
