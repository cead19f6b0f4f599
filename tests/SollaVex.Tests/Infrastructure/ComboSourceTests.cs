/*
 * Checks the access-level list used as a combo source. By default it starts with All, named with
 * the localized all string, followed by Admin, Manager, Master and Worker; passing false leaves
 * All out.
 */
using SollaVex.Business.Helpers;
using SollaVex.Infrastructure.Helpers;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Res = SollaVex.Language.Resources;

namespace SollaVex.Tests.Infrastructure
{
    public class ComboSourceTests
    {
        /// <summary>
        /// Items are read by reflection, so the tests rely only on their Id and Name properties,
        /// not on their type.
        /// </summary>
        private static object Prop(object item, string name) => item.GetType().GetProperty(name).GetValue(item);

        private static List<object> Ids(IEnumerable<object> items) => items.Select(i => Prop(i, "Id")).ToList();

        [Fact]
        public void AccessLevels_PutAllFirstOnlyWhenAsked()
        {
            var all = AccessLevelsHelper.Get().ToList();

            Assert.Equal(new object[] { AccessLevelType.All, AccessLevelType.Admin, AccessLevelType.Manager, AccessLevelType.Master, AccessLevelType.Worker }, Ids(all));
            Assert.Equal(Res.string_acl_all, Prop(all[0], "Name"));
            Assert.DoesNotContain(AccessLevelType.All, Ids(AccessLevelsHelper.Get(false)));
        }
    }
}
