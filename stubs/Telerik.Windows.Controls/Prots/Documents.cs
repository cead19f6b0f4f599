// Stand-in for Telerik's rich-text document model and its RTF and plain-text format providers (not
// served here). A document is a list of sections, each a list of plain-text paragraphs. The RTF
// provider reads and writes the basic RTF that carries them (\par between paragraphs, \sect between
// sections, \uN? for characters beyond ASCII); formatting is not kept.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Telerik.Windows.Documents.Model
{
    public partial class Section
    {
        public List<string> Paragraphs { get; } = new List<string>();

        public Section CreateDeepCopy()
        {
            var copy = new Section();
            copy.Paragraphs.AddRange(Paragraphs);
            return copy;
        }
    }

    /// <summary>The sections of a document; enumerating walks a snapshot, so sections can be moved while looping.</summary>
    public partial class SectionCollection : Collection<Section>
    {
        public new IEnumerator<Section> GetEnumerator() => this.ToList().GetEnumerator();
    }

    public partial class RadDocument
    {
        public SectionCollection Sections { get; } = new SectionCollection();
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Txt
{
    using Telerik.Windows.Documents.Model;

    public partial class TxtFormatProvider
    {
        /// <summary>One section holding a paragraph per line of the text.</summary>
        public RadDocument Import(string text)
        {
            var document = new RadDocument();
            var section = new Section();
            section.Paragraphs.AddRange((text ?? string.Empty).Replace("\r\n", "\n").Split('\n'));
            document.Sections.Add(section);
            return document;
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Rtf
{
    using Telerik.Windows.Documents.Model;

    public partial class RtfFormatProvider
    {
        public RadDocument Import(string rtf)
        {
            var document = new RadDocument();
            var section = new Section();
            var paragraph = new StringBuilder();
            int depth = 0, skipDepth = int.MaxValue;
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { depth++; if (i + 2 < rtf.Length && rtf[i + 1] == '\\' && rtf[i + 2] == '*') skipDepth = depth; continue; }
                if (c == '}') { if (depth == skipDepth) skipDepth = int.MaxValue; depth--; continue; }
                if (c == '\r' || c == '\n') continue;
                bool skipping = depth >= skipDepth;
                if (c != '\\') { if (!skipping) paragraph.Append(c); continue; }
                if (i + 1 < rtf.Length && "\\{}".IndexOf(rtf[i + 1]) >= 0) { if (!skipping) paragraph.Append(rtf[i + 1]); i++; continue; }
                int start = ++i;
                while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                string word = rtf.Substring(start, i - start);
                int numberStart = i;
                while (i < rtf.Length && (char.IsDigit(rtf[i]) || (i == numberStart && rtf[i] == '-'))) i++;
                int.TryParse(rtf.Substring(numberStart, i - numberStart), out int number);
                if (word.Length == 0 && i < rtf.Length && rtf[i] == '\'')
                {
                    if (!skipping) paragraph.Append((char)System.Convert.ToInt32(rtf.Substring(i + 1, 2), 16));
                    i += 2;
                    continue;
                }
                if (i < rtf.Length && rtf[i] != ' ') i--;
                if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info") skipDepth = depth;
                if (skipping) continue;
                if (word == "u") { paragraph.Append((char)number); if (i + 1 < rtf.Length && rtf[i + 1] == '?') i++; }
                else if (word == "par" || word == "line") { section.Paragraphs.Add(paragraph.ToString()); paragraph.Clear(); }
                else if (word == "tab") paragraph.Append('\t');
                else if (word == "sect") { section.Paragraphs.Add(paragraph.ToString()); paragraph.Clear(); document.Sections.Add(section); section = new Section(); }
            }
            if (paragraph.Length > 0 || section.Paragraphs.Count > 0)
                section.Paragraphs.Add(paragraph.ToString());
            if (section.Paragraphs.Count > 0 || document.Sections.Count == 0)
                document.Sections.Add(section);
            return document;
        }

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
