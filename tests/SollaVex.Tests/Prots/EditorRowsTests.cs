using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Infrastructure.Events;
using SollaVex.Language;
using SollaVex.Prots.ViewModels;
using SollaVex.Tests.Data;
using SollaVex.Tests.Dialogs;
using Telerik.Windows.Controls;
using Xunit;

namespace SollaVex.Tests.Prots
{
    /// <summary>The measurement grid's rows through EditorUniViewModel, opened by the editor on the SQLite stand-in (Demo licence).</summary>
    [Collection(DataDb.Collection)]
    public class EditorRowsTests
    {
        private readonly AnsweringDialogService _dialogs = new AnsweringDialogService();
        private readonly List<DesktopAlertParameters> _alerts = new List<DesktopAlertParameters>();
        private ProtonConnection _connection;
        private ProtEditorViewModel _editor;

        /// <summary>A new protocol's table of the kind with the rows given, opened in the grid as the editor opens it.</summary>
        private async Task<EditorUniViewModel> Table(ProtKind kind, params string[] rows)
        {
            _connection = await DataDb.Seeded();
            var appSettings = new AppSettings();
            appSettings.Settings.LastConnections.Add(_connection);
            var events = new EventAggregator();
            events.GetEvent<DesktopAlertEvent>().Subscribe(_alerts.Add);
            var navigations = new ProtEditorTests.Navigations();
            _editor = new ProtEditorViewModel(navigations, events, appSettings);
            await _editor.LoadAsync(-1);
            _editor.SelectedStruct = _editor.ProtTree.Single(e => e.type == (int)ProtKind.StructTypeRoot);
            _editor.AddStructCommand.Execute(_editor.AddMenuItems.SelectMany(e => e.Items).First(e => e.Type == (int)kind));
            var grid = new EditorUniViewModel(events, appSettings, _dialogs);
            grid.OnNavigatedTo(new NavigationContext(navigations.Parameters));
            foreach (var row in rows)
            {
                grid.AddMValueCommand.Execute(null);
                grid.SelectedMValue.description = row;
            }
            return grid;
        }

        [Fact]
        public async Task RowTypedIntoSwzTable_GetsItsVerdictWhenItsEditEndsAndAgainBeforeTheSave()
        {
            var grid = await Table(ProtKind.ProtKindSWZ, "Gniazdo");
            var row = grid.SelectedMValue;
            row.value1 = 16;
            row.value2 = 80;
            row.value3 = 1.5;
            // The grid's RowEditEnded.
            grid.Calculate();

            Assert.Equal(CalculateValue.ResultYes, row.result);
            Assert.NotNull(row.value4);

            row.value3 = 30;
            Assert.True(await _editor.SaveAsync());
            using (var context = _connection.CreateProtonContext())
                Assert.Equal(CalculateValue.ResultNo, context.m_values.Single(e => e.id == row.id).result);
        }

        [Fact]
        public async Task RowDialogs_EditCopies_CancelLeavesTheRowsAndOkPutsTheEditInUndoably()
        {
            var grid = await Table(ProtKind.ProtKindRCD, "Gniazdo 1", "Gniazdo 2");
            var rows = grid.MValues.ToList();
            void Edit(TableDialogViewModel dialog)
            {
                ((m_values)dialog.Items[0]).description = "Oświetlenie";
                dialog.Items.RemoveAt(1);
            }
            _dialogs.Answers["TableDialog"] = p => AnsweringDialogService.Through(new TableDialogViewModel(), p, d => { Edit(d); d.CancelCommand.Execute(); });
            grid.TableCommand.Execute();
            Assert.Equal(rows, grid.MValues);
            Assert.Equal(new[] { "Gniazdo 1", "Gniazdo 2" }, grid.MValues.Select(e => e.description));

            // Closing the tools dialog without Save leaves its row as it was.
            AnsweringDialogService.Through(new ToolsDialogViewModel(), DialogsDb.Parameters(("selectedMValue", rows[0])), d => d.SelectedMValue.description = "Oświetlenie");
            Assert.Equal("Gniazdo 1", rows[0].description);

            _dialogs.Answers["TableDialog"] = p => AnsweringDialogService.Through(new TableDialogViewModel(), p, d => { Edit(d); d.SaveCommand.Execute(); });
            grid.TableCommand.Execute();
            Assert.Equal(new[] { "Oświetlenie" }, grid.MValues.Select(e => e.description));
            Assert.Same(rows[0], grid.MValues.Single());

            grid.UndoCommand.Execute();
            grid.UndoCommand.Execute();
            Assert.Equal(new[] { "Gniazdo 1", "Gniazdo 2" }, grid.MValues.Select(e => e.description));
        }

        [Fact]
        public async Task SixthRowThroughTableDialog_IsRefusedInDemo()
        {
            var grid = await Table(ProtKind.ProtKindRCD, "1", "2", "3", "4", "5");
            _dialogs.Answers["TableDialog"] = p => AnsweringDialogService.Through(new TableDialogViewModel(), p, d =>
            {
                d.Items.Add(new m_values { description = "6" });
                d.SaveCommand.Execute();
            });

            grid.TableCommand.Execute();

            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, grid.MValues.Select(e => e.description));
            Assert.Equal(Resources.string_common_demo_edit_only_5, (string)Assert.Single(_alerts).Content);
        }

        [Fact]
        public async Task RandomValues_FillTheRowsTheDialogNames()
        {
            var grid = await Table(ProtKind.ProtKindKABLE, "L1", "L2");
            Assert.True(await _editor.SaveAsync());
            grid.AddMValueCommand.Execute(null);
            var rows = grid.MValues.ToList();
            void Rand(int fillPlace) => _dialogs.Answers["RandDialog"] = p => AnsweringDialogService.Through(new RandDialogViewModel(), p, d =>
            {
                d.BaseValue = 500;
                d.DevValue = 10;
                d.FillPlace = fillPlace;
                d.SaveCommand.Execute();
            });

            grid.SelectedMValue = rows[0];
            Rand((int)FillPlaceType.SelectedRows);
            grid.RandCommand.Execute(WizardType.Isolation3Phase);
            Assert.Equal(new[] { true, false, false }, rows.Select(e => e.value1 != null));

            Rand((int)FillPlaceType.AddRows);
            grid.RandCommand.Execute(WizardType.Isolation3Phase);
            Assert.Equal(new[] { true, false, true }, rows.Select(e => e.value1 != null));

            Rand((int)FillPlaceType.AllRows);
            grid.RandCommand.Execute(WizardType.Isolation3Phase);
            Assert.All(rows, e => Assert.NotNull(e.value1));
        }
    }
}
