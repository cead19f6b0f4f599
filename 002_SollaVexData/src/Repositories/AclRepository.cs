/*
 * Writes back acl entities. From the given sequence it keeps only those marked Modified. Each of
 * these goes to GraphDiff's UpdateGraph, and only after all of them are handed over are their
 * flags reset to Clear.
 */
using System.Collections.Generic;
using System.Linq;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.Repositories;
using RefactorThis.GraphDiff;

namespace SollaVex.Data.Repositories {
  public class AclRepository : Repository<acl>, IAclRepository {
    public ProtonContext ProtonContext => _context;

    public AclRepository(ProtonContext context) : base(context) {
    }

    /// <summary>
    /// Only entries flagged Modified are written; a null argument does nothing.
    /// </summary>
    public void UpdateAclsRange(IEnumerable<acl> acls) {
      // The filter is materialized into a list so that both passes work on the same entities and
      // List.ForEach is available.
      var modified = acls
          ?.Where(e_upd => e_upd.DirtyFlag == DirtyFlagType.Modified)
          .ToList();

      modified?.ForEach(e => {
        // The second argument is true only for an entity with a positive id, so an id of 0 passes
        // false.
        ProtonContext.UpdateGraph(e, e.id > 0);
      });

      // If any UpdateGraph call throws, this pass is never reached and every entity in the batch
      // keeps its Modified flag.
      modified?.ForEach(e => {
        e.DirtyFlag = DirtyFlagType.Clear;
      });
    }
  }
}
