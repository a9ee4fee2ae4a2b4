/*
 * Maps a table's location under its owning database's folder and writes a container of rows there
 * as packed binary, optionally with a tab-separated text copy. Paths are rebuilt on every access
 * from the owner's Directory and the info's SubDirectory and FileName, so both must be set before
 * any path, FileExists or Write call.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace ObvaNia.Database
{
    /// <summary>
    /// Supplies the folder and base file name used to build a table's paths; the extension is added
    /// by Table.
    /// </summary>
    public interface ITableInfo : ICloneable
    {
        String SubDirectory
        {
            get;
        }
        String FileName
        {
            get;
        }
    }

    [Serializable()]
    public class Table
    {
        #region Attributes
        public const String EXTENSION = "bsdt";
        ITableInfo _info;
        Database _owner;
        #endregion

        #region Properties
        public ITableInfo Information
        {
            get { return _info; }
            set { _info = value; }
        }

        public String Directory
        {
            get { return _owner.Directory + @"\" + _info.SubDirectory; }
        }

        public String Path
        {
            get { return Directory + @"\" + Information.FileName + "." + EXTENSION; }
        }

        public Database Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public bool FileExists
        {
            get { return File.Exists(this.Path); }
        }
        #endregion

        #region Constructor
        public Table(Database db, ITableInfo ti)
        {
            _owner = db;
            _info = ti;
        }
        #endregion

        #region Methods
        public void Write(TableDataContainer tdc, bool asText)
        {
            if (!System.IO.Directory.Exists(Directory))
                System.IO.Directory.CreateDirectory(Directory);
            // FileMode.Create truncates any existing file, and an empty container leaves an empty
            // file. Each element writes its values back to back with no header or separators.
            using (FileStream fs = new FileStream(Path, FileMode.Create))
            {
                for (int i = 0; i < tdc.Elements.Count; i++)
                {
                    tdc.Elements[i].AddToStream(fs);
                }
            }
            if (asText)
            {
                // Swaps the extension, e.g. ...\Sub\Name.bsdt becomes ...\Sub\Name.txt.
                using (StreamWriter sw = new StreamWriter(Path.Substring(0, Path.Length - EXTENSION.Length) + "txt"))
                {
                    if (tdc.Elements.Count > 0)
                    {
                        // The header comes from the first element alone, and rows are numbered
                        // from 1 in a leading column.
                        sw.WriteLine(tdc.Elements[0].TableHeader);
                        for (int i = 0; i < tdc.Elements.Count; i++)
                        {
                            sw.WriteLine((i + 1) + "\t" + tdc.Elements[i].TableValues);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
