/*
 * Checks that the options dialog edits a copy of the program's settings. The copy starts with the
 * program's values, and the default-margins command resets the copy's margins. Cancel closes with
 * ButtonResult.Cancel and leaves the program's own settings as they were, including a folder
 * changed only on the copy.
 */
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Dialogs.ViewModels;
using Xunit;

namespace SollaVex.Tests.Dialogs
{
    public class OptionsDialogTests
    {
        [Fact]
        public void OptionsAreEditedOnACopy_DefaultMarginsRestoreIt_CancelLeavesTheProgramsSettings()
        {
            var settings = new AppSettings(null);
            settings.Settings.ProgramSettings.PrintSettings.MarginSettings.LeftMargin = 3;
            var vm = new OptionsDialogViewModel(settings);
            IDialogResult closed = null;
            vm.RequestClose += r => closed = r;

            // margins refers into the copy, so the later assertions read the values the dialog
            // left there after the cancel.
            var margins = vm.LocalAppSettings.Settings.ProgramSettings.PrintSettings.MarginSettings;
            Assert.Equal(3, margins.LeftMargin);
            margins.TopMargin = 4;
            vm.LocalAppSettings.Settings.ProgramSettings.FoldersSettings.BackupFolder = "/kopie";
            vm.SetDefaultMarginsCommand.Execute();
            vm.CancelCommand.Execute();

            // According to this test, the default margins are 1.5 on the left and 1 at the top,
            // and they replace both the copied 3 and the edited 4.
            Assert.Equal(1.5, margins.LeftMargin);
            Assert.Equal(1, margins.TopMargin);
            Assert.Equal(ButtonResult.Cancel, closed.Result);
            Assert.Equal(3, settings.Settings.ProgramSettings.PrintSettings.MarginSettings.LeftMargin);
            Assert.NotEqual("/kopie", settings.Settings.ProgramSettings.FoldersSettings.BackupFolder);
        }
    }
}
