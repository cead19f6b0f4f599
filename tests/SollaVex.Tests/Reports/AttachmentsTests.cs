/*
 * Checks how DocDataSource and AttachmentsHelper treat the documents attached to a protocol, using
 * files written to a per-instance temporary folder with an attachments subfolder. Prot builds a
 * protocol holding a photo, a two-page PDF, a link into a folder that does not exist but whose
 * file name is in the attachments folder, a file never created, and an RTF text with two sections.
 * The data source test checks which entries come out and that generated PNG pages, tracked by
 * TempFiles, go when it is disposed. Dispose removes the whole folder after each test.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.ReportsLibrary.DataSources;
using SollaVex.ReportsLibrary.ExternalTools;
using SollaVex.ReportsLibrary.Helpers;
using Xunit;

namespace SollaVex.Tests.Reports
{
    /// <summary>
    /// The documents a report prints before the measurements: images kept, PDF pages and RTF texts
    /// turned into page images (temporary files the report deletes), links found again in the
    /// attachments folder, missing ones listed.
    /// </summary>
    public class AttachmentsTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance keeps tests from sharing or deleting each other's files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "sollavex-attachments-" + Guid.NewGuid().ToString("N"));
        private readonly string _attachments;

        public AttachmentsTests()
        {
            _attachments = Directory.CreateDirectory(Path.Combine(_folder, "attachments")).FullName;
        }

        public void Dispose() => Directory.Delete(_folder, true);

        private string Image(string fileName)
        {
            // Saved as a real 4 by 6 PNG so the file can be read as an image.
            using (var bitmap = new Bitmap(4, 6))
                bitmap.Save(fileName, ImageFormat.Png);
            return fileName;
        }

        private prot Prot()
        {
            var photo = Image(Path.Combine(_folder, "photo.png"));
            Image(Path.Combine(_attachments, "plan.png"));
            var scan = Path.Combine(_folder, "scan.pdf");
            // A minimal PDF with two page objects and a page count of two, which yields two page
            // images.
            File.WriteAllText(scan, "%PDF-1.4\n1 0 obj << /Type /Page >> endobj\n2 0 obj << /Type /Page >> endobj\n3 0 obj << /Type /Pages /Count 2 >> endobj\n%%EOF");
            var p = new prot { number_text = "9" };
            p.prot_struct.Add(new prot_struct { type = 1000 });
            p.documents.Add(new document { type_id = -1, sort = 1, description = "Zdjecie", link = photo });
            p.documents.Add(new document { type_id = -1, sort = 2, description = "Skan", link = scan });
            // The folder does not exist; only the file name matches plan.png in the attachments
            // folder.
            p.documents.Add(new document { type_id = -1, sort = 3, description = "Plan", link = "/gone/elsewhere/plan.png" });
            p.documents.Add(new document { type_id = -1, sort = 4, description = "Brak", link = Path.Combine(_folder, "missing.jpg") });
            // Holds RTF text in details instead of a link; the section break splits it into two
            // pages.
            p.documents.Add(new document { type_id = -2, sort = 5, details = @"{\rtf1\ansi Protokol [number_text]\par strona\sect druga}" });
            return p;
        }

        [Fact]
        public void FirstPages_KeepImagesTurnPdfAndRtfIntoPageImages_AndTheReportDeletesThem()
        {
            var p = Prot();
            var appSettings = new AppSettings(string.Empty);
            // Gives the relinking step the folder in which plan.png is found.
            appSettings.Settings.ProgramSettings.FoldersSettings.AttachmentsFolder = _attachments;
            var tempFiles = new TempFiles();

            var docs = new DocDataSource(p, null, tempFiles, appSettings).GetFirstData();

            // The missing file is dropped, and the PDF's second page and both RTF pages come out
            // without a description.
            Assert.Equal(new[] { "Zdjecie", "Skan", null, "Plan", null, null }, docs.Select(e => e.description));
            Assert.Equal(Path.Combine(_attachments, "plan.png"), docs[3].link_validated);
            Assert.Equal(1, docs[2].noprint);
            // Entries 1, 2, 4 and 5 are the generated PDF and RTF page images.
            var made = docs.Skip(1).Take(2).Concat(docs.Skip(4)).Select(e => e.link).ToList();
            Assert.All(made, f => Assert.True(File.Exists(f), f));
            Assert.All(made, f => Assert.Equal(".png", Path.GetExtension(f)));

            tempFiles.Dispose();

            Assert.All(made, f => Assert.False(File.Exists(f), f));
            // The photo is linked where it lies, so disposing the temporary files leaves it in
            // place.
            Assert.True(File.Exists(docs[0].link));
        }

        /// <summary>Of two measurement roots only the first, which the report prints, is checked.</summary>
        [Fact]
        public void ValidateProtAttachments_ListsOnlyTheFilesFoundNowhere()
        {
            var p = Prot();
            p.prot_struct.Add(new prot_struct { type = 1000, link = Path.Combine(_folder, "unprinted.jpg") });

            var errors = AttachmentsHelper.ValidateProtAttachments(p, _attachments);

            // Each missing path is preceded by a newline; plan.png was found in the attachments
            // folder and the RTF entry has no file, so only missing.jpg is listed.
            Assert.Equal($"\n{Path.Combine(_folder, "missing.jpg")}", errors);
        }
    }
}
