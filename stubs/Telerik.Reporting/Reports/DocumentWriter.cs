// Part of the Telerik Reporting stand-in's plain ReportProcessor (not the library): writes rendered
// pages of text lines as a simple PDF (Helvetica, with the page background image), RTF (with the
// background image as a picture) or SpreadsheetML (XLS), so the text can be read back from the file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    internal static class DocumentWriter
    {
        private const double PointsPerCm = 72 / 2.54;

        /// <summary>
        /// Each page keeps only its text lines, written downwards in 9 pt Helvetica from the
        /// top-left margin, with characters beyond Latin-1 turned into '?'. The background image is
        /// drawn once per page, as wide as the page less twice the left margin, with its foot at a
        /// third of the page height. Telerik's PDF rendering instead lays out the report items
        /// themselves.
        /// </summary>
        public static byte[] Pdf(List<List<string>> pages, PageSettings settings)
        {
            double width = settings.PaperSize.Width.To(UnitType.Point).Value, height = settings.PaperSize.Height.To(UnitType.Point).Value;
            double left = settings.Margins.Left.To(UnitType.Point).Value, top = settings.Margins.Top.To(UnitType.Point).Value;
            var objects = new List<byte[]>();
            int Add(string text) => Add2(Latin1(text));
            int Add2(byte[] bytes)
            {
                objects.Add(bytes);
                return objects.Count;
            }

            var image = settings.BackgroundImage?.ImageData as Bitmap ?? (settings.BackgroundImage?.ImageData == null ? null : new Bitmap(settings.BackgroundImage.ImageData));
            int font = Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            int background = 0;
            if (image != null)
            {
                var rgb = new byte[image.Width * image.Height * 3];
                for (int y = 0, i = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                    {
                        var c = image.GetPixel(x, y);
                        rgb[i++] = c.R;
                        rgb[i++] = c.G;
                        rgb[i++] = c.B;
                    }
                background = Add2(Stream($"/Type /XObject /Subtype /Image /Name /Background /Width {image.Width} /Height {image.Height} /ColorSpace /DeviceRGB /BitsPerComponent 8", rgb));
            }
            int pagesId = objects.Count + 1 + pages.Count * 2;
            var kids = new List<int>();
            foreach (var page in pages)
            {
                var text = new StringBuilder();
                if (background != 0)
                    text.Append(Invariant($"q {width - 2 * left} 0 0 {(width - 2 * left) * image.Height / image.Width} {left} {height / 3} cm /Bg Do Q\n"));
                text.Append(Invariant($"BT /F1 9 Tf 12 TL {left} {height - top - 9} Td\n"));
                foreach (var line in page)
                    text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                text.Append("ET");
                int contents = Add2(Stream(string.Empty, Latin1(text.ToString())));
                string xobject = background != 0 ? $" /XObject << /Bg {background} 0 R >>" : string.Empty;
                kids.Add(Add(Invariant($"<< /Type /Page /Parent {pagesId} 0 R /MediaBox [0 0 {width} {height}] /Resources << /Font << /F1 {font} 0 R >>{xobject} >> /Contents {contents} 0 R >>")));
            }
            Add($"<< /Type /Pages /Kids [{string.Join(" ", kids.Select(k => $"{k} 0 R"))}] /Count {kids.Count} >>");
            int catalog = Add($"<< /Type /Catalog /Pages {pagesId} 0 R >>");

            var output = new MemoryStream();
            void Write(string text) => output.Write(Latin1(text), 0, Latin1(text).Length);
            Write("%PDF-1.4\n");
            var offsets = new List<long>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(output.Position);
                Write($"{i + 1} 0 obj\n");
                output.Write(objects[i], 0, objects[i].Length);
                Write("\nendobj\n");
            }
            long xref = output.Position;
            Write($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                Write($"{offset:D10} 00000 n \n");
            Write($"trailer\n<< /Size {objects.Count + 1} /Root {catalog} 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return output.ToArray();
        }

        /// <summary>
        /// Lines become plain 9 pt Arial paragraphs (\fs counts half-points), with \page between
        /// pages, so none of the report's layout is kept.
        /// </summary>
        public static byte[] Rtf(List<List<string>> pages, PageSettings settings)
        {
            var text = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs18\n");
            if (settings.BackgroundImage?.ImageData != null)
            {
                using (var png = new MemoryStream())
                {
                    settings.BackgroundImage.ImageData.Save(png, ImageFormat.Png);
                    text.Append("{\\*\\background {\\pict\\pngblip ").Append(BitConverter.ToString(png.ToArray()).Replace("-", string.Empty)).Append("}}\n");
                }
            }
            for (int n = 0; n < pages.Count; n++)
            {
                if (n > 0)
                    text.Append("\\page\n");
                foreach (var line in pages[n])
                {
                    foreach (char c in line)
                        text.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? $"\\u{(short)c}?" : c.ToString());
                    text.Append("\\par\n");
                }
            }
            return Encoding.ASCII.GetBytes(text.Append('}').ToString());
        }

        /// <summary>
        /// Telerik's XLS rendering writes a binary Excel workbook, but this writes SpreadsheetML
        /// text: one string cell per line on a single sheet, with page breaks dropped.
        /// </summary>
        public static byte[] SpreadsheetMl(List<List<string>> pages)
        {
            var text = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n<Worksheet ss:Name=\"Report\"><Table>\n");
            foreach (var line in pages.SelectMany(p => p))
                text.Append("<Row><Cell><Data ss:Type=\"String\">").Append(SecurityElement.Escape(line)).Append("</Data></Cell></Row>\n");
            return Encoding.UTF8.GetBytes(text.Append("</Table></Worksheet>\n</Workbook>\n").ToString());
        }

        private static byte[] Stream(string dictionary, byte[] data)
        {
            var head = Latin1($"<< {dictionary} /Length {data.Length} >>\nstream\n");
            var tail = Latin1("\nendstream");
            return head.Concat(data).Concat(tail).ToArray();
        }

        /// <summary>Latin-1 bytes; characters beyond it become '?'.</summary>
        private static byte[] Latin1(string text) => text.Select(c => c < 256 ? (byte)c : (byte)'?').ToArray();

        private static string Invariant(FormattableString text) => text.ToString(CultureInfo.InvariantCulture);
    }
}
