/*
 * Checks the values DefaultValuesHelper puts on a new report and on new rows, which come from the
 * settings, from the report's net_id, or from fixed defaults when there is no report or settings.
 * It also checks that DtoHelper maps a prot_struct tree to DTOs and back with every field kept and
 * with new row objects. It also checks that a null child collection stays null in both directions,
 * while an empty one stays empty.
 */
using System.Collections.ObjectModel;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Language;
using Xunit;

namespace SollaVex.Tests.Business
{
    [Collection("Business statics")]
    public class DefaultValuesAndDtoTests
    {
        [Fact]
        public void NewReportAndNewSwzRowGetTheirDefaults()
        {
            var appSettings = new AppSettings(string.Empty);
            // This default Ta from the settings is what the new row is expected to get in value6.
            appSettings.Settings.MeasSettings.MeasSettingsSwz.SwzDefaultTa = 5;
            var report = new prot();
            // SetDafaultProt gives net_id 2 and picture_view 1; the row then takes Uo 230 from
            // this report.
            DefaultValuesHelper.SetDafaultProt(report, appSettings);
            // The leftover result "stary" must be cleared by the defaults.
            var row = new m_values { type_id = 4, result = "stary" };

            DefaultValuesHelper.SetDefaultMValues(row, appSettings, report);

            Assert.Equal(2, report.net_id);
            Assert.Equal(1, report.picture_view);
            Assert.Equal(230, row.value5);
            Assert.Equal(5, row.value6);
            Assert.Equal(1, row.value10);
            Assert.Null(row.result);
        }

        [Theory]
        [InlineData(4, 0.2, null)]
        [InlineData(5, 0.4, true)]
        public void SwzDefaultsInTtAndItNets(int net, double ta, bool? none)
        {
            var report = new prot { net_id = net, voltage_uo = 230 };
            var row = new m_values { type_id = 4 };
            DefaultValuesHelper.SetDefaultMValues(row, new AppSettings(string.Empty), report);
            Assert.Equal(ta, row.value6);
            Assert.Null(row.value5);
            Assert.Equal(none == true ? Resources.string_common_result_none : null, row.string2);
        }

        [Fact]
        public void RowDefaultsWithoutReportOrSettings()
        {
            var cable = new m_values { type_id = 7 };
            var light = new m_values { type_id = 15 };
            var floor = new m_values { type_id = 21 };
            // No settings and no report are passed, so only the fixed defaults for each type can
            // apply.
            DefaultValuesHelper.SetDefaultMValues(cable, null);
            DefaultValuesHelper.SetDefaultMValues(light, null);
            DefaultValuesHelper.SetDefaultMValues(floor, null);

            // Type 7 takes the third entry of the comma-separated list resource, and type 15
            // leaves result empty.
            Assert.Equal(Resources.string_prots_kable_istype_items.Split(',')[2], cable.string2);
            Assert.Equal(1, cable.value5);
            Assert.Null(light.result);
            Assert.Equal(20, floor.value2);
        }

        [Fact]
        public void DtoRoundTripKeepsTheWholeTree()
        {
            var node = Tree.Make(4, out _);
            var root = node.prot_struct_parent;
            node.m_values.Add(new m_values { id = 9, type_id = 4, value16 = 1.5, string4 = "s4", vinteger2 = 3, struct_id = 2, isgroup = 0 });
            root.printtitle = 1;

            // Mapping starts at the root; the child and its row are reached only through
            // prot_struct_childs.
            var dto = DtoHelper.prot_struct_map_to_dto(root);
            var back = DtoHelper.prot_struct_map_from_dto(dto);

            var child = Assert.Single(back.prot_struct_childs);
            var value = Assert.Single(child.m_values);
            Assert.Equal(1, back.printtitle);
            Assert.Equal(node.description, child.description);
            // parent_node_id survives the round trip, although the mapping back builds new
            // objects.
            Assert.Equal(1, child.parent_node_id);
            Assert.Equal(1.5, value.value16);
            Assert.Equal("s4", value.string4);
            Assert.Equal(3, value.vinteger2);
            Assert.Equal(2, value.struct_id);
            // The row is a new object, not the original passed through.
            Assert.NotSame(node.m_values[0], value);
        }

        [Fact]
        public void DtoKeepsMissingCollectionsMissing()
        {
            // A null child collection must stay null, not become empty, while an empty row
            // collection stays empty.
            var dto = DtoHelper.prot_struct_map_to_dto(new prot_struct { prot_struct_childs = null, m_values = new ObservableCollection<m_values>() });
            Assert.Null(dto.prot_struct_childs);
            Assert.Empty(dto.m_values);
            Assert.Null(DtoHelper.prot_struct_map_from_dto(dto).prot_struct_childs);
        }
    }
}
