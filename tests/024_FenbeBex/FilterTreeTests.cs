using System.Collections;
using System.Linq;
using FenbeBex;
using Xunit;

namespace Tests.FenbeBex
{
    public class FilterTreeTests
    {
        static TFilter Leaf(string name, DTest test, int level) => new TFilter(name, test) { Level = level };

        static (TRootFilterNode root, TFilter even, TFilter big) Tree()
        {
            var root = new TRootFilterNode("root");
            var group = new TFilterNode("group") { Level = 1 };
            var even = Leaf("even", v => (int)v % 2 == 0, 1);
            var big = Leaf("big", v => (int)v > 3, 1);
            group.AddChild(even);
            group.AddChild(big);
            root.AddChild(group);
            root.SetItems(new ArrayList { 1, 2, 3, 4, 5, 6 });
            return (root, even, big);
        }

        [Fact]
        public void ActivatedLeavesOfASelectGroupPassWhatAnyOfThemPasses()
        {
            var (root, even, big) = Tree();
            Assert.Equal(6, root.Items.Count);
            even.Activated = true;
            Assert.Equal(new[] { 2, 4, 6 }, root.Items.Cast<int>());
            big.Activated = true;
            Assert.Equal(new[] { 2, 4, 5, 6 }, root.Items.Cast<int>());
            Assert.Equal(3, big.Count());
        }

        [Fact]
        public void LaterLevelsCountWhatEarlierLevelsLeaveAndIncludeGroupsAddBack()
        {
            var (root, even, _) = Tree();
            var search = new TNameFilter("name", v => "item" + v) { Level = 4, Value = "item" };
            var include = new TFilterNode("include") { Level = 4, Action = EFilterAction.faInclude };
            include.AddChild(Leaf("five", v => (int)v == 5, 4));
            root.AddChild(search);
            root.AddChild(include);
            even.Activated = true;
            Assert.Equal(3, search.Count());
            search.Activated = true;
            Assert.Equal(new[] { 2, 4, 6 }, root.Items.Cast<int>());
            ((TFilterNode)include.Children[0]).Activated = true;
            Assert.Equal(new[] { 2, 4, 5, 6 }, root.Items.Cast<int>().OrderBy(v => v));
            root.Deactivate(4);
            Assert.Equal(new[] { 2, 4, 6 }, root.Items.Cast<int>());
        }
    }
}
