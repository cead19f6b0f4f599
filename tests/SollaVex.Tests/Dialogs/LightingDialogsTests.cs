/*
 * Drives the lighting dialogs' view models end to end and checks the measurement rows they return.
 * The workplace test stores a lighting standard and lets AnsweringDialogService answer the
 * standard and room-size dialogs that OswDialogViewModel opens. It then inspects the group row and
 * the point rows of its result. The other two tests check that the standard dialog cancels when no
 * standard is stored, and that the road lighting dialog builds its group row from the chosen
 * class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Services.Dialogs;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Dialogs
{
    [Collection(DataDb.Collection)]
    public class LightingDialogsTests
    {
        [Fact]
        public async Task LightingGroup_StandardValueWithCorrection_AndPointsOfTheRoom_GiveTheGroupAndItsPoints()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                // E of 500 is the base value that the correction below raises; the group row later
                // shows 750.
                var value = new osw_values { description = "Biura - pisanie", reference = "6.26.2", value_E = 500, value_UY = 0.6, value_RA = 80, value_UGRL = 19 };
                var group = new osw_groups { description = "Biura", osw_values = new List<osw_values> { value } };
                context.osw_norms.Add(new osw_norms { description = "Oświetlenie miejsc pracy", reference = "PN-EN 12464-1:2022", osw_groups = new List<osw_groups> { group } });
                await context.SaveChangesAsync();
            }
            var settings = DialogsDb.Settings(connection);
            var dialogs = new AnsweringDialogService();
            // ShowDialog expects the answer synchronously, so the standard dialog's asynchronous
            // load runs on a pool thread and the callback blocks until it returns its result.
            dialogs.Answers["OswStandardDialog"] = p => Task.Run(async () =>
            {
                IDialogResult result = null;
                var standard = new OswStandardDialogViewModel(settings, new EventAggregator());
                standard.RequestClose += r => result = r;
                standard.OnDialogOpened(p);
                await DialogsDb.Loaded(standard.LoadAsyncCommand);
                Assert.True(standard.ShowCorrection);
                // The Critical cause at level 1 lifts the stored E of 500 to the 750 checked
                // below.
                standard.Corrections.SelectedCorrection = standard.Corrections.Corrections.Single(e => e.Id == OswCorrectionCauseType.Critical);
                standard.Corrections.SelectedCorrection.Level = 1;
                standard.SaveCommand.Execute();
                return result;
            }).GetAwaiter().GetResult();
            // The room-size dialog is given 10 by 5, and saving it yields the point rows counted
            // below.
            dialogs.Answers["OswCalcDialog"] = p => AnsweringDialogService.Through(new OswCalcDialogViewModel(), p, calc =>
            {
                calc.Length = 10;
                calc.Width = 5;
                calc.SaveCommand.Execute();
            });
            var vm = new OswDialogViewModel(settings, new EventAggregator(), dialogs);
            IDialogResult closed = null;
            vm.RequestClose += r => closed = r;
            // The struct is new and unsaved; its type sets the lighting kind the dialog works
            // with.
            vm.OnDialogOpened(DialogsDb.Parameters(("selectedStruct", new prot_struct { type = (int)ProtKind.ProtKindOSW })));
            await DialogsDb.Loaded(vm.LoadAsyncCommand);

            vm.SelectedMeasType = vm.MeasTypes.Single(e => e.Id == OswMeasTypesType.MiejscePracyObszarZadania);
            // The commands run as a user would take them: choose the standard, size the room, then
            // save.
            vm.SelectStandardCommand.Execute();
            vm.OswCalcCommand.Execute();
            vm.SaveCommand.Execute();

            var rows = closed.Parameters.GetValue<List<m_values>>("mvalues");
            // One group row, then 10 × 9 point rows for the 10 by 5 room.
            Assert.Equal(1 + 10 * 9, rows.Count);
            Assert.Equal(1, rows[0].isgroup);
            Assert.Equal(750, rows[0].value2);
            // value13 keeps the id of the chosen correction cause.
            Assert.Equal((int)OswCorrectionCauseType.Critical, rows[0].value13);
            // The description ends with the standard value's name and the correction's
            // description, joined by " - ".
            Assert.EndsWith("Biura - pisanie - " + OswCorrectionCauseType.Critical.GetDescription(), rows[0].description);
            // Next to the rows, the result carries a place value of end.
            Assert.Equal("end", closed.Parameters.GetValue<string>("place"));
        }

        [Fact]
        public async Task LightingStandard_NoStandardStored_SaveClosesAsCancel()
        {
            var connection = await DataDb.Seeded();
            // The seeded database holds no lighting standard for the dialog to offer.
            var vm = new OswStandardDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
            IDialogResult closed = null;
            vm.RequestClose += r => closed = r;
            vm.OnDialogOpened(DialogsDb.Parameters(("selectedOswValue", new OswValue()), ("oswMeasType", new SollaVex.Dialogs.Core.OswMeasType())));
            await DialogsDb.Loaded(vm.LoadAsyncCommand);

            // With nothing to choose from, saving closes the dialog with Cancel.
            vm.SaveCommand.Execute();

            Assert.Equal(ButtonResult.Cancel, closed?.Result);
        }

        [Fact]
        public async Task RoadLightingGroup_TheClassGivesTheStandardLuminanceAndUniformity()
        {
            var connection = await DataDb.Seeded();
            var vm = new OswlDialogViewModel(DialogsDb.Settings(connection), new EventAggregator());
            IDialogResult closed = null;
            vm.RequestClose += r => closed = r;
            vm.OnDialogOpened(DialogsDb.Parameters(("selectedStruct", new prot_struct { type = (int)ProtKind.ProtKindOSWL })));
            await DialogsDb.Loaded(vm.LoadAsyncCommand);

            // ME3a and option 1 fix the standard values that the group row takes.
            vm.SelectedMeasType = vm.MeasTypes.Single(e => e.Id == SollaVex.Dialogs.Core.OswlMeasTypesType.ME3a);
            vm.SelectedUStandardOption = 1;
            vm.AddNewMeasCount = 4;
            // Four new points plus the group row give the five rows checked below.
            vm.SaveCommand.Execute();

            var rows = closed.Parameters.GetValue<List<m_values>>("mvalues");
            Assert.Equal(5, rows.Count);
            Assert.Equal((int)ProtKind.ProtKindOSWL, rows[0].type_id);
            Assert.Equal(1, rows[0].value2);
            // For ME3a the group row holds 1 in value2 and 0.7 in value8.
            Assert.Equal(0.7, rows[0].value8);
            // The group row's circuit is the localized area label.
            Assert.Equal(SollaVex.Language.Resources.string_osw_dialog_area, rows[0].circuit);
        }
    }
}
