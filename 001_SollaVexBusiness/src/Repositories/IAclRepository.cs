/*
 * Extends the generic acl repository with a bulk update of acls.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;

namespace SollaVex.Business.Repositories {
    public interface IAclRepository : IRepository<acl> {
        void UpdateAclsRange(IEnumerable<acl> acls);
    }
}
