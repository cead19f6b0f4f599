/*
 * Builds a report's measurement table at run time from a protocol kind's column definition.
 * InitReport takes the printed columns from ProtDefinition.Define and, for each, adds a header box
 * and a field-bound value box at the same left offset and width, then adds one legend box across
 * the footer. Lang1 and Lang2 are static and shared, so they must be set before InitReport runs,
 * and the last values set apply to every later call.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.ReportsLibrary.ReportFunctions;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace SollaVex.ReportsLibrary.Helpers
{
    /// <summary>
    /// Lays out a protocol kind's measurement table in a report's panels; the languages are set by the
    /// report being built.
    /// </summary>
    public static class ReportHelper
    {
        public static string Lang1;
        public static string Lang2;

        /// <summary>
        /// One column per printed column of ProtDefinition.Define: its header in the header panel, its
        /// field (with the column's decimal places) in the detail panel, widths shared out by
        /// PrintWidth; the printed legends go to the footer panel.
        /// </summary>
        public static void InitReport(Report report, AppSettings appSettings, Panel header, Panel detail, Panel footer, Panel images, int protKind, int netId, prot_struct protStruct)
        {
            var definition = ProtDefinition.Define(protKind, netId, null, appSettings);
            var columns = definition?.Columns?.Where(e => e.Print).ToList();
            // With no definition or no printed column, nothing is added to any panel, not even the
            // footer legend.
            if (columns == null || columns.Count == 0)
            {
                return;
            }

            double width = detail.Width.To(UnitType.Mm).Value;
            double total = columns.Sum(e => e.PrintWidth);
            double left = 0;
            foreach (var column in columns)
            {
                // For example, a 180 mm detail band with PrintWidths 1, 2 and 3 gives columns of
                // 30, 60 and 90 mm; if the PrintWidths sum to zero, the columns share the width
                // equally.
                var columnWidth = total > 0 ? width * column.PrintWidth / total : width / columns.Count;
                // Justify is printed as Left, so style names look like ProtTableHeaderLeft or
                // ProtTableValueRight.
                string align = column.Alignment == ProtColAlignment.Justify ? "Left" : column.Alignment.ToString();
                string title = string.IsNullOrEmpty(column.HeaderKey) ? column.Header : ProtReportFunctions.Translate(column.HeaderKey, Lang1, Lang2);
                header.Items.Add(new HtmlTextBox
                {
                    Name = $"Header_{column.FieldName}",
                    Value = string.IsNullOrEmpty(column.Unit) ? title : $"{title} [{column.Unit}]",
                    StyleName = $"ProtTableHeader{align}",
                    Location = new PointU(Unit.Mm(left), Unit.Cm(0)),
                    Size = new SizeU(Unit.Mm(columnWidth), header.Height),
                });
                detail.Items.Add(new TextBox
                {
                    Name = $"Value_{column.FieldName}",
                    Value = $"= Fields.{column.FieldName}",
                    Format = column.DecimalPlaces > 0 ? $"{{0:F{column.DecimalPlaces}}}" : null,
                    StyleName = $"ProtTableValue{align}",
                    CanGrow = true,
                    Location = new PointU(Unit.Mm(left), Unit.Cm(0)),
                    Size = new SizeU(Unit.Mm(columnWidth), detail.Height),
                });
                left += columnWidth;
            }

            // Only columns with PrintLegend and a LegendText are joined with "; ", so this can be
            // empty while the legend box is still added.
            var legend = string.Join("; ", columns.Where(e => e.PrintLegend && !string.IsNullOrEmpty(e.LegendText)).Select(e => definition.GetColumnLegend(e.FieldName)));
            footer.Items.Add(new HtmlTextBox
            {
                Name = "Legend",
                Value = legend,
                StyleName = "ProtTableLegend",
                Location = new PointU(Unit.Cm(0), Unit.Cm(0)),
                Size = new SizeU(footer.Width, footer.Height),
            });
        }
    }
}
