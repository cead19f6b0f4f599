/*
 * Runs the update, licence, REST and download code against LocalService, a local HTTP service that
 * answers from files in its Folder and records each request it receives. Each test writes into
 * that folder the reply or file the service should give, calls the code, and then checks the
 * result, what the service kept and the requests it saw. xUnit creates the class once per test, so
 * every test gets its own service, and Dispose shuts it down.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Prism.Events;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Helpers;
using SollaVex.Internet;
using SollaVex.Internet.Rest;
using Xunit;

namespace SollaVex.Tests.Internet
{
    public class InternetTests : IDisposable
    {
        private readonly LocalService _local = new LocalService();

        public void Dispose() => _local.Dispose();

        private void ServiceVersion(Version version)
        {
            // The version is written as major.minor.build, with status ok.
            File.WriteAllText(Path.Combine(_local.Folder, "version.json"),
                JsonConvert.SerializeObject(new { status = "ok", app = "proton", version = $"{version.Major}.{version.Minor}.{version.Build}" }));
        }

        [Fact]
        public async Task IsCurrentVersion_AnswersOneForANewerServiceVersionAndZeroForTheSame()
        {
            var own = typeof(UpdateProgram).Assembly.GetName().Version;
            var appSettings = _local.Settings();
            // the code's own addresses end in "/", which makes "//wp-json"
            appSettings.Settings.ProgramSettings.ProgramCommonSettings.Server = _local.Service.Address + "/";
            var update = new UpdateProgram(new EventAggregator(), appSettings);

            // A major version one above the program's own is newer, so IsCurrentVersion answers 1.
            ServiceVersion(new Version(own.Major + 1, 1, 2));
            Assert.Equal(1, await update.IsCurrentVersion());
            // RemoteVersion pads minor and build to two digits, so 1 and 2 read as 01 and 02.
            Assert.Equal($"{own.Major + 1}.01.02", update.RemoteVersion);

            // The service now reports the program's own version, so the answer is 0.
            ServiceVersion(own);
            Assert.Equal(0, await update.IsCurrentVersion());
            // Each of the two checks made exactly one request to the version endpoint.
            Assert.Equal(new[] { "GET /wp-json/pelrivik/v2/version", "GET /wp-json/pelrivik/v2/version" }, _local.Service.Requests);
        }

        [Fact]
        public async Task IsCurrentVersion_AnswersMinusOneWhenTheServiceGivesNoVersion()
        {
            // A reply with status error and no version makes IsCurrentVersion answer -1 instead of
            // throwing.
            File.WriteAllText(Path.Combine(_local.Folder, "version.json"), JsonConvert.SerializeObject(new { status = "error", app = "proton" }));

            Assert.Equal(-1, await new UpdateProgram(new EventAggregator(), _local.Settings()).IsCurrentVersion());
        }

        [Fact]
        public async Task SendProtection_TheServiceKeepsWhatItGot()
        {
            // User and Password are the credentials LocalService accepts.
            var pelrivik = new PelrivikService(_local.Service.Address, LocalService.User, LocalService.Password);
            var sent = new List<RestProtection>
            {
                new RestProtection { description = "Wyłącznik nadprądowy C20", manufacturer_id = "Producent przykładowy", type = "0",
                    ias = new List<RestProtectionIa> { new RestProtectionIa { @in = "20", t_04 = "200", t_5 = "200" } } }
            };

            Assert.True(await pelrivik.SendProtection(sent));

            // The service keeps the received list in protections_add.json, so the test reads it
            // back from there.
            var kept = JsonConvert.DeserializeObject<List<RestProtection>>(File.ReadAllText(Path.Combine(_local.Folder, "protections_add.json")));
            Assert.Equal("Wyłącznik nadprądowy C20", kept.Single().description);
            Assert.Equal("200", kept.Single().ias.Single().t_04);
        }

        [Fact]
        public void Login_AKnownUserStaysLoggedIn_AWrongPasswordTriesAgain()
        {
            var known = new PelrivikService(_local.Service.Address, LocalService.User, LocalService.Password);
            // A second Login by a user who is already logged in sends no request, so only one
            // request is recorded.
            known.Login();
            known.Login();
            Assert.Single(_local.Service.Requests);

            var wrong = new PelrivikService(_local.Service.Address, LocalService.User, "wrong");
            // With a wrong password, each Login tries again, adding two requests for a total of
            // three.
            wrong.Login();
            wrong.Login();
            Assert.Equal(3, _local.Service.Requests.Count);
        }

        [Fact]
        public async Task Activate_TheLicenceServerRefuses_NoCodeIsHandedOutOrStored()
        {
            var appSettings = _local.Settings();

            // Activation is expected to fail with some exception; its type is not fixed by the
            // test.
            await Assert.ThrowsAnyAsync<Exception>(() => new LicenseProgram(appSettings).Activate());

            // After the refusal the licence is still Demo, only the licence request was made, and
            // no code was written into the user settings.
            Assert.Equal(LicenseType.Demo, LicenseHelper.GetLicenseType(appSettings.Settings.ProtonUser));
            Assert.Equal(new[] { "GET /wp-json/pelrivik/v2/license/proton" }, _local.Service.Requests);
            Assert.Null(appSettings.Settings.ProtonUser.ProtonCode);
        }

        [Fact]
        public async Task DownloadFile_SavesTheInstallerAndReportsProgressUpTo100()
        {
            var installer = new byte[300000];
            // A fixed seed makes the installer bytes the same on every run.
            new Random(7).NextBytes(installer);
            File.WriteAllBytes(Path.Combine(_local.Folder, "proton_setup_cs.exe"), installer);
            var target = Path.Combine(_local.Folder, "downloaded", "proton_setup_cs.exe");
            // The target folder is created here, before the download.
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            var download = new DownloadSetupFile();
            var percentages = new ConcurrentQueue<long>();
            var complete = new TaskCompletionSource<bool>();
            // The handler can run on another thread, so percentages go into a concurrent queue,
            // and a TaskCompletionSource signals when 100 arrives.
            download.PercentageChanged += (s, e) =>
            {
                percentages.Enqueue(e.Value);
                if (e.Value == 100) complete.TrySetResult(true);
            };

            var file = await download.DownloadFile(_local.Service.Address + "/pub/proton_setup_cs.exe", target);

            // DownloadFile returns the target path and writes the exact bytes the service served.
            Assert.Equal(target, file);
            Assert.Equal(installer, File.ReadAllBytes(file));
            // progress events come through the synchronization context and may trail the download
            Assert.Same(complete.Task, await Task.WhenAny(complete.Task, Task.Delay(5000)));
            Assert.All(percentages, p => Assert.InRange(p, 0, 100));
        }
    }
}
