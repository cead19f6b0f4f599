/*
 * Reads measurement workspaces from a meter, over a serial port or from a file, and turns them
 * into prot records made of a tree of prot_struct nodes holding m_values; it also builds
 * workspaces from stored records and uploads them to the meter. On the read path, GetData or
 * GetDataFromFile downloads a workspace and GetProtList walks its structure objects.
 * CreateProtFromObject then makes each record, and AddObjectToProt or AddObjectToProtOldMeters
 * recurse into the children while AddResultToProt and AddMeasurementsToProt attach test results
 * grouped into tables by type. On the write path, SendData picks PrepareWorkspace or
 * PrepareOldWorkspace and mirrors each record's structure tree into workspace objects.
 * ElsalixMeterType must be set before GetProtList or SendData, since IsOldMeter(ElsalixMeterType)
 * chooses between the two shapes. The counters sort and protId are shared by every record one
 * instance builds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
using SollaVex.Data.Helpers;
using SollaVex.Language;
using SollaVex.Meters.Elsalix.Map;
using Ion.Sdk.Ddr;
using Ion.Sdk.Ici;
using Ion.Sdk.Ici.Channel;
using Ion.Sdk.Ici.Communication;
using Ion.Sdk.Ici.Protocol;
using Ion.Sdk.Idi;

namespace SollaVex.Meters.Elsalix
{
    public partial class ElsalixSdk
    {
        /// <summary>
        /// The port every serial call opens; it is set by the constructor and replaced by
        /// FindMeter.
        /// </summary>
        private string _portName;
        /// <summary>
        /// Settings from the constructor, used for record defaults, old-meter level labels and
        /// BaseId mapping, auto-sequence grouping and the database connection. Most of these reads
        /// dereference Settings without null checks, so those paths need it set.
        /// </summary>
        private readonly AppSettings _appSettings;
        /// <summary>
        /// Compared verbatim by IsOldMeter; a null or unlisted value selects the newer-meter
        /// handling everywhere.
        /// </summary>
        public string ElsalixMeterType;
        private int _baudRate = 9600;
        /// <summary>
        /// Used by GetWorkspaces, GetData and SendData; FindMeter takes its own baud rate and does
        /// not store it here.
        /// </summary>
        public int BaudRate
        {
            get => _baudRate;
            set => _baudRate = value;
        }

        /// <summary>
        /// Running sort value for every prot_struct this instance creates, never reset, so sort
        /// numbers rise in creation order across all records; PrepareOldWorkspace later orders
        /// children by them.
        /// </summary>
        int sort = 1;
        int protId = -1;

        /// <summary>
        /// Only stores the values; no port is opened until a method needs one.
        /// </summary>
        public ElsalixSdk(string portName = null, AppSettings appSettings = null, int baudRate = 9600)
        {
            _portName = portName;
            _appSettings = appSettings;
            _baudRate = baudRate;
        }

        /// <summary>
        /// Opens the port, reads the instrument info and returns the value of its
        /// "InstrumentMiName" property, or null when no such key exists; the channel is disposed
        /// before returning.
        /// </summary>
        public async Task<string> FindMeter(string portName, int baudRate = 9600)
        {
            string deviceName = null;
            // The port probed is kept, so the later reads and sends go to the port where the meter
            // was found. The remaining arguments are handed to the serial channel as given.
            _portName = portName;
            // Opening the serial channel runs on a pool thread so the awaiting caller is not
            // blocked while the port connects.
            using (var instrument = await Task.Run(()=> Ion.Sdk.Ici.Channel.Serial.Open(_portName, baudRate, 10000, 10000, 3)))
            {
                deviceName = (await instrument.GetInstrumentInfo(false)).GetAllProperties().Where(val=> val.Key == "InstrumentMiName").Select(val=> val.Value).FirstOrDefault();
            }
            return deviceName;
        }

        /// <summary>
        /// Lists the device's workspaces as selection items numbered from 0 in device order; any
        /// exception leaves the items added so far, possibly none.
        /// </summary>
        public async Task<IEnumerable<SelectionItem>> GetWorkspaces()
        {
            var result = new List<SelectionItem>();
            using (var instrument = await Task.Run(()=> Ion.Sdk.Ici.Channel.Serial.Open(_portName, _baudRate, 10000, 10000, 3)))
            {
                try
                {
                    List<WorkspaceInfo> workspaces = new List<WorkspaceInfo>(await instrument.GetWorkspaces());
                    int i = 0;
                    foreach (var workspace in workspaces)
                    {
                        // For workspaces "A" and "B" this yields (0, "A") and (1, "B"); GetData
                        // later selects by name, not by this Id.
                        result.Add(new SelectionItem() { Id = i++, Description = workspace.Name });
                    }
                }
                catch (Exception ex)
                {
                }
            }
            return result.AsEnumerable();
        }

        /// <summary>
        /// Downloads one workspace from the meter and converts it with GetProtList using the given
        /// settings. It returns an empty list when the meter reports no workspaces and throws when
        /// the meter is not licensed. Any failure reaches the caller after the finally block has
        /// restored the thread culture.
        /// </summary>
        public async Task<List<prot>> GetData(AppSettings appSettings, string parameter)
        {
            var result = new List<SollaVex.Business.Domain.prot>();

            using (var instrument = await Task.Run(()=> Ion.Sdk.Ici.Channel.Serial.Open(_portName, _baudRate, 10000, 10000, 3)))
            {
                var culture = Thread.CurrentThread.CurrentCulture;

                try
                {
                    // Only the short-date pattern is forced to "dd/MM/yyyy", and only when the
                    // current culture differs, so parsing inside the workspace download sees
                    // day-first dates. The clone is needed because the culture object in use may
                    // be read-only, and the caller's culture must not keep these patterns.
                    if (culture.DateTimeFormat.ShortDatePattern != "dd/MM/yyyy")
                    {
                        var customCulture = (CultureInfo)culture.Clone();
                        customCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
                        Thread.CurrentThread.CurrentCulture = customCulture;
                    }
                    else
                    {
                        Thread.CurrentThread.CurrentCulture = (CultureInfo)culture.Clone();
                    }

                    // This writes to the clone swapped in above, which the finally block replaces
                    // with the caller's culture.
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern = "dd/MM/rrrr";

                    var instrumentData = await instrument.GetInstrumentInfo(false);
                    var workspaces = new List<WorkspaceInfo>(await instrument.GetWorkspaces());

                    if (workspaces.Count > 0)
                    {
                        // By default the last workspace is taken; with only one workspace the
                        // parameter is ignored.
                        var workspaceInfo = workspaces.Last();
                        if (workspaces.Count > 1 && !string.IsNullOrEmpty(parameter))
                        {
                            // The match is an exact, case-sensitive name comparison.
                            workspaceInfo = workspaces.Where(e => e.Name == parameter).FirstOrDefault();
                        }

                        // The license is checked before any download, so an unlicensed meter
                        // transfers no workspace data.
                        var isLic = await instrument.IsLicensed();
                        if (isLic)
                        {
                            var workspace1 = await instrument.DownloadWorkspace(workspaceInfo);
                            result = await GetProtList(workspace1, appSettings);
                        }
                        else
                        {
                            throw new Exception("Brak licencji od producenta miernika na odczytywanie danych");
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Restores the caller's original culture object, undoing both pattern changes
                    // made above whether the download succeeded or threw.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads a workspace file instead of a port, takes its first workspace and converts it; no
        /// culture change is made here, and any exception yields an empty list.
        /// </summary>
        public async Task<List<prot>> GetDataFromFile(AppSettings appSettings, string fileName)
        {
            var result = new List<SollaVex.Business.Domain.prot>();

            try
            {
                using (var instrument = Ion.Sdk.Ici.Channel.Padfx.Open(fileName))
                {
                    var workspaces = await instrument.GetWorkspaces();
                    if (workspaces != null)
                    {
                        var workspaceInfo = workspaces.FirstOrDefault();
                        var workspace1 = await instrument.DownloadWorkspace(workspaceInfo);
                        result = await GetProtList(workspace1, appSettings);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        /// <summary>
        /// The meter type and prot_level_node decide which structure objects become records. For
        /// newer meters with prot_level_node set, each top-level object is one record. Otherwise
        /// each child of a top-level object is one record, and older meters always use that rule.
        /// For example, one top-level board with three circuits gives one record or three.
        /// </summary>
        public async Task<List<prot>> GetProtList(Ion.Sdk.Idi.Workspace workspace, AppSettings appSettings)
        {
            var prots = new List<SollaVex.Business.Domain.prot>();
            // A fresh list of the top-level objects only; deeper levels are reached through
            // Children.
            var structureObject = GetStructureObjects(workspace);
            if (!IsOldMeter(ElsalixMeterType))
            {
                foreach (var so in structureObject)
                {
                    if (appSettings.Settings.MetersSettings.MetersElsalixSettings.prot_level_node)
                    {
                        var prot = await CreateProtFromObject(workspace, so);
                        if (prot != null)
                        {
                            prots.Add(prot);
                        }
                    }
                    else
                    {
                        foreach (var node in so.Children)
                        {
                            var prot = await CreateProtFromObject(workspace, node);
                            if (prot != null)
                            {
                                prots.Add(prot);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var so in structureObject)
                {
                    foreach (var node in so.Children)
                    {
                        var prot = await CreateProtFromObject(workspace, node);
                        if (prot != null)
                        {
                            prots.Add(prot);
                        }
                    }
                }
            }

            return prots;
        }

        /// <summary>
        /// Builds one record: defaults from settings, header fields from the node's parameters, one
        /// meter entry per workspace instrument, and a root node of type 1000. The root holds the
        /// node's own results and, under it, the node's descendants.
        /// </summary>
        private async Task<prot> CreateProtFromObject(Ion.Sdk.Idi.Workspace workspace, StructureObject o)
        {
            var prot = new SollaVex.Business.Domain.prot();
            DefaultValuesHelper.SetDafaultProt(prot, _appSettings);
            // Records made in this session get decreasing negative ids (-1, -2, ...), which keeps
            // them distinct and apart from stored positive ids. The counter lives on the instance,
            // so one ElsalixSdk never repeats an id.
            prot.id = protId--;
            prot.DirtyFlag = SollaVex.Business.Helpers.DirtyFlagType.Added;
            UpdateProtHeader(workspace, prot, o);
            AppendMeters(workspace, prot);
            // Every record's root uses id -1 and type 1000; PrepareWorkspace and
            // PrepareOldWorkspace later find it with Single on type 1000, so each record must keep
            // exactly one such node.
            var root = new prot_struct() { id = -1, parent_node_id = null, prot = prot };
            root.type = 1000;
            root.description = Resources.string_prots_results;
            prot.prot_struct.Add(root);
            // The node's own results are added before its children, so they take lower sort
            // numbers.
            await AddResultToProt(prot, root, o);

            foreach (var n in o.Children)
            {
                if (IsOldMeter(ElsalixMeterType))
                {
                    await AddObjectToProtOldMeters(prot, root, n);
                }
                else
                {
                    await AddObjectToProt(prot, root, n);
                }
            }

            return prot;
        }

        /// <summary>
        /// Mirrors the object tree one to one: each object becomes a type-1005 node, gets its
        /// results, and then its children follow depth first, so sort numbers follow pre-order. A
        /// null object adds nothing.
        /// </summary>
        private async Task AddObjectToProt(prot p, prot_struct parent, StructureObject o)
        {
            if (o == null)
            {
                return;
            }

            var ps = new prot_struct() { parent_node_id = null, prot = p, sort = sort++ };
            ps.description = o.Name;
            ps.type = 1005;
            parent.prot_struct_childs.Add(ps);

            await AddResultToProt(p, ps, o);

            foreach (var n in o.Children)
            {
                await AddObjectToProt(p, ps, n);
            }
        }

        private async Task AddObjectToProtOldMeters(prot p, prot_struct parent, StructureObject o, ElsalixStructFunctionType function = ElsalixStructFunctionType.Struct, string circuitText = null)
        {
            if (o == null)
            {
                return;
            }

            // A node's role comes only from its BaseId. BaseIds 2, 9 and 12 map to the configured
            // block, fuse and connection functions, and any other BaseId is a plain structure
            // node. These are the same ids AddStructToWorkspaceOld writes for levels one to three.
            function = ElsalixStructFunctionType.Struct;
            if (o.BaseId == 2)
            {
                function = _appSettings.Settings.MetersSettings.MetersElsalixSettings.MetersElsalixSettingsOld.ElsalixStructFunctionBlock;
            }
            else if (o.BaseId == 9)
            {
                function = _appSettings.Settings.MetersSettings.MetersElsalixSettings.MetersElsalixSettingsOld.ElsalixStructFunctionFuse;
            }
            else if (o.BaseId == 12)
            {
                function = _appSettings.Settings.MetersSettings.MetersElsalixSettings.MetersElsalixSettingsOld.ElsalixStructFunctionConnection;
            }

            prot_struct ps;
            // Only Struct creates a new tree node; every other function leaves ps as the parent,
            // which flattens that level into its parent's tables.
            if (function == ElsalixStructFunctionType.Struct)
            {
                ps = new prot_struct() { parent_node_id = null, prot = p, sort = sort++ };
                ps.description = NameToDescription(o.Name);
                ps.type = 1005;
                parent.prot_struct_childs.Add(ps);
            }
            else
            {
                if (function == ElsalixStructFunctionType.Circuit)
                {
                    // "@" separates the two halves of the circuit text; it is stripped from both
                    // names first so that AddMeasurementsToProt can split on it. For example, a
                    // fuse "F1" under a block "B" with the Circuit function gives "F1@B".
                    circuitText = circuitText?.Replace("@", "");
                    circuitText = $"{NameToDescription(o.Name)?.Replace("@", "")}@{circuitText}";
                }
                else if (function == ElsalixStructFunctionType.Symbol)
                {
                    circuitText = circuitText?.Replace("@", "");
                    circuitText = $"{circuitText}@{NameToDescription(o.Name)?.Replace("@", "")}";
                }
                ps = parent;
            }

            // The circuit text built so far is passed down so the measurements of this object are
            // labelled with it.
            await AddResultToProt(p, ps, o, circuitText);

            foreach (var n in o.Children)
            {
                // Children receive this object's function and accumulated circuit text, so their
                // labels combine every flattened level above them.
                await AddObjectToProtOldMeters(p, ps, n, function, circuitText);
            }
        }

        /// <summary>
        /// With LevelDescriptionChange on, replaces a known leading label with the configured one.
        /// Only the first matching prefix in the order block, fuse, connection is used, and Replace
        /// changes every occurrence of it. For example, "CIRCUIT fuse 3" with fuse label "Z"
        /// becomes "Z 3". Null, empty, or the switch off returns the text as is.
        /// </summary>
        private string NameToDescription(string text)
        {
            var settings = _appSettings.Settings.MetersSettings.MetersElsalixSettings.MetersElsalixSettingsOld;
            var head = "BLOCK Distribution Board";
            var fuse = "CIRCUIT fuse";
            var connect = "CONNECTION";
            if (string.IsNullOrEmpty(text) || !settings.LevelDescriptionChange)
            {
                return text;
            }
            if (text?.StartsWith(head) == true)
            {
                text = text.Replace(head, settings.LevelBlockDescription);
            }
            else if (text?.StartsWith(fuse) == true)
            {
                text = text.Replace(fuse, settings.LevelFuseDescription);
            }
            else if (text?.StartsWith(connect) == true)
            {
                text = text.Replace(connect, settings.LevelConnectionDescription);
            }
            return text;
        }

        /// <summary>
        /// Copies customer and object data from the node's parameters into the record header, or
        /// falls back to names when the node has none.
        /// </summary>
        private void UpdateProtHeader(Workspace workspace, SollaVex.Business.Domain.prot p, StructureObject o)
        {
            if (o.HasParameters)
            {
                foreach (var param in o.Parameters)
                {
                    var paramName = param.Info.Name;
                    // The predefined values are scanned for every parameter, but only those of the
                    // "Client" parameter are used.
                    foreach (var v in param.PredefinedValues)
                    {
                        var text = v?.GetText();
                        if (paramName == "Client")
                        {
                            if (text == "Organization")
                            {
                                if (!string.IsNullOrEmpty(v?.AffiliatedText))
                                {
                                    // Organization overwrites customer_firm, while Name appends to
                                    // it. So the result depends on order: Organization "A" then
                                    // Name "B" gives "A B", but the reverse order leaves "A".
                                    p.customer_firm = v?.AffiliatedText;
                                }
                            }
                            if (text == "Name")
                            {
                                if (!string.IsNullOrEmpty(v?.AffiliatedText))
                                {
                                    if (!string.IsNullOrEmpty(p.customer_firm))
                                    {
                                        p.customer_firm = $"{p.customer_firm} {v?.AffiliatedText}";
                                    }
                                    else
                                    {
                                        p.customer_firm = v?.AffiliatedText;
                                    }
                                }
                            }
                            if (text == "Address")
                            {
                                if (!string.IsNullOrEmpty(v?.AffiliatedText))
                                {
                                    p.customer_address = v?.AffiliatedText;
                                }
                            }
                        }
                    }
                    if (paramName == "Name_designation_of_object")
                    {
                        if (!string.IsNullOrEmpty(param?.Value?.GetText()))
                        {
                            p.object_description = param.Value.GetText();
                        }
                    }

                    // Appended to the designation read just before it when that came first in the
                    // parameter list, e.g. "Board" and "Ground floor" give "Board Ground floor".
                    if (paramName == "Description_of_object")
                    {
                        if (!string.IsNullOrEmpty(param?.Value?.GetText()))
                        {
                            if (!string.IsNullOrEmpty(p.object_description))
                            {
                                p.object_description = $"{p.object_description} {param?.Value?.GetText()}";
                            }
                            else
                            {
                                p.object_description = param?.Value?.GetText();
                            }
                        }
                    }
                    if (paramName == "Location_of_object")
                    {
                        if (!string.IsNullOrEmpty(param?.Value?.GetText()))
                        {
                            p.object_address = param?.Value?.GetText();
                        }
                    }
                }
            }
            else
            {
                p.object_description = o?.Comment;
                // Built from both names, e.g. workspace "WS1" and node "Board 2" give "WS1 / Board
                // 2"; a null name becomes an empty part.
                p.object_description = $"{workspace?.Name} / {o?.Name}";
            }
        }

        /// <summary>
        /// Adds one meter entry to the record for each instrument listed in the workspace.
        /// </summary>
        private void AppendMeters(Workspace workspace, prot p)
        {
            foreach(var instrument in workspace.Instruments)
            {
                var meter = new SollaVex.Business.Domain.meter();
                meter.description = "Miernik Elsalix " + instrument.ElsalixInstrumentName;
                meter.type = instrument.ElsalixInstrumentName;
                meter.serial = instrument.SerialNumber;
                // The record keeps a copy of the meter's description, type and serial, as a meter
                // picked for a protocol does; no dictionary meter is stored.
                p.p_meters.Add(new p_meters { prot = p, p_description = meter.description, p_type = meter.type, p_serial = meter.serial });
            }
        }

        /// <summary>
        /// Returns a new list of the workspace's top-level objects, or an empty list when the
        /// workspace is null.
        /// </summary>
        public List<StructureObject> GetStructureObjects(Workspace workspace)
        {
            var result = new List<Ion.Sdk.Idi.StructureObject>();
            if (workspace != null)
            {
                foreach (var so in workspace.StructureObjects)
                {
                    result.Add(so);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a workspace from the listed records and uploads it. It returns true once building
        /// and uploading finish, or when no workspace was built and nothing was sent. Any
        /// exception, including a record without exactly one type-1000 root, makes it return false.
        /// </summary>
        public async Task<bool> SendData(AppSettings appSettings, List<SollaVex.Business.Domain.ProtlistItem> prots)
        {
            using (var instrument = await Task.Run(()=> Ion.Sdk.Ici.Channel.Serial.Open(_portName, _baudRate, 10000, 10000, 3)))
            {
                var succes = false;
                try
                {
                    Ion.Sdk.Idi.Workspace workspace = null;
                    if (IsOldMeter(ElsalixMeterType))
                    {
                        workspace = await PrepareOldWorkspace(prots, ElsalixMeterType);
                    }
                    else
                    {
                        workspace = await PrepareWorkspace(prots, ElsalixMeterType);
                    }
                    
                    if (workspace != null)
                    {
                        await instrument.UploadWorkspace(workspace);
                    }
                    succes = true;
                }
                catch (Exception ex)
                {
                }
                return succes;
            }
        }

        /// <summary>
        /// Builds the newer-meter workspace: a timestamped name to the second, a root object of
        /// BaseId 0, and one BaseId-1 object per record carrying its client and object fields.
        /// Beneath that object, the record's structure nodes are mirrored.
        /// </summary>
        private async Task<Workspace> PrepareWorkspace(List<SollaVex.Business.Domain.ProtlistItem> prots, string meterType)
        {
            var region = new Region(1000u, 2u);
            var name = $"Proton_{DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss")}";

            var workspace = new Ion.Sdk.Idi.Workspace(name, region);
            workspace.Metadata.Add(new MetaDatum() { Key = "company", Value = "PRIVIREX" });
            workspace.Metadata.Add(new MetaDatum() { Key = "software", Value = "PROTON+" });

            var root = new EmptyStructureObject(0, region);
            root.Name = "Proton";
            workspace.StructureObjects.Add(root);

            foreach (var p in prots)
            {
                // Each record is loaded again from the database through the currently active
                // connection, so the upload reflects stored data rather than the list items.
                var connection = ProtonConnectionHelper.GetActive(_appSettings?.Settings?.LastConnections);
                var prot = await DataHelper.GetSelectedProtAsync(p.id, connection);
                var structureObject = new EmptyStructureObject(1, region) { Name = prot.object_description, Comment = prot.object_address };
                // First throws when the new object lacks a parameter with that BaseId, which
                // SendData turns into a false result.
                var param = structureObject.Parameters.First(e => e.BaseId == (ushort)0x0001);
                param.PredefinedValues.Get("Address").AffiliatedText = prot.customer_address;
                param.PredefinedValues.Get("Organization").AffiliatedText = prot.customer_firm;
                structureObject.Parameters.First(e => e.BaseId == (ushort)0x0042).Set(prot.object_description);
                structureObject.Parameters.First(e => e.BaseId == (ushort)0x0043).Set( prot.object_address);
                root.Children.Add(structureObject);
                // Single throws unless the record has exactly one type-1000 root; only that root's
                // direct children are walked here.
                foreach (var protStruct in prot?.prot_struct.Where(e => e.type == 1000).Single().prot_struct_childs)
                {
                    await AddStructToWorkspace(protStruct, workspace, structureObject);
                }
            }

            return workspace;
        }

        /// <summary>
        /// Only structure nodes, typed above 1000, become BaseId-2 objects; measurement tables and
        /// their values are not written. It recurses into children and always returns true.
        /// </summary>
        private async Task<bool> AddStructToWorkspace(prot_struct protStruct, Workspace workspace, StructureObject structureObject)
        {
            if (protStruct.type > 1000)
            {
                var so = new EmptyStructureObject(2, workspace.Region);
                so.Name = protStruct.description;
                structureObject.Children.Add(so);
                foreach (var p in protStruct.prot_struct_childs)
                {
                    await AddStructToWorkspace(p, workspace, so);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the older-meter workspace. Each record becomes an object named "Protokol_" plus
        /// its number text reduced to ASCII and at most 20 characters. The record's structure is
        /// laid out as fixed levels, starting at level one in sort order.
        /// </summary>
        private async Task<Workspace> PrepareOldWorkspace(List<SollaVex.Business.Domain.ProtlistItem> prots, string meterType)
        {
            var region = new Region(4000u, 2u);
            var name = $"Proton";

            var workspace = new Ion.Sdk.Idi.Workspace(name, region);

            var root = new EmptyStructureObject(0, region);
            root.Name = "Root";
            workspace.StructureObjects.Add(root);

            foreach (var p in prots)
            {
                var connection = ProtonConnectionHelper.GetActive(_appSettings?.Settings?.LastConnections);
                var prot = await DataHelper.GetSelectedProtAsync(p.id, connection);

                string description = $"Protokol_{PrepareText(prot.number_text, 20)}";

                var structureObject = new EmptyStructureObject(1, region) { Name = description };
                root.Children.Add(structureObject);

                var level = 1;
                foreach (var protStruct in prot?.prot_struct.Where(e => e.type == 1000).Single().prot_struct_childs.OrderBy(e => e.sort ))
                {
                    await AddStructToWorkspaceOld(protStruct, workspace, structureObject, level);
                }
            }

            return workspace;
        }

        /// <summary>
        /// Maps depth to BaseId: level 1 is 2, level 2 is 9 and level 3 is 12. Anything deeper
        /// returns false and drops that subtree. Structure nodes become objects and recurse one
        /// level down in sort order. A table whose type is in descriIds is placed at connection
        /// level, with missing block and fuse objects created first. Tables of other types are
        /// skipped.
        /// </summary>
        private async Task<bool> AddStructToWorkspaceOld(prot_struct protStruct, Workspace workspace, EmptyStructureObject structureObject, int level)
        {
            int sid = 2;
            var descriIds = new List<int> { 4, 2, 3, 14, 11, 5, 8 }; // identyfikatory, które przeczyta Elsalix
            if (level == 1)
            {
                sid = 2;
            }
            else if (level == 2)
            {
                sid = 9;
            }
            else if (level == 3)
            {
                sid = 12;
            }
            else
            {
                return false;
            }

            if (protStruct.type > 1000)
            {
                var so = new EmptyStructureObject(sid, workspace.Region);
                so.Name = PrepareText(protStruct.description, 20);
                structureObject.Children.Add(so);
                foreach (var p in protStruct.prot_struct_childs.OrderBy(e => e.sort))
                {
                    await AddStructToWorkspaceOld(p, workspace, so, level + 1);
                }
            }
            else if (descriIds.Contains(protStruct.type.GetValueOrDefault()))
            {
                // A table met directly under the record gets a block object named with the
                // configured block label, and nesting continues inside it.
                if (level == 1)
                {
                    sid = 2;
                    var blockDescriptionText = _appSettings.Settings.MetersSettings.MetersElsalixSettings.MetersElsalixSettingsOld.LevelBlockDescription;
                    var so = new EmptyStructureObject(sid, workspace.Region);
                    so.Name = blockDescriptionText;
                    structureObject.Children.Add(so);
                    // The new object becomes the container for the following step, so block, fuse
                    // and connection objects nest in that order.
                    structureObject = so;
                    level++;
                }

                if (level == 2)
                {
                    sid = 9;
                    var fuseDescriptionText = _appSettings.Settings.MetersSettings.MetersElsalixSettings.MetersElsalixSettingsOld.LevelFuseDescription;
                    var so = new EmptyStructureObject(sid, workspace.Region);
                    so.Name = fuseDescriptionText;
                    structureObject.Children.Add(so);
                    structureObject = so;
                    level++;
                }

                // Each value, in lp order, becomes one connection object. For example, a type-4
                // table at level 1 with two values yields block, then fuse, then two connection
                // objects.
                if (level == 3)
                {
                    sid = 12;
                    foreach (var mv in protStruct.m_values.OrderBy(e => e.lp))
                    {
                        try
                        {
                            var connectionDescriptionText = _appSettings.Settings.MetersSettings.MetersElsalixSettings.MetersElsalixSettingsOld.LevelConnectionDescription;
                            // A value's own circuit text names the object; without it, the
                            // configured connection label is used.
                            var description = !string.IsNullOrEmpty(mv.circuit) ? mv.circuit : connectionDescriptionText;
                            var so = new EmptyStructureObject(sid, workspace.Region);
                            so.Name = PrepareText(description, 20);
                            structureObject.Children.Add(so);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Removes every character outside ASCII and cuts the rest to len when len is positive. For
        /// example, "Café 12" with len 3 gives "Caf". Null returns an empty string.
        /// </summary>
        private string PrepareText(string text, int len = 0)
        {
            if (text == null)
            {
                return string.Empty;
            }
            string result = Regex.Replace(text, @"[^\u0000-\u007F]+", string.Empty);
            if (len > 0 && result?.Length > len)
            {
                result = result.Substring(0, len);
            }
            return result;
        }

        /// <summary>
        /// Reads the object's tests, treating any exception or a null list as having no results.
        /// Types are compared exactly, so subclasses of the listed test types are ignored.
        /// </summary>
        private async Task AddResultToProt(prot p, prot_struct parent, StructureObject o, string defCircuitName = null)
        {
            IList<ITest> tests = null;

            try
            {
                tests = o.Tests;
            }
            catch (Exception)
            {
                tests = null;
            }

            if (tests == null)
            {
                return;
            }

            foreach (var c in tests)
            {
                var t = c.GetType();
                prot_struct ChildParent = parent;
                if (t == typeof(SingleTest) || t == typeof(ValidPredefinedInspection) || t == typeof(PredefinedInspection))
                {
                    // Single tests and inspections go straight into the parent's tables and
                    // receive the circuit text.
                    await AddMeasurementsToProt(p, ChildParent, c, defCircuitName);
                }
                else if(c.GetType() == typeof(AutoSequence))
                {
                    
                    // With grouping on, each auto sequence gets its own type-1005 node under the
                    // parent. The node is titled by the sequence comment plus header name, e.g.
                    // "Hall" and "Auto RCD" give "Hall Auto RCD". Without grouping, its tables
                    // join the parent's. Auto-sequence values never receive the circuit text.
                    if (_appSettings.Settings.MetersSettings.MetersElsalixSettings.autoseq_grouping)
                    {
                        ChildParent = new prot_struct() { prot = p, type = 1005, sort = sort++ };
                        var cc = (AutoSequence)c;
                        ChildParent.description = cc?.Header?.Name;
                        if (!string.IsNullOrEmpty(cc?.Comment))
                        {
                            ChildParent.description = cc?.Comment + $" {cc?.Header?.Name}";
                        }
                        parent.prot_struct_childs.Add(ChildParent);
                    }
                    await AddMeasurementsToProt(p, ChildParent, c);
                }

            }
        }

        /// <summary>
        /// Converts one test into m_values and files each into a table node under parent, keeping
        /// one table per type_id. A header group row may also be added for a few named inspections
        /// and the instantaneous-voltage test.
        /// </summary>
        private async Task AddMeasurementsToProt(prot p, prot_struct parent, ITest t, string defCircuitName = null)
        {
            var oType = t.GetType();
            m_values mv_group = null;

            bool isFirst = true;
            string comment = null;
            if (oType == typeof(SingleTest) || oType == typeof(PredefinedInspection) || oType == typeof(ValidPredefinedInspection) || oType == typeof(AutoSequence))
            {
                var mvList = await GetMValuesFromTest(t);

                foreach (var mv in mvList)
                {
                    if (!string.IsNullOrEmpty(defCircuitName))
                    {
                        // Keeps the value's original circuit text, with null turned into "",
                        // before it is replaced.
                        var circuit = mv.circuit + "";
                        // The text before "@" becomes the circuit and the text after it the
                        // symbol. For example, "F1@B" with original circuit "L1" gives circuit
                        // "F1, L1" and symbol "B".
                        if (defCircuitName?.Contains("@") == true)
                        {
                            var arr = defCircuitName.Split('@');
                            if (arr.Length > 0)
                            {
                                mv.circuit = arr[0];
                            }
                            if (arr.Length > 1)
                            {
                                mv.symbol = arr[1];
                            }
                        }
                        else
                        {
                            mv.circuit = defCircuitName;
                        }
                        if (!string.IsNullOrEmpty(mv.circuit) && !string.IsNullOrEmpty(circuit))
                        {
                            mv.circuit += $", {circuit}";
                        }
                    }

                    // An existing table of the same type under this parent is reused, so values of
                    // several tests of one type share one table.
                    var str = parent.prot_struct_childs.Where(e => e.type == mv.type_id).FirstOrDefault();
                    if (str == null)
                    {
                        str = new prot_struct() { prot = p, type = mv.type_id, sort = sort++ };
                        str.description = MapStringsHelper.GetTableTitle(str.type);
                        // A header row is considered for the test's first value and again whenever
                        // a value opens a new table.
                        isFirst = true;
                    }

                    if (isFirst)
                    {
                        if (oType == typeof(PredefinedInspection) || oType == typeof(ValidPredefinedInspection))
                        {
                            var pre = t as PredefinedInspection;
                            if (!string.IsNullOrEmpty(pre.Comment))
                            {
                                comment = pre?.Comment;
                            }
                            if (pre?.Info?.Name == "Functional_EVSE")
                            {
                                mv_group = new m_values() { type_id = 15, isgroup = 1, circuit = Resources.string_elsalix_insp_evse_functional_evse };
                            }
                            else if (pre?.Info?.Name == "Functional_EVSE_ventilated")
                            {
                                mv_group = new m_values() { type_id = 15, isgroup = 1, circuit = Resources.string_elsalix_insp_evse_functional_evse_ventilated };
                            }
                            else if (pre?.Info?.Name == "Functional_Machine_IEC_EN_60204")
                            {
                                mv_group = new m_values() { type_id = 15, isgroup = 1, circuit = Resources.string_elsalix_insp_machine_functional_machine_iec_en_60204 };
                            }
                        }
                        else if (oType == typeof(SingleTest))
                        {
                            var st = t as SingleTest;
                            if (!string.IsNullOrEmpty(st.Measurement.Comment))
                            {
                                comment = st?.Measurement?.Comment;
                            }
                            if (st.Measurement?.Info?.Name == "Voltage_INST")
                            {
                                mv_group = new m_values() { type_id = 22, isgroup = 1, circuit = Resources.string_elsalix_voltage_inst };
                            }
                        }

                        if (mv_group != null)
                        {
                            // If the table already has values and its title lacks the group label,
                            // the label is appended after a comma. If the title contains it, the
                            // title is reset to the label alone. An empty table simply takes the
                            // label as its title.
                            if (str.m_values.Count > 0)
                            {
                                if (!str.description.Contains(mv_group.circuit))
                                {
                                    str.description = $"{str.description}, {mv_group.circuit}";
                                }
                                else
                                {
                                    str.description = mv_group.circuit;
                                }
                            }
                            else
                            {
                                str.description = mv_group.circuit;
                            }

                            // The comment is added to the group row only after the table title was
                            // set, so the title never contains it.
                            if (!string.IsNullOrEmpty(comment))
                            {
                                mv_group.circuit = $"{mv_group.circuit} {comment}";
                            }
                            str.m_values.Add(mv_group);
                        }
                    }
                    str.m_values.Add(mv);
                    mv.prot_struct = str;
                    mv.Calculate();

                    // Contains keeps a reused table from being added to the parent a second time.
                    if (!parent.prot_struct_childs.Contains(str))
                    {
                        parent.prot_struct_childs.Add(str);
                    }
                    isFirst = false;
                }
            }

        }

        /// <summary>
        /// Exact, case-sensitive match against three fixed type strings; null is never in the list,
        /// so it returns false.
        /// </summary>
        public bool IsOldMeter(string meterType)
        {
            return new List<string> { "Elsalix_MI3102BT", "Elsalix_MI3102HBT", "Elsalix_MI3100SE" }.Contains(meterType);
        }
    }
}
