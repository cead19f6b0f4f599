/*
 * Stores two protocols built in memory and opens the cost calculation view model on their ids. It
 * prices one measurement kind, then checks the row counts per kind, that line's value and the
 * summary. A region manager fake keeps the parameters the preview command navigates with. Those
 * parameters feed ReportHelper's cost report source, which is rendered as XLS; its text must show
 * the kind's description, its value and the total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Prism.Regions;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Business.ProtDefinition;
using SollaVex.Data.Helpers;
using SollaVex.Prots.ViewModels;
using SollaVex.Reports.Helpers;
using SollaVex.Tests.Data;
using Telerik.Reporting.Processing;
using Xunit;
using Res = SollaVex.Language.Resources;

namespace SollaVex.Tests.Reports
{
    [Collection(DataDb.Collection)]
    public class CostReportTests
    {
        /// <summary>The shell's content region: keeps what the cost calculation hands to "ReportPreview".</summary>
        private class ContentRegion : IRegionManager
        {
            /// <summary>
            /// Stays null until RequestNavigate sees the ContentRegion/ReportPrewiew pair; the test
            /// reads it only after PreviewCommand.Execute, so a navigation anywhere else leaves it
            /// null and the GetValue calls below fail.
            /// </summary>
            public NavigationParameters Preview;
            public IRegionCollection Regions => null;
            public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters)
            {
                if (regionName == "ContentRegion" && source == "ReportPreview")
                    Preview = navigationParameters;
            }
        }

        /// <summary>
        /// Builds an unsaved protocol with a root node of type 1000 and, for each (kind, rows)
        /// pair, one child node holding that many m_values rows numbered from "1". Each child goes
        /// both under the root and into the protocol's flat prot_struct list.
        /// </summary>
        private static prot Prot(params (ProtKind kind, int rows)[] tables)
        {
            var p = new prot { number_text = "7", deleted = 0 };
            var root = new prot_struct { type = 1000, prot = p };
            p.prot_struct.Add(root);
            foreach (var (kind, rows) in tables)
            {
                var node = new prot_struct { type = (int)kind, prot = p, prot_struct_parent = root };
                for (int i = 0; i < rows; i++)
                    node.m_values.Add(new m_values { lp_txt = (i + 1).ToString() });
                root.prot_struct_childs.Add(node);
                p.prot_struct.Add(node);
            }
            return p;
        }

        /// <summary>The list's cost calculation: a line per measurement kind of the stored protocols, priced by the user, shown as the cost report.</summary>
        [Fact]
        public async Task CostCalc_CountsTheRowsPerKind_AndTheReportShowsTheValuesAndTotal()
        {
            var connection = await DataDb.Seeded();
            // RCD appears in both protocols with 2 + 1 rows, so its count is 3; TNS has a single
            // row in the first protocol.
            var prots = new[] { Prot((ProtKind.ProtKindRCD, 2), (ProtKind.ProtKindTNS, 1)), Prot((ProtKind.ProtKindRCD, 1)) };
            using (var context = connection.CreateProtonContext())
            {
                context.prots.AddRange(prots);
                await context.SaveChangesAsync();
            }
            var appSettings = new AppSettings();
            appSettings.Settings.LastConnections.Add(connection);
            var region = new ContentRegion();
            var viewModel = new CostCalcViewModel(region, appSettings);

            var items = new NavigationParameters();
            // The ids are read after SaveChangesAsync has assigned them.
            items.Add("items", prots.Select(p => p.id).ToList());
            viewModel.OnNavigatedTo(new NavigationContext(items));
            var rcd = viewModel.Items.Single(i => i.description == Res.string_prots_struct_rcd);
            // Price 12.5 times count 3 gives 37.5, which is both the RCD line value and the
            // summary, since no other line has a price.
            rcd.price = 12.5;

            Assert.Equal(new[] { 3, 1 }, new[] { rcd.count, viewModel.Items.Single(i => i.description == Res.string_prots_struct_ritns).count });
            Assert.Equal(37.5, rcd.value);
            Assert.Equal(37.5, viewModel.Summary);
            viewModel.PreviewCommand.Execute();
            var source = ReportHelper.CreateReportCostsSource(region.Preview.GetValue<List<CostCalcItem>>("selectedCosts"), region.Preview.GetValue<string>("header"),
                region.Preview.GetValue<double>("summary"), appSettings);
            // The XLS bytes are read as UTF-8 text, where a cell's content sits between '>' and
            // '<'.
            var text = Encoding.UTF8.GetString(new ReportProcessor().RenderReport("XLS", source, null).DocumentBytes);
            Assert.Contains($">{Res.string_prots_struct_rcd}<", text);
            // The expected text uses N2 in the current culture, so it matches only if the report
            // formats the value the same way.
            Assert.Contains($">{37.5:N2}<", text);
            Assert.Contains($">{Res.string_costs_total}: {37.5:N2}<", text);
        }
    }
}
