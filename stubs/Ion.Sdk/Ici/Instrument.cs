// Stand-in for the meter maker's SDK (not served here): an instrument reached through a channel, a
// serial port or a .padfx file. The stand-in speaks no device protocol: an instrument on a port that
// opens reports no details and no workspaces. A .padfx file holds one workspace in the stand-in's own
// format (DataContract XML of the Idi objects); uploading to it writes the file. The maker's licence
// to read measurements is never granted.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Ion.Sdk.Ici.Communication;
using Ion.Sdk.Ici.Protocol;
using Ion.Sdk.Idi;

namespace Ion.Sdk.Ici
{
    public class Instrument : IDisposable
    {
        private static readonly Type[] KnownTypes =
        {
            typeof(EmptyStructureObject), typeof(SingleTest), typeof(AutoSequence), typeof(PredefinedInspection),
            typeof(ValidPredefinedInspection), typeof(CustomInspection), typeof(ValidCustomInspection)
        };

        private readonly string _fileName;
        private readonly SerialPort _port;

        internal Instrument(string fileName, SerialPort port)
        {
            _fileName = fileName;
            _port = port;
        }

        public Task<InstrumentInfo> GetInstrumentInfo(bool refresh) => Task.FromResult(new InstrumentInfo());

        public Task<IEnumerable<WorkspaceInfo>> GetWorkspaces()
        {
            var workspaces = File.Exists(_fileName ?? string.Empty)
                ? new[] { new WorkspaceInfo(Load().Name) }
                : new WorkspaceInfo[0];
            return Task.FromResult<IEnumerable<WorkspaceInfo>>(workspaces);
        }

        public Task<Workspace> DownloadWorkspace(WorkspaceInfo workspaceInfo)
        {
            var workspace = workspaceInfo == null ? null : Load();
            return Task.FromResult(workspace?.Name == workspaceInfo?.Name ? workspace : null);
        }

        public Task UploadWorkspace(Workspace workspace)
        {
            if (_fileName == null)
            {
                throw new NotSupportedException("The SDK stand-in speaks no device protocol");
            }
            using (var stream = File.Create(_fileName))
            {
                new DataContractSerializer(typeof(Workspace), KnownTypes).WriteObject(stream, workspace);
            }
            return Task.CompletedTask;
        }

        /// <summary>The maker's licence to read measurements: the stand-in grants none.</summary>
        public Task<bool> IsLicensed() => Task.FromResult(false);

        private Workspace Load()
        {
            using (var stream = File.OpenRead(_fileName))
            {
                return (Workspace)new DataContractSerializer(typeof(Workspace), KnownTypes).ReadObject(stream);
            }
        }

        public void Dispose()
        {
            _port?.Dispose();
        }
    }
}

namespace Ion.Sdk.Ici.Communication
{
    public class WorkspaceInfo
    {
        public WorkspaceInfo(string name) => Name = name;

        public string Name { get; }
    }
}

namespace Ion.Sdk.Ici.Protocol
{
    /// <summary>The instrument's details (name, serial number ...) as key and value; the stand-in
    /// knows none.</summary>
    public class InstrumentInfo
    {
        public IEnumerable<KeyValuePair<string, string>> GetAllProperties() => Enumerable.Empty<KeyValuePair<string, string>>();
    }
}

namespace Ion.Sdk.Ici.Channel
{
    public static class Serial
    {
        /// <summary>Opens the port, trying as often as given; throws when it can't be opened (no
        /// instrument there).</summary>
        public static Instrument Open(string portName, int baudRate, int readTimeout, int writeTimeout, int retries)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    var port = new SerialPort(portName, baudRate) { ReadTimeout = readTimeout, WriteTimeout = writeTimeout };
                    port.Open();
                    return new Instrument(null, port);
                }
                catch (Exception ex) when (attempt >= retries)
                {
                    throw new IOException($"No instrument found on port '{portName}'", ex);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    public static class Padfx
    {
        public static Instrument Open(string fileName) => new Instrument(fileName, null);
    }
}
