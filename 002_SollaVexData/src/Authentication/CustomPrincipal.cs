using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;

namespace SollaVex.Data.Authentication
{
    /// <summary>
    /// The user the program runs for and the access rules (acl) of the database: an action is
    /// allowed when its rule lets every level, or a level the user has.
    /// </summary>
    public class CustomPrincipal : IPrincipal
    {
        private readonly user _user;
        private readonly List<acl> _acls;

        public CustomPrincipal(user user, IEnumerable<acl> acls)
        {
            _user = user;
            _acls = acls?.ToList() ?? new List<acl>();
            Identity = new GenericIdentity(user?.lastname ?? string.Empty);
        }

        public IIdentity Identity { get; }

        /// <summary>
        /// The administrator (isadmin 1) has the Admin level; any other user the Worker level.
        /// </summary>
        private AccessLevelType AccessLevel => _user?.isadmin == 1 ? AccessLevelType.Admin : AccessLevelType.Worker;

        public bool IsInRole(string role) => role == AccessLevel.ToString();

        /// <summary>
        /// The rule is the acl whose pos is the action; its access_permissions is the lowest level
        /// (Admin 1 ... Worker 4) allowed, All (0) lets everyone. Without a rule nothing is allowed.
        /// </summary>
        public bool CanDoIt(AccessActionType action)
        {
            var permissions = _acls.FirstOrDefault(e => e.pos == (int)action)?.access_permissions;
            if (permissions == null) return false;
            return permissions == (int)AccessLevelType.All || (int)AccessLevel <= permissions;
        }
    }
}
