using System;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Prots.ViewModels;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Prots
{
    [Collection(DataDb.Collection)]
    public class ProtsListTests
    {
        private static async Task<int> StoreReport(ProtonConnection connection, string number)
        {
            using (var context = connection.CreateProtonContext())
            {
                var report = new prot { number_text = number, print_date = DateTime.Now, status_id = 1, type_id = 2, deleted = 0, printed = 0 };
                var root = new prot_struct { type = 1000, description = "Budynek", prot = report };
                var room = new prot_struct { type = 2, description = "Rozdzielnia", prot = report, prot_struct_parent = root };
                room.m_values.Add(new m_values { lp = 1, description = "Gniazdo 1" });
                report.prot_struct.Add(root);
                report.prot_struct.Add(room);
                context.prots.Add(report);
                await context.SaveChangesAsync();
                return report.id;
            }
        }

        private static ProtsListViewModel List(ProtonConnection connection)
        {
            var appSettings = new AppSettings();
            appSettings.Settings.LastConnections.Add(connection);
            return new ProtsListViewModel(new RegionManager(), new EventAggregator(), appSettings, new DialogService());
        }

        [Fact]
        public async Task Duplicate_AddsACopyWithTheNextNumberAndItsOwnTree()
        {
            var connection = await DataDb.Seeded();
            int id = await StoreReport(connection, "7");
            var list = List(connection);
            list.SelectedProts.Add(new ProtlistItem { id = id });
            list.SelectedProt = list.SelectedProts[0];

            await list.DuplicateProtAsyncCommand.ExecuteAsync();

            using (var context = connection.CreateProtonContext())
            {
                var copy = context.prots.Include("prot_struct.m_values").Single(e => e.id != id);
                Assert.Equal("8", copy.number_text);
                var room = copy.prot_struct.Single(e => e.type == 2);
                Assert.Equal(copy.prot_struct.Single(e => e.type == 1000).id, room.parent_node_id);
                Assert.Equal("Gniazdo 1", room.m_values.Single().description);
            }
        }
    }
}
