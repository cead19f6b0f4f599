/*
 * Checks DataHelper's loading and deletion of a report against the shared seeded test database.
 * StoreReport writes a report for the one seeded object and its customer, and returns its id. The
 * report has a two-level structure tree, two measurement rows, a person, the seeded meter, a next
 * date and a document. The load test reads that report back through GetSelectedProtAsync and
 * checks each joined part. The delete test stores two such reports and shows that removing one
 * leaves the other's rows and the shared meter in place.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using Xunit;

namespace SollaVex.Tests.Data
{
    [Collection(DataDb.Collection)]
    public class DataHelperTests
    {
        /// <summary>A report of the seeded customer with a measurement tree, people, meters, dates and a document.</summary>
        private static async Task<int> StoreReport(ProtonConnection connection, string number)
        {
            using (var context = connection.CreateProtonContext())
            {
                // Single expects the seed to hold exactly one object; the report takes both its
                // customer and its object from it.
                var obj = context.objects.Single();
                var report = new prot
                {
                    number_text = number, status_id = 1, type_id = 2, kind_id = 2,
                    customer_id = obj.customer_id, object_id = obj.id,
                    user_createdby_id = context.users.Single(e => e.lastname == "Admin").id
                };
                var root = new prot_struct { type = 1000, description = "Budynek", prot = report };
                // The room hangs under the root through prot_struct_parent, and the load test
                // reaches it again as the root's only prot_struct_childs entry.
                var room = new prot_struct { type = 2, description = "Rozdzielnia", prot = report, prot_struct_parent = root };
                // The rows are added with lp 2 before lp 1, so the load test can show that they
                // come back in lp order, not in insertion order.
                room.m_values.Add(new m_values { lp = 2, description = "Gniazdo 2" });
                room.m_values.Add(new m_values { lp = 1, description = "Gniazdo 1" });
                report.prot_struct.Add(root);
                report.prot_struct.Add(room);
                report.p_users.Add(new p_users { user_id = context.users.First().id, sort = 1 });
                report.p_meters.Add(new p_meters { meter_id = context.meters.Single().id, sort = 1 });
                report.p_nextdates.Add(new p_nextdates { next_date = DateTime.Today.AddYears(5) });
                report.documents.Add(new document { description = "Schemat" });
                context.prots.Add(report);
                await context.SaveChangesAsync();
                // The id is only known once SaveChangesAsync has written the report.
                return report.id;
            }
        }

        [Fact]
        public async Task GetSelectedProt_LoadsTheWholeReport()
        {
            var connection = await DataDb.Seeded();
            var id = await StoreReport(connection, "15");

            var report = await DataHelper.GetSelectedProtAsync(id, connection);

            Assert.Equal("15", report.number_text);
            Assert.Equal("PRIVIREX", report.customer.firm);
            Assert.Equal("BIURO", report._object.id_txt);
            Assert.Equal(1, report.p_status.id);
            Assert.Equal(2, report.p_type.id);
            Assert.Equal("TNC", report.p_kind.symbol);
            Assert.Equal("Admin", report.user_createdby_lastname);
            Assert.Single(report.p_meters);
            Assert.Single(report.p_users);
            Assert.Single(report.p_nextdates);
            Assert.Equal("Schemat", report.documents.Single().description);
            // The room is found through the root's children, so the parent link must be loaded as
            // well as the flat prot_struct list.
            var room = report.prot_struct.Single(e => e.type == 1000).prot_struct_childs.Single();
            Assert.Equal(new[] { "Gniazdo 1", "Gniazdo 2" }, room.m_values.Select(e => e.description));
        }

        [Fact]
        public async Task GetSelectedProt_NoIdOrNoSuchReportGivesNull()
        {
            var connection = await DataDb.Seeded();
            // A null id and an id with no stored report both give null rather than throwing.
            Assert.Null(await DataHelper.GetSelectedProtAsync(null, connection));
            Assert.Null(await DataHelper.GetSelectedProtAsync(12345, connection));
        }

        [Fact]
        public async Task DeleteProt_RemovesTheReportWithEverythingThatHangsOnIt()
        {
            var connection = await DataDb.Seeded();
            var id = await StoreReport(connection, "1");
            // The second report shares the seeded meter and user, so the counts below separate
            // what belonged to the deleted report from what the other still needs.
            var other = await StoreReport(connection, "2");

            using (var context = connection.CreateProtonContext())
            {
                // Nothing is removed until SaveChangesAsync runs, and a null report is passed
                // along without effect.
                DataHelper.DeleteProt(await DataHelper.GetProtAsync(id, context), context);
                DataHelper.DeleteProt(null, context);
                await context.SaveChangesAsync();
            }

            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal(other, context.prots.Single().id);
                // Each dependent table keeps exactly one row, the one of the remaining report.
                Assert.True(new[] { context.p_users.Count(), context.p_meters.Count(), context.p_nextdates.Count() }.All(n => n == 1));
                // The two structure nodes left are the other report's root and room, and the two
                // measurement rows are its own.
                Assert.Equal(2, context.prot_struct.Count());
                Assert.Equal(2, context.m_values.Count());
                // The meter is only referenced through p_meters, so it survives the delete.
                Assert.Equal(1, context.meters.Count());
            }
        }
    }
}
