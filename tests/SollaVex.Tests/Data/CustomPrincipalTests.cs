/*
 * Builds a CustomPrincipal from the seeded users and the full acl list, and checks what the seeded
 * rules allow an administrator, a non-administrator, a missing user, and an action value outside
 * the enum.
 */
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Helpers;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using Xunit;

namespace SollaVex.Tests.Data
{
    [Collection(DataDb.Collection)]
    public class CustomPrincipalTests
    {
        [Fact]
        public async Task SeededRules_LetTheAdministratorEverythingAndAWorkerOnlyWhatTheWorkerLevelMay()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                var acls = context.acls.ToList();
                // Single holds because the seed creates exactly one administrator among its two
                // users.
                var admin = new CustomPrincipal(context.users.Single(e => e.isadmin == 1), acls);
                var worker = new CustomPrincipal(context.users.First(e => e.isadmin == 0), acls);

                Assert.True(admin.CanDoIt(AccessActionType.AclEdit));
                Assert.False(worker.CanDoIt(AccessActionType.AclEdit));
                Assert.True(worker.CanDoIt(AccessActionType.ReportEditOwn));
                // A null user gets no rights.
                Assert.False(new CustomPrincipal(null, acls).CanDoIt(AccessActionType.UsersEdit));
                // 99 is not a defined action, and even the administrator is refused it.
                Assert.False(admin.CanDoIt((AccessActionType)99));
            }
        }
    }
}
