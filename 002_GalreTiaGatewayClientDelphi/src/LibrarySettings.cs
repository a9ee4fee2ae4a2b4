/*
 * Keeps per-library settings in an XML file: three lists of GUIDs (defaults, positions, filters)
 * and four named view item states. The lists load lazily from the file the first time their
 * property is read, and they are saved only when the matching Write method is called. Item states
 * are all read on GetState, and each SetState writes its one state to the file at once. Every save
 * loads the file and replaces only the matching items of one node under the library element, so
 * other stored settings survive.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;


namespace GalreTia.Gateway.Client.Delphi {
    public class LibrarySettings {
        public const string MATERIALSETTINGS = "MATERIAL_LIBRARY";
        public const string SECTIONSETTINGS = "SECTION_LIBRARY";
        private const string GENERALSETTINGS = "SETTINGS";
        private const string VIEW = "VIEW";

        public const string FILTERSTATE = "FILTERSTATE";
        public const string ADVANCEDSTATE = "ADVANCEDSTATE";
        public const string COUNTSTATE = "COUNTSTATE";
        public const string FILTERWARNINGSTATE = "FILTERWARNINGSTATE";

        private string _path;
        private string _lib;
        private List<Guid> _defaults;
        private List<Guid> _positions;
        private List<Guid> _filters;
        private Boolean statesRead;

        /// <summary>
        /// Built-in values used when the file has no entry, since ReadStates passes each current
        /// value as the fallback. GetState with a key outside these four throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, ItemState> itemstates = new Dictionary<string, ItemState>()
                                                  { { FILTERSTATE, ItemState.Showing },
                                                    { ADVANCEDSTATE, ItemState.Showing }, 
                                                    { COUNTSTATE, ItemState.Hiding }, 
                                                    { FILTERWARNINGSTATE, ItemState.Showing } };

        /// <summary>
        /// If ReadPositions fails, for example on a malformed GUID, _positions stays null, so this
        /// getter returns null and the next access tries the file again.
        /// </summary>
        public List<Guid> Positions {
            get {
                if (_positions == null) {
                    ReadPositions();
                }
                return _positions;
            }
            set { _positions = value; }
        }

        public List<Guid> Defaults {
            get {
                if (_defaults == null) {
                    ReadDefaults();
                }
                return _defaults;
            }
            set { _defaults = value; }
        }

        public List<Guid> Filters {
            get {
                if (_filters == null) {
                    ReadFilters();
                }
                return _filters;
            }
            set { _filters = value; }
        }

        /// <summary>
        /// Reloads the stored states from the file before the lookup.
        /// </summary>
        public ItemState GetState(string index) {
            if (!statesRead) {
                ReadStates();
            }
            return itemstates[index];
        }

        /// <summary>
        /// Updates memory first because WriteState takes the value to save from itemstates, not
        /// from a parameter.
        /// </summary>
        public void SetState(ItemState value, string index) {
            itemstates[index] = value;
            WriteState(index);
        }

        public LibrarySettings(string library, string path) {
            _lib = library;
            _path = path;
        }

        /// <summary>
        /// Looks first under a SETTINGS root, as Write produces, then falls back to a document
        /// whose root element is the library itself. Each match yields its InnerText in document
        /// order.
        /// </summary>
        private List<string> Read(string nodeName, string itemName, XmlDocument doc) {
            List<string> ret = new List<string>();
            XmlNodeList nodeList = doc.SelectNodes(GENERALSETTINGS + @"/" + _lib + @"/" + nodeName + @"/" + itemName);

            if (nodeList.Count == 0) {
                nodeList = doc.SelectNodes(_lib + @"/" + nodeName + @"/" + itemName);
            }

            foreach (XmlNode guidnd in nodeList) {
                ret.Add(guidnd.InnerText);
            }
            return ret;
        }

        /// <summary>
        /// A missing file gives an empty list rather than an error. With XmlResolver set to null,
        /// no external DTDs or entities are fetched while loading.
        /// </summary>
        private List<string> Read(string nodeName, string itemName) {
            List<string> ret = new List<string>();
            if (File.Exists(_path)) {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(_path);
                ret = Read(nodeName, itemName, doc);
            }
            return ret;
        }

        /// <summary>
        /// A malformed GUID string throws FormatException here, and the public Read methods turn
        /// that into a false result.
        /// </summary>
        private List<Guid> ReadGuids(string nodeName, string itemName) {
            List<Guid> guids = new List<Guid>();
            List<String> guidstrlist = Read(nodeName, itemName);
            foreach (string guidstr in guidstrlist) {
                guids.Add(new Guid(guidstr));
            }
            return guids;
        }

        private String ReadString(String nodeName, String itemName) {
            List<String> strings = Read(nodeName, itemName);
            // Zero matches, or more than one, yield the empty string, which ReadItemState treats
            // as "use the default".
            return strings.Count == 1 ? strings[0] : "";
        }

        private ItemState ReadItemState(String nodeName, String itemName, ItemState def = ItemState.Hiding) {
            String read = ReadString(nodeName, itemName);
            // For example, "Showing" parses to ItemState.Showing, and a missing entry returns def.
            // A name that is not in the enum throws ArgumentException.
            return read == "" ? def : (ItemState)Enum.Parse(typeof(ItemState), read);
        }

        private void Write(List<string> strings, string nodeName, string itemName, XmlDocument doc, XmlNode root) {
            // The descendant axis matches the first element with this name at any depth below
            // root, not only a direct child.
            XmlNode guidnds = root.SelectSingleNode(@"descendant::" + nodeName);
            if (guidnds == null) {
                guidnds = doc.CreateNode(XmlNodeType.Element, nodeName, null);
                root.AppendChild(guidnds);
            }

            if (guidnds != null) {
                // The matches are gathered first, because removing children while enumerating
                // ChildNodes would disturb the iteration. Child elements with other names are
                // kept.
                List<XmlNode> items = new List<XmlNode>();
                foreach (XmlNode guidnd in guidnds.ChildNodes) {
                    if (guidnd.Name == itemName) {
                        items.Add(guidnd);
                    }
                }

                foreach (XmlNode guid in items) {
                    guidnds.RemoveChild(guid);
                }

                foreach (string guid in strings) {
                    XmlNode guidnd = doc.CreateNode(XmlNodeType.Element, itemName, null);
                    guidnd.InnerText = guid;
                    guidnds.AppendChild(guidnd);
                }
            }
        }

        private void Write(List<string> strings, string nodeName, string itemName) {
            Boolean create = false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            if (File.Exists(_path)) {
                doc.Load(_path);
                // The root name is compared case-insensitively, so <settings> is reused. Any other
                // root makes create true, and the whole existing content is replaced on save.
                create = doc.DocumentElement.Name.ToLower() != GENERALSETTINGS.ToLower();
            }
            else {
                create = true;
            }

            XmlNode root;

            if (create == true) {
                doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(docNode);
                root = doc.CreateNode(XmlNodeType.Element, GENERALSETTINGS, null);
                doc.AppendChild(root);
            }
            else {
                root = doc.DocumentElement;
            }

            // Finds the library element as a direct child of the root and adds one if absent, so
            // each library keeps its own subtree.
            XmlNode node = root.SelectSingleNode(_lib);
            if (node == null) {
                node = doc.CreateNode(XmlNodeType.Element, _lib, null);
                root.AppendChild(node);
            }
            Write(strings, nodeName, itemName, doc, node);

            // Makes sure the target folder exists before XmlWriter opens the file.
            Directory.CreateDirectory(Path.GetDirectoryName(_path));

            using (XmlWriter writer = XmlWriter.Create(_path, new XmlWriterSettings { Indent = true })) {
                doc.Save(writer);
            }
        }

        private void WriteGuids(List<Guid> Guids, string nodeName, string itemName) {
            List<string> strings = new List<string>();

            foreach (Guid guid in Guids) {
                strings.Add(guid.ToString());
            }
            Write(strings, nodeName, itemName);
        }

        private void WriteString(String value, String nodeName, String itemName) {
            List<String> strings = new List<String>();
            strings.Add(value);
            Write(strings, nodeName, itemName);
        }

        private void WriteItemState(ItemState value, String nodeName, String itemName) {
            WriteString(value.ToString(), nodeName, itemName);
        }

        /// <summary>
        /// On any exception this returns false and leaves _defaults at its previous value, which
        /// may be null.
        /// </summary>
        public Boolean ReadDefaults() {
            try {
                _defaults = ReadGuids("DEFAULTS", "ID");
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        public Boolean ReadPositions() {
            try {
                _positions = ReadGuids("POSITIONS", "ID");
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        public Boolean ReadFilters() {
            try {
                _filters = ReadGuids("FILTERS", "ID");
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        public Boolean ReadStates() {
            try {
                // The keys are copied first, because assigning into a Dictionary while enumerating
                // its Keys throws InvalidOperationException. If one entry fails, the entries
                // updated before it keep their new values.
                List<String> keys = new List<String>();
                foreach (String item in itemstates.Keys) {
                    keys.Add(item);
                }

                foreach (String item in keys) {
                    itemstates[item] = ReadItemState(VIEW, item, itemstates[item]);
                }
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// When the file cannot be read, this reports false instead of throwing.
        /// </summary>
        public Boolean IsDefault(Guid id) {
            if (_defaults == null) {
                if (!ReadDefaults()) {
                    return false;
                }
            }

            return _defaults.Contains(id);
        }

        /// <summary>
        /// Needs _defaults already loaded, through Defaults, IsDefault or ReadDefaults. The change
        /// lives only in memory until WriteDefaults.
        /// </summary>
        public void RemoveDefault(Guid id) {
            _defaults.Remove(id);
        }

        public void AddDefault(Guid id) {
            // The check keeps the list free of duplicates, so adding the same id twice stores it
            // once.
            if (!_defaults.Contains(id)) {
                _defaults.Add(id);
            }
        }

        /// <summary>
        /// Writes the in-memory list and replaces every DEFAULTS/ID entry in the file with it.
        /// </summary>
        public void WriteDefaults() {
            WriteGuids(_defaults, "DEFAULTS", "ID");
        }

        public void WritePositions() {
            WriteGuids(_positions, "POSITIONS", "ID");
        }

        public void WriteFilters() {
            WriteGuids(_filters, "FILTERS", "ID");
        }

        /// <summary>
        /// The value argument is the state key, such as COUNTSTATE. Its current entry is written as
        /// the enum name under VIEW.
        /// </summary>
        public void WriteState(String value) {
            WriteItemState(itemstates[value], VIEW, value);
        }
    }
}
