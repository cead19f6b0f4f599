using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Dto;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Import;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Import
{
    /// <summary>
    /// Import from another database file of the program, opened as 012's protocol list opens it:
    /// through a BackUp connection.
    /// </summary>
    [Collection(DataDb.Collection)]
    public class MdfImportTests
    {
        [Fact]
        public async Task ImportRepositoriesAndProtocol_BringTheNewDictionariesAndTheProtocolWithItsTree()
        {
            var current = await DataDb.Seeded();
            var other = new ProtonConnection(ProtonConnectionType.BackUp) { DbFileName = Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N") + ".mdf") };
            int protId;
            using (var context = other.CreateProtonContext())
            {
                await DataSeeder.SeedDefaultData(context);
                var customer = new customer { firm = "Inna Firma", id_txt = "INNA" };
                customer.objects.Add(new _object { description = "Magazyn", id_txt = "MAG" });
                context.customers.Add(customer);
                var user = context.users.Add(new user { firstname = "Anna", lastname = "Nowak", leg_name = "E/9" });
                var meter = context.meters.Add(new meter { description = "Miernik", type = "MRU-200", serial = "X1" });
                await context.SaveChangesAsync();
                var prot = new prot { number_text = "3", customer_id = customer.id, object_id = customer.objects.Single().id, type_id = context.p_type.First().id, user_createdby_id = user.id };
                prot.p_users.Add(new p_users { user_id = user.id });
                prot.p_meters.Add(new p_meters { meter_id = meter.id });
                var root = new prot_struct { type = 1000, description = "Protokół" };
                var table = new prot_struct { type = 5, description = "Pętla zwarcia" };
                table.m_values.Add(new m_values { type_id = 5, lp = 1, value1 = 0.3 });
                root.prot_struct_childs.Add(table);
                prot.prot_struct.Add(root);
                prot.prot_struct.Add(table);
                context.prots.Add(prot);
                await context.SaveChangesAsync();
                protId = prot.id;
            }
            int statuses;
            using (var context = current.CreateProtonContext())
            {
                statuses = context.p_status.Count();
            }

            var mdfImport = new MdfImport(other.DbFileName);
            var connection = new ProtonConnection(ProtonConnectionType.BackUp) { DbFileName = mdfImport.FileName };
            using (var importContext = ProtonContextHelper.CreateProtonContext(connection))
            using (var context = ProtonContextHelper.CreateProtonContext(current))
            {
                Assert.True(await mdfImport.ImportRepositories(context, importContext));
                Assert.True(await mdfImport.ImportProtocol(context, importContext, new SelectionItem { Id = protId }, CancellationToken.None));
            }

            using (var context = current.CreateProtonContext())
            {
                Assert.Equal(statuses, context.p_status.Count());
                var prot = context.prots.Include(e => e.p_users).Include(e => e.p_meters).Include(e => e.prot_struct.Select(s => s.m_values)).Single(e => e.number_text == "3");
                Assert.Equal(context.customers.Single(e => e.id_txt == "INNA").id, prot.customer_id);
                Assert.Equal(context.objects.Single(e => e.id_txt == "MAG").id, prot.object_id);
                var user = context.users.Single(e => e.leg_name == "E/9");
                Assert.Equal(user.id, prot.user_createdby_id);
                Assert.Equal(user.id, Assert.Single(prot.p_users).user_id);
                Assert.Equal(context.meters.Single(e => e.serial == "X1").id, Assert.Single(prot.p_meters).meter_id);
                var root = prot.prot_struct.Single(e => e.type == 1000);
                Assert.Equal(0.3, Assert.Single(Assert.Single(root.prot_struct_childs).m_values).value1);
                Assert.Equal(2, prot.prot_struct.Count);
            }
        }
    }
}
