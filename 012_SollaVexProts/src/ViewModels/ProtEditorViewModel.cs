/*
 * The protocol editor's data and control flow starts in OnNavigatedTo: it reads "id", starts
 * LoadAsync without waiting for it, and may arm an autosave timer. LoadAsync fills ProtTree with
 * three synthetic nodes followed by the protocol's roots and selects the first one. Each selection
 * goes through the SelectedStruct setter into ShowStruct, which navigates ProtContentRegion. The
 * tree commands edit the prot_struct graph of the loaded protocol, sharing the clipboard fields
 * and the _newStructId counter. SaveAsync works out every node's rows, then writes the whole graph
 * in one Entity Framework context, deleting stored rows that the graph no longer holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data;
using SollaVex.Data.Authentication;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Events;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Infrastructure.Payloads;
using SollaVex.Language;
using SollaVex.Prots.Helpers;

namespace SollaVex.Prots.ViewModels
{
    /// <summary>
    /// The protocol editor: loads the protocol named by the "id" parameter (-1 makes a new one),
    /// shows its structure tree beside three nodes of its own (header, summary, documents; types
    /// 0, -1, -2), opens the node picked in ProtContentRegion (the root's text in EditorDoc, other
    /// containers in AddResultEditor, tables in EditorUni), edits the tree and saves the whole
    /// protocol with its rows' verdicts worked out.
    /// </summary>
    public class ProtEditorViewModel : BindableBase, INavigationAware
    {
        /// <summary>
        /// These are 0 and negative, so IsTreeNode (type &gt; 0) keeps the copy, cut, paste,
        /// duplicate and delete commands off these nodes. They live only in ProtTree and never in
        /// the protocol's prot_struct, so AllNodes and SaveAsync never see them.
        /// </summary>
        public const int HeaderNode = 0, SummaryNode = -1, DocumentsNode = -2;

        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly AppSettings _appSettings;
        private readonly ProtonConnection _protonConnection;
        private prot _selectedProt;
        private prot_struct _selectedStruct;
        /// <summary>
        /// This holds a reference to the node, not a copy; the copy is made at paste time, so edits
        /// made after Copy or Cut show up in what gets pasted.
        /// </summary>
        private prot_struct _clipboardStruct;
        /// <summary>
        /// This tells PasteStructCommand whether to remove the source subtree after pasting.
        /// </summary>
        private bool _cutStruct;
        /// <summary>
        /// This is the temporary id for the next new node. StructHelper.SetStructParent returns the
        /// value to use next, and each caller stores it back here; ids of 0 or below mark unsaved
        /// nodes.
        /// </summary>
        private int _newStructId = -1;
        /// <summary>
        /// Loaded in LoadAsync and handed to every view as "ptypes"; ShowStruct substitutes an
        /// empty list when loading failed.
        /// </summary>
        private List<p_type> _pTypes;
        /// <summary>
        /// Disposed in CloseCommand; a null timer means autosave is off.
        /// </summary>
        private Timer _autoSaveTimer;

        public ProtEditorViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, AppSettings appSettings)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _appSettings = appSettings;
            // The connection is chosen once; LoadAsync and SaveAsync each open a fresh,
            // short-lived context on it.
            _protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            _eventAggregator.GetEvent<CommonInfoEvent>().Subscribe(OnCommonInfoEvent);
            AddMenuItems = BuildAddMenu();
        }

        #region Properties
        public string Title => string.Format("{0} - {1}", Resources.string_menu_protocols, GlobalHelper.GetApplicationName(false));

        public prot SelectedProt
        {
            get => _selectedProt;
            set => SetProperty(ref _selectedProt, value);
        }

        /// <summary>
        /// The roots added here are the same objects as in the protocol's prot_struct, so tree
        /// edits reach SaveAsync without any copying.
        /// </summary>
        public ObservableCollection<prot_struct> ProtTree { get; } = new ObservableCollection<prot_struct>();

        public prot_struct SelectedStruct
        {
            get => _selectedStruct;
            set
            {
                // SetProperty returns false for the same reference, so reselecting the current
                // node does not navigate again.
                if (SetProperty(ref _selectedStruct, value))
                    ShowStruct(value);
            }
        }

        public ObservableCollection<ProtMenuItem> AddMenuItems { get; }

        /// <summary>The user may edit every protocol, or his own (and new) ones.</summary>
        public bool CanReportEdit
        {
            get
            {
                // Without a CustomPrincipal every edit command is disabled. The value is computed
                // on each read, so bindings only refresh when PropertyChanged is raised for it, as
                // LoadAsync does.
                if (!(Thread.CurrentPrincipal is CustomPrincipal principal))
                    return false;
                // An id of 0 or below is a protocol not yet saved. For example, a user with only
                // ReportEditOwn may edit a new protocol, or one whose creator's last name equals
                // his identity name.
                return principal.CanDoIt(AccessActionType.ReportEditAll)
                    || (principal.CanDoIt(AccessActionType.ReportEditOwn)
                        && (_selectedProt?.id <= 0 || _selectedProt?.user_createdby_lastname == principal.Identity.Name));
            }
        }
        #endregion

        #region Commands
        private DelegateCommand _saveCommand;
        /// <summary>
        /// The async lambda returns to the caller at the first await; SaveAsync catches and shows
        /// its own errors.
        /// </summary>
        public DelegateCommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(
            async () => await SaveAsync(), () => CanReportEdit).ObservesProperty(() => SelectedProt));

        private DelegateCommand _closeCommand;
        /// <summary>Goes back to the protocol list, which selects this protocol.</summary>
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(() =>
        {
            // The timer is stopped before leaving, so no save fires after the editor is gone.
            _autoSaveTimer?.Dispose();
            var param = new NavigationParameters();
            param.Add("command", "find");
            // 0 is sent when no protocol is loaded.
            param.Add("id", _selectedProt?.id ?? 0);
            _regionManager.RequestNavigate("ContentRegion", "ProtsList", param);
        }));

        private DelegateCommand<string> _protTreeSelectAll;
        /// <summary>Marks as selected every node whose value in the named column equals the current node's.</summary>
        public DelegateCommand<string> ProtTreeSelectAll => _protTreeSelectAll ?? (_protTreeSelectAll = new DelegateCommand<string>(column =>
        {
            // A null or unknown column name gives no property, and the command does nothing.
            var property = typeof(prot_struct).GetProperty(column ?? string.Empty);
            if (property == null || _selectedStruct == null)
                return;
            var value = property.GetValue(_selectedStruct);
            // Nodes that do not match are set to 0, so an earlier selection is cleared; Equals
            // also matches two nulls.
            foreach (var node in AllNodes())
                node.selected = Equals(property.GetValue(node), value) ? 1 : 0;
        }));

        private DelegateCommand<ProtMenuItem> _addStructCommand;
        /// <summary>Adds the menu entry's node under the selected container; a table kind already there is selected instead.</summary>
        public DelegateCommand<ProtMenuItem> AddStructCommand => _addStructCommand ?? (_addStructCommand = new DelegateCommand<ProtMenuItem>(item =>
        {
            // For a selected container this is the node itself; for a table it is the table's
            // parent. The synthetic nodes give null, so nothing is added under them.
            var parent = Container(_selectedStruct);
            if (item == null || item.Kind == ProtMenuItemKind.Group || parent == null)
                return;
            // Table kinds sit below StructTypeRoot; only those are looked up for reuse, so a
            // container kind always adds a new node.
            var node = item.Type < (int)ProtKind.StructTypeRoot ? parent.prot_struct_childs.FirstOrDefault(s => s.type == item.Type) : null;
            if (node == null)
            {
                node = new prot_struct { type = item.Type, description = item.Text, DirtyFlag = DirtyFlagType.Added };
                // SetStructParent links the node to its parent and assigns its temporary id.
                _newStructId = StructHelper.SetStructParent(parent, node, _newStructId);
                parent.prot_struct_childs.Add(node);
            }
            // Selecting the node also opens its editor through ShowStruct.
            SelectedStruct = node;
        }, item => CanReportEdit));

        private DelegateCommand _copyStructCommand;
        public DelegateCommand CopyStructCommand => _copyStructCommand ?? (_copyStructCommand = new DelegateCommand(() =>
        {
            _clipboardStruct = _selectedStruct;
            _cutStruct = false;
        }, () => IsTreeNode(_selectedStruct)).ObservesProperty(() => SelectedStruct));

        private DelegateCommand _cutStructCommand;
        public DelegateCommand CutStructCommand => _cutStructCommand ?? (_cutStructCommand = new DelegateCommand(() =>
        {
            _clipboardStruct = _selectedStruct;
            _cutStruct = true;
        }, () => IsTreeNode(_selectedStruct) && CanReportEdit).ObservesProperty(() => SelectedStruct));

        private DelegateCommand _pasteStructCommand;
        /// <summary>Pastes a copy of the copied (or the cut) subtree where StructHelper places it beside the selected node.</summary>
        public DelegateCommand PasteStructCommand => _pasteStructCommand ?? (_pasteStructCommand = new DelegateCommand(() =>
        {
            if (_clipboardStruct == null || _selectedStruct == null)
                return;
            var copy = CopyStruct(_clipboardStruct);
            // A null parent means the copy has no place beside the selected node; nothing is
            // pasted, and a cut source stays where it was.
            var parent = StructHelper.FindStructParent(_selectedStruct, copy);
            if (parent == null)
                return;
            // The source is removed only once a place is found. Clearing the clipboard makes a cut
            // paste once, so a second paste cannot copy a subtree that was already removed.
            if (_cutStruct)
            {
                RemoveStruct(_clipboardStruct);
                _clipboardStruct = null;
            }
            _newStructId = StructHelper.SetStructParent(parent, copy, _newStructId);
            parent.prot_struct_childs.Add(copy);
            SelectedStruct = copy;
        }, () => IsTreeNode(_selectedStruct) && CanReportEdit).ObservesProperty(() => SelectedStruct));

        private DelegateCommand _duplicateStructCommand;
        public DelegateCommand DuplicateStructCommand => _duplicateStructCommand ?? (_duplicateStructCommand = new DelegateCommand(() =>
        {
            // CanExecute excludes roots, so the node duplicated here sits under a parent.
            var parent = _selectedStruct.prot_struct_parent;
            var copy = CopyStruct(_selectedStruct);
            _newStructId = StructHelper.SetStructParent(parent, copy, _newStructId);
            // The copy goes directly after the original, one index further on.
            parent.prot_struct_childs.Insert(parent.prot_struct_childs.IndexOf(_selectedStruct) + 1, copy);
            SelectedStruct = copy;
        }, () => IsTreeNode(_selectedStruct) && _selectedStruct.type != (int)ProtKind.StructTypeRoot && CanReportEdit).ObservesProperty(() => SelectedStruct));

        private DelegateCommand _deleteStructCommand;
        public DelegateCommand DeleteStructCommand => _deleteStructCommand ?? (_deleteStructCommand = new DelegateCommand(() =>
        {
            var parent = _selectedStruct.prot_struct_parent;
            RemoveStruct(_selectedStruct);
            // After a delete the parent is shown; roots cannot be deleted, so there is always one
            // to show.
            SelectedStruct = parent;
        }, () => IsTreeNode(_selectedStruct) && _selectedStruct.type != (int)ProtKind.StructTypeRoot && CanReportEdit).ObservesProperty(() => SelectedStruct));

        private DelegateCommand<string> _moveStructCommand;
        /// <summary>"Up" or "Down": moves the selected node one place among its siblings.</summary>
        public DelegateCommand<string> MoveStructCommand => _moveStructCommand ?? (_moveStructCommand = new DelegateCommand<string>(direction =>
        {
            // A node without a parent, such as a root, has no siblings and is not moved.
            var siblings = _selectedStruct?.prot_struct_parent?.prot_struct_childs;
            if (siblings == null)
                return;
            int index = siblings.IndexOf(_selectedStruct);
            int newIndex = direction == "Up" ? index - 1 : index + 1;
            // For example, Up on index 0 gives -1, and Down on the last index gives Count; neither
            // moves anything.
            if (newIndex >= 0 && newIndex < siblings.Count)
                siblings.Move(index, newIndex);
        }, direction => CanReportEdit));
        #endregion

        #region INavigationAware
        public bool IsNavigationTarget(NavigationContext navigationContext) => false;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A missing or null id stays -1, which LoadAsync treats as a new protocol.
            int id = -1;
            if (navigationContext?.Parameters?.ContainsKey("id") == true)
                id = navigationContext.Parameters.GetValue<int?>("id") ?? -1;
            // The load is not awaited, so the method returns while loading goes on; LoadAsync
            // catches its own load errors.
            LoadAsync(id).GetAwaiter();
            // Saves every AutoSaveTime seconds while the backup settings ask for it, on the thread
            // that shows the protocol.
            var backup = _appSettings?.Settings?.ProgramSettings?.BackupSettings;
            // Timer callbacks run on the thread pool, so each tick posts to the context captured
            // here. Without such a context, no timer is made.
            var context = SynchronizationContext.Current;
            // For example, an AutoSaveTime of 300 saves first after 300 s and then every 300 s,
            // each time only if CanReportEdit still holds.
            if (backup?.AutoSave == true && backup.AutoSaveTime > 0 && context != null)
                _autoSaveTimer = new Timer(_ => context.Post(__ => { if (CanReportEdit) SaveAsync().GetAwaiter(); }, null), null,
                    TimeSpan.FromSeconds(backup.AutoSaveTime), TimeSpan.FromSeconds(backup.AutoSaveTime));
        }
        #endregion

        #region Methods
        /// <summary>Loads the protocol, or makes a new one with its number, date, defaults, selected meters and users.</summary>
        public async Task LoadAsync(int id)
        {
            try
            {
                // The context is disposed after loading; p_type is read AsNoTracking, and the
                // protocol is used detached until SaveAsync attaches it to a new context.
                using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
                {
                    _pTypes = await context.p_type.AsNoTracking().ToListAsync();
                    prot p;
                    if (id > 0)
                    {
                        p = await DataHelper.GetProtAsync(id, context);
                    }
                    else
                    {
                        p = new prot { print_date = DateTime.Now, meas_date = DateTime.Now, DirtyFlag = DirtyFlagType.Added };
                        // The numbering, meters and users take the open context, which is why a
                        // new protocol is built inside the using block.
                        DefaultValuesHelper.SetDafaultProt(p, _appSettings);
                        ProtHelper.SetNewProtNumber(context, p);
                        ProtHelper.AddSelectedMeters(context, p);
                        context.AddSelectedUsers(p);
                        p.AddNextDate();
                        // A new protocol gets one root node, which ProtTree shows after the
                        // synthetic nodes.
                        p.prot_struct.Add(new prot_struct { prot = p, type = (int)ProtKind.StructTypeRoot, description = Resources.string_prots_header, DirtyFlag = DirtyFlagType.Added });
                    }
                    SelectedProt = p;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
            }
            ProtTree.Clear();
            // When the load throws before a protocol is set, the tree stays empty and nothing is
            // opened.
            if (_selectedProt == null)
                return;
            ProtTree.Add(new prot_struct { id = HeaderNode, type = HeaderNode, description = Resources.string_prots_header });
            ProtTree.Add(new prot_struct { id = SummaryNode, type = SummaryNode, description = Resources.string_prots_summary_title });
            ProtTree.Add(new prot_struct { id = DocumentsNode, type = DocumentsNode, description = Resources.string_prots_documents });
            foreach (var root in _selectedProt.prot_struct.Where(s => s.type == (int)ProtKind.StructTypeRoot))
                ProtTree.Add(root);
            // CanReportEdit depends on the protocol's id and creator, so it is raised once they
            // are known.
            RaisePropertyChanged(nameof(CanReportEdit));
            // The header node comes first, so the header editor opens.
            SelectedStruct = ProtTree.FirstOrDefault();
        }

        /// <summary>
        /// Saves the whole protocol in one context: a new protocol is inserted with its graph; for
        /// a saved one every row of the graph is inserted (id 0 or below) or updated, and the rows
        /// of this protocol that are no longer in the graph are deleted.
        /// </summary>
        public async Task<bool> SaveAsync()
        {
            // Published before the graph is read, so any subscriber that commits an open edit does
            // so before the rows are worked out.
            _eventAggregator.GetEvent<ProtCommandEvent>().Publish(new ProtCommandPayload { Command = "CommitEdit", Id = 0 });
            var p = _selectedProt;
            if (p == null)
                return false;
            try
            {
                p.lastedit_date = DateTime.Now;
                // AllNodes starts from the roots, so the synthetic nodes are not saved.
                var structs = AllNodes().ToList();
                // Every node's rows get their verdicts and computed columns, as the meter imports give them.
                foreach (var s in structs)
                {
                    s.prot = p;
                    s.SetProtStructInMValue();
                    s.CalculateLp();
                    // A temporary id, such as -3, becomes 0 so that the key check below leaves the
                    // node as Added and the database assigns its id.
                    if (s.id <= 0)
                        s.id = 0;
                }
                using (var context = ProtonContextHelper.CreateProtonContext(_protonConnection))
                {
                    // Lazy loading is off so that attaching the graph does not start loads of
                    // related rows.
                    context.Configuration.LazyLoadingEnabled = false;
                    int protId = p.id;
                    if (protId > 0)
                    {
                        // Ids above 0 still in the graph are kept. For example, a table with id 12
                        // deleted in the tree is missing here, so its stored row is removed below.
                        var keptStructs = structs.Where(s => s.id > 0).Select(s => s.id).ToList();
                        var keptValues = structs.SelectMany(s => s.m_values).Where(v => v.id > 0).Select(v => v.id).ToList();
                        var keptMeters = p.p_meters.Select(e => e.id).ToList();
                        var keptUsers = p.p_users.Select(e => e.id).ToList();
                        var keptDates = p.p_nextdates.Select(e => e.id).ToList();
                        var keptDocuments = p.documents.Select(e => e.id).ToList();
                        var structIds = await context.prot_struct.Where(s => s.prot_id == protId).Select(s => s.id).ToListAsync();
                        // Rows are found through the ids of this protocol's stored tables, and
                        // they are removed before those tables.
                        context.m_values.RemoveRange(await context.m_values.Where(v => structIds.Contains(v.struct_id ?? 0) && !keptValues.Contains(v.id)).ToListAsync());
                        context.prot_struct.RemoveRange(await context.prot_struct.Where(s => s.prot_id == protId && !keptStructs.Contains(s.id)).ToListAsync());
                        context.p_meters.RemoveRange(await context.p_meters.Where(e => e.p_id == protId && !keptMeters.Contains(e.id)).ToListAsync());
                        context.p_users.RemoveRange(await context.p_users.Where(e => e.p_id == protId && !keptUsers.Contains(e.id)).ToListAsync());
                        context.p_nextdates.RemoveRange(await context.p_nextdates.Where(e => e.p_id == protId && !keptDates.Contains(e.id)).ToListAsync());
                        context.documents.RemoveRange(await context.documents.Where(e => e.prot_id == protId && !keptDocuments.Contains(e.id)).ToListAsync());
                    }
                    // Everything tracked so far is marked for deletion; this snapshot keeps the
                    // state loop below from touching those entries.
                    var deleted = context.ChangeTracker.Entries().Select(e => e.Entity).ToList();
                    // Add marks the protocol and every reachable entity as Added; the loop then
                    // lowers entities that already exist.
                    context.prots.Add(p);
                    foreach (var entry in context.ChangeTracker.Entries().Where(e => !deleted.Contains(e.Entity)).ToList())
                    {
                        // The id is read by reflection; an entity without an int "id" gets null
                        // and stays Added.
                        var key = entry.Entity.GetType().GetProperty("id")?.GetValue(entry.Entity) as int?;
                        // For example, an m_values row with id 57 becomes Modified and is updated,
                        // one with id 0 stays Added and is inserted, and other referenced rows
                        // with an id, such as lookups, become Unchanged.
                        if (key > 0)
                            entry.State = entry.Entity is prot || entry.Entity is prot_struct || entry.Entity is m_values
                                || entry.Entity is p_meters || entry.Entity is p_users || entry.Entity is p_nextdates || entry.Entity is document
                                ? EntityState.Modified : EntityState.Unchanged;
                    }
                    await context.SaveChangesAsync();
                }
                // Flags are cleared only after SaveChangesAsync succeeds; a failed save leaves
                // them as they were.
                foreach (var s in structs)
                    s.DirtyFlag = DirtyFlagType.Clear;
                p.DirtyFlag = DirtyFlagType.Clear;
                // After the insert the protocol's id holds the database value, so listeners get
                // the real id, including for a new protocol.
                _eventAggregator.GetEvent<ProtCommandEvent>().Publish(new ProtCommandPayload { Command = CommandEventType.DbChenged.ToString(), Id = p.id });
                RaisePropertyChanged(nameof(SelectedProt));
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                EventHelper.ShowError(_eventAggregator, ex.Message, Title);
                return false;
            }
        }

        private void ShowStruct(prot_struct node)
        {
            if (node == null || _selectedProt == null)
                return;
            // For example, a root node opens EditorDoc, a container kind (type above the root's)
            // opens AddResultEditor, and a table kind opens EditorUni.
            string view = node.type == HeaderNode ? "EditorHeader"
                : node.type == SummaryNode ? "EditorSummary"
                : node.type == DocumentsNode ? "EditorDocuments"
                : node.type == (int)ProtKind.StructTypeRoot ? "EditorDoc"
                : node.type > (int)ProtKind.StructTypeRoot ? "AddResultEditor"
                : "EditorUni";
            var param = new NavigationParameters();
            param.Add("prot", _selectedProt);
            param.Add("protStruct", node);
            // The flag is passed as a value, so an open view keeps the right it had when it was
            // opened.
            param.Add("canReportEdit", CanReportEdit);
            param.Add("ptypes", _pTypes ?? new List<p_type>());
            _regionManager.RequestNavigate("ProtContentRegion", view, param);
        }

        private void OnCommonInfoEvent(string command)
        {
            // AddResultEditor marks the table it added or found with selected = 1.
            if (command == "ProtStructSelected")
                SelectedStruct = AllNodes().FirstOrDefault(s => s.selected == 1) ?? _selectedStruct;
        }

        /// <summary>
        /// Only nodes under the protocol's roots are walked; a node detached from every root drops
        /// out.
        /// </summary>
        private IEnumerable<prot_struct> AllNodes() =>
            _selectedProt?.prot_struct.Where(s => s.type == (int)ProtKind.StructTypeRoot).SelectMany(s => s.Flatten())
            ?? Enumerable.Empty<prot_struct>();

        /// <summary>
        /// Null and the synthetic nodes (0, -1, -2) give false.
        /// </summary>
        private static bool IsTreeNode(prot_struct node) => node?.type > 0;

        /// <summary>
        /// The root and other containers are returned as they are, a table gives its parent, and
        /// anything else gives null.
        /// </summary>
        private static prot_struct Container(prot_struct node) =>
            node?.type >= (int)ProtKind.StructTypeRoot ? node : node?.type > 0 ? node.prot_struct_parent : null;

        private void RemoveStruct(prot_struct node)
        {
            // The subtree is detached from its parent and also removed from the protocol's flat
            // list; both lists lose it, so SaveAsync finds none of its ids and deletes its rows.
            node.prot_struct_parent?.prot_struct_childs.Remove(node);
            foreach (var removed in node.Flatten().ToList())
                _selectedProt.prot_struct.Remove(removed);
        }

        /// <summary>A copy of the subtree with its values; StructHelper.SetStructParent gives it new ids.</summary>
        private static prot_struct CopyStruct(prot_struct source)
        {
            // Fresh collections replace the copied ones, so the copy and the source share no row
            // or child lists.
            var copy = new prot_struct();
            ObjectHelper.CopyProperties(source, copy);
            copy.m_values = new ObservableCollection<m_values>();
            copy.prot_struct_childs = new ObservableCollection<prot_struct>();
            // The copy is marked Added so that it is treated as new.
            copy.DirtyFlag = DirtyFlagType.Added;
            foreach (var value in source.m_values)
            {
                var valueCopy = new m_values();
                ObjectHelper.CopyProperties(value, valueCopy);
                copy.m_values.Add(valueCopy);
            }
            foreach (var child in source.prot_struct_childs)
                copy.prot_struct_childs.Add(CopyStruct(child));
            return copy;
        }

        /// <summary>Structure node types under one heading, then the table kinds under another.</summary>
        private static ObservableCollection<ProtMenuItem> BuildAddMenu()
        {
            var structures = new ProtMenuItem { Text = Resources.string_prots_header, Kind = ProtMenuItemKind.Group, IsExpanded = true };
            var tables = new ProtMenuItem { Text = Resources.string_prots_results, Kind = ProtMenuItemKind.Group, IsExpanded = true };
            foreach (ProtKind kind in Enum.GetValues(typeof(ProtKind)))
            {
                var text = ProtKindLang.GetDescription((int)kind);
                // Kinds without a description, the root itself, and every kind from
                // odbiorczy_rsuodc onward are left out of the menu.
                if (string.IsNullOrEmpty(text) || kind == ProtKind.StructTypeRoot || kind >= ProtKind.odbiorczy_rsuodc)
                    continue;
                // This split mirrors ShowStruct: kinds above the root are containers, and those
                // below are tables.
                if (kind > ProtKind.StructTypeRoot)
                    structures.Items.Add(new ProtMenuItem { Text = text, Kind = ProtMenuItemKind.PeripheralType, Type = (int)kind });
                else
                    tables.Items.Add(new ProtMenuItem { Text = text, Kind = ProtMenuItemKind.Peripheral, Type = (int)kind });
            }
            return new ObservableCollection<ProtMenuItem> { structures, tables };
        }
        #endregion
    }
}
