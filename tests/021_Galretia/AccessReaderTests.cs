/*
 * Tests the Access reader's opening and closing, its running of update scripts and its compacting,
 * against a database path whose file holds only a short text. xUnit creates a new instance for
 * each test, so every test gets its own temporary folder from the constructor, and Dispose deletes
 * that folder with its contents. TranslationFile.Ensure runs before any reader is built.
 */
using System;
using System.IO;
using Borland.Vcl;
using GalreTia;
using Xunit;
using DatabaseConnection = GalreTia.Units.DatabaseConnection;

namespace Tests.Galretia
{
    /// <summary>The Access library reader over the plain ADO stand-in (no Jet engine here: no tables, no rows).</summary>
    public class AccessReaderTests : IDisposable
    {
        /// <summary>
        /// The trailing separator lets file names be appended by plain concatenation.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "access" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        readonly string Db;

        public AccessReaderTests()
        {
            TranslationFile.Ensure();
            Directory.CreateDirectory(Dir);
            Db = Dir + "sections.mdb";
            File.WriteAllText(Db, "library");
        }

        public void Dispose() => Directory.Delete(Dir, true);

        [Fact]
        public void OpensAndClosesWithoutTheOptionalHolesTable()
        {
            var db = new TDataBaseConnection(Db);
            Assert.Equal(Db, db.GetDBPath());
            // The holes table is optional; the connection still opens without it.
            Assert.Null(db.ADOTableHoles);
            Assert.True(db.OpenConnection());
            Assert.True(db.ADOConnection.Connected && db.ADOTableSections.Active);
            Assert.True(db.CloseConnection());
            db.Dispose();
        }

        [Fact]
        public void UpdateRunsTheNewerScriptsInOrder()
        {
            var updates = Dir + "updates" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(updates);
            File.WriteAllText(updates + "002.sql", "-- comment\nUPDATE Sections SET x = 1\n");
            File.WriteAllText(updates + "003.sql", "FLUSH\nUPDATE GetDefaultLibrary SET y = 2\n");
            // The scripts are written out of order; the comparison passed to UpdateDatabase
            // decides the order in which they run.
            File.WriteAllText(updates + "001.sql", "UPDATE Sections SET z = 3\n");
            var db = new TDataBaseConnection(Db);
            // The version names the last script already applied, so only 002 and 003 run, and the
            // ref parameter ends at the last one run.
            string version = "001.sql";
            Assert.True(db.UpdateDatabase(updates, (a, b) => string.CompareOrdinal(a, b), ref version, "Base"));
            Assert.Equal("003.sql", version);
            // No side file named after the database plus x is left behind.
            Assert.False(File.Exists(Db + "x"));
        }

        [Fact]
        public void ScriptWithoutCommandsStopsTheUpdate()
        {
            var updates = Dir + "empty" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(updates);
            File.WriteAllText(updates + "002.sql", "-- only a comment\n");
            var db = new TDataBaseConnection(Db);
            string version = "001.sql";
            // A script holding only comment lines makes the update throw, and the version keeps
            // its old value.
            Assert.Throws<Exception>(() => db.UpdateDatabase(updates, (a, b) => string.CompareOrdinal(a, b), ref version, ""));
            Assert.Equal("001.sql", version);
        }

        [Fact]
        public void CompactAndRepairReplacesTheDatabase()
        {
            Assert.True(DatabaseConnection.CompactAndRepair(Db));
            Assert.Equal("library", File.ReadAllText(Db));
            Assert.False(File.Exists(Db + "x"));
            File.WriteAllText(Db + "x", "leftover");
            // When a file already occupies that side path, compacting reports false.
            Assert.False(DatabaseConnection.CompactAndRepair(Db));
        }
    }
}
