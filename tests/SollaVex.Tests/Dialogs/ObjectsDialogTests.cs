/*
 * Drives ObjectsDialogViewModel against a freshly seeded database, with AnsweringDialogService
 * answering each child dialog the view model opens. Each entry in Answers builds the child's view
 * model, passes it the dialog parameters and runs a scripted action such as editing, saving or
 * cancelling. The tests then check three things: the order of dialogs recorded in Asked, the
 * result reported through RequestClose, and what a new context reads back from the database. The
 * collection attribute keeps these tests from running in parallel with others in
 * DataDb.Collection.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Services.Dialogs;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data.Helpers;
using SollaVex.Dialogs.ViewModels;
using SollaVex.Tests.Data;
using Xunit;

namespace SollaVex.Tests.Dialogs
{
    [Collection(DataDb.Collection)]
    public class ObjectsDialogTests
    {
        [Fact]
        public async Task AddCustomerWithAnObject_EditCopyAndSave_StoresThemAndHandsThePickBack()
        {
            var connection = await DataDb.Seeded();
            var dialogs = new AnsweringDialogService();
            // The customer edit renames the firm before saving, and that name is expected back in
            // the close parameters.
            dialogs.Answers["CustomerEditDialog"] = p => AnsweringDialogService.Through(new CustomerEditDialogViewModel(), p, d =>
            {
                d.Customer.firm = "Nowa firma";
                d.SaveCommand.Execute();
            });
            dialogs.Answers["SelectDialog"] = p => AnsweringDialogService.Through(new SelectDialogViewModel(), p, d =>
            {
                // The type dialog opens with Building preselected. The test checks that default
                // and switches to Machine, which both stored objects then carry, so the copy takes
                // its type from the original.
                Assert.Equal(ObjectTypesType.Building.GetDescription(), d.SelectedItem.Description);
                d.SelectedItem = d.Items.Single(e => e.Id == (int)ObjectTypesType.Machine);
                d.SaveCommand.Execute(null);
            });
            dialogs.Answers["ObjectEditDialog"] = p => AnsweringDialogService.Through(new ObjectEditDialogViewModel(), p, d =>
            {
                // Both object edits (the add and the copy) run this answer. ??= only fills an
                // empty description, so the copy keeps the "Hala (Kopia)" it arrives with.
                d.Object.description ??= "Hala";
                d.SaveCommand.Execute();
            });
            // Closing is captured through RequestClose, so closed stays null unless the view model
            // asks to close.
            var vm = new ObjectsDialogViewModel(DialogsDb.Settings(connection), dialogs, new EventAggregator()) { AddingToProt = true };
            IDialogResult closed = null;
            vm.RequestClose += r => closed = r;

            // Order matters: the customer must exist before an object is added to it, and the new
            // object must exist before it can be copied.
            await vm.LoadAsyncCommand.ExecuteAsync();
            var seeded = vm.Customers.Single();
            vm.CustomerAddCommand.Execute();
            vm.ObjectAddCommand.Execute();
            vm.ObjectCopyCommand.Execute();
            await vm.SaveAsyncCommand.ExecuteAsync("True");

            // The copy opens only an object edit and no type dialog, which gives four dialogs in
            // this order.
            Assert.Equal(new[] { "CustomerEditDialog", "SelectDialog", "ObjectEditDialog", "ObjectEditDialog" }, dialogs.Asked);
            Assert.Equal(ButtonResult.OK, closed.Result);
            Assert.Equal("Nowa firma", closed.Parameters.GetValue<customer>("selecedCustomer").firm);
            using (var context = connection.CreateProtonContext())
            {
                // The added customer is found as the one whose id differs from the seeded customer
                // read before adding.
                var added = await context.customers.Include(c => c.objects).SingleAsync(c => c.id != seeded.id);
                // The first generated customer reference is Z000001.
                Assert.Equal("Z000001", added.id_txt);
                Assert.Equal(new[] { "Hala", "Hala (Kopia)" }, added.objects.Select(o => o.description).OrderBy(d => d));
                Assert.All(added.objects, o => Assert.Equal((int)ObjectTypesType.Machine, o.type));
                // The key name "selecedObject" is used as spelled in the close parameters.
                Assert.Equal("Hala (Kopia)", closed.Parameters.GetValue<_object>("selecedObject").description);
            }
        }

        /// <summary>A copy and a new object of a stored customer, each with its edit cancelled, are stored under references of their own.</summary>
        [Fact]
        public async Task CopyAndAddToAStoredCustomer_EditsCancelled_AreStoredWithTheirOwnReferences()
        {
            // The seeded database holds one customer with one object, which both Single calls rely
            // on.
            var connection = await DataDb.Seeded();
            var dialogs = new AnsweringDialogService();
            // The type dialog is confirmed with its preselected item.
            dialogs.Answers["SelectDialog"] = p => AnsweringDialogService.Through(new SelectDialogViewModel(), p, d => d.SaveCommand.Execute(null));
            // Every object edit is cancelled, yet the object is still stored, as the count of 2
            // after Apply shows.
            dialogs.Answers["ObjectEditDialog"] = p => AnsweringDialogService.Through(new ObjectEditDialogViewModel(), p, d => d.CancelCommand.Execute());
            var vm = new ObjectsDialogViewModel(DialogsDb.Settings(connection), dialogs, new EventAggregator());

            await vm.LoadAsyncCommand.ExecuteAsync();
            vm.SelectedCustomer = vm.Customers.Single();
            vm.SelectedObject = vm.Objects.Single();
            vm.ObjectAddCommand.Execute();
            // Apply stores the changes without closing. The second Apply then stores the copy made
            // after it.
            await vm.ApplyAsyncCommand.ExecuteAsync();
            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal(2, await context.objects.CountAsync());
            }
            vm.ObjectCopyCommand.Execute();
            await vm.ApplyAsyncCommand.ExecuteAsync();

            using (var context = connection.CreateProtonContext())
            {
                var stored = await context.objects.ToListAsync();
                Assert.Equal(3, stored.Count);
                // The seeded, added and copied objects give three distinct id_txt values.
                Assert.Equal(3, stored.Select(o => o.id_txt).Distinct().Count());
            }
        }

        /// <summary>
        /// Edits the seeded object and then copies it. Apply must store both with the new
        /// description and type, add no customer and clear IsDirty.
        /// </summary>
        [Fact]
        public async Task EditAnObjectOfAStoredCustomer_AndSave_UpdatesTheStoredObject()
        {
            var connection = await DataDb.Seeded();
            var dialogs = new AnsweringDialogService();
            dialogs.Answers["ObjectEditDialog"] = p => AnsweringDialogService.Through(new ObjectEditDialogViewModel(), p, d =>
            {
                d.Object.description = "Zmieniony";
                d.SaveCommand.Execute();
            });
            var vm = new ObjectsDialogViewModel(DialogsDb.Settings(connection), dialogs, new EventAggregator());

            await vm.LoadAsyncCommand.ExecuteAsync();
            vm.SelectedCustomer = vm.Customers.Single();
            vm.SelectedObject = vm.Objects.Single();
            // The type is passed as the name of an ObjectTypesType member, and both stored objects
            // come out as Trafo. No SelectDialog answer is registered here.
            vm.ObjectEditCommand.Execute(ObjectTypesType.Trafo.ToString());
            // The copy is made after the edit, so it carries the changed description and type.
            vm.ObjectCopyCommand.Execute();
            await vm.ApplyAsyncCommand.ExecuteAsync();

            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal(1, await context.customers.CountAsync());
                var stored = await context.objects.OrderBy(o => o.id).ToListAsync();
                Assert.Equal(new[] { "Zmieniony", "Zmieniony" }, stored.Select(o => o.description));
                Assert.All(stored, o => Assert.Equal((int)ObjectTypesType.Trafo, o.type));
            }
            // After Apply the view model reports no unsaved changes.
            Assert.False(vm.IsDirty);
        }
    }
}
