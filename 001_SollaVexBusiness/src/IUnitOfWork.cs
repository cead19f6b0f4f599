/*
 * Bundles one repository per data area behind a single object and adds Complete, which returns a
 * Task<int>. Because the interface extends IDisposable, each instance should be disposed once its
 * work is done.
 */
namespace SollaVex.Business;

using SollaVex.Business.Repositories;
using System;
using System.Threading.Tasks;

public interface IUnitOfWork : IDisposable
{
    IAclRepository Acls { get; }

    IProtectionRepository Protections { get; }

    IOswnormRepository Oswnorms { get; }

    INoteRepository Notes { get; }

    ICircutRepository Circuts { get; }

    IProttypesRepository Prottypes { get; }

    IMeterRepository Meters { get; }

    IProtRepository Prots { get; }

    IProtlistRepository Protlist { get; }

    IObjectRepository Objectlist { get; }

    ICircuitGroupRepository CircuitsGroups { get; }

    IUserRepository Users { get; }

    IStatusRepository Statuses { get; }

    ISettingRepository Settings { get; }

    IProtKindRepository ProtKinds { get; }

    /// <summary>
    /// Asynchronous; the meaning of the returned count is left to implementations.
    /// </summary>
    Task<int> Complete();
}
