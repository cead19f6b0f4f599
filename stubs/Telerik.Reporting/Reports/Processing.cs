// Stand-in for Telerik Reporting's processing (Telerik.Reporting.Processing; not served here): a
// plain ReportProcessor. It walks a report's sections and items, fills them from their data sources
// and expressions, and writes the text into the requested format (PDF, RTF, XLS as SpreadsheetML),
// with the page background image where the format has one. Printing renders the same way and hands
// the result to a file when the printer settings print to a file. Written from the callers, not the
// library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Telerik.Reporting.Processing
{
    /// <summary>A report being processed: its definition, parameter values and page settings.</summary>
    public partial class Report
    {
        internal Report(Telerik.Reporting.Report definition, IDictionary<string, Parameter> parameters)
        {
            ItemDefinition = definition;
            Parameters = parameters;
            PageSettings = definition.PageSettings.Clone();
        }

        public Telerik.Reporting.Report ItemDefinition { get; }

        public IDictionary<string, Parameter> Parameters { get; }

        public PageSettings PageSettings { get; }
    }

    public partial class RenderingResult
    {
        public byte[] DocumentBytes { get; internal set; }
        public string DocumentName { get; internal set; }
    }

    public partial class ReportProcessor
    {
        /// <summary>
        /// Pages here are a fixed count of text lines. Telerik lays out pages from the items'
        /// measured sizes and the page settings.
        /// </summary>
        private const int LinesPerPage = 50;

        /// <summary>Renders the report into the format: "PDF", "RTF" or "XLS".</summary>
        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
        {
            var (definition, content) = Process(reportSource);
            var pages = Paginate(content);
            byte[] bytes;
            // Only three formats are accepted. Other Telerik renderings, such as XLSX, DOCX, CSV
            // or IMAGE, throw a NotSupportedException here.
            switch ((format ?? string.Empty).ToUpperInvariant())
            {
                case "PDF":
                    bytes = DocumentWriter.Pdf(pages, content.Report.PageSettings);
                    break;
                case "RTF":
                    bytes = DocumentWriter.Rtf(pages, content.Report.PageSettings);
                    break;
                case "XLS":
                    bytes = DocumentWriter.SpreadsheetMl(pages);
                    break;
                default:
                    throw new NotSupportedException($"Rendering format {format} is not supported");
            }
            return new RenderingResult
            {
                DocumentBytes = bytes,
                DocumentName = definition.DocumentName,
            };
        }

        /// <summary>No printer can be reached here: the report is rendered, and written as PDF when the settings print to a file.</summary>
        public void PrintReport(ReportSource reportSource, PrinterSettings printerSettings)
        {
            var result = RenderReport("PDF", reportSource, null);
            if (printerSettings != null && printerSettings.PrintToFile && !string.IsNullOrEmpty(printerSettings.PrintFileName))
                File.WriteAllBytes(printerSettings.PrintFileName, result.DocumentBytes);
        }

        private static (Telerik.Reporting.Report, Content) Process(ReportSource reportSource)
        {
            var definition = (reportSource as InstanceReportSource)?.ReportDocument as Telerik.Reporting.Report
                ?? throw new ArgumentException("The report source holds no report", nameof(reportSource));
            ExpressionEvaluator.ResetFunctions();
            var content = new Content();
            content.Report = Render(definition, reportSource.Parameters, content, content.Body, true);
            return (definition, content);
        }

        private static Report Render(Telerik.Reporting.Report definition, IEnumerable<Parameter> given, Content content, List<string> body, bool main)
        {
            var parameters = definition.ReportParameters.ToDictionary(p => p.Name, p => new Parameter { Name = p.Name, Value = p.Value });
            foreach (var parameter in given ?? Enumerable.Empty<Parameter>())
                parameters[parameter.Name] = parameter;
            var report = new Report(definition, parameters);
            var walker = new Walker(report, content);
            var records = walker.Records(definition.DataSource, null);
            if (records.Count == 0)
                records.Add(null);
            var first = records[0];
            var sections = definition.Items.OfType<ReportSectionBase>().ToList();
            if (main)
            {
                walker.Emit(sections.OfType<PageHeaderSection>().FirstOrDefault(), first, content.PageHeader);
                walker.Emit(sections.OfType<PageFooterSection>().FirstOrDefault(), first, content.PageFooter);
                content.PageHeaderOnFirst = walker.Bound(sections.OfType<PageHeaderSection>().FirstOrDefault(), "PrintOnFirstPage", first, true);
                content.PageFooterOnFirst = walker.Bound(sections.OfType<PageFooterSection>().FirstOrDefault(), "PrintOnFirstPage", first, true);
            }
            walker.Emit(sections.OfType<ReportHeaderSection>().FirstOrDefault(), first, body);
            var toc = sections.OfType<TocSection>().FirstOrDefault();
            int tocAt = body.Count;
            // Each group header and footer is written once, bound to the first record, and records
            // are not split by the group's expressions. Telerik repeats them for every group
            // instance.
            foreach (var group in definition.Groups)
                walker.Emit(group.GroupHeader, first, body);
            foreach (var record in records)
                walker.Emit(sections.OfType<DetailSection>().FirstOrDefault(), record, body);
            foreach (var group in Enumerable.Reverse(definition.Groups))
                walker.Emit(group.GroupFooter, first, body);
            walker.Emit(sections.OfType<ReportFooterSection>().FirstOrDefault(), first, body);
            if (main && toc != null && walker.Bound(toc, "Visible", first, toc.Visible))
            {
                var entries = new List<string> { ExpressionEvaluator.ToText(walker.Value(toc.Title, first)) };
                entries.AddRange(content.Toc);
                body.InsertRange(tocAt, entries);
            }
            definition.OnItemDataBound(report);
            return report;
        }

        private static List<List<string>> Paginate(Content content)
        {
            var pages = new List<List<string>>();
            for (int i = 0; i == 0 || i < content.Body.Count; i += LinesPerPage)
                pages.Add(content.Body.Skip(i).Take(LinesPerPage).ToList());
            for (int n = 0; n < pages.Count; n++)
            {
                var header = n > 0 || content.PageHeaderOnFirst ? content.PageHeader : new List<string>();
                var footer = n > 0 || content.PageFooterOnFirst ? content.PageFooter : new List<string>();
                pages[n] = header.Concat(pages[n]).Concat(footer)
                    .Select(line => line.Replace("{PageNumber}", (n + 1).ToString()).Replace("{PageCount}", pages.Count.ToString()))
                    .ToList();
            }
            return pages;
        }

        private sealed class Content
        {
            public Report Report;
            public readonly List<string> Body = new List<string>();
            public readonly List<string> PageHeader = new List<string>();
            public readonly List<string> PageFooter = new List<string>();
            public readonly List<string> Toc = new List<string>();
            public bool PageHeaderOnFirst = true;
            public bool PageFooterOnFirst = true;
        }

        /// <summary>Fills a report's items from a record and writes their text, in the order they stand.</summary>
        private sealed class Walker
        {
            private readonly Report _report;
            private readonly Content _content;

            public Walker(Report report, Content content)
            {
                _report = report;
                _content = content;
            }

            public List<object> Records(object dataSource, object record)
            {
                if (dataSource is ObjectDataSource objects)
                    return objects.GetRecords(text => Value(text, record)).Cast<object>().ToList();
                if (dataSource is IEnumerable list && !(dataSource is string))
                    return list.Cast<object>().ToList();
                return dataSource == null ? new List<object>() : new List<object> { dataSource };
            }

            public object Value(string expression, object record) => new ExpressionEvaluator(record, _report.Parameters).EvaluateValue(expression);

            /// <summary>The property's value from the item's binding when it has one, else the fallback.</summary>
            public T Bound<T>(ReportItemBase item, string property, object record, T fallback)
            {
                var binding = item?.Bindings.LastOrDefault(b => b.PropertyPath == property);
                if (binding == null)
                    return fallback;
                var value = Value(binding.Expression, record);
                return value == null && default(T) != null ? fallback : (T)ExpressionEvaluator.ConvertTo(value, typeof(T));
            }

            public void Emit(ReportItemBase item, object record, List<string> lines)
            {
                if (item == null)
                    return;
                try
                {
                    if (!Bound(item, "Visible", record, item.Visible))
                        return;
                    var toc = string.IsNullOrEmpty(item.TocText) ? null : ExpressionEvaluator.ToText(Value(Bound(item, "TocText", record, item.TocText), record));
                    if (!string.IsNullOrWhiteSpace(toc))
                        _content.Toc.Add(toc.Trim());
                    switch (item)
                    {
                        case TextItemBase text:
                            var value = Value(Bound(item, "Value", record, text.Value), record);
                            var shown = text is TextBox box && !string.IsNullOrEmpty(box.Format) && value is IFormattable formattable
                                ? string.Format(box.Format, formattable)
                                : ExpressionEvaluator.ToText(value);
                            // HTML markup is stripped to plain lines here, so the formatting that
                            // Telerik renders is lost.
                            if (text is HtmlTextBox)
                                shown = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(shown, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", string.Empty));
                            lines.AddRange(shown.Replace("\r", string.Empty).Split('\n').Where(l => l.Trim().Length > 0));
                            break;
                        // A picture writes nothing in this stub, where Telerik renders the image.
                        case PictureBox _:
                            break;
                        case List list:
                            foreach (var row in Records(list.DataSource, record))
                                for (int r = 0; r < list.Body.Rows.Count; r++)
                                    for (int c = 0; c < list.Body.Columns.Count; c++)
                                        Emit(list.Body.GetCellContent(r, c), row, lines);
                            break;
                        case SubReport sub:
                            if ((sub.ReportSource as InstanceReportSource)?.ReportDocument is Telerik.Reporting.Report inner)
                                Render(inner, sub.ReportSource.Parameters, _content, lines, false);
                            break;
                        default:
                            // Children become lines ordered by top edge, then left edge, with no
                            // position, size or style. Telerik places them at their locations.
                            foreach (var child in item.Items.OrderBy(i => (i as ReportItem)?.Top.To(Drawing.UnitType.Cm).Value ?? 0)
                                         .ThenBy(i => (i as ReportItem)?.Left.To(Drawing.UnitType.Cm).Value ?? 0))
                                Emit(child, record, lines);
                            break;
                    }
                }
                catch (Exception e)
                {
                    var error = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    lines.Add($"An error has occurred while processing {item.GetType().Name} '{item.Name}': {error.Message}");
                }
            }
        }
    }
}
