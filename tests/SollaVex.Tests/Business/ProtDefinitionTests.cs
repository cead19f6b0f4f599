/*
 * Checks how ProtDefinition.Define builds report definitions from a kind number, a second number
 * the tests call the net, and the application settings. Most tests read the generator's columns
 * directly. The override tests first serialize an edited definition with ToXml into
 * RuntimeSettings.ProtDefinitions so that Define finds it. They also check that unreadable saved
 * text leaves the generator's result in place.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using Xunit;

namespace SollaVex.Tests.Business
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel with each other.
    /// </summary>
    [Collection("Business statics")]
    public class ProtDefinitionTests
    {
        /// <summary>
        /// Writes the definition in the XmlSerializer form that Define reads back from the runtime
        /// settings, so a saved override can be made from a generated definition.
        /// </summary>
        private static string ToXml(ProtDefinition definition)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(ProtDefinition)).Serialize(writer, definition);
                return writer.ToString();
            }
        }

        [Fact]
        public void Define_FindsTheGeneratorOfTheKindAndGivesColumnLegends()
        {
            var definition = ProtDefinition.Define((int)ProtKind.ProtKindTNS, 2, 0, new AppSettings());

            Assert.Equal(ProtKind.ProtKindTNS, definition.ProtKind);
            Assert.Equal("lp_txt", definition.Columns.First().FieldName);
            Assert.All(definition.Columns, c => Assert.Equal(ProtKind.ProtKindTNS, c.ProtKind));
            // The legend joins the column's caption and its legend text with a spaced hyphen; an
            // unknown field name gives null rather than throwing.
            Assert.Equal($"{Resources.string_prots_comon_lp} - {Resources.string_prots_comon_lp_legend}", definition.GetColumnLegend("lp_txt"));
            Assert.Null(definition.GetColumnLegend("no_such_field"));
        }

        [Fact]
        public void EveryReportKindButUniAndDocHasOneGenerator()
        {
            var appSettings = new AppSettings();
            foreach (ProtKind kind in Enum.GetValues(typeof(ProtKind)))
            {
                // Kind values from 1000 up, UNI and Doc are left out of the loop; the asserts
                // after it show that 1000 gives null and Doc throws.
                if ((int)kind >= 1000 || kind == ProtKind.ProtKindUNI || kind == ProtKind.ProtKindDoc)
                    continue;
                var definition = ProtDefinition.Define((int)kind, 2, 0, appSettings);
                Assert.Equal(kind, definition.ProtKind);
                Assert.NotEmpty(definition.Columns);
            }
            // Assert.Throws checks the exact type, so Doc must raise a plain Exception, not a
            // subclass of it.
            Assert.Throws<Exception>(() => ProtDefinition.Define((int)ProtKind.ProtKindDoc, 2, 0, appSettings));
            Assert.Null(ProtDefinition.Define(1000, 2, 0, appSettings));
            Assert.Null(ProtDefinition.Define(null, 2, 0, appSettings));
        }

        /// <summary>The tools report prints each visual check's label in the circuit column on the line of its result in the measured column.</summary>
        [Fact]
        public void Tools_CheckLabelsStandInTheOrderOfTheirResults()
        {
            var columns = ProtDefinition.Define((int)ProtKind.ProtKindTOOLS, 2, 0, new AppSettings()).Columns;
            var labels = columns.Single(c => c.FieldName == "circuit").ColumnFormula;

            Assert.Contains("Fields.string2, Fields.string3, Fields.string4", columns.Single(c => c.FieldName == "value1").ColumnFormula);
            // Each of the three check labels must be found in the circuit formula (IndexOf gives
            // -1 otherwise), and their positions must rise, for example 10, 40, 75, in the order
            // string2, string3, string4 have in the measured formula.
            var lines = new[] { "string2", "string3", "string4" }.Select(f => labels.IndexOf(columns.Single(c => c.FieldName == f).LegendText)).ToList();
            Assert.DoesNotContain(-1, lines);
            Assert.Equal(lines.OrderBy(i => i), lines);
        }

        [Fact]
        public void RuntimeOverrideIsUsedForItsKindAndNetOnly()
        {
            var appSettings = new AppSettings();
            var custom = ProtDefinition.Define((int)ProtKind.ProtKindSWZ, 4, 0, appSettings);
            custom.ShowTitle = false;
            custom.Columns.RemoveAt(0);
            // The key "4_4" is read by a Define call for this kind with 4 as the second argument;
            // the call with 2 below must ignore it and still give the generator's definition with
            // its title and removed first column.
            appSettings.RuntimeSettings.ProtDefinitions["4_4"] = ToXml(custom);

            var overridden = ProtDefinition.Define((int)ProtKind.ProtKindSWZ, 4, 0, appSettings);
            var otherNet = ProtDefinition.Define((int)ProtKind.ProtKindSWZ, 2, 0, appSettings);

            Assert.False(overridden.ShowTitle);
            Assert.Equal(custom.Columns.Count, overridden.Columns.Count);
            Assert.True(otherNet.ShowTitle);
            Assert.Equal(custom.Columns.Count + 1, otherNet.Columns.Count);
            // GetProtDefinition with 4 and a null second argument finds nothing, although the
            // "4_4" entry exists.
            Assert.Null(appSettings.RuntimeSettings.GetProtDefinition(4, null));
        }

        [Fact]
        public void UnreadableSavedDefinitionsFallBackToTheGenerator()
        {
            var appSettings = new AppSettings();
            // The saved text under "4_2" is not a readable definition, and neither is the extra
            // argument passed to Define; neither may throw, and the generator's definition (title
            // shown, lp_txt first) comes back.
            appSettings.RuntimeSettings.ProtDefinitions["4_2"] = "<not a definition";

            var definition = ProtDefinition.Define((int)ProtKind.ProtKindSWZ, 2, 0, appSettings, "also broken");

            Assert.True(definition.ShowTitle);
            Assert.Equal("lp_txt", definition.Columns.First().FieldName);
        }
    }
}
