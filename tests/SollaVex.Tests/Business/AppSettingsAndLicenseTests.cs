/*
 * Checks that application settings survive a save to an XML file and a fresh load, that loading
 * builds a default print profile when none was saved, and that an unreadable file leaves defaults
 * behind. It also checks that the licence check answers Demo for codes it rejects and for
 * incomplete or missing registrations. xUnit makes a new instance for each test, so each test gets
 * its own temporary folder, removed in Dispose. The collection makes these tests run one at a time
 * with the other tests that touch the business statics.
 */
using System;
using System.Drawing;
using System.IO;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using Xunit;

namespace SollaVex.Tests.Business
{
    /// <summary>
    /// The name must match the BusinessStatics definition, or these tests could run in parallel
    /// with others that change LicenseHelper's static state.
    /// </summary>
    [Collection("Business statics")]
    public class AppSettingsAndLicenseTests : IDisposable
    {
        /// <summary>
        /// The folder is never created here; the first save must create it, because the second test
        /// writes into it straight after saving.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "sollavex-settings-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Guarded because Directory.Delete throws on a folder that does not exist, which
            // happens when a test never saves.
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            var file = Path.Combine(_folder, "settings.xml");
            // An empty path gives a settings object that is not read from any file, so the values
            // below are the only changes.
            var saved = new AppSettings(string.Empty);
            var s = saved.Settings;
            s.ProtonUser.UserName2 = "Firma Pomiarowa";
            // Set as SelectedMainColor but read back as MainColor and compared with ToArgb, so the
            // two must hold the same colour after the round trip.
            s.ProgramSettings.MainWindowSettings.SelectedMainColor = Color.FromArgb(255, 10, 20, 30);
            s.ProgramSettings.PrintSettings.ReportStyles.ReportStyleProtNumber.SelectedColor = Color.FromArgb(255, 200, 0, 0);
            s.ProgramSettings.PrintSettings.ReportStyles.ReportStyleProtNumber.FontSize = 14;
            s.ProgramSettings.PrintSettings.Profiles.Add(new ProfileSettings { Name = "Drugi", HeaderText = "Nagłówek" });
            s.MeasSettings.MeasSettingsSwz.SwzDefaultTa = 0.2;
            // IsActive lets GetActive find this connection after loading; the first and third
            // arguments come back as Initial Catalog and Data Source.
            s.LastConnections.Add(new ProtonConnection("proton", "haslo", "serwer", "sa", ProtonConnectionType.MsSqlServer) { IsActive = true });

            Assert.True(saved.SaveSettingsToFile(file));
            var loaded = new AppSettings(file);
            var l = loaded.Settings;

            Assert.Equal("Firma Pomiarowa", l.ProtonUser.UserName2);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), l.ProgramSettings.MainWindowSettings.MainColor);
            Assert.Equal(Color.FromArgb(255, 200, 0, 0).ToArgb(), l.ProgramSettings.PrintSettings.ReportStyles.ReportStyleProtNumber.SelectedColor.ToArgb());
            Assert.Equal(14, l.ProgramSettings.PrintSettings.ReportStyles.ReportStyleProtNumber.FontSize);
            // A saved profile stops the loader from adding its default one: exactly one profile
            // comes back, and it becomes the active profile.
            Assert.Equal("Drugi", Assert.Single(l.ProgramSettings.PrintSettings.Profiles).Name);
            Assert.Equal("Drugi", l.ProgramSettings.PrintSettings.ActiveProfile.Name);
            // Exact double equality holds only if 0.2 is written and parsed back without loss.
            Assert.Equal(0.2, l.MeasSettings.MeasSettingsSwz.SwzDefaultTa);
            var connection = ProtonConnectionHelper.GetActive(l.LastConnections);
            Assert.Equal("serwer", connection.DbServer);
            Assert.Equal(ProtonConnectionType.MsSqlServer, connection.Type);
            // Contains rather than Equal, so the string may carry more keys around these.
            Assert.Contains("Data Source=serwer;Initial Catalog=proton", ProtonConnectionHelper.GetConnectionString(connection));
        }

        [Fact]
        public void LoadingCreatesTheDefaultProfileAndABrokenFileGivesDefaults()
        {
            var file = Path.Combine(_folder, "settings.xml");
            var saved = new AppSettings(string.Empty);
            saved.Settings.ProtonUser.UserName2 = "Firma";
            saved.SaveSettingsToFile(file);

            var loaded = new AppSettings(file);
            // No profile was saved, so the load builds the default one, and the first line of its
            // header is the saved UserName2.
            Assert.Equal("Firma", loaded.Settings.ProgramSettings.PrintSettings.ActiveProfile.HeaderText.Split('\n')[0]);

            File.WriteAllText(file, "<Settings><broken");
            Assert.False(loaded.LoadFromFile(file));
            // The failed load does not keep the earlier "Firma"; it falls back to defaults, where
            // UserName2 is null.
            Assert.Null(loaded.Settings.ProtonUser.UserName2);
        }

        /// <summary>
        /// Every registration field is filled so that only the code varies; UserName1 has padding
        /// so the trimming can be checked.
        /// </summary>
        private static ProtonUser RegisteredUser(string code) => new ProtonUser
        {
            UserName1 = " Jan Kowalski ",
            UserName2 = "Firma Pomiarowa",
            UserStreet = "Polna 1",
            UserZip = "00-001",
            UserPost = "Warszawa",
            UserNip = "1234567890",
            HardwareId = "C0A1B2C3D",
            ProtonCode = code
        };

        [Fact]
        public void WithoutAValidCodeTheLicenceIsDemo()
        {
            // The static checks read afterwards also stay false, so no licence flag is left set by
            // this check.
            Assert.Equal(LicenseType.Demo, LicenseHelper.GetLicenseType(RegisteredUser("ABCD-EFGH-IJKL-MNOP-2412")));
            Assert.False(LicenseHelper.HaveLic());
            Assert.False(LicenseHelper.HaveLicenseForKind(3));
            Assert.False(LicenseHelper.HaveSupport());
        }

        [Theory]
        [InlineData("ABCD-efgh-1234-IJKL-2412")]   // Pro form
        [InlineData("ABCD-efgh-1234-IJKL")]        // older form, not accepted
        public void OtherCodesAreDemoToo(string code)
        {
            Assert.Equal(LicenseType.Demo, LicenseHelper.GetLicenseType(RegisteredUser(code)));
        }

        [Fact]
        public void IncompleteRegistrationIsDemoAndIsTrimmed()
        {
            var user = RegisteredUser("ABCD-EFGH-IJKL-MNOP-2412");
            // A three-character NIP makes the registration incomplete while every other field
            // stays valid.
            user.UserNip = "123";
            Assert.Equal(LicenseType.Demo, LicenseHelper.GetLicenseType(user));
            // GetLicenseType trims the user's fields in place, even when it answers Demo.
            Assert.Equal("Jan Kowalski", user.UserName1);
            // A null user gives Demo rather than an exception.
            Assert.Equal(LicenseType.Demo, LicenseHelper.GetLicenseType(null));
        }
    }
}
