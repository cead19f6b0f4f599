// Stand-in for NReco.PdfRenderer (not served here): a plain converter that makes one blank page image
// per page of a PDF (pages counted from its page objects) at the requested resolution. It does not
// draw the pages' content. Written from the callers, not the library.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace NReco.PdfRenderer
{
    public enum ImageFormat
    {
        Png,
        Jpeg
    }

    public class PdfToImageException : Exception
    {
        public PdfToImageException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The library's licence: the key is only kept.</summary>
    public static class License
    {
        internal static string Owner { get; private set; }

        public static void SetLicenseKey(string owner, string key)
        {
            Owner = owner;
        }
    }

    public class PdfToImageConverter
    {
        public int Dpi { get; set; } = 150;

        public string[] GenerateImages(string pdfFile, ImageFormat format, string outputFolder)
        {
            if (!File.Exists(pdfFile))
                throw new PdfToImageException($"PDF file not found: {pdfFile}");
            using (var stream = File.OpenRead(pdfFile))
                return GenerateImages(stream, format, outputFolder);
        }

        public string[] GenerateImages(Stream pdfStream, ImageFormat format, string outputFolder)
        {
            var text = Encoding.GetEncoding(28591).GetString(new BinaryReader(pdfStream).ReadBytes((int)(pdfStream.Length - pdfStream.Position)));
            if (!text.StartsWith("%PDF"))
                throw new PdfToImageException("Not a PDF document");
            int pages = Regex.Matches(text, @"/Type\s*/Page(?![a-zA-Z])").Count;
            var id = Guid.NewGuid().ToString("N");
            return Enumerable.Range(1, pages).Select(page =>
            {
                var file = Path.Combine(outputFolder, $"{id}-{page}.{(format == ImageFormat.Png ? "png" : "jpg")}");
                using (var bitmap = new Bitmap((int)(8.27 * Dpi), (int)(11.69 * Dpi)))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    bitmap.Save(file, format == ImageFormat.Png ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                return file;
            }).ToArray();
        }
    }
}
