using SollaVex.Business.Helpers;
using SollaVex.Infrastructure.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Res = SollaVex.Language.Resources;

namespace SollaVex.Tests.Infrastructure
{
    public class ComboSourceTests
    {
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

        [Fact]
        public void PrintFormats_GiveEachFormatWithItsPicture()
        {
            var items = PrintFormatHelper.Get().ToList();

            Assert.Equal(new object[] { PrintFormatType.PrintFormatClassic, PrintFormatType.PrintFormatExtended, PrintFormatType.PrintFormatResultOnly }, Ids(items));
            Assert.Equal(Res.string_prots_printformat_classic, Prop(items[0], "Name"));
            Assert.All(items, i => Assert.StartsWith("pack://application:,,,/SollaVex;component/Resources/printformat_", (string)Prop(i, "Image")));
        }

        [Fact]
        public void EarthKr_GivesTheSixteenCoefficients()
        {
            var items = EarthKrHelper.Get().ToList();

            Assert.Equal(16, items.Count);
            Assert.Equal(1.4, Prop(items[0], "Id"));
            Assert.Equal("Uziom poziomy, Grunt suchy", Prop(items[0], "Name"));
            Assert.Single(items, i => (double)Prop(i, "Id") == 1.0);
        }

        [Fact]
        public void DateFormats_IdIsAFormatTheNameShows()
        {
            var item = Assert.Single(AvaiableDateFormats.Get());
            var format = (string)Prop(item, "Id");

            Assert.StartsWith($"({format})", (string)Prop(item, "Name"));
            Assert.Equal("03 2021", new DateTime(2021, 3, 1).ToString(format.Replace("MMMM", "MM"), System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
