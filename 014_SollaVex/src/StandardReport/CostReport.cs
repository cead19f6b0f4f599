/*
 * Builds a cost table report in code from a list of cost items, a header text and a total worked
 * out elsewhere. Rows come from CostsDataSource.GetItems through an ObjectDataSource. Four fields
 * are laid out as 4.5 cm columns under translated titles in the report header. The footer prints
 * the translated total label with the summary to two decimals. Every label is translated with the
 * two optional language codes passed to ProtReportFunctions.Translate.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Dto;
using SollaVex.Language;
using SollaVex.ReportsLibrary.DataSources;
using SollaVex.ReportsLibrary.ReportFunctions;
using System.Collections.Generic;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace StandardReport
{
    /// <summary>
    /// Cost summary: the header, a line of column titles, one row per cost item
    /// (CostsDataSource: description, count, unit price, value) and the total.
    /// </summary>
    public class CostReport : Report
    {
        public CostReport(List<CostCalcItem> items, string header, double summary, AppSettings appSettings, string lang1 = null, string lang2 = null)
        {
            Name = "CostReport";
            Width = Unit.Cm(18);
            DocumentName = ProtReportFunctions.Translate(nameof(Resources.string_common_cost), lang1, lang2);
            // Rows are read by calling GetItems on the CostsDataSource instance built here from
            // items and appSettings.
            DataSource = new ObjectDataSource { DataSource = new CostsDataSource(items, appSettings), DataMember = "GetItems" };

            var reportHeader = new ReportHeaderSection();
            reportHeader.Items.Add(new TextBox { Name = "HeaderTextBox", Value = header, StyleName = "ProtNumber", Size = new SizeU(Width, Unit.Cm(1)) });
            var detail = new DetailSection();
            // names and fields are parallel arrays: index i gives a column's title key and its
            // bound field, so both must keep the same length and order.
            string[] names = { nameof(Resources.string_cost_calc_description), nameof(Resources.string_cost_calc_count), nameof(Resources.string_cost_calc_price), nameof(Resources.string_cost_calc_value) };
            string[] fields = { "description", "count", "price", "value" };
            for (int i = 0; i < fields.Length; i++)
            {
                // Column i starts at 4.5 * i cm, giving 0, 4.5, 9 and 13.5, which fills the 18 cm
                // width exactly; the titles sit 1 cm down, below the header text.
                reportHeader.Items.Add(new TextBox { Name = fields[i] + "HeaderTextBox", Value = ProtReportFunctions.Translate(names[i], lang1, lang2), StyleName = "ProtPoint", Location = new PointU(Unit.Cm(4.5 * i), Unit.Cm(1)), Size = new SizeU(Unit.Cm(4.5), Unit.Cm(0.5)) });
                // Only price and value (i of 2 or more) get the N2 format; description and count
                // print as they come.
                detail.Items.Add(new TextBox { Name = fields[i] + "TextBox", Value = "= Fields." + fields[i], Format = i < 2 ? null : "{0:N2}", StyleName = "ProtStandardText", Location = new PointU(Unit.Cm(4.5 * i), Unit.Cm(0)), Size = new SizeU(Unit.Cm(4.5), Unit.Cm(0.5)) });
            }
            var reportFooter = new ReportFooterSection();
            // summary is the caller's total and is not summed from the rows here; it is formatted
            // when the report is built, with N2 in the current culture, e.g. 1234.5 gives 1,234.50
            // under an English culture.
            reportFooter.Items.Add(new TextBox { Name = "SummaryTextBox", Value = $"{ProtReportFunctions.Translate(nameof(Resources.string_costs_total), lang1, lang2)}: {summary:N2}", StyleName = "ProtPoint", Size = new SizeU(Width, Unit.Cm(0.5)) });
            Items.AddRange(new ReportItemBase[] { reportHeader, detail, reportFooter });
        }
    }
}
