/*
 * Checks a filter tree and some helpers of the FenbeBex view models. Leaf filters test each item
 * through a delegate, and group nodes hold leaves. The root holds the item list and exposes only
 * the items that the active filters let through. Tests show that leaves in one group pass what any
 * of them passes, that filters on a later level count only what earlier levels leave, and that
 * include groups add items back. The other tests cover deletion through a dynamic selection view
 * model over a Guid-keyed source, change notices of an item set, and the next free name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FenbeBex;
using Xunit;

namespace Tests.FenbeBex
{
    public class FilterTreeTests
    {
        /// <summary>
        /// Level is set through the initializer. The tests below show that it decides which items a
        /// filter's Count sees.
        /// </summary>
        static TFilter Leaf(string name, DTest test, int level) => new TFilter(name, test) { Level = level };

        static (TRootFilterNode root, TFilter even, TFilter big) Tree()
        {
            // The tree is root, then a level-1 group holding the "even" and "big" leaves. Items 1
            // to 6 are given after the tree is built.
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
            // No leaf is activated yet, so all six items pass.
            Assert.Equal(6, root.Items.Count);
            even.Activated = true;
            // With only "even" active, 2, 4 and 6 pass.
            Assert.Equal(new[] { 2, 4, 6 }, root.Items.Cast<int>());
            big.Activated = true;
            // With both leaves of the group active, an item passes if either leaf passes it. So 5,
            // which only "big" passes, is added.
            Assert.Equal(new[] { 2, 4, 5, 6 }, root.Items.Cast<int>());
            // The items above 3 are 4, 5 and 6, which gives 3.
            Assert.Equal(3, big.Count());
        }

        [Fact]
        public void LaterLevelsCountWhatEarlierLevelsLeaveAndIncludeGroupsAddBack()
        {
            var (root, even, _) = Tree();
            // Every item's name starts with "item", so this level-4 search removes nothing here.
            var search = new TNameFilter("name", v => "item" + v) { Level = 4, Value = "item" };
            var include = new TFilterNode("include") { Level = 4, Action = EFilterAction.faInclude };
            include.AddChild(Leaf("five", v => (int)v == 5, 4));
            root.AddChild(search);
            root.AddChild(include);
            even.Activated = true;
            // With the level-1 "even" active, the level-4 search counts only the 2, 4 and 6 it
            // leaves, not all six items.
            Assert.Equal(3, search.Count());
            search.Activated = true;
            Assert.Equal(new[] { 2, 4, 6 }, root.Items.Cast<int>());
            ((TFilterNode)include.Children[0]).Activated = true;
            // The include group's active leaf adds 5 back, although level 1 rejects it. The order
            // is not fixed, so the items are sorted first.
            Assert.Equal(new[] { 2, 4, 5, 6 }, root.Items.Cast<int>().OrderBy(v => v));
            // After level 4 is deactivated, the level-1 filter still applies and 5 drops out
            // again.
            root.Deactivate(4);
            Assert.Equal(new[] { 2, 4, 6 }, root.Items.Cast<int>());
        }

        /// <summary>Named items with their IDs, which items can be added to and deleted from.</summary>
        sealed class NamedItems : global::FenbeBex.ViewModel.IDynamicBasicItemList
        {
            /// <summary>
            /// This is public so the tests can check what the view model deleted.
            /// </summary>
            public readonly Dictionary<Guid, string> Names = new Dictionary<Guid, string>();
            /// <summary>
            /// Each name gets a fresh Guid, so duplicate names get distinct keys.
            /// </summary>
            public NamedItems(params string[] names) { foreach (var name in names) Names.Add(Guid.NewGuid(), name); }
            public List<Guid> GetAllItemIDs() => Names.Keys.ToList();
            public ArrayList GetAllItems() => new ArrayList(Names.Values.ToList());
            public object GetItem(Guid ID) => Names.TryGetValue(ID, out var name) ? name : null;
            /// <summary>
            /// If no name matches, the default pair's key, Guid.Empty, is returned.
            /// </summary>
            public Guid GetID(object value) => Names.FirstOrDefault(n => n.Value == (string)value).Key;
            public string GetName(Guid ID) => (string)GetItem(ID);
            public string GetName(object value) => (string)value;
            public string GetSearchName(Guid ID) => GetName(ID);
            public string GetSearchName(object value) => GetName(value);
            /// <summary>
            /// Deletion is never refused, so the view model's delete always reaches Delete.
            /// </summary>
            public bool CanDelete(Guid ID) => true;
            /// <summary>
            /// Dictionary.Add throws on an ID that is already present.
            /// </summary>
            public void Add(object obj, Guid ID) => Names.Add(ID, (string)obj);
            public void Delete(Guid ID) => Names.Remove(ID);
        }

        /// <summary>
        /// An item deleted through the dynamic selection list leaves both its source and the view list,
        /// and the item after it becomes the selection.
        /// </summary>
        [Fact]
        public void AnItemDeletedThroughTheDynamicSelectionLeavesTheViewList()
        {
            var items = new NamedItems("S235", "S275", "S355");
            var ids = items.GetAllItemIDs();
            // The selection starts on the middle item.
            var vm = new global::FenbeBex.ViewModel.TDynamicListSelectionViewModel(items, ids[1], new ArrayList(), null);
            // Queued window messages are handled before the view list is read.
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            Assert.Equal(3, vm.GetViewList().Count);
            vm.DeleteItem(ids[1]);
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            Assert.False(items.Names.ContainsKey(ids[1]));
            // "S275" is gone, and the other two keep their order.
            Assert.Equal(new[] { "S235", "S355" }, Enumerable.Range(0, vm.GetViewList().Count).Select(i => vm.GetViewList()[i]));
            // The selection moves to the item after the deleted one.
            Assert.Equal(ids[2], vm.GetSelected());
            vm.Dispose();
        }

        /// <summary>Both listeners of an item set hear a change of its item IDs.</summary>
        [Fact]
        public void EveryListenerOfAnItemSetHearsItsChanges()
        {
            // The notifier wraps an item set whose ID list starts empty.
            var set = new global::FenbeBex.ViewModel.TItemSetNotifier(new GalreTia.Gateway.Contracts.Remoting.ItemSet { ItemIDs = new System.Collections.Generic.List<System.Guid>() });
            var heard = new System.Collections.Generic.List<string>();
            set.PropertyChanged += (s, e) => heard.Add("a " + e.PropertyName);
            set.PropertyChanged += (s, e) => heard.Add("b " + e.PropertyName);
            set.ItemIDs.Add(System.Guid.NewGuid());
            // One add raises the change once per handler, in the order the handlers subscribed.
            Assert.Equal(new[] { "a ItemIDs", "b ItemIDs" }, heard);
        }

        /// <summary>The next free name of a name with brackets before its counter keeps those brackets.</summary>
        [Fact]
        public void TheNextNameKeepsTheBracketsOfItsBase()
        {
            var taken = new Borland.Vcl.TStringList();
            taken.Add("IPE(a)(1)");
            // The delegate returns the taken list whatever its arguments are. Because counter 1 is
            // taken, the next name is 2, and "(a)" stays part of the base.
            var name = TLibOpTools.GetNextName(null, null, new GalreTia.UBSM.General.AliasedString { Default = "IPE(a)(1)" }, (m, l) => taken);
            Assert.Equal("IPE(a)(2)", name.Default);
        }
    }
}
