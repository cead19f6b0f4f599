/*
 * Backs a Prism dialog for editing an _object record and its electrical settings. OnDialogOpened
 * reads the object and an "addingToProt" flag from the dialog parameters and captures the
 * customer's firm name. It then raises change notifications for every property derived from the
 * object. The four ObjectIs* flags compare the object's type code against 0 to 3, one flag each.
 * Fixed lists supply choices for voltage, transformer voltage ratio and transformer vector group.
 * SaveCommand returns the object in its current state under "object", and CancelCommand closes
 * with Cancel and returns no object.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SollaVex.Dialogs.ViewModels
{
    public class ObjectEditDialogViewModel : BindableBase, IDialogAware
    {
        private bool _addingToProt;

        public string Title => $"{Resources.string_objectedit_title} - {Infrastructure.Helpers.GlobalHelper.GetApplicationName(false)}"; 

        private _object _object;

        private string _customerName;

        /// <summary>
        /// Evaluated once per view model instance, when it is constructed.
        /// </summary>
        private IEnumerable<object> _testPeriods = TestPeriodsHelper.Get();

        /// <summary>
        /// Each instance gets its own list, so a change to one dialog's list does not affect
        /// another dialog.
        /// </summary>
        private ObservableCollection<string> _voltages = new ObservableCollection<string>() { 
            "220 V", 
            "230 V", 
            "220/380 V", 
            "230/400 V", 
            "1 kV", 
            "6 kV", 
            "10 kV", 
            "15 kV", 
            "20 kV", 
            "30 kV", 
            "110 kV", 
            "220 kV", 
            "400 kV" 
            };

        private ObservableCollection<string> _trafoVoltages = new ObservableCollection<string>() {
            "6/0.4 kV",
            "15/0.4 kV",
            "20/0.4 kV",
            "30/0.4 kV",
            "110/15 kV",
            "110/20 kV",
            "110/30 kV" 
        };

        private ObservableCollection<string> _trafoGroups = new ObservableCollection<string>() {
                "Yyn0",
                "Yd1",
                "Yd5",
                "Yd11",
                "Dd0",
                "Dyn1",
                "Dyn5",
                "Dyn11",
                "Yz1",
                "Yz5",
                "Yz11",
                "Dz0"
            };

        public ObjectEditDialogViewModel()
        {

        }

        public _object Object
        {
            get { return _object; }
            set { SetProperty(ref _object, value); }
        }

        /// <summary>
        /// All four flags are false when no object is loaded or its type is outside 0 to 3;
        /// otherwise exactly one is true.
        /// </summary>
        public bool ObjectIsBuilding
        {
            get { return _object?.type == 0; }
        }

        public bool ObjectIsPortable
        {
            get { return _object?.type == 1; }
        }

        public bool ObjectIsTrafo
        {
            get { return _object?.type == 2; }
        }

        public bool ObjectIsMachine
        {
            get { return _object?.type == 3; }
        }

        /// <summary>
        /// Has no setter. The value is captured once in OnDialogOpened, so it stays as it was at
        /// open even if the object's customer changes later.
        /// </summary>
        public string CustomerName
        {
            get { return _customerName; }
        }

        public IEnumerable<object> TestPeriods
        {
            get { return _testPeriods; }
            set { SetProperty(ref _testPeriods, value); }
        }

        public ObservableCollection<string> Voltages
        {
            get { return _voltages; }
            private set { SetProperty(ref _voltages, value); }
        }

        public ObservableCollection<string> TrafoVoltages
        {
            get { return _trafoVoltages; }
            private set { SetProperty(ref _trafoVoltages, value); }
        }

        public ObservableCollection<string> TrafoGroups
        {
            get { return _trafoGroups; }
            private set { SetProperty(ref _trafoGroups, value); }
        }

        

        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));

        void ExecuteCancelCommand()
        {
            DialogResult dialogResult = new DialogResult(ButtonResult.Cancel);
            RequestClose(dialogResult);
        }

        private DelegateCommand _saveCommand;
        public DelegateCommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(ExecuteSaveCommand));

        /// <summary>
        /// Returns the object held by the dialog, including whatever the view changed through the
        /// Object binding.
        /// </summary>
        void ExecuteSaveCommand()
        {
            DialogResult dialogResult = new DialogResult(ButtonResult.OK);
            dialogResult.Parameters.Add("object", _object);
            RequestClose(dialogResult);
        }

        public event Action<IDialogResult> RequestClose;

        /// <summary>
        /// Closing is never blocked, so Cancel and Save always close immediately.
        /// </summary>
        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogClosed()
        {

        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            _addingToProt = parameters.GetValue<bool>("addingToProt");
            // If "object" is absent, _object is null, CustomerName is null and every type flag
            // reads false.
            _object = parameters.GetValue<_object>("object");
            _customerName = _object?.customer?.firm;
            // Object and the derived flags read the field, which was set without SetProperty, so
            // every dependent property is raised here explicitly.
            RaisePropertyChanged(nameof(Object));
            RaisePropertyChanged(nameof(CustomerName));
            RaisePropertyChanged(nameof(ObjectIsBuilding));
            RaisePropertyChanged(nameof(ObjectIsPortable));
            RaisePropertyChanged(nameof(ObjectIsTrafo));
            RaisePropertyChanged(nameof(ObjectIsMachine));
        }
    }
}
