/*
 * Edits the header of one prot received through Prism navigation: its meter list, and its customer
 * and object. OnNavigatedTo stores the prot, the edit permission, the prot type list and the first
 * meter as the selection, and every command then works on that shared state. Meters come either
 * from MetersDialog or from ProtHelper over a database context opened from the connection resolved
 * in the constructor. Removing and moving meters marks the prot modified and re-raises
 * SelectedMeter so the observing commands refresh. The ObjectsDialog result is copied into the
 * prot's customer and object fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Prots.Helpers;

namespace SollaVex.Prots.ViewModels
{
    public class EditorHeaderViewModel : BindableBase, INavigationAware, IRegionMemberLifetime, IDisposable
    {
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Resolved once from the last connections in the settings; a null appSettings or Settings
        /// passes null to GetActive.
        /// </summary>
        private readonly ProtonConnection _protonConnection;

        public EditorHeaderViewModel(IDialogService dialogService, AppSettings appSettings)
        {
            _dialogService = dialogService;
            _protonConnection = Business.Helpers.ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
        }

        /// <summary>
        /// Only drops the references to the prot and the type list; nothing else is released.
        /// </summary>
        public void Dispose()
        {
            _protTypes = null;
            _selectedProt = null;
        }

        #region Properties

        /// <summary>
        /// False tells the Prism region to remove this view when it is deactivated, so coming back
        /// to it builds a new instance.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        private prot _selectedProt;

        public prot SelectedProt
        {
            get { return _selectedProt; }
            set { SetProperty(ref _selectedProt, value); }
        }

        private ObservableCollection<p_type> _protTypes;

        public ObservableCollection<p_type> ProtTypes
        {
            get { return _protTypes; }
            set { SetProperty(ref _protTypes, value); }
        }

        private p_meters _selectedMeter;

        public p_meters SelectedMeter
        {
            get { return _selectedMeter; }
            set { SetProperty(ref _selectedMeter, value); }
        }

        private bool _canReportEdit;

        public bool CanReportEdit
        {
            get { return _canReportEdit; }
            set { SetProperty(ref _canReportEdit, value); }
        }

        #endregion

        #region Commands

        private DelegateCommand _metersAddCommand;
        public DelegateCommand MetersAddCommand =>
            _metersAddCommand ?? (_metersAddCommand = new DelegateCommand(ExecuteMetersAddCommand, CanExecuteMetersAddCommand)
                .ObservesProperty(() => CanReportEdit)
            );

        private bool CanExecuteMetersAddCommand() => CanReportEdit;

        /// <summary>
        /// Opens MetersDialog in adding mode; on OK the chosen meter goes to AddMeter, whose return
        /// value becomes the selection, and the prot is marked modified. Any other result changes
        /// nothing.
        /// </summary>
        private void ExecuteMetersAddCommand()
        {
            var parameters = new DialogParameters();
            parameters.Add("addingToProt", true);
            _dialogService.ShowDialog("MetersDialog", parameters, r => {
                if (r.Result == ButtonResult.OK)
                {
                    var meter = r.Parameters.GetValue<meter>("selectedItem");
                    SelectedMeter = _selectedProt.AddMeter(meter);
                    _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
                }
            });
        }

        private DelegateCommand _metersAddSelectedCommand;
        public DelegateCommand MetersAddSelectedCommand =>
            _metersAddSelectedCommand ?? (_metersAddSelectedCommand = new DelegateCommand(ExecuteMetersAddSelectedCommand, CanExecuteMetersAddSelectedCommand)
                .ObservesProperty(() => CanReportEdit)
            );

        private bool CanExecuteMetersAddSelectedCommand() => CanReportEdit;

        /// <summary>
        /// Opens a database context for this call only, and it is disposed when the using block
        /// ends; ProtHelper.AddSelectedMeters works with it and the prot and returns the entry to
        /// select.
        /// </summary>
        private void ExecuteMetersAddSelectedCommand()
        {
            using (var dbContext = _protonConnection.CreateProtonContext())
            {
                SelectedMeter = ProtHelper.AddSelectedMeters(dbContext, _selectedProt);
                _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
            }
        }

        private DelegateCommand _metersRemoveCommand;
        public DelegateCommand MetersRemoveCommand =>
            _metersRemoveCommand ?? (_metersRemoveCommand = new DelegateCommand(ExecuteMetersRemoveCommand, CanExecuteMetersRemoveCommand)
            .ObservesProperty(() => SelectedMeter)
            .ObservesProperty(() => CanReportEdit)
        );

        private bool CanExecuteMetersRemoveCommand() => _selectedMeter != null && CanReportEdit;

        private void ExecuteMetersRemoveCommand()
        {
            // The guard is repeated here because Execute can be called directly, without the
            // CanExecute check.
            if (_selectedMeter == null)
                return;
            try
            {
                // The position is read before removal; a missing prot, list or meter gives -1.
                int selectedIndex = _selectedProt?.p_meters?.IndexOf(_selectedMeter) ?? -1;

                _selectedProt.p_meters.Remove(_selectedMeter);
                _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;

                // The old position and the new count are turned into the index to select next; a
                // negative result leaves nothing selected.
                selectedIndex = CollectionHelper.GetSelectedIndexAfterRemove(_selectedProt?.p_meters?.Count, selectedIndex);
                if (selectedIndex >= 0)
                {
                    _selectedMeter = _selectedProt?.p_meters[selectedIndex];
                }
                else
                {
                    _selectedMeter = null;
                }
                // The field was written directly, so the notification is raised by hand to update
                // the view and the commands observing SelectedMeter.
                RaisePropertyChanged(nameof(SelectedMeter));
            }
            catch (Exception)
            {
            }
        }

        private DelegateCommand _metersUpCommand;
        public DelegateCommand MetersUpCommand =>
            _metersUpCommand ?? (_metersUpCommand = new DelegateCommand(ExecuteMetersUpCommand, CanExecuteMetersUpCommand)
                .ObservesProperty(() => SelectedMeter)
                .ObservesProperty(() => CanReportEdit)
            );

        private void ExecuteMetersUpCommand()
        {
            // Reorders the meter inside the prot's list; re-raising SelectedMeter makes both move
            // commands re-check CanExecute for the new position.
            _selectedMeter.MoveUpCommand(_selectedProt?.p_meters);
            _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
            RaisePropertyChanged(nameof(SelectedMeter));
        }

        /// <summary>
        /// Relies on CanExecuteMoveUpCommand to decide which moves are allowed within p_meters, and
        /// also requires edit permission.
        /// </summary>
        private bool CanExecuteMetersUpCommand() => _selectedMeter.CanExecuteMoveUpCommand(_selectedProt?.p_meters) && CanReportEdit;

        private DelegateCommand _metersDownCommand;
        public DelegateCommand MetersDownCommand =>
            _metersDownCommand ?? (_metersDownCommand = new DelegateCommand(ExecuteMetersDownCommand, CanExecuteMetersDownCommand)
            .ObservesProperty(() => SelectedMeter)
            .ObservesProperty(() => CanReportEdit)
        );

        private bool CanExecuteMetersDownCommand() => _selectedMeter.CanExecuteMoveDownCommand(_selectedProt?.p_meters) && CanReportEdit;

        private void ExecuteMetersDownCommand()
        {
            _selectedMeter.MoveDownCommand(_selectedProt?.p_meters);
            _selectedProt.DirtyFlag = Business.Helpers.DirtyFlagType.Modified;
            RaisePropertyChanged(nameof(SelectedMeter));
        }

        private DelegateCommand _objectsDialogCommand;
        public DelegateCommand ObjectsDialogCommand =>
            _objectsDialogCommand ?? (_objectsDialogCommand = new DelegateCommand(ExecuteObjectsDialogCommand, CanExecuteObjectsDialogCommand)
            .ObservesProperty(() => CanReportEdit)
        );

        private bool CanExecuteObjectsDialogCommand() => CanReportEdit;

        /// <summary>
        /// Passes the prot's current customer and object to ObjectsDialog under the keys
        /// selecedCustomer and selecedObject, and the result is read back under the same keys.
        /// </summary>
        private void ExecuteObjectsDialogCommand()
        {
            var parameters = new DialogParameters();
            parameters.Add("addingToProt", true);
            parameters.Add("selecedCustomer", _selectedProt?.customer);
            parameters.Add("selecedObject", _selectedProt?._object);
            _dialogService.ShowDialog("ObjectsDialog", parameters, r => {
                if (r.Result == ButtonResult.OK)
                {
                    var selecedCustomer = r.Parameters.GetValue<customer>("selecedCustomer");
                    var selecedObject = r.Parameters.GetValue<Business.Domain._object>("selecedObject");
                    // When no customer is returned, nothing on the prot changes.
                    if (selecedCustomer != null)
                    {
                        // The customer's id, firm and address are copied into the prot's own
                        // fields next to the reference.
                        _selectedProt.customer = selecedCustomer;
                        _selectedProt.customer_id = selecedCustomer.id;
                        _selectedProt.customer_firm = selecedCustomer.firm;
                        _selectedProt.customer_address = selecedCustomer.address;
                        // When an object is returned, AddObject applies it to the prot; otherwise
                        // every object field is cleared, so no previous object stays attached.
                        if (selecedObject != null)
                        {
                            _selectedProt.AddObject(selecedObject);
                        }
                        else
                        {
                            _selectedProt._object = null;
                            _selectedProt.object_id = default(int?);
                            _selectedProt.object_description = null;
                            _selectedProt.object_address = null;
                            _selectedProt.object_voltage = null;
                            _selectedProt.object_type = default(int?);
                        }
                    }
                    // Raised on every OK; the prot is the same instance, so SetProperty would not
                    // notify, and this refreshes the bindings on its fields.
                    RaisePropertyChanged(nameof(SelectedProt));
                }
            });
        }

        #endregion

        #region INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            try
            {
                // The fields are set without notifications, and the four events follow together at
                // the end.
                _selectedProt = navigationContext.Parameters.GetValue<prot>("prot");
                _canReportEdit = navigationContext.Parameters.GetValue<bool>("canReportEdit");
                var pTypes = navigationContext.Parameters.GetValue<List<p_type>>("ptypes");
                _selectedMeter = _selectedProt?.p_meters?.FirstOrDefault();
                // A null ptypes list makes this constructor throw; the exception is logged and the
                // notifications after it are skipped.
                _protTypes = new ObservableCollection<p_type>(pTypes);
                RaisePropertyChanged(nameof(SelectedProt));
                RaisePropertyChanged(nameof(CanReportEdit));
                RaisePropertyChanged(nameof(SelectedMeter));
                RaisePropertyChanged(nameof(ProtTypes));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            // Placed after the try block, so any override cursor is cleared whether or not loading
            // succeeded.
            Mouse.OverrideCursor = null;
        }

        #endregion
    }
}
