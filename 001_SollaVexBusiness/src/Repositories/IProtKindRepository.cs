/*
 * Serves p_kind records and returns norm records for a given list of ProtKind values.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using System.Collections.Generic;

namespace SollaVex.Business.Repositories {

    public interface IProtKindRepository : IRepository<p_kind> {
        List<norm> GetNormList(List<ProtKind> protKinds);
    }
}
