/*
 * Stores one fully filled protocol, reads it back through DataHelper, and drives PrintHelper's
 * export and print with a region manager fake that forwards the ReportPrint navigation straight
 * into a ReportPrintViewModel. Each test instance gets its own export folder under DataDb.Folder;
 * the constructor creates it, Dispose deletes it with its contents, and Settings points
 * ExportFolder there. The checks look for the protocol's text in the written PDF, XLS or print
 * file and for the licence demo mark. They also check the default file name built from the report
 * name, number and current year, and the view model's log entries, including for a protocol that
 * cannot be found and a path that cannot be written.
 */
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
using SollaVex.Business.Helpers;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data.Helpers;
using SollaVex.Prots.Helpers;
using SollaVex.Reports.ViewModels;
using SollaVex.Tests.Data;
using Xunit;
using Res = SollaVex.Language.Resources;

namespace SollaVex.Tests.Reports
{
    /// <summary>
    /// Exports and prints go through ReportPrintViewModel as the protocol list navigates to it
    /// (PrintHelper), with a protocol stored in and read back from the database stand-in.
    /// </summary>
    [Collection(DataDb.Collection)]
    public class ReportExportTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives every instance its own folder, so tests sharing DataDb.Folder
        /// never see each other's files; the check that nothing is written relies on the folder
        /// starting empty.
        /// </summary>
        private readonly string _folder = Path.Combine(DataDb.Folder, "export-" + Guid.NewGuid().ToString("N"));

        public ReportExportTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Saves a protocol with customer, object, decision, notes, one meter, one user, one next
        /// date and a root holding one RO child with one measurement row. It then returns what
        /// GetSelectedProtAsync loads for that id, so the reports work from the stored data.
        /// printFormat is stored as printformat, which chooses the layout.
        /// </summary>
        internal static async Task<prot> StoredProt(int printFormat = 0)
        {
            var connection = await DataDb.Seeded();
            int id;
            using (var context = connection.CreateProtonContext())
            {
                var p = new prot
                {
                    number_text = "7", deleted = 0, customer_firm = "Firma Kowalski", customer_address = "ul. Polna 1",
                    object_description = "Hala B", object_address = "ul. Lesna 2", meas_date = new DateTime(2024, 5, 6),
                    decision = "Instalacja sprawna", notes = "Bez uwag", printformat = printFormat,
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
                // The id is taken after SaveChangesAsync assigns it and before the context is
                // disposed.
                id = p.id;
            }
            return await DataHelper.GetSelectedProtAsync(id, connection);
        }

        private AppSettings Settings()
        {
            var appSettings = new AppSettings();
            // An export given a null path writes its file into this folder.
            appSettings.Settings.ProgramSettings.FoldersSettings.ExportFolder = _folder;
            return appSettings;
        }

        /// <summary>The licence as the protocol list takes it from the user's settings: no code is made, so it is Demo.</summary>
        private static LicenseType Licence => LicenseHelper.GetLicenseType(new AppSettings().Settings.ProtonUser);

        /// <summary>The shell's content region: the navigation to ReportPrint reaches the given view model.</summary>
        private class ContentRegion : IRegionManager
        {
            private readonly INavigationAware _view;

            public ContentRegion(INavigationAware view) => _view = view;

            public IRegionCollection Regions => null;

            public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters)
            {
                // Any other region or view is dropped and never reaches the view model.
                if (regionName == "ContentRegion" && source == "ReportPrint")
                    _view.OnNavigatedTo(new NavigationContext(navigationParameters));
            }
        }

        [Fact]
        public async Task Export_WritesTheProtocolsOwnDataIntoTheFile()
        {
            var prot = await StoredProt();
            var viewModel = new ReportPrintViewModel(Settings(), new EventAggregator());

            // With a null path the export names the file itself; the assertion expects the report
            // name, number 7 and the current year with a .pdf extension inside ExportFolder.
            PrintHelper.Export(new ContentRegion(viewModel), prot, Licence, "PDF", null);

            var file = Directory.GetFiles(_folder).Single();
            Assert.Equal(Path.Combine(_folder, $"{Res.string_report_reportname} 7_{DateTime.Now.Year}.pdf"), file);
            var text = Read(file);
            // PDF text strings are written in parentheses, so "(value)" finds each field as one
            // text run.
            Assert.StartsWith("%PDF", text);
            Assert.Contains("(Firma Kowalski)", text);
            Assert.Contains("(Hala B)", text);
            Assert.Contains("(1. MPI-530 Miernik, SN123)", text);
            Assert.Contains("(pozytywny)", text);
            // value1 of 12.5 is expected with two decimals.
            Assert.Contains("(12.50)", text);
            Assert.Contains("(Instalacja sprawna)", text);
            Assert.Contains("(Pomiary: Nowak)", text);
            Assert.Contains("(Bez uwag)", text);
            // The single log entry joins number/year, the object description and the target
            // format.
            Assert.Single(viewModel.LogList, $"Przetworzone protokół 7/{DateTime.Now.Year} Hala B na PDF");
        }

        [Fact]
        public async Task Export_WithoutLicence_CarriesTheDemoMark()
        {
            var prot = await StoredProt();
            var viewModel = new ReportPrintViewModel(Settings(), new EventAggregator());

            PrintHelper.Export(new ContentRegion(viewModel), prot, Licence, "PDF", Path.Combine(_folder, "demo.pdf"));

            var demo = Read(Path.Combine(_folder, "demo.pdf"));
            // The licence here is Demo, so the PDF must carry the background image and the licence
            // footer text.
            Assert.Contains("/Subtype /Image /Name /Background", demo);
            Assert.Contains($"({Res.string_report_footer_license}: {Res.string_report_footer_license_info}!)", demo);
        }

        [Fact]
        public async Task Print_ToAFile_RendersTheProtocolUnderItsDocumentName()
        {
            var prot = await StoredProt();
            var viewModel = new ReportPrintViewModel(Settings(), new EventAggregator());
            // Printing to a file writes under the document name with no extension, resolved
            // against the current directory; the finally block removes it even when an assertion
            // fails.
            var printed = Path.GetFullPath($"{Res.string_report_reportname} 7_{DateTime.Now.Year}");

            try
            {
                PrintHelper.Print(new ContentRegion(viewModel), prot, Licence, new PrinterSettings { PrintToFile = true });

                Assert.Contains("(Firma Kowalski)", Read(printed));
                Assert.Single(viewModel.LogList);
            }
            finally
            {
                File.Delete(printed);
            }
        }

        [Fact]
        public async Task Export_OfAProtocolNotInTheDatabase_WritesNothing()
        {
            var connection = await DataDb.Seeded();
            // No protocol with id 12345 is stored, so the lookup yields null (asserted below) and
            // Export receives null.
            var prot = await DataHelper.GetSelectedProtAsync(12345, connection);
            var viewModel = new ReportPrintViewModel(Settings(), new EventAggregator());

            PrintHelper.Export(new ContentRegion(viewModel), prot, Licence, "PDF", null);

            Assert.Null(prot);
            Assert.Empty(Directory.GetFiles(_folder));
            Assert.Empty(viewModel.LogList);
        }

        [Fact]
        public async Task Export_ToAFolderThatDoesNotExist_LogsTheError()
        {
            var prot = await StoredProt();
            var viewModel = new ReportPrintViewModel(Settings(), new EventAggregator());
            // The "brak" subfolder is never created, so the write fails; the error is logged with
            // the file name rather than surfacing from Export.
            var file = Path.Combine(_folder, "brak", "report.pdf");

            PrintHelper.Export(new ContentRegion(viewModel), prot, Licence, "PDF", file);

            Assert.False(File.Exists(file));
            Assert.Contains("report.pdf", Assert.Single(viewModel.LogList));
        }

        /// <summary>
        /// Classic prints the results before the decision block, extended moves the decision block up
        /// before them, result-only leaves out the protocol's head and the decision block.
        /// </summary>
        [Theory]
        [InlineData(PrintFormatType.PrintFormatClassic, true, true)]
        [InlineData(PrintFormatType.PrintFormatExtended, true, false)]
        [InlineData(PrintFormatType.PrintFormatResultOnly, false, false)]
        public async Task Export_PrintFormatChoosesTheLayout(PrintFormatType format, bool head, bool resultsFirst)
        {
            var prot = await StoredProt((int)format);
            var viewModel = new ReportPrintViewModel(Settings(), new EventAggregator());

            PrintHelper.Export(new ContentRegion(viewModel), prot, Licence, "XLS", Path.Combine(_folder, "report.xls"));

            var text = File.ReadAllText(Path.Combine(_folder, "report.xls"));
            // IndexOf returns -1 when the text is absent, so results > 0 and decision > 0 test
            // presence.
            int results = text.IndexOf(">pozytywny<"), decision = text.IndexOf(">Instalacja sprawna<");
            Assert.True(results > 0);
            // The numbered customer label marks the protocol's head block.
            Assert.Equal(head, text.Contains($">1. {Res.string_prots_customer}<"));
            Assert.Equal(head, decision > 0);
            // For result-only, decision is -1, so results < decision is false and matches
            // resultsFirst false; classic prints results first (true) and extended puts the
            // decision first (false).
            Assert.Equal(resultsFirst, results < decision);
        }

        /// <summary>
        /// Reads the whole file as bytes and turns them into a string with the code page 28591
        /// encoding, so the text runs in PDF or print output can be searched with Contains.
        /// </summary>
        private static string Read(string file) => Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
    }
}
