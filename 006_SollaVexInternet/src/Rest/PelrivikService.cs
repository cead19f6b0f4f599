/*
 * Client for a REST server that logs in with form credentials and fetches or posts application
 * data: version info, norm tables, protection catalogues, templates and a license code. Each
 * instance builds one RestClient with its own cookie container, so a session cookie set by Login
 * is reused by later calls on the same object. Each fetch sends a request, checks the HTTP result,
 * checks that the body deserialized, and then requires a status field equal to "ok" before
 * returning the payload. The fetch methods log exceptions and return null, SendProtection returns
 * false, and Activate throws so that callers get an error message.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace SollaVex.Internet.Rest
{
    public class PelrivikService
    {
        private string _pelrivikServer;
        private string _pelrivikUser;
        private string _pelrivikPassword;
        /// <summary>
        /// Shared by all requests of this instance; its cookie container keeps any session cookie
        /// between calls.
        /// </summary>
        private IRestClient _client;
        /// <summary>
        /// Set only after a login is accepted, so later Login calls return at once without sending
        /// anything.
        /// </summary>
        private bool _isLogged;

        public PelrivikService(string pelrivikServer = "https://vendor.example", string pelrivikUser = null, string pelrivikPassword = null)
        {
            this._pelrivikServer = pelrivikServer;
            this._pelrivikUser = pelrivikUser;
            this._pelrivikPassword = pelrivikPassword;
            this._isLogged = false;
            
            // The server string must be an absolute URI, or this constructor throws
            // UriFormatException; the slash is added before relative resource paths are used.
            Uri uri = new Uri(this._pelrivikServer + "/");

            this._client = new RestClient(uri);
            
            this._client.CookieContainer = new CookieContainer();
        }

        /// <summary>
        /// Posts the user name and password and marks the instance logged in only when status is
        /// "ok" and userid parses to a positive integer. For example, "17" logs in, while "0" or
        /// "abc" leaves it logged out. It returns nothing and never throws, so its outcome lives
        /// only in _isLogged.
        /// </summary>
        public void Login()
        {
            if (this._isLogged)
            {
                return;
            }

            RestLogin r;
            var request = new RestRequest("post/user/login/get", Method.POST);
            request.AddParameter("username", this._pelrivikUser);
            request.AddParameter("password", this._pelrivikPassword);

            try
            {
                // Blocks on the task through .Result, so a failure arrives wrapped in an
                // AggregateException and is logged by the catch below.
                r = this._client.ExecuteAsync<RestLogin>(request).Result.Data;

                if (r?.status == "ok")
                {
                    var userId = 0;

                    int.TryParse(r?.userid, out userId);

                    if (userId > 0)
                    {
                        this._isLogged = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }


        /// <summary>
        /// Returns null on an HTTP failure, an empty body, a status other than "ok", or any
        /// exception. Otherwise it returns the Version parsed by RestVersion.GetVersion.
        /// </summary>
        public async Task<Version> GetVersion()
        {
            Version result = null;

            try
            {
                var request = new RestRequest("wp-json/pelrivik/v2/version", Method.GET);
                request.AddParameter("app", "proton");

                var response = await this._client.ExecuteAsync<RestVersion>(request);

                if (!response.IsSuccessful)
                {
                    return result;
                }

                if (response.Data == null)
                {
                    return result;
                }

                var par = response.Data;

                if (par?.status == "ok")
                {
                    result = par.GetVersion();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        }


        /// <summary>
        /// Returns the list of norms, each with nested groups and values, or null on any failure.
        /// </summary>
        public async Task<List<RestOswNorm>> GetOsw()
        {
            List<RestOswNorm> result = null;

            RestRequest request = new RestRequest("wp-json/pelrivik/v2/lstandards", Method.GET);
            RestOswRoot restResult = null;

            try
            {
                IRestResponse<RestOswRoot> response = null;
                response = await this._client.ExecuteAsync<RestOswRoot>(request);

                if (!response.IsSuccessful)
                {
                    // Unlike the other fetches, an HTTP failure is raised here with its status
                    // description, but the catch below logs it, so the caller still gets null.
                    throw new Exception($"Problem z pobraniem danych\nStatus: {response.StatusDescription}");
                }

                if (response.Data == null)
                {
                    return null;
                }

                restResult = response.Data;

                if (restResult?.status == "ok")
                {
                    result = restResult.norms;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        }

        /// <summary>
        /// Returns the manufacturers, each with its protections, or null on an HTTP failure, an
        /// empty body, a non-"ok" status, or a logged exception.
        /// </summary>
        public async Task<List<RestProtectionManufacturer>> GetProtections()
        {
            List<RestProtectionManufacturer> result = null;

            var request = new RestRequest("wp-json/pelrivik/v2/protections", Method.GET);
            RestProtectionRoot restResult = null;

            try
            {
                IRestResponse<RestProtectionRoot> response = null;
                response = await this._client.ExecuteAsync<RestProtectionRoot>(request);

                if (!response.IsSuccessful)
                {
                    return null;
                }

                if (response.Data == null)
                {
                    return null;
                }

                restResult = response.Data;

                if (restResult?.status == "ok")
                {
                    result = restResult.manufacturers;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        }

        /// <summary>
        /// Serializes the whole list to indented JSON and sends it as one form field named
        /// "protections". Returns false on an HTTP failure, a non-"ok" status, or any exception,
        /// and none of these is logged.
        /// </summary>
        public async Task<bool> SendProtection(List<RestProtection> protections)
        {
            var result = false;

            var request = new RestRequest("wp-json/pelrivik/v2/protections_add", Method.POST);

            var protectionsData = JsonConvert.SerializeObject(protections, Formatting.Indented);
            request.AddParameter("protections", protectionsData);

            try
            {
                IRestResponse<RestProtectionRoot> response = null;
                response = await this._client.ExecuteAsync<RestProtectionRoot>(request);

                if (!response.IsSuccessful)
                {
                    return false;
                }

                if (response.Data == null)
                {
                    // A successful HTTP reply whose body did not deserialize counts as success.
                    return true;
                }

                result = response.Data.status == "ok";
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same pattern as GetProtections: returns the template list, or null on any failure.
        /// </summary>
        public async Task<List<RestTemplate>> GetTemplates()
        {
            List<RestTemplate> result = null;

            RestRequest request = new RestRequest("wp-json/pelrivik/v2/templates", Method.GET);
            RestTemplatesRoot restResult = null;

            try
            {
                IRestResponse<RestTemplatesRoot> response = null;
                response = await this._client.ExecuteAsync<RestTemplatesRoot>(request);

                if (!response.IsSuccessful)
                {
                    return null;
                }

                if (response.Data == null)
                {
                    return null;
                }

                restResult = response.Data;

                if (restResult?.status == "ok")
                {
                    result = restResult.templates;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        }

        /// <summary>
        /// Sends user, password and a fixed id as query parameters and returns the license Code.
        /// Every failure throws: an HTTP failure with RestSharp's error message, a null body with a
        /// fixed message, and a non-"ok" status with the server's error_description.
        /// </summary>
        public async Task<string> Activate()
        {
            string result = null;

            RestRequest request = new RestRequest("wp-json/pelrivik/v2/license/proton", Method.GET);
            request.AddParameter("u", this._pelrivikUser);
            request.AddParameter("p", this._pelrivikPassword);
            request.AddParameter("id", "12345678");
            RestLicense restResult = null;

            try
            {
                IRestResponse<RestLicense> response = null;
                response = await this._client.ExecuteAsync<RestLicense>(request);

                if (!response.IsSuccessful)
                {
                    throw new Exception(response.ErrorMessage);
                }

                if (response.Data == null)
                {
                    throw new Exception("Nie pobrano danych (null)");
                }

                restResult = response.Data;

                if (restResult?.status != "ok")
                {
                    throw new Exception(restResult?.error_description);
                }

                // If status is "ok" but license is missing, reading Code throws
                // NullReferenceException, which is passed on like the other errors.
                result = restResult.license.Code;

            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

    }
}
