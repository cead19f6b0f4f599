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
    /// Cost summary: the header, one line per cost item (CostsDataSource) and the total.
    /// </summary>
    public class CostReport : Report
    {
        public CostReport(List<CostCalcItem> items, string header, double summary, AppSettings appSettings, string lang1 = null, string lang2 = null)
        {
            Name = "CostReport";
            Width = Unit.Cm(18);
            DocumentName = ProtReportFunctions.Translate(nameof(Resources.string_common_cost), lang1, lang2);
            DataSource = new ObjectDataSource { DataSource = new CostsDataSource(items, appSettings), DataMember = "GetItems" };

            var reportHeader = new ReportHeaderSection();
            reportHeader.Items.Add(new TextBox { Name = "HeaderTextBox", Value = header, StyleName = "ProtNumber", Size = new SizeU(Width, Unit.Cm(1)) });
            var detail = new DetailSection();
            detail.Items.Add(new TextBox { Name = "ItemTextBox", Value = "= Fields.Item", StyleName = "ProtStandardText", Size = new SizeU(Width, Unit.Cm(0.5)) });
            var reportFooter = new ReportFooterSection();
            reportFooter.Items.Add(new TextBox { Name = "SummaryTextBox", Value = $"{DocumentName}: {summary:N2}", StyleName = "ProtPoint", Size = new SizeU(Width, Unit.Cm(0.5)) });
            Items.AddRange(new ReportItemBase[] { reportHeader, detail, reportFooter });
        }
    }
}
