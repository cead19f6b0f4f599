/*
 * Loads and saves the whole Settings tree as XML, by default as settings.xml in a fixed subfolder
 * of the user's roaming application-data folder. LoadFromFile parses the file, calls Decrypt and
 * UpdateHardwareId, then InitProfiles. On any error it falls back to a default Settings.
 * SaveSettingsToFile writes an encrypted object obtained from ObjectHelper.Copy and lets any error
 * reach the caller.
 */
namespace SollaVex.Business.ApplicationSettings
{
    using SollaVex.Business.Helpers;
    using System;
    using System.IO;
    using System.Xml.Serialization;

    public class AppSettings
    {
        private static string UserSettingsFilename = "settings.xml";
        private static string AppSettingsFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"PriviRex\SollaVex", UserSettingsFilename);

        /// <summary>
        /// `new AppSettings()` binds to this constructor rather than the optional-argument
        /// overload; it creates RuntimeSettings and loads the default file, so Settings ends up
        /// either loaded or default.
        /// </summary>
        public AppSettings()
        {
            RuntimeSettings = new RuntimeSettings();
            LoadFromFile();
        }

        public Settings Settings { get; set; }

        /// <summary>
        /// On this path RuntimeSettings stays null, and only a non-empty fileName triggers a load.
        /// </summary>
        public AppSettings(string? fileName = null)
        {
            Settings = new Settings();

            if (!string.IsNullOrEmpty(fileName))
            {
                LoadFromFile(fileName);
            }
        }

        public RuntimeSettings? RuntimeSettings { get; set; }

        public bool LoadFromFile(string? fileName = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = AppSettingsFileName;
            }

            try
            {
                using (TextReader reader = new StreamReader(fileName))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Settings));
                    Settings set = ser.Deserialize(reader) as Settings;
                    // If the root element is not a Settings, set is null and this call throws into
                    // the catch below, which installs defaults.
                    set.Decrypt();
                    set.UpdateHardwareId();
                    Settings = set;
                    Settings?.ProgramSettings?.PrintSettings?.InitProfiles(Settings?.ProtonUser);
                    return true;
                }
            }
            catch (Exception)
            {
                Settings = new Settings();
            }

            return false;
        }

        public bool SaveSettingsToFile(string? fileName = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = AppSettingsFileName;
            }

            try
            {
                var folderName = Path.GetDirectoryName(fileName);

                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }

                using (TextWriter writer = new StreamWriter(fileName))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Settings));
                    var newSettings = ObjectHelper.Copy(Settings);
                    // Encrypt runs on the object returned by ObjectHelper.Copy, not on Settings
                    // itself.
                    newSettings.Encrypt();
                    ser.Serialize(writer, newSettings);
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
