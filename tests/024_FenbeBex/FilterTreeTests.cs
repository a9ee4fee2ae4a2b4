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
            // The items are set after the tree is built.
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
            // Leaves in one group combine as "or": {2,4,6} with {4,5,6} gives {2,4,5,6}.
            Assert.Equal(new[] { 2, 4, 5, 6 }, root.Items.Cast<int>());
            // Big counts against all six items, not against what its sibling leaves: 4, 5 and 6.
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
            // Level 4 counts what level 1 leaves, {2,4,6}. Every name "itemN" contains "item", so
            // all three pass.
            Assert.Equal(3, search.Count());
            search.Activated = true;
            Assert.Equal(new[] { 2, 4, 6 }, root.Items.Cast<int>());
            ((TFilterNode)include.Children[0]).Activated = true;
            // The include group adds 5 back although the even filter removed it. The order is not
            // kept, hence the sort.
            Assert.Equal(new[] { 2, 4, 5, 6 }, root.Items.Cast<int>().OrderBy(v => v));
            // Deactivating level 4 drops the search and the include group. Level 1's filter stays
            // on.
            root.Deactivate(4);
            Assert.Equal(new[] { 2, 4, 6 }, root.Items.Cast<int>());
        }

        /// <summary>Both listeners of an item set hear a change of its item IDs.</summary>
        [Fact]
        public void EveryListenerOfAnItemSetHearsItsChanges()
        {
            var set = new global::FenbeBex.ViewModel.TItemSetNotifier(new GalreTia.Gateway.Contracts.Remoting.ItemSet { ItemIDs = new System.Collections.Generic.List<System.Guid>() });
            var heard = new System.Collections.Generic.List<string>();
            set.PropertyChanged += (s, e) => heard.Add("a " + e.PropertyName);
            set.PropertyChanged += (s, e) => heard.Add("b " + e.PropertyName);
            set.ItemIDs.Add(System.Guid.NewGuid());
            // Handlers hear the change in the order they subscribed.
            Assert.Equal(new[] { "a ItemIDs", "b ItemIDs" }, heard);
        }

        /// <summary>The next free name of a name with brackets before its counter keeps those brackets.</summary>
        [Fact]
        public void TheNextNameKeepsTheBracketsOfItsBase()
        {
            var taken = new Borland.Vcl.TStringList();
            taken.Add("IPE(a)(1)");
            // The lookup ignores its arguments and always returns the taken names. Only the last
            // bracketed counter goes up.
            var name = TLibOpTools.GetNextName(null, null, new GalreTia.UBSM.General.AliasedString { Default = "IPE(a)(1)" }, (m, l) => taken);
            Assert.Equal("IPE(a)(2)", name.Default);
        }
    }
}
