// Stand-in for Telerik's documents (not served here): the section copy, the RTF export (\par
// between paragraphs, \sect between sections, \uN? beyond ASCII) and the plain-text import the
// protocol editor uses when it merges notes. Written from the callers, not the library.
using System.Linq;
using System.Text;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Documents.Model
{
    public partial class Section
    {
        public Section CreateDeepCopy()
        {
            var copy = new Section { PageMargin = PageMargin };
            copy.Paragraphs.AddRange(Paragraphs);
            return copy;
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Txt
{
    public partial class TxtFormatProvider
    {
        /// <summary>One section holding a paragraph per line of the text.</summary>
        public RadDocument Import(string text)
        {
            var section = new Section();
            section.Paragraphs.AddRange((text ?? string.Empty).Replace("\r\n", "\n").Split('\n'));
            var document = new RadDocument();
            document.Sections.Add(section);
            return document;
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Rtf
{
    public partial class RtfFormatProvider
    {
        public string Export(RadDocument document)
        {
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0 ");
            rtf.Append(string.Join(@"\sect ", document.Sections.Select(s => string.Join(@"\par ", s.Paragraphs.Select(Escape)))));
            return rtf.Append('}').ToString();
        }

        private static string Escape(string text)
        {
            var result = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') result.Append('\\').Append(c);
                else if (c == '\t') result.Append(@"\tab ");
                else if (c > 127) result.Append(@"\u").Append((int)(short)c).Append('?');
                else result.Append(c);
            }
            return result.ToString();
        }
    }
}
