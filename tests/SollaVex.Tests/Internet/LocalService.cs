using System;
using System.IO;
using PelrivikServiceStandIn;
using SollaVex.Business.ApplicationSettings;

namespace SollaVex.Tests.Internet
{
    /// <summary>
    /// The vendor service's stand-in on 127.0.0.1, answering from a temporary copy of its data folder,
    /// and settings that point the program at it.
    /// </summary>
    internal sealed class LocalService : IDisposable
    {
        public const string User = "proton";
        public const string Password = "proton-test";

        public LocalService()
        {
            // The GUID in N form gives each instance a folder of its own, so tests never share one
            // copy.
            Folder = Path.Combine(Path.GetTempPath(), "sollavex-pelrivik-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelrivikData")))
            {
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            }
            Service = new LocalPelrivikService(Folder);
        }

        public string Folder { get; }

        public LocalPelrivikService Service { get; }

        public AppSettings Settings()
        {
            // Only the common user, password and server are set; everything else keeps what the
            // constructor gives for an empty argument.
            var appSettings = new AppSettings(string.Empty);
            var common = appSettings.Settings.ProgramSettings.ProgramCommonSettings;
            common.Username = User;
            common.Password = Password;
            common.Server = Service.Address;
            return appSettings;
        }

        public void Dispose()
        {
            Service.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
