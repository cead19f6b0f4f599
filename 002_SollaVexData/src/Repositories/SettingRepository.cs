/*
 * Stores and reads protocol definitions as settings rows. A definition keyed "protKind_netId"
 * lives in the row whose name is the prefix followed by the key, with its text in param_str.
 * Saving loads the prefixed rows once, then updates or adds rows in the tracked context and leaves
 * the write to the unit of work.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;

namespace SollaVex.Data.Repositories
{
    /// <summary>
    /// Repository for settings. Protocol definitions ("protKind_netId" to definition) are settings
    /// rows named with the key behind ProtDefinitionPrefix, the definition in param_str.
    /// </summary>
    public class SettingRepository : Repository<setting>, ISettingRepository
    {
        private const string ProtDefinitionPrefix = "protdef_";

        public SettingRepository(ProtonContext context) : base(context) { }

        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public async Task<bool> SaveProtDefinitionsAsync(Dictionary<string, string> definitions)
        {
            if (definitions == null)
                return false;

            // These rows are loaded tracked, so changing param_str on a found row is saved with
            // the context. Stored rows whose keys are not in the dictionary are left as they are.
            var stored = await ProtonContext.settings.Where(e => e.param_name.StartsWith(ProtDefinitionPrefix)).ToListAsync();
            foreach (var definition in definitions)
            {
                var name = ProtDefinitionPrefix + definition.Key;
                var row = stored.FirstOrDefault(e => e.param_name == name);
                if (row == null)
                    ProtonContext.settings.Add(new setting { param_name = name, param_str = definition.Value });
                else
                    row.param_str = definition.Value;
            }
            return true;
        }

        public async Task<Dictionary<string, string>> LoadProtDefinitionsAsync()
        {
            // AsNoTracking reads the rows without the context keeping them, since loading changes
            // nothing.
            var stored = await ProtonContext.settings.AsNoTracking().Where(e => e.param_name.StartsWith(ProtDefinitionPrefix)).ToListAsync();
            // Cutting the prefix back off restores the saved keys; for example, the row
            // protdef_2_15 gives the key 2_15.
            return stored.ToDictionary(e => e.param_name.Substring(ProtDefinitionPrefix.Length), e => e.param_str);
        }
    }
}
