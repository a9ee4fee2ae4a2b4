/*
 * Checks a table store and whole-database serialization. Small test subclasses supply a two-column
 * row, a container that copies its rows deeply, and a fixed subdirectory and file name. The first
 * test writes two rows, reads them back, scales them and merges maxima. The second saves a
 * database holding one result table, reloads it, and checks that a file serialized from another
 * type is refused. Each test works in its own GUID-named temp directory, so runs never share
 * files.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DiamondsLibrary.Results;
using ObvaNia.Database;
using Xunit;

namespace Tests.ObvaNiaDatabase
{
    public class DatabaseTests
    {
        class Row : TableDataObject
        {
            /// <summary>
            /// The values live in the base class's _values. Clone copies that array, so a cloned
            /// row never shares values with its original.
            /// </summary>
            public Row(params double[] v) { _values = v; }
            public override object Clone() => new Row((double[])_values.Clone());
            public override string TableHeader => "A\tB";
        }

        class Rows : TableDataContainer
        {
            /// <summary>
            /// Each row is cloned as well, so scaling or merging a copy leaves the original rows
            /// untouched.
            /// </summary>
            public override object Clone() { var c = new Rows(); foreach (TableDataObject r in this) c.Add((TableDataObject)r.Clone()); return c; }
        }

        class Info : ITableInfo
        {
            public string SubDirectory => "res";
            public string FileName => "rows";
            public object Clone() => new Info();
        }

        [Fact]
        public void TableWritesFloatRowsThatReadBackScaledWithEnvelope()
        {
            var dir = Path.Combine(Path.GetTempPath(), "db" + Guid.NewGuid().ToString("N"));
            var db = new Database("DB_test", dir);
            var table = new Table(db, new Info());
            var rows = new Rows { new Row(1.5, -2), new Row(3, 4.25) };
            table.Write(rows, true);
            Assert.True(table.FileExists);

            TableDataObject[] back;
            using (var fs = File.OpenRead(table.Path))
                back = new Row(0, 0).ReadResultsAsArray(fs);
            Assert.Equal(2, back.Length);
            // The second row's second column was written as 4.25 and comes back unchanged.
            Assert.Equal(4.25, back[1][1]);

            var read = new Rows();
            foreach (var r in back) read.Add(r);
            // Row 0 was (1.5, -2), and Scale(2) makes it (3, -4).
            read.Scale(2);
            Assert.Equal(-4, read[0][1]);
            var other = new Rows { new Row(5, -10), new Row(1, 1) };
            // Row 0 (3, -4) against (5, -10) takes 5 in the first column, and that cell is
            // flagged. Row 1 (6, 8.5) against (1, 1) keeps its values, so its flags stay false.
            var changed = read.SetMax(other);
            Assert.Equal(5, read[0][0]);
            Assert.True(changed[0][0]);
            Assert.False(changed[1][1]);
        }

        [Fact]
        public void SavedDatabaseReadsBackAndAFileOfAnotherTypeIsRefused()
        {
            var dir = Path.Combine(Path.GetTempPath(), "db" + Guid.NewGuid().ToString("N"));
            var db = new Database("DB_test", dir);
            db.Tables.Add(new Table(db, new ResultTableInfo(ResultGroup.NodalDisplacement, "LoadCases", "End load")));
            var path = Path.Combine(dir, "DB_test.bin");
            db.WriteToFile(path);
            var back = Database.ReadFromFile(path);
            Assert.Equal("DB_test", back.Name);
            // The reloaded table must point at the reloaded database, not at the one that was
            // saved.
            Assert.Same(back, back.Tables[0].Owner);
            Assert.Equal(db.Tables[0].Path, back.Tables[0].Path);

            // The file is overwritten with a Hashtable serialized by the same formatter.
            // ReadFromFile must throw rather than return a database.
            using (var fs = new FileStream(path, FileMode.Create))
                new BinaryFormatter().Serialize(fs, new Hashtable { { "Name", "DB_test" } });
            Assert.Throws<SerializationException>(() => Database.ReadFromFile(path));
        }
    }
}
