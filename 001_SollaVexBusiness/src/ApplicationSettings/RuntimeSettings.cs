using System.Collections.Generic;

namespace SollaVex.Business.ApplicationSettings
{
    /// <summary>
    /// Runtime-only state, created in memory and marked neither Serializable nor localized for the
    /// editor.
    /// </summary>
    public class RuntimeSettings
    {
        public RuntimeSettings()
        {
            DatabaseSettings = new DatabaseSettings();
            RuntimeProtEditorSettings = new RuntimeProtEditorSettings();

            // Protocol definitions are keyed as "protKind_netId", for example kind 3 on net 7
            // gives "3_7".
            ProtDefinitions = new Dictionary<string, string>();

            AskBeforeCloseApp = true;
        }

        /// <summary>
        /// Nastavitve za podatkovno bazo
        /// </summary>
        public DatabaseSettings DatabaseSettings { get; set; }


        /// <summary>
        /// Nastavitve urejevalnika protokolov
        /// </summary>
        public RuntimeProtEditorSettings RuntimeProtEditorSettings { get; set; }

        /// <summary>
        /// Ali pred izhodom aplikacije prikaže vprašanje o izhodu uporabniku če je false pa izhod direktno
        /// </summary>
        public bool AskBeforeCloseApp { get; set; }

        /// <summary>
        /// Returns null if either argument is null or the key is missing, so callers must handle
        /// null.
        /// </summary>
        public string GetProtDefinition(int? protKind, int? netId)
        {
            string result = null;
            if (!protKind.HasValue || !netId.HasValue)
            {
                return null;
            }

            // The nullable ints format as their plain values, which matches the key form used when
            // the dictionary is filled.
            string key = string.Format("{0}_{1}", protKind, netId);
            // ContainsKey is checked first, because reading a missing key with the indexer would
            // throw.
            if (ProtDefinitions.ContainsKey(key))
            {
                result = ProtDefinitions[key];
            }

            return result;
        }

        public Dictionary<string, string> ProtDefinitions { get; set; }
    }

    /// <summary>
    /// Database connection options.
    /// </summary>
    public class DatabaseSettings
    {
        public DatabaseSettings()
        {
            NoLogin = false;
        }

        /// <summary>
        /// Ali zaznivanej program prova z userjem verzijo da se poveze na bazo
        /// </summary>
        public bool NoLogin { get; set; }
    }

    /// <summary>
    /// Protocol editor options kept for the current session only.
    /// </summary>
    public class RuntimeProtEditorSettings
    {
        public RuntimeProtEditorSettings()
        {
            ProtTreeOptionsShow = false;
        }

        public bool ProtTreeOptionsShow { get; set; }
    }
}
