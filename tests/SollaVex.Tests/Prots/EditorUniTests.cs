/*
 * Drives EditorUniViewModel, the measurement grid, against a seeded database opened through
 * ProtEditorViewModel, and checks the rows, verdicts and dialogs it produces. Table builds one
 * editor per test instance on its first call. On every call it adds a new table of the requested
 * kind under the structure root, opens a fresh grid from the navigation parameters the editor
 * leaves behind, and types the given rows in. Dialogs are answered by delegates keyed by dialog
 * name in _dialogs.Answers. Loaded runs dialogs whose load command is not awaited, waiting for the
 * load before the simulated user acts. Desktop alerts raised on the shared EventAggregator collect
 * in _alerts for assertions.
 */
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
using SollaVex.Infrastructure.Events;
using SollaVex.Language;
using SollaVex.Prots.ViewModels;
using SollaVex.Tests.Data;
using SollaVex.Tests.Dialogs;
using Telerik.Windows.Controls;
using Xunit;

namespace SollaVex.Tests.Prots
{
    /// <summary>
    /// The measurement grid through EditorUniViewModel, opened by the editor on the SQLite stand-in (Demo licence):
    /// its rows, verdicts and row dialogs, and the dialogs its columns name.
    /// </summary>
    [Collection(DataDb.Collection)]
    public class EditorUniTests
    {
        /// <summary>
        /// Each step of a test replaces the delegate for the dialog name it expects, and Asked
        /// records the order in which the grid opened dialogs.
        /// </summary>
        private readonly AnsweringDialogService _dialogs = new AnsweringDialogService();
        /// <summary>
        /// Filled by the subscription in the constructor, so a test can assert on the alerts the
        /// grid raised, such as the Demo refusal.
        /// </summary>
        private readonly List<DesktopAlertParameters> _alerts = new List<DesktopAlertParameters>();
        private readonly EventAggregator _events = new EventAggregator();
        /// <summary>
        /// Shared between the editor and every grid: Parameters holds what the editor last
        /// navigated with, which OnNavigatedTo in Table then reads.
        /// </summary>
        private readonly ProtEditorTests.Navigations _navigations = new ProtEditorTests.Navigations();
        /// <summary>
        /// Set on the first Table call only; xUnit builds a new class instance for each test, so
        /// each test gets its own seeded connection and editor.
        /// </summary>
        private ProtonConnection _connection;
        private AppSettings _appSettings;
        private ProtEditorViewModel _editor;

        public EditorUniTests()
        {
            _events.GetEvent<DesktopAlertEvent>().Subscribe(_alerts.Add);
        }

        /// <summary>A table of the kind added to a new protocol (the same one on later calls) with the rows given, opened in the grid as the editor opens it.</summary>
        private async Task<EditorUniViewModel> Table(ProtKind kind, params string[] rows)
        {
            // Later calls reuse the same editor, so several tables accumulate in one protocol, as
            // the RCD and SWZ tests rely on.
            if (_editor == null)
            {
                _connection = await DataDb.Seeded();
                _appSettings = new AppSettings();
                _appSettings.Settings.LastConnections.Add(_connection);
                _editor = new ProtEditorViewModel(_navigations, _events, _appSettings);
                // Loading must finish before ProtTree and AddMenuItems are read below.
                await _editor.LoadAsync(-1);
            }
            _editor.SelectedStruct = _editor.ProtTree.Single(e => e.type == (int)ProtKind.StructTypeRoot);
            // Looks through every submenu for the first entry whose Type equals the requested
            // kind; First throws if the kind is not offered.
            _editor.AddStructCommand.Execute(_editor.AddMenuItems.SelectMany(e => e.Items).First(e => e.Type == (int)kind));
            var grid = new EditorUniViewModel(_events, _appSettings, _dialogs);
            // The grid is opened with the parameters recorded for the table just added.
            grid.OnNavigatedTo(new NavigationContext(_navigations.Parameters));
            foreach (var row in rows)
            {
                // Naming through SelectedMValue relies on AddMValueCommand selecting the row it
                // adds.
                grid.AddMValueCommand.Execute(null);
                grid.SelectedMValue.description = row;
            }
            return grid;
        }

        /// <summary>A dialog that loads without awaiting, opened with the caller's parameters; the user's answer once it has loaded.</summary>
        private static IDialogResult Loaded<T>(T dialog, IDialogParameters parameters, Func<T, AsyncCommand> load, Func<T, Task> user) where T : IDialogAware
        {
            // Runs on a pool thread and is blocked on, so the dialog service gets a synchronous
            // IDialogResult while the load and the user steps are still awaited in order.
            return Task.Run(() => AnsweringDialogService.Through(dialog, parameters, d =>
            {
                // Waits for the dialog's own load command to complete, so the user step sees its
                // loaded lists.
                DialogsDb.Loaded(load(d)).GetAwaiter().GetResult();
                user(d).GetAwaiter().GetResult();
            })).GetAwaiter().GetResult();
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

            // Calculate judged the row from value1 to value3 and filled value4.
            Assert.Equal(CalculateValue.ResultYes, row.result);
            Assert.NotNull(row.value4);

            // Changed without calling Calculate, so the stored ResultNo shows that SaveAsync
            // recomputes the verdict before writing.
            row.value3 = 30;
            Assert.True(await _editor.SaveAsync());
            // A fresh context reads the row back from the database rather than the tracked
            // instance.
            using (var context = _connection.CreateProtonContext())
                Assert.Equal(CalculateValue.ResultNo, context.m_values.Single(e => e.id == row.id).result);
        }

        [Fact]
        public async Task RowDialogs_EditCopies_CancelLeavesTheRowsAndOkPutsTheEditInUndoably()
        {
            var grid = await Table(ProtKind.ProtKindRCD, "Gniazdo 1", "Gniazdo 2");
            var rows = grid.MValues.ToList();
            // Renames the first item and removes the second, touching only the dialog's items.
            void Edit(TableDialogViewModel dialog)
            {
                ((m_values)dialog.Items[0]).description = "Oświetlenie";
                dialog.Items.RemoveAt(1);
            }
            _dialogs.Answers["TableDialog"] = p => AnsweringDialogService.Through(new TableDialogViewModel(), p, d => { Edit(d); d.CancelCommand.Execute(); });
            grid.TableCommand.Execute();
            // After Cancel the grid still holds both original rows under their old names.
            Assert.Equal(rows, grid.MValues);
            Assert.Equal(new[] { "Gniazdo 1", "Gniazdo 2" }, grid.MValues.Select(e => e.description));

            // Closing the tools dialog without Save leaves its row as it was.
            AnsweringDialogService.Through(new ToolsDialogViewModel(), DialogsDb.Parameters(("selectedMValue", rows[0])), d => d.SelectedMValue.description = "Oświetlenie");
            Assert.Equal("Gniazdo 1", rows[0].description);

            // Same edit, this time confirmed with Save.
            _dialogs.Answers["TableDialog"] = p => AnsweringDialogService.Through(new TableDialogViewModel(), p, d => { Edit(d); d.SaveCommand.Execute(); });
            grid.TableCommand.Execute();
            Assert.Equal(new[] { "Oświetlenie" }, grid.MValues.Select(e => e.description));
            // The surviving row is the original instance with the rename applied, not an item from
            // the dialog.
            Assert.Same(rows[0], grid.MValues.Single());

            // Two Undo steps, one for the removal and one for the rename, restore both rows and
            // both names.
            grid.UndoCommand.Execute();
            grid.UndoCommand.Execute();
            Assert.Equal(new[] { "Gniazdo 1", "Gniazdo 2" }, grid.MValues.Select(e => e.description));

            // The rows the dialog left as they were log no undo, so one Undo brings the edited row back.
            _dialogs.Answers["TableDialog"] = p => AnsweringDialogService.Through(new TableDialogViewModel(), p, d => { ((m_values)d.Items[0]).description = "Oświetlenie"; d.SaveCommand.Execute(); });
            grid.TableCommand.Execute();
            grid.UndoCommand.Execute();
            Assert.Equal(new[] { "Gniazdo 1", "Gniazdo 2" }, grid.MValues.Select(e => e.description));
        }

        [Fact]
        public async Task SixthRowThroughTableDialog_IsRefusedInDemo()
        {
            // Five rows is the most the Demo licence allows.
            var grid = await Table(ProtKind.ProtKindRCD, "1", "2", "3", "4", "5");
            _dialogs.Answers["TableDialog"] = p => AnsweringDialogService.Through(new TableDialogViewModel(), p, d =>
            {
                d.Items.Add(new m_values { description = "6" });
                d.SaveCommand.Execute();
            });

            grid.TableCommand.Execute();

            // The save adding a sixth row is refused whole, so the five rows are unchanged and
            // exactly one alert carries the Demo message.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, grid.MValues.Select(e => e.description));
            Assert.Equal(Resources.string_common_demo_edit_only_5, (string)Assert.Single(_alerts).Content);
        }

        [Fact]
        public async Task RandomValues_FillTheRowsTheDialogNames()
        {
            var grid = await Table(ProtKind.ProtKindKABLE, "L1", "L2");
            // Saving before the third row is added makes that row the only one added since the
            // save, which is the row AddRows fills below.
            Assert.True(await _editor.SaveAsync());
            grid.AddMValueCommand.Execute(null);
            var rows = grid.MValues.ToList();
            // Answers the random-values dialog with base 500, deviation 10 and the given fill
            // place, then saves.
            void Rand(int fillPlace) => _dialogs.Answers["RandDialog"] = p => AnsweringDialogService.Through(new RandDialogViewModel(), p, d =>
            {
                d.BaseValue = 500;
                d.DevValue = 10;
                d.FillPlace = fillPlace;
                d.SaveCommand.Execute();
            });

            // Makes the first row the only selected one, so SelectedRows fills rows[0] alone.
            grid.SelectedMValue = rows[0];
            Rand((int)FillPlaceType.SelectedRows);
            grid.RandCommand.Execute(WizardType.Isolation3Phase);
            Assert.Equal(new[] { true, false, false }, rows.Select(e => e.value1 != null));

            Rand((int)FillPlaceType.AddRows);
            grid.RandCommand.Execute(WizardType.Isolation3Phase);
            // AddRows fills only the row added after the save, so the second row stays empty until
            // AllRows.
            Assert.Equal(new[] { true, false, true }, rows.Select(e => e.value1 != null));

            Rand((int)FillPlaceType.AllRows);
            grid.RandCommand.Execute(WizardType.Isolation3Phase);
            Assert.All(rows, e => Assert.NotNull(e.value1));
        }

        /// <summary>The standard inspection checklist, whose rows the grid's wizard appends, asks each of its seven items once.</summary>
        [Fact]
        public void StandardInspectionChecklist_AsksEachOfItsSevenItemsOnce()
        {
            var items = SollaVex.Prots.Helpers.WizardHelper.GetValues(WizardType.INSPStandard).Select(e => e.circuit).ToList();

            Assert.Equal(7, items.Distinct().Count());
            // The list ends with the seventh checklist resource string.
            Assert.Equal(Resources.string_wizard_inspstandard_7, items.Last());
        }

        [Fact]
        public async Task SwzRow_TheCircuitsAndProtectionsDialogsFillItsCircuitNameInIaAndTa()
        {
            var grid = await Table(ProtKind.ProtKindSWZ, "Gniazdo");
            // Runs as Admin for the dialogs' database access, restored when the using block ends.
            using (DialogsDb.RunAs(_connection, "Admin"))
            {
                // The circuits dialog's view model doesn't run without WPF (its busy state sets the
                // cursor, its save may ask in a message box): it answers as its save does.
                _dialogs.Answers["CircuitsDialog"] = p =>
                {
                    // The grid passes a circuit built from the row's circuit text and the table's
                    // kind, flagged as being added to a protocol.
                    var startup = p.GetValue<circut>("selectedItem");
                    Assert.True(p.GetValue<bool>("addingToProt"));
                    Assert.Equal(("Gniazda", (int?)ProtKind.ProtKindSWZ), (startup.description, startup.kind_id));
                    var picked = new DialogResult(ButtonResult.OK);
                    picked.Parameters.Add("selectedItem", new circut { description = "Gniazda kuchnia", kind_id = startup.kind_id });
                    return picked;
                };
                // The protections dialog gets its own dialog service and aggregator, so anything
                // it raises stays out of _alerts and _dialogs.Asked.
                _dialogs.Answers["ProtectionsDialog"] = p => Loaded(new ProtectionsDialogViewModel(_appSettings, new AnsweringDialogService(), new EventAggregator()), p, d => d.LoadAsyncCommand, async d =>
                {
                    d.ProtectionType = 0;
                    d.SelectedProtectionOvercurrent = d.ProtectionsOvercurrent.Single(e => e.description == "S301B");
                    d.SelectedCurrent = 16;
                    d.SelectedTime = 0.4;
                    await d.SaveAsyncCommand.ExecuteAsync();
                });
                // Typed before the edit so that the circuits dialog starts from this name.
                grid.MValues.Single().circuit = "Gniazda";

                // EditFieldName chooses which column's dialog EditCommand opens: circuit opens the
                // circuits dialog and string1 opens the protections dialog.
                grid.EditFieldName = "circuit";
                grid.EditCommand.Execute();
                grid.EditFieldName = "string1";
                grid.EditCommand.Execute();

                // Each column opened exactly one dialog, in the order edited.
                Assert.Equal(new[] { "CircuitsDialog", "ProtectionsDialog" }, _dialogs.Asked);
                var row = grid.MValues.Single();
                Assert.Equal("Gniazda kuchnia", row.circuit);
                Assert.Equal("S301B", row.string1);
                Assert.Equal(16, row.value1);
                // S301B's Ia for 16 A in 0.4 s.
                Assert.Equal(80, row.value2);
                // The selected time goes into value6.
                Assert.Equal(0.4, row.value6);
                Assert.Equal(0, row.vinteger2);
            }
        }

        [Fact]
        public async Task RcdTableRow_ItsMeasuredCurrentIsNotTheIaThatALaterRcdPickGivesAnSwzRow()
        {
            var rcd = await Table(ProtKind.ProtKindRCD, "Gniazdo");
            var swz = await Table(ProtKind.ProtKindSWZ, "1", "2");
            using (DialogsDb.RunAs(_connection, "Admin"))
            {
                _dialogs.Answers["ProtectionsDialog"] = p => Loaded(new ProtectionsDialogViewModel(_appSettings, new AnsweringDialogService(), new EventAggregator()), p, d => d.LoadAsyncCommand, async d =>
                {
                    d.SelectedProtectionRcd = d.ProtectionsRcd.Single(e => e.description == "P304");
                    d.SelectedCurrent = 0.03;
                    await d.SaveAsyncCommand.ExecuteAsync();
                });
                // The RCD table's value2 is the measured IΔ in mA; an SWZ row's value2 is its Ia.
                rcd.MValues.Single().value2 = 100;
                swz.MValues[0].value2 = 0.5;
                // Picks in turn for the RCD row, SWZ row 0, the RCD row again and SWZ row 1, so an
                // RCD pick falls between the two SWZ picks.
                foreach (var (grid, row) in new[] { (rcd, 0), (swz, 0), (rcd, 0), (swz, 1) })
                {
                    grid.SelectedMValue = grid.MValues[row];
                    grid.EditFieldName = "string1";
                    grid.EditCommand.Execute();
                }

                // Row 1 was never typed into, so its 0.5 comes from the pick alone, not from the
                // RCD row's 100 picked just before.
                Assert.Equal(new double?[] { 0.5, 0.5 }, swz.MValues.Select(e => e.value2));
                Assert.Equal(100, rcd.MValues.Single().value2);
            }
        }

        [Fact]
        public async Task OswRow_TheOswDialogsNewGroupGoesBelowTheRow()
        {
            var grid = await Table(ProtKind.ProtKindOSW, "1", "2");
            using (DialogsDb.RunAs(_connection, "Admin"))
            {
                _dialogs.Answers["OswDialog"] = p => Loaded(new OswDialogViewModel(_appSettings, new EventAggregator(), _dialogs), p, d => d.LoadAsyncCommand, d =>
                {
                    Assert.True(d.AddNewMeas);
                    d.AddNewMeasCount = 2;
                    // With SelectedPlace set, the new rows go right after the selected row, as the
                    // Same checks on first and last show.
                    d.SelectedPlace = true;
                    d.SaveCommand.Execute();
                    return Task.CompletedTask;
                });
                var first = grid.MValues[0];
                var last = grid.MValues[1];
                grid.SelectedMValue = first;

                // The type column names OswDialog as its group editor only.
                grid.EditFieldName = "string1";
                grid.EditCommand.Execute();

                // The dialog asked for two measurements and added three rows: a group row followed
                // by two measurement rows, which moves the old second row to the end.
                Assert.Equal(5, grid.MValues.Count);
                Assert.Same(first, grid.MValues[0]);
                Assert.Same(last, grid.MValues[4]);
                Assert.Equal(new int?[] { 0, 1, 0, 0, 0 }, grid.MValues.Select(e => e.isgroup));
                // Positions are renumbered across the whole table after the insert.
                Assert.Equal(new int?[] { 1, 2, 3, 4, 5 }, grid.MValues.Select(e => e.lp));
                Assert.All(grid.MValues.Skip(1).Take(3), e => Assert.Same(grid.SelectedStruct, e.prot_struct));

                grid.UndoCommand.Execute();
                Assert.Equal(4, grid.MValues.Count);
            }
        }

        [Fact]
        public async Task RcdAndOdgrRows_TheNewDialogsPickTheRcdTypeAndEditANumber_AndTheRcdsCurrentGoesInMilliamperes()
        {
            var rcd = await Table(ProtKind.ProtKindRCD, "Gniazdo");
            var odgr = await Table(ProtKind.ProtKindODGR, "Piorunochron");
            using (DialogsDb.RunAs(_connection, "Admin"))
            {
                // Answers the RCD type dialog by picking the item described as A.
                _dialogs.Answers["RcdSelectTypeDialog"] = p => AnsweringDialogService.Through(new SelectDialogViewModel(), p, d =>
                {
                    d.SelectedItem = d.Items.Single(e => e.Description == nameof(RcdType.A));
                    d.SaveCommand.Execute(null);
                });
                _dialogs.Answers["ProtectionsDialog"] = p => Loaded(new ProtectionsDialogViewModel(_appSettings, new AnsweringDialogService(), new EventAggregator()), p, d => d.LoadAsyncCommand, async d =>
                {
                    // Opened from an RCD table, the protections dialog starts on the RCD
                    // protection type.
                    Assert.Equal(1, d.ProtectionType);
                    d.SelectedProtectionRcd = d.ProtectionsRcd.Single(e => e.description == "P304");
                    d.SelectedCurrent = 0.03;
                    await d.SaveAsyncCommand.ExecuteAsync();
                });
                // Kept so the test can read the header that the kr dialog was opened with.
                NumberEditDialogViewModel number = null;
                _dialogs.Answers["OdgrKrDialog"] = p => AnsweringDialogService.Through(number = new NumberEditDialogViewModel(), p, d =>
                {
                    d.Value = 0.8;
                    d.SaveCommand.Execute();
                });
                // The Rw dialog is cancelled after typing 12, so value4 must keep its earlier
                // value.
                _dialogs.Answers["OdgrRwDialog"] = p => AnsweringDialogService.Through(new NumberEditDialogViewModel(), p, d =>
                {
                    d.Value = 12;
                    d.CancelCommand.Execute();
                });

                rcd.EditFieldName = "value8";
                rcd.EditCommand.Execute();
                rcd.EditFieldName = "string1";
                rcd.EditCommand.Execute();
                Assert.Equal((double)RcdType.A, rcd.MValues.Single().value8);
                Assert.Equal("P304", rcd.MValues.Single().string1);
                // The 0.03 A pick is stored as 30 mA, compared to six decimal places.
                Assert.Equal(30, rcd.MValues.Single().value1.Value, 6);

                // Captured before editing, to show that the cancelled dialog left value4 alone.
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
