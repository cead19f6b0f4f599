/*
 * Lets the user pick a serial port and a meter manufacturer, then returns both in an OK dialog
 * result. When the dialog opens, it rebuilds the port list from the system's port names plus an
 * "Auto" entry. It preselects the last saved port name from the shared app settings, or "Auto"
 * when none is saved. Saving reads the selected manufacturer's Id, casts it to the manufacturer
 * enum, and closes the dialog through RequestClose.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Helpers;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using SollaVex.Meters.Helpers;

namespace SollaVex.Dialogs.ViewModels;

public class TransfersDialogViewModel : BindableBase, IDialogAware
{
    private readonly AppSettings _appSettings;
    private ObservableCollection<string> _serialPorts;
    private string _selectedSerialPort;
    private IEnumerable<object> _manufacturers = MeterManufacturerHelper.Get();
    private object _selectedManufacturer;
    private DelegateCommand _getSerialPortsCommand;
    private DelegateCommand _saveCommand;

    public string Title => $"{Resources.string_transfers_title} - {GlobalHelper.GetApplicationName(false)}";

    public TransfersDialogViewModel(AppSettings appSettings)
    {
        _appSettings = appSettings;

        //Load manufacturers
        SelectedManufacturer = _manufacturers.FirstOrDefault();

        MeterHelper.GetMetersType();

        // Any selection set here is replaced when the dialog opens, because OnDialogOpened
        // rebuilds the list and the selection.
        if (!string.IsNullOrEmpty(_appSettings.Settings.MetersSettings.MetersCommonSettings.LastSerialName))
        {
            SelectedSerialPort = _appSettings.Settings.MetersSettings.MetersCommonSettings.LastSerialName;
        }
    }

    public ObservableCollection<string> SerialPorts
    {
        get => _serialPorts;
        set => SetProperty(ref _serialPorts, value);
    }

    public string SelectedSerialPort
    {
        get => _selectedSerialPort;
        set => SetProperty(ref _selectedSerialPort, value);
    }

    public IEnumerable<object> Manufacturers
    {
        get => _manufacturers;
        set => SetProperty(ref _manufacturers, value);
    }

    public object SelectedManufacturer
    {
        get => _selectedManufacturer;
        set => SetProperty(ref _selectedManufacturer, value);
    }

    public DelegateCommand GetSerialPortsCommand
    {
        get { return _getSerialPortsCommand ?? (_getSerialPortsCommand = new DelegateCommand(Execute_getSerialPortsCommand)); }
    }

    private void Execute_getSerialPortsCommand()
    {
        try
        {
            var ports = SerialPort.GetPortNames().ToList();

            // Writing the backing fields directly skips SetProperty's change notifications, so
            // both properties are raised by hand below.
            _serialPorts = new ObservableCollection<string>(ports);
            _serialPorts.Add("Auto");

            // For example, ports COM1 and COM3 give the list COM1, COM3, Auto; a saved name "com3"
            // then selects "COM3", and an empty saved name leaves "Auto".
            _selectedSerialPort = "Auto";

            if (!string.IsNullOrEmpty(_appSettings.Settings.MetersSettings.MetersCommonSettings.LastSerialName))
            {
                _selectedSerialPort = _appSettings.Settings.MetersSettings.MetersCommonSettings.LastSerialName
                    .ToUpper();
            }

            RaisePropertyChanged("SerialPorts");
            RaisePropertyChanged("SelectedSerialPort");
        }
        catch (Exception)
        {
            //ignored
        }
    }

    public DelegateCommand SaveCommand
    {
        get { return _saveCommand ?? (_saveCommand = new DelegateCommand(ExecuteSaveCommand)); }
    }

    private void ExecuteSaveCommand()
    {
        var result = new DialogResult(ButtonResult.OK);

        result.Parameters.Add("selectedSerialPort", _selectedSerialPort);
        // Manufacturer items are untyped objects, so their Id is read by property name before the
        // cast.
        result.Parameters.Add("selectedManufacturer", (MeterManufacturerType)UtilityHelper.GetPropertyValue(_selectedManufacturer, "Id"));

        RequestClose(result);
    }

    public bool CanCloseDialog()
    {
        return true;
    }

    public void OnDialogClosed()
    {
    }

    public void OnDialogOpened(IDialogParameters parameters)
    {
        // The port list is refreshed each time the dialog opens rather than once at construction.
        GetSerialPortsCommand.Execute();
    }

    public event Action<IDialogResult> RequestClose;
}
