/*
 * Imports data from an Access database file whose name is fixed at construction. GetProtList and
 * ImportProtocol pass the file name straight to DatabaseConvertHelper, which opens the file
 * itself. ImportRepositories instead builds and opens the Access context here and hands both
 * contexts to the helper.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Import.Helpers;
using SollaVex.MdbData;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SollaVex.Import
{
    /// <summary>
    /// Import from a database file of the old format (Access .mdb); hands on to DatabaseConvertHelper.
    /// </summary>
    public class MdbImport
    {
        public MdbImport(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public Task<List<ProtlistItem>> GetProtList()
        {
            return DatabaseConvertHelper.GetAccessProtList(FileName);
        }

        public async Task<bool> ImportRepositories(ProtonContext protonContext, IProgress<ProgressReportModel> progress, CancellationToken token)
        {
            var accessConnection = new ProtonConnection();
            accessConnection.Type = ProtonConnectionType.MsAccess;
            accessConnection.DbPassword = "<db-password>";
            accessConnection.DbFileName = FileName;
            // The using disposes the Access context only after the awaited import has finished.
            using (var accessContext = new MdbContext())
            {
                // Entity Framework then returns plain entity objects rather than lazy-loading
                // proxies.
                accessContext.Configuration.ProxyCreationEnabled = false;
                accessContext.Database.Connection.ConnectionString = ProtonConnectionHelper.GetConnectionString(accessConnection);
                // Opened here so the connection stays open for every query of the import, instead
                // of being opened and closed for each query.
                accessContext.Database.Connection.Open();
                return await DatabaseConvertHelper.ImportRepositories(protonContext, accessContext, progress, token);
            }
        }

        public Task<bool> ImportProtocol(ProtonContext protonContext, SelectionItem selectedItem, CancellationToken token, AppSettings appSettings)
        {
            return DatabaseConvertHelper.ImportProtocol(protonContext, FileName, selectedItem, token, appSettings);
        }
    }
}
