using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data.Helpers;
using SollaVex.Reports.ViewModels;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Reports
{
    /// <summary>
    /// Exports and prints go through ReportPrintViewModel as the protocol list navigates to it, with a
    /// protocol stored in and read back from the database stand-in.
    /// </summary>
    [Collection(DataDb.Collection)]
    public class ReportExportTests : IDisposable
    {
        private readonly string _folder = Path.Combine(DataDb.Folder, "export-" + Guid.NewGuid().ToString("N"));

        public ReportExportTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose() => Directory.Delete(_folder, true);

        internal static async Task<prot> StoredProt()
        {
            var connection = await DataDb.Seeded();
            int id;
            using (var context = connection.CreateProtonContext())
            {
                var p = new prot
                {
                    number_text = "7", deleted = 0, customer_firm = "Firma Kowalski", customer_address = "ul. Polna 1",
                    object_description = "Hala B", object_address = "ul. Lesna 2", meas_date = new DateTime(2024, 5, 6),
                    decision = "Instalacja sprawna", notes = "Bez uwag", printformat = 0,
                };
                var root = new prot_struct { type = 1000, description = "Pomiary", prot = p, sort = 0 };
                var node = new prot_struct { type = (int)ProtKind.ProtKindRO, description = "RO - Rezystancja", prot = p, prot_struct_parent = root, sort = 1 };
                node.m_values.Add(new m_values { lp_txt = "1", symbol = "L1", circuit = "Gniazda", value1 = 12.5, result = "pozytywny" });
                root.prot_struct_childs.Add(node);
                p.prot_struct.Add(root);
                p.prot_struct.Add(node);
                p.p_meters.Add(new p_meters { sort = 1, p_type = "MPI-530", p_description = "Miernik", p_serial = "SN123" });
                p.p_users.Add(new p_users { user_func = "Pomiary", p_lastname = "Nowak" });
                p.p_nextdates.Add(new p_nextdates { description = "Nastepny pomiar", next_date = new DateTime(2029, 5, 6) });
                context.prots.Add(p);
                await context.SaveChangesAsync();
                id = p.id;
            }
            return await DataHelper.GetSelectedProtAsync(id, connection);
        }

        private AppSettings Settings()
        {
            var appSettings = new AppSettings();
            appSettings.Settings.ProgramSettings.FoldersSettings.ExportFolder = _folder;
            return appSettings;
        }

        private static NavigationContext Export(prot prot, LicenseType licenseType, string format, string fileName)
        {
            var parameters = new NavigationParameters();
            parameters.Add("licenseType", licenseType);
            parameters.Add("id", prot?.id);
            parameters.Add("printFormat", prot?.printformat);
            parameters.Add("selectedProt", prot);
            parameters.Add("export", format);
            parameters.Add("fileName", fileName);
            return new NavigationContext(parameters);
        }

        [Fact]
        public async Task Export_WritesTheProtocolsOwnDataIntoTheFile()
        {
            var prot = await StoredProt();
            var viewModel = new ReportPrintViewModel(Settings(), new EventAggregator());

            viewModel.OnNavigatedTo(Export(prot, LicenseType.Pro, "PDF", null));

            var file = Directory.GetFiles(_folder).Single();
            var text = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
            File.WriteAllText("/tmp/export.txt", text);
            Assert.StartsWith("%PDF", text);
            Assert.Contains("Firma Kowalski", text);
            Assert.Contains("Hala B", text);
            Assert.Contains("pozytywny", text);
        }
    }
}
