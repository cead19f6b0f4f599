/*
 * Drives an editor view reached through Prism region navigation. OnNavigatedTo stores the protocol
 * and the structure node passed as navigation parameters. The AddNewTable command then adds a
 * child node of the requested kind under that node, or reuses the child of that kind if one is
 * already there. It then marks that child as the only selected node in the protocol's tree and
 * publishes a CommonInfoEvent. The command relies on navigation having filled both fields first.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SollaVex.Prots.ViewModels
{
    public class AddResultEditorViewModel : BindableBase, INavigationAware
    {
        /// <summary>
        /// Joins the localized results label and the application name into the window title.
        /// </summary>
        public string Title
        {
            get { return string.Format("{0} - {1}", Resources.string_prots_results, GlobalHelper.GetApplicationName(false)); }
        }

        private readonly IEventAggregator _eventAggregator;

        public AddResultEditorViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        private prot _selectedProt;
        public prot SelectedProt
        {
            get
            {
                return _selectedProt;
            }
            set
            {
                SetProperty(ref _selectedProt, value);
            }
        }

        private prot_struct _selectedStruct;
        public prot_struct SelectedStruct
        {
            get
            {
                return _selectedStruct;
            }
            set
            {
                SetProperty(ref _selectedStruct, value);
            }
        }

        public bool KeepAlive { get { return false; } }

        private DelegateCommand<ProtKind?> _addNewTable;
        /// <summary>
        /// Created on first access and reused for every later read.
        /// </summary>
        public DelegateCommand<ProtKind?> AddNewTable => _addNewTable ?? (_addNewTable = new DelegateCommand<ProtKind?>(ExecuteAddNewTable));

        private void ExecuteAddNewTable(ProtKind? protKind)
        {
            // A null kind coming from the binding does nothing.
            if (!protKind.HasValue) { return; }
            // The kind's enum value is compared with the int type stored on each existing child,
            // so at most one child per kind is looked up.
            var newTable = _selectedStruct.prot_struct_childs.Where(s => s.type == (int)protKind.Value).FirstOrDefault();
            if (newTable == null)
            {
                // The new node is linked to its protocol and parent both by object reference and,
                // just below, by id.
                newTable = new prot_struct()
                {
                    type = (int)protKind.Value,
                    prot = _selectedProt,
                    prot_struct_parent = _selectedStruct,
                };
                newTable.parent_node_id = _selectedStruct?.id;
                newTable.prot_id = _selectedProt?.id;
                newTable.description = "SWZ - badanie impedancji";
                _selectedStruct.prot_struct_childs.Add(newTable);
            }
            else{
                // An existing child of this kind is not duplicated; the user is told, and that
                // child is selected below instead.
                EventHelper.ShowInfo(_eventAggregator, "Tabla już istnieje", Title);
            }

            // Both branches leave newTable set here, so a new table and an existing one are
            // selected the same way.
            if (newTable != null)
            {
                // Flattens the tree under the single top-level node of type 1000, setting selected
                // to 1 on the target and 0 on every other node.
                foreach (var t in _selectedProt?.prot_struct.Where(e => e.type == 1000)?.Single()?.Flatten())
                {
                    if (t == newTable) { t.selected = 1; } else t.selected = 0;
                }
                _eventAggregator.GetEvent<CommonInfoEvent>().Publish("ProtStructSelected");

            }
        }


        /// <summary>
        /// Returning true lets Prism reuse this instance for any navigation request to this view.
        /// </summary>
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
                // The fields are set directly, bypassing SetProperty, so the two
                // RaisePropertyChanged calls below are what update the bindings.
                _selectedProt = navigationContext.Parameters.GetValue<prot>("prot");
                _selectedStruct = navigationContext.Parameters.GetValue<prot_struct>("protStruct");
                RaisePropertyChanged(nameof(SelectedStruct));
                RaisePropertyChanged(nameof(SelectedProt));
            }
            catch (Exception ex)
            {
                // A failure while reading the parameters is logged and swallowed, and the cursor
                // reset below still runs.
                Logger.Error(ex);
            }

            // Clears the application-wide cursor override whether or not the parameters loaded.
            Mouse.OverrideCursor = null;
        }

    }
}
