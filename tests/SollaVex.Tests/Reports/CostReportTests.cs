using System.Collections.Generic;
using System.Text;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Dto;
using SollaVex.Reports.Helpers;
using Telerik.Reporting.Processing;
using Xunit;
using Res = SollaVex.Language.Resources;

namespace SollaVex.Tests.Reports
{
    public class CostReportTests
    {
        /// <summary>The cost summary the preview shows ("selectedCosts"): header, a line per item, the total.</summary>
        [Fact]
        public void CostsSource_RendersTheHeaderAndTheTotal()
        {
            var source = ReportHelper.CreateReportCostsSource(new List<CostCalcItem> { new CostCalcItem(), new CostCalcItem() }, "Koszty hali B", 1234.5, new AppSettings(string.Empty));

            var result = new ReportProcessor().RenderReport("XLS", source, null);

            var text = Encoding.UTF8.GetString(result.DocumentBytes);
            Assert.Contains(">Koszty hali B<", text);
            Assert.Contains($">{Res.string_common_cost}: {1234.5:N2}<", text);
            Assert.Equal(4, text.Split(new[] { "<Row>" }, System.StringSplitOptions.None).Length - 1);
        }
    }
}
