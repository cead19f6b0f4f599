/*
 * Pins down CollectionHelper's list operations. These cover moving an item one place up or down in
 * an observable collection and whether such a move is possible. They also cover removing an item
 * with the choice of what to select next, clamping the selected index after a removal, and sorting
 * a protocol tree at every level. Each test builds a small list, of strings or of prot_struct
 * nodes, and checks the resulting order.
 */
using SollaVex.Business.Domain;
using SollaVex.Infrastructure.Helpers;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace SollaVex.Tests.Infrastructure
{
    public class CollectionHelperTests
    {
        private static ObservableCollection<string> List(params string[] items) => new ObservableCollection<string>(items);

        [Fact]
        public void MoveUpAndDown_MoveTheSelectedItemOnePlace()
        {
            var list = List("A", "B", "C");

            "B".MoveUpCommand(list);
            // B at index 1 swaps with A at index 0.
            Assert.Equal(new[] { "B", "A", "C" }, list);

            "B".MoveDownCommand(list);
            "B".MoveDownCommand(list);
            // The first move down takes B from index 0 to 1, behind A; the second takes it from 1
            // to 2, behind C.
            Assert.Equal(new[] { "A", "C", "B" }, list);
        }

        [Fact]
        public void CanExecuteMove_IsFalseAtTheEnds()
        {
            var list = List("A", "B", "C");

            Assert.False("A".CanExecuteMoveUpCommand(list));
            Assert.True("B".CanExecuteMoveUpCommand(list));
            Assert.False("C".CanExecuteMoveDownCommand(list));
            Assert.True("B".CanExecuteMoveDownCommand(list));
            // A null list or a null item gives false instead of throwing.
            Assert.False("A".CanExecuteMoveUpCommand<string>(null));
            Assert.False(((object)null).CanExecuteMoveDownCommand(list));
        }

        [Fact]
        public void MoveUp_WithSeveralSelected_MovesEachInSelectionOrder()
        {
            var list = List("A", "B", "C");

            // With B and C selected, B moves above A, and then C moves above A too: A, B, C
            // becomes B, A, C and then B, C, A.
            CollectionHelper.MoveUpCommand("B", list, List("B", "C"));

            Assert.Equal(new[] { "B", "C", "A" }, list);
        }

        [Fact]
        public void Moves_IgnoreAnItemNotInTheList()
        {
            var list = List("A", "B");

            "X".MoveUpCommand(list);
            "X".MoveDownCommand(list);

            // An item that is not in the list leaves the list unchanged and throws nothing.
            Assert.Equal(new[] { "A", "B" }, list);
        }

        [Fact]
        public void Remove_ReturnsTheItemToSelectNext()
        {
            var list = List("A", "B", "C");

            // Removing B returns C, which now sits at B's index. Removing C, the last item,
            // returns the new last item, A. Removing the only item returns null.
            Assert.Equal("C", "B".RemoveCommand(list));
            Assert.Equal("A", "C".RemoveCommand(list));
            Assert.Null("A".RemoveCommand(list));
            Assert.Empty(list);
        }

        [Theory]
        [InlineData(3, 1, 1)]
        [InlineData(3, 3, 2)]
        [InlineData(0, 0, 0)]
        [InlineData(null, 2, -1)]
        public void SelectedIndexAfterRemove_IsClampedToTheList(int? count, int lastIndex, int expected)
        {
            // A lastIndex within a count of 3 is kept; lastIndex 3, one past the end, becomes 2. A
            // count of 0 gives 0, and a null count gives -1.
            Assert.Equal(expected, CollectionHelper.GetSelectedIndexAfterRemove(count, lastIndex));
        }

        [Fact]
        public void SortStruct_OrdersNodesThenKindsThenTheRest_AtEveryLevel()
        {
            // Builds a node of the given type and description, with its children added to
            // prot_struct_childs.
            prot_struct Node(int? type, string description = null, params prot_struct[] childs)
            {
                var node = new prot_struct { type = type, description = description };
                foreach (var child in childs)
                    node.prot_struct_childs.Add(child);
                return node;
            }

            var building = Node(1001, "Budynek B", Node(5), Node(15), Node(99));
            var list = new ObservableCollection<prot_struct> { Node(3), Node(99), building, Node(15), Node(1001, "Budynek A") };

            CollectionHelper.SortStruct(list);

            // The two 1001 nodes come first, ordered by description even though B was listed
            // before A.
            Assert.Equal(new[] { "Budynek A", "Budynek B" }, list.Take(2).Select(s => s.description));
            // After them, 15 comes ahead of 3, and 99 comes last, so the order is not plain
            // numeric.
            Assert.Equal(new int?[] { 15, 3, 99 }, list.Skip(2).Select(s => s.type));
            // The building's own children follow the same rule, 15, 5, 99, so the sort reaches
            // nested levels.
            Assert.Equal(new int?[] { 15, 5, 99 }, building.prot_struct_childs.Select(s => s.type));
        }
    }
}
