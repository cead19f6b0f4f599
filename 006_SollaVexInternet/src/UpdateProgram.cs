/*
 * Downloads three reference dictionaries (note templates, lighting norms and protection devices)
 * through PelrivikService, turns them into local entities and stores them in the database, and
 * compares the running assembly's version with the remote one. Update runs each pair in a fixed
 * order. A Prepare method fills a private list field, then the matching Save method reads that
 * field inside its own unit of work, so each Prepare must run before its Save. Save errors are
 * logged, shown through the event aggregator and turned into false. Versions are packed into
 * integers as major*10000 + minor*100 + build so they can be compared.
 */
using Newtonsoft.Json;
using Prism.Events;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Internet.Rest;
using SollaVex.Language;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace SollaVex.Internet
{
    public class UpdateProgram
    {
        private readonly Business.Core.ProtonConnection _protonConnection;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Default server address, kept only when the settings give a null Server; an empty string
        /// from settings replaces it.
        /// </summary>
        private string _pelrivikServer = "https://vendor.example/";
        private string _pelrivikUser;
        private string _pelrivikPassword;
        /// <summary>
        /// These three lists stay null until their Prepare method runs, and are then read by the
        /// matching Save method.
        /// </summary>
        private List<osw_norms> _lightStandards;
        private List<protection> _protections;
        private List<note> _notes;

        public string Title { get => $"{Resources.string_common_proton_name} - {GlobalHelper.GetApplicationName(false)}"; }
        public UpdateProgram(IEventAggregator eventAggregator, AppSettings appSettings)
        {
            this._protonConnection = ProtonConnectionHelper.GetActive(appSettings?.Settings?.LastConnections);
            this._eventAggregator = eventAggregator;
            this._pelrivikUser = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Username;
            this._pelrivikPassword = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Password;
            // Only null falls back to the default, because the `??` operator ignores empty
            // strings.
            this._pelrivikServer = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Server ?? this._pelrivikServer;
            this.RemoteVersion = "";
        }

        public async Task<bool> Update()
        {
            var pelrivik = new PelrivikService(this._pelrivikServer, this._pelrivikUser, this._pelrivikPassword);
            var templates = await pelrivik.GetTemplates();

            this.PrepareTemplates(templates);
            // A dictionary the service doesn't give, or one that isn't saved, fails the update;
            // the others are still fetched and saved.
            var result = await this.SaveTemplatesAsync() && templates != null;

            var oswItems = await pelrivik.GetOsw();

            this.PrepareOsw(oswItems);
            // `result` comes last so a failure in an earlier step can't short-circuit away this
            // save.
            result = await this.SaveOswAsync() && oswItems != null && result;

            var protections = await pelrivik.GetProtections();

            this.PrepareProtections(protections);
            result = await this.SaveProtectionsAsync() && protections != null && result;

            return result;
        }

        /// <summary>
        /// Returns 0 when the local version is at least the remote one, -1 when either version
        /// can't be computed, and 1 when the remote version is newer. For example, local 1.2.3
        /// gives 10203 and remote 1.3.0 gives 10300, so the result is 1.
        /// </summary>
        public async Task<int> IsCurrentVersion()
        {
            var pelrivik = new PelrivikService(this._pelrivikServer, this._pelrivikUser, this._pelrivikPassword);
            var version = await pelrivik.GetVersion();
            var assemblyVersion = this.GetAssemblyVersion(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
            var remoteVersion = this.GetAssemblyVersion(version);

            // RemoteVersion keeps the packed number as text, for example "10203", or "-1" when the
            // remote version couldn't be read.
            this.RemoteVersion = $"{remoteVersion}";
            // An 8-digit value only occurs when major is 1000 or more. For example, major 1234,
            // minor 56 and build 78 pack to 12345678, which is shown as "1234.56.78".
            if(this.RemoteVersion?.Length == 8) {
                this.RemoteVersion = $"{this.RemoteVersion.Substring(0, 4)}.{ this.RemoteVersion.Substring(4, 2)}.{this.RemoteVersion.Substring(6, 2)}";
            }

            // Both values must be positive before they are compared, so a failed lookup on either
            // side returns -1 rather than 0.
            if(assemblyVersion > 0 && remoteVersion > 0 && assemblyVersion >= remoteVersion)
            {
                return 0;
            }
            else if(assemblyVersion <= 0 || remoteVersion <= 0)
            {
                return -1;
            }

            return 1;
        }

        public string RemoteVersion { get; set; }

        /// <summary>
        /// Flattens manufacturers into one list of protections, copying the manufacturer
        /// description onto each protection.
        /// </summary>
        private void PrepareProtections(List<RestProtectionManufacturer> manufacturers)
        {
            this._protections = new List<protection>();
            
            foreach (var manufacturer in manufacturers.OrEmptyIfNull())
            {
                foreach (var protection in manufacturer.protections.OrEmptyIfNull())
                {
                    var p = new protection()
                    {
                        description = protection.description,
                        manufacturer = manufacturer.description
                    };

                    var tp = 0;
                    // A missing or non-numeric type becomes 0, and 0 still takes the branch that
                    // reads curve points.
                    if (!int.TryParse(protection.type, out tp))
                    {
                        tp = 0;
                    }
                    p.type = tp;

                    // Type 1 protections keep no ia points, even when the service sends some.
                    if (tp != 1)
                    {
                        foreach (var protectionIa in protection.ias.OrEmptyIfNull())
                        {
                            var p2 = new protections_ia();

                            // Commas become dots and parsing uses the invariant culture, so "0,5"
                            // and "0.5" both give 0.5. A null or unparsable field leaves that
                            // property at its default and does not skip the point.
                            if (double.TryParse(protectionIa.@in?.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out var @val))
                            {
                                p2._in = val;
                            }
                            if (double.TryParse(protectionIa.t_01?.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out @val))
                            {
                                p2.t_01 = val;
                            }
                            if (double.TryParse(protectionIa.t_02?.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out @val))
                            {
                                p2.t_02 = val;
                            }
                            if (double.TryParse(protectionIa.t_04?.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out @val))
                            {
                                p2.t_04 = val;
                            }
                            if (double.TryParse(protectionIa.t_1?.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out @val))
                            {
                                p2.t_1 = val;
                            }
                            if (double.TryParse(protectionIa.t_4?.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out @val))
                            {
                                p2.t_4 = val;
                            }
                            if (double.TryParse(protectionIa.t_5?.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out @val))
                            {
                                p2.t_5 = val;
                            }
                            p.protections_ia.Add(p2);

                        }

                    }

                    this._protections.Add(p);
                }
            }
        }

        /// <summary>
        /// Builds a three-level tree of norms, groups and values from the service data.
        /// </summary>
        private void PrepareOsw(List<RestOswNorm> norms)
        {
            this._lightStandards = new List<osw_norms>();
            foreach (var norm in norms.OrEmptyIfNull())
            {
                var n = new osw_norms();
                n.reference = norm.reference;
                n.description = norm.description;
                // ParseExact throws when licdate is null or doesn't match the pattern exactly. The
                // exception is not caught here, so it ends Update before the OSW and protection
                // saves.
                var dt = DateTime.ParseExact(norm.licdate, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                // The license date is packed into a single integer as year*100 + month, so the
                // values sort by year and then by month. The day and time are dropped.
                n.licdate = dt.Year * 100 + dt.Month;

                n.osw_groups = new ObservableCollection<osw_groups>();
                foreach (var group in norm.groups.OrEmptyIfNull())
                {
                    var g = new osw_groups();
                    g.reference = group.reference;
                    g.description = group.description;
                    g.osw_values = new ObservableCollection<osw_values>();
                    // The group is added before its values are filled. It is the same object, so
                    // the values added below still appear under the norm.
                    n.osw_groups.Add(g);

                    foreach (var value in group.values.OrEmptyIfNull())
                    {
                        var v = new osw_values();
                        v.reference = value.reference;
                        v.description = value.description;
                        v.notes = value.notes;
                        // Each numeric value is converted by MathValueHelper.GetDouble from the
                        // raw service field.
                        v.value_E = MathValueHelper.GetDouble(value.value_E);
                        v.value_UY = MathValueHelper.GetDouble(value.value_UY);
                        v.value_RA = MathValueHelper.GetDouble(value.value_RA);
                        v.value_UGRL = MathValueHelper.GetDouble(value.value_UGRL);

                        g.osw_values.Add(v);
                    }
                }


                this._lightStandards.Add(n);
            }
        }

        /// <summary>
        /// Maps each template's title and details to a note, along with its kind.
        /// </summary>
        private void PrepareTemplates(List<RestTemplate> templates)
        {
            this._notes = new List<note>();
            var kindId = -1;
            foreach (var template in templates.OrEmptyIfNull())
            {
                var note = new note()
                {
                    firstline = template.title,
                    description = template.details,
                };
                // TryParse sets kindId to 0 when it fails, so the ternary is needed to turn a
                // non-numeric kind into -1 instead.
                kindId = int.TryParse(template.kind, out kindId) ? kindId : -1;
                note.kind_id = kindId;

                this._notes.Add(note);
            }
        }

        /// <summary>
        /// Each Save method opens its own unit of work on a new context for the active connection,
        /// adds the prepared list and completes. Any exception is logged, its message is shown to
        /// the user under Title, and the method returns false instead of throwing.
        /// </summary>
        private async Task<bool> SaveOswAsync()
        {
            var success = false;

            try
            {
                using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(this._protonConnection)))
                {
                    // Passes the list PrepareOsw built, so PrepareOsw must run first.
                    unitOfWork.Oswnorms.AddOswnormRange(this._lightStandards);

                    await unitOfWork.Complete();

                    success = true;
                }
            }
            catch (Exception ex)
            {
                success = false;
                Logger.Error(ex);
                this._eventAggregator.ShowError(ex.Message, this.Title);
            }

            return success;
        }

        private async Task<bool> SaveProtectionsAsync()
        {
            var success = false;

            try
            {
                using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(this._protonConnection)))
                {
                    // Relies on PrepareProtections having filled _protections.
                    unitOfWork.Protections.AddProtectionsRange(this._protections);

                    await unitOfWork.Complete();

                    success = true;
                }
            }
            catch (Exception ex)
            {
                success = false;

                Logger.Error(ex);
                this._eventAggregator.ShowError(ex.Message, this.Title);
            }

            return success;
        }

        private async Task<bool> SaveTemplatesAsync()
        {
            var success = false;

            try
            {
                using (var unitOfWork = new UnitOfWork(ProtonContextHelper.CreateProtonContext(this._protonConnection)))
                {
                    // Relies on PrepareTemplates having filled _notes.
                    unitOfWork.Notes.AddNotesRange(this._notes);

                    await unitOfWork.Complete();

                    success = true;
                }
            }
            catch (Exception ex)
            {
                success = false;

                Logger.Error(ex);
                this._eventAggregator.ShowError(ex.Message, this.Title);
            }

            return success;
        }

        /// <summary>
        /// Packs a Version as major*10000 + minor*100 + build. A null version throws inside the try
        /// and gives -1. A two-part version has Build -1, so 1.2 packs to 10199. A minor or build
        /// of 100 or more spills into the next field, so the packing is only unique for values
        /// below 100.
        /// </summary>
        private int GetAssemblyVersion(Version version)
        {
            var value = -1;

            try
            {
                value = version.Major * 10000;
                value += version.Minor * 100;
                value += version.Build;
            }
            catch (Exception)
            {
                value = -1;
            }

            return value;
        }

    }
}
