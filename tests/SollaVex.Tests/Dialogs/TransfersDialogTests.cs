/*
 * Checks that the transfers dialog lists the serial ports with Auto as the last choice and
 * preselects the last port saved in settings. On save it returns the selected port and the chosen
 * meter manufacturer as dialog parameters.
 */
using System.Linq;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Helpers;
using SollaVex.Dialogs.ViewModels;
using Xunit;

namespace SollaVex.Tests.Dialogs
{
    public class TransfersDialogTests
    {
        [Fact]
        public void PortAndMeterMaker_AreHandedBackForTheTransfer_TheLastPortPreselected()
        {
            var settings = new AppSettings(null);
            // The port is saved in lower case; the dialog is expected to preselect it and return
            // it as COM3.
            settings.Settings.MetersSettings.MetersCommonSettings.LastSerialName = "com3";
            var vm = new TransfersDialogViewModel(settings);
            IDialogResult closed = null;
            vm.RequestClose += r => closed = r;
            vm.OnDialogOpened(new DialogParameters());

            Assert.Equal("Auto", vm.SerialPorts.Last());
            Assert.Equal("COM3", vm.SelectedSerialPort);
            vm.SelectedManufacturer = vm.Manufacturers.Last();
            vm.SaveCommand.Execute();

            Assert.Equal("COM3", closed.Parameters.GetValue<string>("selectedSerialPort"));
            // The last manufacturer offered is expected to equal the last value of
            // MeterManufacturerType.
            Assert.Equal(System.Enum.GetValues(typeof(MeterManufacturerType)).Cast<MeterManufacturerType>().Last(),
                closed.Parameters.GetValue<MeterManufacturerType>("selectedManufacturer"));
        }
    }
}
