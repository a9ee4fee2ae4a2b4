/*
 * Exercises the MVVM service layer through small test doubles: Item raises a change only when Name
 * is set, ImmediateDispatcher runs each delegate inline on the caller's thread, and CommandManager
 * raises RequerySuggested on demand. SearchEngine is fed an ObservableCollection, and its Results
 * are read right after each change; that works only because the dispatcher runs synchronously.
 * Relay commands, async relay commands, sort parameters and localized enum descriptions are each
 * checked on their own. The provider tests write Provider.Dispatcher and Provider.CommandManager,
 * static state that the engines and relay commands in them read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalreTia.MVVM;
using GalreTia.MVVM.Services;
using Xunit;

namespace Tests.GalreTiaMVVMServices
{
    using Language = GalreTia.MVVM.Language;

    public class Owner
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Only Name raises PropertyChanged, so a change to Size or Owner goes unannounced; the tests
    /// rename items when they want the engine to filter again.
    /// </summary>
    public class Item : Notifier
    {
        string _name;
        public string Name { get { return _name; } set { _name = value; OnPropertyChanged(); } }
        public int Size { get; set; }
        public Owner Owner { get; set; }
    }

    /// <summary>
    /// Runs the delegate at once on the calling thread, so Results are complete by the time the
    /// setter that triggered them returns.
    /// </summary>
    class ImmediateDispatcher : IDispatcher
    {
        public void Invoke(Action a) => a();
        public T Invoke<T>(Func<T> a) => a();
    }

    class CommandManager : ICommandManager
    {
        public event EventHandler RequerySuggested;
        public void AddRequerySuggested(EventHandler value) => RequerySuggested += value;
        public void RemoveRequerySuggested(EventHandler value) => RequerySuggested -= value;
        /// <summary>
        /// Raises the event synchronously; the null check makes a call with no subscribers do
        /// nothing.
        /// </summary>
        public void InvalidateRequerySuggested() => RequerySuggested?.Invoke(this, EventArgs.Empty);
    }

    // One class: these tests share the static Provider registry.
    public class ProviderTests
    {
        [Fact]
        public void SearchEngineFiltersAndSortsIntoResultsThroughTheProviderDispatcher()
        {
            // Declared first so the filter lambda can capture the variable and read the Pattern of
            // the engine it belongs to; the lambda runs only after the assignment below.
            SearchEngine<Item> engine = null;
            // Sorted by Size with the flag set, then by Name: column (2) leads beam and brace (1),
            // and their tie goes by name, beam before brace, so the flag makes the Size order
            // descending.
            engine = new SearchEngine<Item>(i => i.Name.Contains(engine.Pattern),
                new SearchEngine<Item>.SortParameter("Size", true), new SearchEngine<Item>.SortParameter(i => i.Name));
            var source = new ObservableCollection<Item>
            {
                new Item { Name = "beam", Size = 1 }, new Item { Name = "column", Size = 2 }, new Item { Name = "brace", Size = 1 }
            };

            // With no dispatcher, setting Source leaves Results empty.
            Provider.Dispatcher = null;
            engine.Source = source;
            Assert.Empty(engine.Results);

            Provider.Dispatcher = new ImmediateDispatcher();
            // Assigning the same collection again, now with a dispatcher, fills Results.
            engine.Source = source;
            Assert.Equal(new[] { "column", "beam", "brace" }, engine.Results.Select(r => r.Name));

            engine.Pattern = "b";
            Assert.Equal(new[] { "beam", "brace" }, engine.Results.Select(r => r.Name));
            // Renaming beam raises PropertyChanged; the engine applies the filter again, and slat
            // no longer contains b.
            source[0].Name = "slat";
            Assert.Equal(new[] { "brace" }, engine.Results.Select(r => r.Name));
            // An added item is filtered and sorted in: bolt has Size 5, so it leads brace.
            source.Add(new Item { Name = "bolt", Size = 5 });
            Assert.Equal(new[] { "bolt", "brace" }, engine.Results.Select(r => r.Name));

            // After Clear, all four items pass the filter again and ClearVisible turns false.
            engine.ClearCommand.Execute(null);
            Assert.Equal(4, engine.Results.Count);
            Assert.False(engine.ClearVisible);
        }

        [Fact]
        public void SearchEngineSortsByANestedPathThroughANullAndSkipsAnUnknownLaterKey()
        {
            // Weight names no property of Item, yet the engine still sorts by the valid first key.
            var engine = new SearchEngine<Item>(i => true,
                new SearchEngine<Item>.SortParameter("Owner.Name"), new SearchEngine<Item>.SortParameter("Weight"));
            Provider.Dispatcher = new ImmediateDispatcher();
            engine.Source = new ObservableCollection<Item>
            {
                new Item { Name = "beam", Owner = new Owner { Name = "z" } }, new Item { Name = "brace" }, new Item { Name = "column", Owner = new Owner { Name = "m" } }
            };
            // brace has no Owner and sorts first; the other two follow by owner name, m before z.
            Assert.Equal(new[] { "brace", "column", "beam" }, engine.Results.Select(r => r.Name));
        }

        [Fact]
        public void RelayCommandsRunAndFollowTheProviderCommandManager()
        {
            var manager = new CommandManager();
            // The command's CanExecuteChanged follows the static Provider.CommandManager, which is
            // reset to null at the end so later tests see none.
            Provider.CommandManager = manager;
            object ran = null;
            // Execute stores the parameter; CanExecute holds only for a non-null parameter.
            var command = new RelayCommand(p => ran = p, p => p != null);
            int requeried = 0;
            command.CanExecuteChanged += (s, e) => requeried++;
            // One invalidation reaches the command's subscriber exactly once.
            manager.InvalidateRequerySuggested();

            Assert.Equal(1, requeried);
            Assert.False(command.CanExecute(null));
            command.Execute(3);
            // ran holds the boxed int, which Assert.Equal compares by value.
            Assert.Equal(3, ran);
            Provider.CommandManager = null;
        }
    }

    public class SortParameterTests
    {
        [Fact]
        public void NestedPropertyNamesSortAndUnknownNamesAreFaulted()
        {
            var byOwner = new SearchEngine<Item>.SortParameter("Owner.Name");
            Assert.False(byOwner.IsFaulted);
            // The path walks Item.Owner and then Owner.Name, so the key is the owner's name.
            Assert.Equal("b", byOwner.SortExpression(new Item { Owner = new Owner { Name = "b" } }));
            // A missing member anywhere in the path, or an empty name, marks the parameter faulted
            // rather than throwing from the constructor.
            Assert.True(new SearchEngine<Item>.SortParameter("Owner.Missing").IsFaulted);
            Assert.True(new SearchEngine<Item>.SortParameter("").IsFaulted);
        }
    }

    public class AsyncRelayCommandTests
    {
        [Fact]
        public async Task EachRunBecomesAnExecutionThatTellsWhetherItSucceeded()
        {
            // Task.Yield makes every run finish asynchronously; a null parameter throws inside the
            // task.
            var command = new AsyncRelayCommand<bool>(async (p, ct) => { await Task.Yield(); if (p == null) throw new InvalidOperationException(); return true; });
            var changes = new List<string>();
            command.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            await command.ExecuteAsync(1);
            Assert.True(command.Execution.IsSuccessfullyCompleted);
            var first = command.Execution;

            // The failing run does not throw out of ExecuteAsync; its outcome is recorded in a new
            // Execution object.
            await command.ExecuteAsync(null);
            Assert.NotSame(first, command.Execution);
            Assert.False(command.Execution.IsSuccessfullyCompleted);
            // Each run raises PropertyChanged exactly once, for Execution, and for nothing else.
            Assert.Equal(new[] { "Execution", "Execution" }, changes);
        }
    }

    public class LocalizedDescriptionTests
    {
        [Fact]
        public void DescriptionsAndResourceClassesReadTheEmbeddedResources()
        {
            var dutch = EnumUtil.GetAttribute<LocalizedDescription>(GalreTia.MVVM.Language.Dutch);
            // LocalizedString gives the English text of the enum member.
            Assert.Equal("Dutch", dutch.LocalizedString);
            // Asking for the lv culture gives Latvian for the Latvian member.
            Assert.Equal("Latvian", EnumUtil.GetAttribute<LocalizedDescription>(GalreTia.MVVM.Language.Latvian).GetDescriptionForGivenCulture("lv"));
            // The plain DescriptionAttribute on the same member holds nl, apart from the localized
            // text.
            Assert.Equal("nl", EnumUtil.GetAttribute<DescriptionAttribute>(GalreTia.MVVM.Language.Dutch).Description);
            // The resource classes expose their strings as static members.
            Assert.Equal("BS EN 1990", GalreTia.MVVM.Languages.Standards.BS_EN1990);
            Assert.Equal("Reading bars...", GalreTia.MVVM.Languages.XML.ReadingBars);
            Assert.Equal("Temperature", GalreTia.MVVM.Languages.Units.Temperature);
        }
    }
}
