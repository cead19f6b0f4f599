/*
 * Reads the server, user name and password from application settings and asks PelrivikService for
 * a license code. Activate builds a new service on every call and passes any exception on to its
 * caller.
 */
using Newtonsoft.Json;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Internet.Rest;
using RestSharp;
using System;
using System.Threading.Tasks;

namespace SollaVex.Internet
{
    public class LicenseProgram
    {
        private string _pelrivikUser;
        private string _pelrivikPassword;
        /// <summary>
        /// Default server, kept only when the setting is null; an empty-string setting still
        /// replaces it, because only ?? is applied.
        /// </summary>
        private string _pelrivikServer = "https://vendor.example";
        public LicenseProgram(AppSettings appSettings)
        {
            this._pelrivikUser = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Username;
            this._pelrivikPassword = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Password;
            this._pelrivikServer = appSettings.Settings.ProgramSettings.ProgramCommonSettings.Server ?? this._pelrivikServer;
        }

        public async Task<string> Activate()
        {
            string licenseFileContent = null;

            try
            {
                // Each call gets a new service and cookie container, with no Login first; the
                // activation request carries the credentials itself.
                var pelrivikService = new PelrivikService(this._pelrivikServer, this._pelrivikUser, this._pelrivikPassword);

                licenseFileContent = await pelrivikService.Activate();
            }
            catch (Exception e)
            {
                // Errors are not logged here; they reach the caller of Activate.
                throw e;
            }

            return licenseFileContent;
        }
    }
}
