/*
 * Saves and loads prot definitions as string-keyed string dictionaries through the setting
 * repository; saving returns a bool.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface ISettingRepository : IRepository<setting> {
        Task<bool> SaveProtDefinitionsAsync(Dictionary<string, string> definitions);
        Task<Dictionary<string,string>> LoadProtDefinitionsAsync();
    }
}
