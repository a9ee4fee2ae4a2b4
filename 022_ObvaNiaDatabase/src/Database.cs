/*
 * Holds a named list of tables together with a working directory, and saves or loads the whole
 * object graph as one binary file using BinaryFormatter. The constructor creates the directory if
 * it is missing and starts with an empty table list. Callers fill that list through Tables or the
 * indexer. WriteToFileAsync runs WriteToFile in the background. ReadFromFile rebuilds a Database,
 * with a SavedTypesBinder resolving the stored types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace ObvaNia.Database
{
    public delegate void WriteToFileDelegate(string path);
    /// <summary>
    /// BinaryFormatter needs this attribute on every object in the graph, so each Table held here
    /// must be serializable too.
    /// </summary>
    [Serializable()]
    public class Database
    {
        #region Attributes
        private String _dir;
        private String _name;
        private List<Table> _tables;
        #endregion


        #region Properties
        public String Directory
        {
            get { return _dir; }
            set { _dir = value; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Table> Tables
        {
            get { return _tables; }
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public Table this[int index]
        {
            get
            {
                return _tables[index];
            }
            set
            {
                _tables[index] = value;
            }
        }
        #endregion

        #region Constructor
        public Database(String name, String workdir)
        {
            this.Name = name;
            this.Directory = workdir;
            // If creating the directory fails, the error is only printed and construction still
            // finishes.
            if (!System.IO.Directory.Exists(workdir))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(workdir);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            _tables = new List<Table>();
        }
        #endregion

        #region Methods
        public void WriteToFileAsync(String path)
        {
            WriteToFileDelegate wtf = new WriteToFileDelegate(this.WriteToFile);
            // The callback calls EndInvoke so any exception from WriteToFile surfaces and gets
            // printed. The caller gets no completion signal.
            wtf.BeginInvoke(path, delegate(IAsyncResult ar)
            {
                try
                {
                    wtf.EndInvoke(ar);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }, null);

        }
        public void WriteToFile(String path)
        {
            // FileMode.Create overwrites an existing file at path.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fs, this);
            }
        }

        public static Database ReadFromFile(String path)
        {
            Database db;
            IFormatter formatter;
            // A missing file returns null instead of throwing, so callers must check the result.
            if (File.Exists(path))
            {
                using (FileStream fs = new FileStream(path, FileMode.Open))
                {
                    formatter = new BinaryFormatter { Binder = new SavedTypesBinder() };
                    db = (Database)formatter.Deserialize(fs);
                }
            }
            else
            {
                return null;
            }

            return db;
        }
        #endregion
    }
}
