/*
 * Drives the protocol editor view model against the seeded test database in three rounds, each
 * ending in a save. A new protocol gets a table holding one value. A fresh editor reopens it by
 * id, then copies that table and pastes it under the root. Finally the pasted node is deleted. The
 * stored rows are checked after the second and third saves. A region manager stub records where
 * the editor navigates, and a second test calls the notes merge step directly.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Data.Helpers;
using SollaVex.Prots.ViewModels;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Prots
{
    /// <summary>The protocol editor's load, tree edits and save through ProtEditorViewModel on the SQLite stand-in.</summary>
    [Collection(DataDb.Collection)]
    public class ProtEditorTests
    {
        /// <summary>Records where the editor sends its detail views, and the parameters of the last.</summary>
        internal sealed class Navigations : IRegionManager
        {
            /// <summary>
            /// Every navigation source in call order, repeats included; the test compares the first
            /// three distinct ones.
            /// </summary>
            public List<string> Sources { get; } = new List<string>();

            public NavigationParameters Parameters { get; private set; }

            public IRegionCollection Regions => null;

            public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters)
            {
                Sources.Add(source);
                Parameters = navigationParameters;
            }
        }

        [Fact]
        public async Task NewProtocolPastedAndDeletedNodes_AreSavedWithTheirTree()
        {
            var connection = await DataDb.Seeded();
            var appSettings = new AppSettings();
            appSettings.Settings.LastConnections.Add(connection);
            var navigations = new Navigations();
            var editor = new ProtEditorViewModel(navigations, new EventAggregator(), appSettings);

            // LoadAsync(-1) opens a new, unsaved protocol whose tree holds a root of type 1000;
            // saving it gives it an id.
            await editor.LoadAsync(-1);
            var root = editor.ProtTree.Single(e => e.type == 1000);
            editor.SelectedStruct = root;
            // The add menu groups its items; the first item of type 5 adds a table under the
            // selected root and selects it, which the next line relies on.
            editor.AddStructCommand.Execute(editor.AddMenuItems.SelectMany(e => e.Items).First(e => e.Type == 5));
            var table = editor.SelectedStruct;
            table.m_values.Add(new m_values { lp = 1, description = "Gniazdo", value1 = 0.3 });
            Assert.True(await editor.SaveAsync());

            // The saved id lets a second editor load the protocol from the database, so the copy
            // and paste work on stored nodes and not on the first editor's objects.
            int id = editor.SelectedProt.id;
            editor = new ProtEditorViewModel(navigations, new EventAggregator(), appSettings);
            await editor.LoadAsync(id);
            root = editor.ProtTree.Single(e => e.type == 1000);
            // The reloaded root has one child, the saved table; the root is selected again before
            // pasting so the copy is placed from the root.
            editor.SelectedStruct = root.prot_struct_childs.Single();
            editor.CopyStructCommand.Execute();
            editor.SelectedStruct = root;
            editor.PasteStructCommand.Execute();
            Assert.True(await editor.SaveAsync());

            // The first three distinct navigations show the header, document and table views were
            // opened in that order.
            Assert.Equal(new[] { "EditorHeader", "EditorDoc", "EditorUni" }, navigations.Sources.Distinct().Take(3));
            using (var context = connection.CreateProtonContext())
            {
                var saved = context.prots.Include(e => e.prot_struct.Select(s => s.m_values)).Single(e => e.id == id);
                Assert.False(string.IsNullOrEmpty(saved.number_text));
                var savedRoot = saved.prot_struct.Single(e => e.type == 1000);
                // StructHelper nests a pasted table under the section's table of its type.
                var savedTable = saved.prot_struct.Single(e => e.type == 5 && e.parent_node_id == savedRoot.id);
                var copy = saved.prot_struct.Single(e => e.type == 5 && e.parent_node_id == savedTable.id);
                Assert.Equal(0.3, savedTable.m_values.Single().value1);
                Assert.Equal(0.3, copy.m_values.Single().value1);
            }

            // In the editor's tree, too, the pasted table is now the first table's only child, so
            // this selects the copy and deletes it.
            editor.SelectedStruct = root.prot_struct_childs.Single().prot_struct_childs.Single();
            editor.DeleteStructCommand.Execute();
            Assert.True(await editor.SaveAsync());

            using (var context = connection.CreateProtonContext())
            {
                var nodes = context.prot_struct.Where(e => e.prot_id == id).Select(e => e.id).ToList();
                // Only the root and the first table remain, and the copy's value row went with it,
                // leaving one m_values row for the protocol.
                Assert.Equal(2, nodes.Count);
                Assert.Single(context.m_values.Where(e => nodes.Contains(e.struct_id ?? 0)));
            }
        }

        [Fact]
        public void GeneratedMeasurementNotes_AreAppendedToTheNotesTheProtocolHas()
        {
            // A null region manager is enough here, as only the merge step runs.
            var summary = new EditorSummaryViewModel(null, new EventAggregator(), new AppSettings());
            // the notes command shows WPF's message box, which Mono lacks: its merge step is called as the command calls it
            var notes = (string)typeof(EditorSummaryViewModel).GetMethod("MergeTxt2Rtf", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(summary, new object[] { @"{\rtf1\ansi Bez uwag}", "Uwagi do pomiarów:" + Environment.NewLine + " - 1.  Gniazdo, wynik: negatywny " });

            // The merged notes keep the text already in the RTF and add the generated measurement
            // line.
            Assert.Contains("Bez uwag", notes);
            Assert.Contains("Gniazdo, wynik: negatywny", notes);
        }
    }
}
