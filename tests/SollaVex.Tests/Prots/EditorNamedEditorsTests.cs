using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Infrastructure.Async;
using SollaVex.Prots.ViewModels;
using SollaVex.Tests.Data;
using SollaVex.Tests.Dialogs;
using Xunit;

namespace SollaVex.Tests.Prots
{
    /// <summary>The grid's EditCommand opens the dialog the current column names and puts its answer into the row, on the SQLite stand-in.</summary>
    [Collection(DataDb.Collection)]
    public class EditorNamedEditorsTests
    {
        /// <summary>Keeps the parameters the editor opens its measurement grid with.</summary>
        private sealed class Navigations : IRegionManager
        {
            public NavigationParameters Grid { get; private set; }

            public IRegionCollection Regions => null;

            public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters)
            {
                if (source == "EditorUni")
                    Grid = navigationParameters;
            }
        }

        /// <summary>A new protocol in the editor, as the seeded administrator.</summary>
        private static async Task<(ProtEditorViewModel Editor, Navigations Navigations, AppSettings Settings)> NewProtocol(ProtonConnection connection)
        {
            var settings = DialogsDb.Settings(connection);
            // The program's settings carry the runtime ones the table definitions read.
            settings.RuntimeSettings = new RuntimeSettings();
            var navigations = new Navigations();
            var editor = new ProtEditorViewModel(navigations, new EventAggregator(), settings);
            await editor.LoadAsync(-1);
            return (editor, navigations, settings);
        }

        /// <summary>A table of the kind added to the protocol and opened in its grid as the editor opens it, with rows added there.</summary>
        private static EditorUniViewModel Table((ProtEditorViewModel Editor, Navigations Navigations, AppSettings Settings) protocol, ProtKind kind, IDialogService dialogs, int rows)
        {
            protocol.Editor.SelectedStruct = protocol.Editor.ProtTree.Single(e => e.type == (int)ProtKind.StructTypeRoot);
            protocol.Editor.AddStructCommand.Execute(protocol.Editor.AddMenuItems.SelectMany(e => e.Items).First(e => e.Type == (int)kind));
            var grid = new EditorUniViewModel(new EventAggregator(), protocol.Settings, dialogs);
            grid.OnNavigatedTo(new NavigationContext(protocol.Navigations.Grid));
            for (int i = 0; i < rows; i++)
                grid.AddMValueCommand.Execute(null);
            return grid;
        }

        /// <summary>A dialog that loads without awaiting, opened with the caller's parameters; the user's answer once it has loaded.</summary>
        private static IDialogResult Loaded<T>(T dialog, IDialogParameters parameters, Func<T, AsyncCommand> load, Func<T, Task> user) where T : IDialogAware
        {
            return Task.Run(async () =>
            {
                IDialogResult result = null;
                dialog.RequestClose += r => result = r;
                dialog.OnDialogOpened(parameters);
                await DialogsDb.Loaded(load(dialog));
                await user(dialog);
                return result;
            }).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task SwzRow_TheCircuitsAndProtectionsDialogsFillItsCircuitNameInIaAndTa()
        {
            var connection = await DataDb.Seeded();
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var protocol = await NewProtocol(connection);
                var dialogs = new AnsweringDialogService();
                // The circuits dialog's view model doesn't run without WPF (its busy state sets the
                // cursor, its save may ask in a message box): it answers as its save does.
                dialogs.Answers["CircuitsDialog"] = p =>
                {
                    var startup = p.GetValue<circut>("selectedItem");
                    Assert.True(p.GetValue<bool>("addingToProt"));
                    Assert.Equal(("Gniazda", (int?)ProtKind.ProtKindSWZ), (startup.description, startup.kind_id));
                    var picked = new DialogResult(ButtonResult.OK);
                    picked.Parameters.Add("selectedItem", new circut { description = "Gniazda kuchnia", kind_id = startup.kind_id });
                    return picked;
                };
                dialogs.Answers["ProtectionsDialog"] = p => Loaded(new ProtectionsDialogViewModel(protocol.Settings, new AnsweringDialogService(), new EventAggregator()), p, d => d.LoadAsyncCommand, async d =>
                {
                    d.ProtectionType = 0;
                    d.SelectedProtectionOvercurrent = d.ProtectionsOvercurrent.Single(e => e.description == "S301B");
                    d.SelectedCurrent = 16;
                    d.SelectedTime = 0.4;
                    await d.SaveAsyncCommand.ExecuteAsync();
                });
                var grid = Table(protocol, ProtKind.ProtKindSWZ, dialogs, 1);
                grid.MValues.Single().circuit = "Gniazda";

                grid.EditFieldName = "circuit";
                grid.EditCommand.Execute();
                grid.EditFieldName = "string1";
                grid.EditCommand.Execute();

                Assert.Equal(new[] { "CircuitsDialog", "ProtectionsDialog" }, dialogs.Asked);
                var row = grid.MValues.Single();
                Assert.Equal("Gniazda kuchnia", row.circuit);
                Assert.Equal("S301B", row.string1);
                Assert.Equal(16, row.value1);
                // S301B's Ia for 16 A in 0.4 s.
                Assert.Equal(80, row.value2);
                Assert.Equal(0.4, row.value6);
                Assert.Equal(0, row.vinteger2);
            }
        }

        [Fact]
        public async Task OswRow_TheOswDialogsNewGroupGoesBelowTheRow()
        {
            var connection = await DataDb.Seeded();
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var protocol = await NewProtocol(connection);
                var dialogs = new AnsweringDialogService();
                dialogs.Answers["OswDialog"] = p => Loaded(new OswDialogViewModel(protocol.Settings, new EventAggregator(), dialogs), p, d => d.LoadAsyncCommand, d =>
                {
                    Assert.True(d.AddNewMeas);
                    d.AddNewMeasCount = 2;
                    d.SelectedPlace = true;
                    d.SaveCommand.Execute();
                    return Task.CompletedTask;
                });
                var grid = Table(protocol, ProtKind.ProtKindOSW, dialogs, 2);
                var first = grid.MValues[0];
                var last = grid.MValues[1];
                grid.SelectedMValue = first;

                // The type column names OswDialog as its group editor only.
                grid.EditFieldName = "string1";
                grid.EditCommand.Execute();

                Assert.Equal(5, grid.MValues.Count);
                Assert.Same(first, grid.MValues[0]);
                Assert.Same(last, grid.MValues[4]);
                Assert.Equal(new int?[] { 0, 1, 0, 0, 0 }, grid.MValues.Select(e => e.isgroup));
                Assert.Equal(new int?[] { 1, 2, 3, 4, 5 }, grid.MValues.Select(e => e.lp));
                Assert.All(grid.MValues.Skip(1).Take(3), e => Assert.Same(grid.SelectedStruct, e.prot_struct));

                grid.UndoCommand.Execute();
                Assert.Equal(4, grid.MValues.Count);
            }
        }

        [Fact]
        public async Task RcdAndOdgrRows_TheNewDialogsPickTheRcdTypeAndEditANumber_AndTheRcdsCurrentGoesInMilliamperes()
        {
            var connection = await DataDb.Seeded();
            using (DialogsDb.RunAs(connection, "Admin"))
            {
                var protocol = await NewProtocol(connection);
                var dialogs = new AnsweringDialogService();
                dialogs.Answers["RcdSelectTypeDialog"] = p => AnsweringDialogService.Through(new SelectDialogViewModel(), p, d =>
                {
                    d.SelectedItem = d.Items.Single(e => e.Description == nameof(RcdType.A));
                    d.SaveCommand.Execute(null);
                });
                dialogs.Answers["ProtectionsDialog"] = p => Loaded(new ProtectionsDialogViewModel(protocol.Settings, new AnsweringDialogService(), new EventAggregator()), p, d => d.LoadAsyncCommand, async d =>
                {
                    Assert.Equal(1, d.ProtectionType);
                    d.SelectedProtectionRcd = d.ProtectionsRcd.Single(e => e.description == "P304");
                    d.SelectedCurrent = 0.03;
                    await d.SaveAsyncCommand.ExecuteAsync();
                });
                NumberEditDialogViewModel number = null;
                dialogs.Answers["OdgrKrDialog"] = p => AnsweringDialogService.Through(number = new NumberEditDialogViewModel(), p, d =>
                {
                    d.Value = 0.8;
                    d.SaveCommand.Execute();
                });
                dialogs.Answers["OdgrRwDialog"] = p => AnsweringDialogService.Through(new NumberEditDialogViewModel(), p, d =>
                {
                    d.Value = 12;
                    d.CancelCommand.Execute();
                });

                var rcd = Table(protocol, ProtKind.ProtKindRCD, dialogs, 1);
                rcd.EditFieldName = "value8";
                rcd.EditCommand.Execute();
                rcd.EditFieldName = "string1";
                rcd.EditCommand.Execute();
                Assert.Equal((double)RcdType.A, rcd.MValues.Single().value8);
                Assert.Equal("P304", rcd.MValues.Single().string1);
                Assert.Equal(30, rcd.MValues.Single().value1.Value, 6);

                var odgr = Table(protocol, ProtKind.ProtKindODGR, dialogs, 1);
                var rw = odgr.MValues.Single().value4;
                odgr.EditFieldName = "value2";
                odgr.EditCommand.Execute();
                odgr.EditFieldName = "value4";
                odgr.EditCommand.Execute();
                Assert.Equal("kr [-]", number.Header);
                Assert.Equal(0.8, odgr.MValues.Single().value2);
                Assert.Equal(rw, odgr.MValues.Single().value4);
            }
        }
    }
}
