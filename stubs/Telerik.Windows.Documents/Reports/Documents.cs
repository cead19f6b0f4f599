// Stand-in for Telerik's documents (Telerik.Windows.Documents; not served here): a document of
// sections holding paragraphs of plain text, the RTF import (the text of the paragraphs; formatting
// is dropped), a plain PDF export (one page per section, Helvetica text) and the rich text box that
// holds a document. Written from the callers, not the library.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Telerik.Windows.Documents.Layout;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Documents.Layout
{
    public partial struct Padding
    {
        public Padding(int all)
        {
            Left = Top = Right = Bottom = all;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }
}

namespace Telerik.Windows.Documents.Model
{
    public partial class Section
    {
        public Padding PageMargin { get; set; }

        /// <summary>The section's paragraphs as plain text.</summary>
        public List<string> Paragraphs { get; } = new List<string>();
    }

    public partial class RadDocument
    {
        public List<Section> Sections { get; } = new List<Section>();
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Rtf
{
    public partial class RtfFormatProvider
    {
        /// <summary>One section (a new one at each \sect) of the text's paragraphs (\par).</summary>
        public RadDocument Import(string rtf)
        {
            var text = Regex.Replace(rtf ?? string.Empty, @"\{\\\*[^{}]*(\{[^{}]*\}[^{}]*)*\}|\{\\(fonttbl|colortbl|stylesheet|info)[^{}]*(\{[^{}]*\}[^{}]*)*\}", string.Empty);
            text = Regex.Replace(text, @"\\'([0-9a-fA-F]{2})", m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
            text = Regex.Replace(text, @"\\u(-?\d+)\??", m => ((char)(short)int.Parse(m.Groups[1].Value)).ToString());
            text = Regex.Replace(text, @"\\(par|line)\b ?", "\u0001");
            text = Regex.Replace(text, @"\\sect\b ?", "\f");
            text = Regex.Replace(text, @"\\[a-zA-Z]+-?\d* ?|(?<!\\)[{}]|[\r\n]", string.Empty);
            text = Regex.Replace(text, @"\\([\\{}])", "$1").Replace('\u0001', '\n');
            var document = new RadDocument();
            foreach (var part in text.Split('\f'))
            {
                var section = new Section();
                section.Paragraphs.AddRange(part.Split('\n').Select(p => p.Trim()));
                document.Sections.Add(section);
            }
            return document;
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Pdf
{
    public partial class PdfFormatProvider
    {
        /// <summary>A PDF with one A4 page per section, its paragraphs written as lines.</summary>
        public void Export(RadDocument document, Stream output)
        {
            var objects = new List<string> { "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            int pagesId = 2 + document.Sections.Count * 2;
            var kids = new List<int>();
            foreach (var section in document.Sections)
            {
                var content = new StringBuilder($"BT /F1 10 Tf 12 TL {28 + section.PageMargin.Left} {800 - section.PageMargin.Top} Td\n");
                foreach (var line in section.Paragraphs)
                    content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
                objects.Add($"<< /Type /Page /Parent {pagesId} 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 1 0 R >> >> /Contents {objects.Count} 0 R >>");
                kids.Add(objects.Count);
            }
            objects.Add($"<< /Type /Pages /Kids [{string.Join(" ", kids.Select(k => $"{k} 0 R"))}] /Count {kids.Count} >>");
            objects.Add($"<< /Type /Catalog /Pages {pagesId} 0 R >>");
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root {objects.Count} 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            var bytes = pdf.ToString().Select(c => c < 256 ? (byte)c : (byte)'?').ToArray();
            output.Write(bytes, 0, bytes.Length);
        }
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>The rich text editor's document holder; here without a user interface.</summary>
    public partial class RadRichTextBox
    {
        public RadDocument Document { get; set; } = new RadDocument();
    }
}
