/*
 * Checks the MVVM helpers on small Person and Address models. NotifyObject wrappers read and write
 * through their Data and raise child changes on the parent together with the chain of origins. An
 * observable collection mirrors its edits into the wrapped list. An undo/redo engine keeps states,
 * and the tests also cover memento description equality and enum attribute lookup. The SQL Server
 * factory and command builders are checked without a running server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using System.Data;
using GalreTia.MVVM;
using GalreTia.MVVM.Database;
using Xunit;

namespace Tests.GalreTiaMVVM
{
    public class Address
    {
        public string Street { get; set; }
    }

    public class Person : ICloneable, IEquatable<Person>
    {
        public string Name { get; set; }
        public Address Home { get; set; }
        public List<Address> Others { get; set; }

        /// <summary>
        /// Clone copies the Others list but shares the Home address. Equals compares only Name, so
        /// two persons with the same name count as equal.
        /// </summary>
        public object Clone() => new Person { Name = Name, Home = Home, Others = Others?.ToList() };
        public bool Equals(Person other) => other != null && Name == other.Name;
    }

    public class AddressNO : NotifyObject<Address>
    {
        public string Street
        {
            get { return Data.Street; }
            // The value is written into the wrapped Address first, then the change is raised under
            // the caller's name, Street.
            set { Data.Street = value; OnPropertyChanged(); }
        }
    }

    public class PersonNO : NotifyObject<Person>
    {
        /// <summary>
        /// These are never set directly in the tests: assigning Data alone is expected to fill both
        /// from the wrapped person.
        /// </summary>
        public AddressNO Home { get; set; }
        public ObservableNotifyCollection<AddressNO, Address> Others { get; set; }
    }

    public class NotifyObjectTests
    {
        [Fact]
        public void NotifyObjectMirrorsItsDataAndRaisesChangesWithTheirOrigin()
        {
            var person = new PersonNO { Data = new Person { Name = "A", Home = new Address { Street = "x" }, Others = new List<Address> { new Address { Street = "o1" } } } };
            Assert.Equal("x", person.Home.Street);
            Assert.Equal("o1", person.Others.Single().Data.Street);

            var events = new List<PropertyChangedEventArgs>();
            person.PropertyChanged += (s, e) => events.Add(e);
            // One change on the child yields one event on the parent, named after the parent
            // property Home. Origin lists the senders from the child up to the parent.
            person.Home.Street = "y";
            var tracked = Assert.IsType<PropertyChangedEventArgsWithTracking>(events.Single());
            Assert.Equal("Home", tracked.PropertyName);
            Assert.Equal(new object[] { person.Home, person }, tracked.Origin.Select(t => t.Sender));
            Assert.Equal("Street", tracked.Origin[0].PropertyName);

            var moved = new Address { Street = "z" };
            // Giving the child wrapper new Data also stores that same object in the parent's
            // Data.Home.
            person.Home.Data = moved;
            Assert.Same(moved, person.Data.Home);
        }

        [Fact]
        public void ObservableNotifyCollectionKeepsItsBackingListInStep()
        {
            var person = new PersonNO { Data = new Person { Others = new List<Address> { new Address { Street = "a" }, new Address { Street = "b" } } } };
            var backing = person.Data.Others;

            person.Others.Add(new AddressNO { Data = new Address { Street = "c" } });
            person.Others.RemoveAt(0);
            person.Others[0] = new AddressNO { Data = new Address { Street = "B" } };
            person.Others.Insert(1, new AddressNO { Data = new Address { Street = "i" } });

            // The steps run a,b → a,b,c → b,c → B,c → B,i,c, and the wrapped list must follow each
            // of them.
            Assert.Equal(new[] { "B", "i", "c" }, backing.Select(a => a.Street));
            Assert.Equal(backing, person.Others.Select(o => o.Data));
        }

        [Fact]
        public void ObservableNotifyCollectionMovesAndClearsItsBackingList()
        {
            var person = new PersonNO { Data = new Person { Others = new List<Address> { new Address { Street = "a" }, new Address { Street = "b" }, new Address { Street = "c" } } } };
            var backing = person.Data.Others;

            person.Others.Move(0, 2);
            // Move(0, 2) takes a from the front to the end: a,b,c becomes b,c,a.
            Assert.Equal(new[] { "b", "c", "a" }, backing.Select(a => a.Street));
            person.Others.Clear();
            Assert.Empty(backing);
            // After Clear the collection still writes into the same backing list.
            person.Others.Add(new AddressNO { Data = new Address { Street = "d" } });
            Assert.Equal(new[] { "d" }, backing.Select(a => a.Street));
        }
    }

    public class UndoRedoTests
    {
        [Fact]
        public void EngineSavesUndoesAndRedoesStates()
        {
            var person = new PersonNO { Data = new Person { Name = "A" } };
            var engine = new UndoRedoEngine<Person>(person);
            engine.SaveState("start");
            // The first saved state is only the starting point, so there is nothing to undo yet.
            Assert.False(engine.CanUndo);

            person.Data = new Person { Name = "B" };
            engine.SaveState("rename");
            person.Data = new Person { Name = "C" };
            // With the third argument true, this second "rename" state takes the place of the
            // first instead of adding a step. A single undo therefore goes from C back to A.
            engine.SaveState("rename", null, true);
            Assert.True(engine.CanUndo);

            engine.ExecuteUndo();
            Assert.Equal("A", person.Data.Name);
            Assert.False(engine.CanUndo);
            engine.ExecuteRedo();
            Assert.Equal("C", person.Data.Name);
            Assert.False(engine.CanRedo);
        }

        [Fact]
        public void SavingAnEqualStateWithReplaceDropsTheStep()
        {
            var person = new PersonNO { Data = new Person { Name = "A" } };
            var engine = new UndoRedoEngine<Person>(person);
            engine.SaveState("start");
            // The saved state equals the previous one by Name and replace is set, so the step is
            // dropped and there is still nothing to undo.
            engine.SaveState("same", null, true);
            Assert.False(engine.CanUndo);

            Assert.True(new MementoDescription("k", 1, "s").Equals(new MementoDescription("k", 1, "s")));
            // An int 1 and a long 1 are expected to count as different arguments.
            Assert.False(new MementoDescription("k", 1).Equals(new MementoDescription("k", 1L)));
        }

        [Fact]
        public void MementoDescriptionsWithANullArgumentCompare()
        {
            // A null argument compares equal to another null, but not to a value.
            Assert.True(new MementoDescription("k", "s", null).Equals(new MementoDescription("k", "s", null)));
            Assert.False(new MementoDescription("k", "s", null).Equals(new MementoDescription("k", "s", 1)));
        }
    }

    public class EnumUtilTests
    {
        enum Shape
        {
            [Description("round")] Circle,
            Square
        }

        [Fact]
        public void GetAttributeReadsTheAttributeOfAConstant()
        {
            Assert.Equal("round", EnumUtil.GetAttribute<DescriptionAttribute>(Shape.Circle).Description);
            // A constant without the attribute yields null.
            Assert.Null(EnumUtil.GetAttribute<DescriptionAttribute>(Shape.Square));
        }
    }

    public class SqlServerHelperTests
    {
        [Fact]
        public void FactoryAndCommandPrepareSqlWithoutAServer()
        {
            // Factory calls are static, so this setup is shared state. The text before the first
            // semicolon names the connection, and UpdateSQLInstance replaces the Server value, so
            // "Main" yields Server=new;Database=b.
            Factory.AddConnectionStrings(new StringCollection { "Main; Server=a;Database=b" });
            Factory.UpdateSQLInstance("new");
            Assert.Equal("new", Factory.GetSQLInstance());
            Assert.Equal("Server=new;Database=b", Factory.CreateConnection("Main").ConnectionString);

            var procedure = new Command(Factory.CreateConnection("Main"), GalreTia.MVVM.Database.CommandType.StoredProcedure);
            Assert.Equal(System.Data.CommandType.StoredProcedure, procedure.SQLCommand.CommandType);
            var text = new Command(Factory.CreateConnection("Main"));
            // A command made without a type defaults to NonQuery and runs as plain text.
            Assert.Equal(GalreTia.MVVM.Database.CommandType.NonQuery, text.Type);
            Assert.Equal(System.Data.CommandType.Text, text.SQLCommand.CommandType);

            text.AddParameter("@kind", ConsoleColor.Red);
            text.AddParameter("@none", null);
            // The enum value is stored as its name "Red", and the null value adds no parameter at
            // all.
            Assert.Equal("Red", Assert.Single(text.SQLCommand.Parameters.Cast<IDataParameter>()).Value);
            // A decimal value is expected to be refused with an ArgumentException.
            Assert.Throws<ArgumentException>(() => text.AddParameter("@bad", 1.5m));
            text.AddOutputParameter("@id", typeof(int), "@parent");
            // OutputParameter reports the third argument, @parent, and not @id.
            Assert.Equal("@parent", text.OutputParameter);
            // Only one output parameter is allowed, so a second call throws.
            Assert.Throws<Exception>(() => text.AddOutputParameter("@other", typeof(int)));
            // An empty list of commands is expected to count as a successful transaction.
            Assert.True(new List<Command>().ExecuteTransaction());
        }
    }
}
