/*
 * Checks how a measurement tree from Tree.Make resolves its conditions and how
 * ConditonsHelper.GetStandardCondition turns a report into condition text. Each test starts from a
 * fresh report (net 2, Uo 230, Ul 50, wk 1, kr 2, test voltage 500) and changes a few values. It
 * then compares the result with lines built from Resources strings, so the expected text follows
 * the current language.
 */
using System;
using System.Linq;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Language;
using Xunit;

namespace SollaVex.Tests.Business
{
    [Collection("Business statics")]
    public class ConditionsTests
    {
        [Fact]
        public void NodeInheritsConditionsFromParentAndReportUnlessItSetsItsOwn()
        {
            var node = Tree.Make(4, out var report);
            var root = node.prot_struct_parent;
            // A value set on the root overrides the report's 230 for the child, while earth_kr is
            // set on the node alone.
            root.voltage_uo = 400;
            node.earth_kr = 5;

            // Neither node sets a net id, so 2 comes from the report.
            Assert.Equal(2, node.GetNetId());
            Assert.Equal(400, node.GetVoltageUo());
            Assert.Equal(50, node.GetVoltageUl());
            Assert.Equal(5, node.GetEarthKr());
            // The child's kr of 5 does not flow upward; the root still reads the report's 2.
            Assert.Equal(2, root.GetEarthKr());
            Assert.True(node.HaveCondition());
            // The path holds only the node's description; the root's "Budynek" is left out.
            Assert.Equal("Rozdzielnia", node.GetFullPath());
            Assert.Equal(new[] { root, node }, root.Flatten().ToArray());

            // Clearing the individual condition drops the node's own kr, so it falls back to the
            // report's 2.
            node.SetIndyvidualCondition(clear: true);
            Assert.False(node.HaveCondition());
            Assert.Equal(2, node.GetEarthKr());
        }

        [Fact]
        public void FlattenIsDepthFirstAndFullPathSkipsTheRoot()
        {
            var node = Tree.Make(4, out _);
            var root = node.prot_struct_parent;
            // This node has no report reference, so the net id of 2 asserted below must reach it
            // through its parents.
            var deep = new prot_struct { id = 3, parent_node_id = 2, prot_struct_parent = node, description = "Obwód 1" };
            var sibling = new prot_struct { id = 4, parent_node_id = 1, prot_struct_parent = root, description = "Piwnica" };
            node.prot_struct_childs.Add(deep);
            root.prot_struct_childs.Add(sibling);

            // Depth-first: the node's child comes before the root's second child.
            Assert.Equal(new[] { root, node, deep, sibling }, root.Flatten().ToArray());
            Assert.Equal("Rozdzielnia / Obwód 1", deep.GetFullPath());
            Assert.Equal(2, deep.GetNetId());
        }

        [Fact]
        public void GetStandardCondition_WritesTheLinesOfTheKindsInTheTree()
        {
            Tree.Make(4, out var report);
            // Kind 4 yields four lines joined by "\n" and no test-voltage line.
            report.net_id = (int)NetKindType.TT;

            var text = ConditonsHelper.GetStandardCondition(report);

            Assert.Equal(string.Join("\n",
                $"{Resources.string_conditions_net_system}: TT",
                $"{Resources.string_conditions_voltage_uo} Uo=230[V]",
                $"{Resources.string_conditions_zs_correction} wk=1",
                $"{Resources.string_conditions_earthing_factor}: kr=2"), text);
        }

        [Fact]
        public void GetStandardCondition_TnsInsulationAddsTestVoltage()
        {
            Tree.Make((int)SollaVex.Business.ProtDefinition.ProtKind.ProtKindTNS, out var report);
            // The TNS kind yields only the test-voltage line, taken from voltage_prob (500).
            Assert.Equal($"{Resources.string_conditions_voltage_prob}: 500[V]", ConditonsHelper.GetStandardCondition(report));
        }

        /// <summary>
        /// An ODBRCD table gives the network and Uo lines, and the earthing factor only in a TT
        /// network, as ConditionIsUsed names them for that kind; no weather line.
        /// </summary>
        [Theory]
        [InlineData(NetKindType.TT, "TT", true)]
        [InlineData(NetKindType.TNS, "TN-S", false)]
        public void GetStandardCondition_OdbrcdWritesTheNetworkAndUoLines(NetKindType net, string netText, bool earthKr)
        {
            Tree.Make((int)SollaVex.Business.ProtDefinition.ProtKind.ProtKindODBRCD, out var report);
            // The kr line is expected only for TT; TN-S ends after the Uo line.
            report.net_id = (int)net;

            var text = ConditonsHelper.GetStandardCondition(report);

            Assert.Equal(string.Join("\n",
                $"{Resources.string_conditions_net_system}: {netText}",
                $"{Resources.string_conditions_voltage_uo} Uo=230[V]")
                + (earthKr ? $"\n{Resources.string_conditions_earthing_factor}: kr=2" : ""), text);
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData("Dodatkowe", false)]
        public void GetStandardCondition_NoConditionTextOnlyWithoutAddedConditions(string added, bool noConditionText)
        {
            Tree.Make((int)SollaVex.Business.ProtDefinition.ProtKind.ProtKindTOOLS, out var report);
            // Null added conditions give the no-condition sentence with its full stop; any added
            // text leaves the standard text empty for this kind.
            report.add_conditions = added;
            Assert.Equal(noConditionText ? $"{Resources.string_conditions_no_condition}." : "", ConditonsHelper.GetStandardCondition(report));
        }

        /// <summary>A second measurement root is left out, as the reports print only the first; with none there is no text.</summary>
        [Fact]
        public void GetStandardCondition_TakesTheFirstMeasurementRoot_AndNoneGivesNoText()
        {
            Tree.Make((int)SollaVex.Business.ProtDefinition.ProtKind.ProtKindTNS, out var report);
            // A second root with a cable child is added after the first; the result below still
            // matches the single-root TNS text.
            var second = new prot_struct { id = 3, type = 1000, prot = report };
            second.prot_struct_childs.Add(new prot_struct { id = 4, type = (int)SollaVex.Business.ProtDefinition.ProtKind.ProtKindKABLE, prot_struct_parent = second, prot = report });
            report.prot_struct.Add(second);

            Assert.Equal($"{Resources.string_conditions_voltage_prob}: 500[V]", ConditonsHelper.GetStandardCondition(report));
            // An empty report and a null report both give an empty string rather than throwing.
            Assert.Equal("", ConditonsHelper.GetStandardCondition(new prot()));
            Assert.Equal("", ConditonsHelper.GetStandardCondition(null));
        }
    }
}
