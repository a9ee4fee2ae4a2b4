/*
 * Holds one connection node: its TDLL_Connection list, design standard, calculation method,
 * load-combination names, comment lines, and the materials and sections its bars refer to. It can
 * save, load, copy, compare and draw all of this. LoadFromFile and SaveToFile run ReadFromXMLDoc
 * and WriteToXMLDoc on a TNativeXml tree with the process-wide separators pinned to a dot, and a
 * parallel pair does the same on IXMLNode with the same element names. Drawing takes two calls:
 * ConstructDrawing resets the node's line and triangle lists and hands each bar its end points,
 * then DrawAssembly fits every collected shape into the canvas and paints them in a fixed layering
 * order.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Dialogs = Borland.Vcl.Units.Dialogs;

namespace Galretia.PowerConnect
{
    /// <summary>
    /// A node owns its connection, material and section lists. Assign and the XML readers rebuild
    /// them, while MaterialList and SectionList hand out the live lists rather than copies.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Galretia.PowerConnect.Node")]
    public class TDLL_Node : System.IDisposable
    {
        /// <summary>
        /// Colour values cast to TColor for the canvas pen and brush in DrawAssembly and
        /// AddNewHinge.
        /// </summary>
        private const int clBlack = 0;
        private const int clGray = 8421504;
        private const int clSilver = 12632256;
        private const int clWhite = 16777215;

        /// <summary>
        /// Holds TDLL_Connection objects. AddConnection and DeleteConnection keep each connection's
        /// ConnectionNumber equal to its 1-based position, so connections should go through those
        /// methods rather than straight into the list.
        /// </summary>
        internal System.Collections.ArrayList ConnectionList;
        /// <summary>
        /// Starts as NotSpecified. It is written to XML by name through NormInformation.GetName and
        /// read back by name, or from the older numeric code.
        /// </summary>
        internal GalreTia.UBSM.General.Standards PriorityStandard;
        /// <summary>
        /// Starts at 1. The older XML layout derives it from SubCode, and the newer one stores it
        /// directly as CalculationMethod.
        /// </summary>
        internal int FCalculationMethod;
        /// <summary>
        /// liste des combinaisons de charges
        /// </summary>
        internal string[] LoadCombinationsList;
        /// <summary>
        /// Only stored, copied, compared and persisted here; nothing in this class changes it by
        /// itself.
        /// </summary>
        internal bool NodeCompletelyDefined;
        /// <summary>
        /// -1 means no model point is attached; both the constructor and
        /// InitInfoForNodeAndBarsNumbers reset it to that value.
        /// </summary>
        internal int ModelPointNumber;
        /// <summary>
        /// Persisted as the NodeName element; IsTheSame does not compare it.
        /// </summary>
        internal string Name;
        /// <summary>
        /// Backing field for DefaultSavePath. The constructor does not set it, so it stays null
        /// until the property or an XML read assigns it.
        /// </summary>
        internal string fDefaultSavePath;
        /// <summary>
        /// Free-text lines kept in order. They are stored as indexed C elements and compared line
        /// by line in IsTheSame.
        /// </summary>
        internal string[] Comments;
        /// <summary>
        /// Empty until GenerateNewCodeGUID, Set_NodeGUID, Assign or a read fills it. An empty GUID
        /// on either side makes IsTheSame compare content instead of taking the identity shortcut.
        /// </summary>
        internal string NodeGUID;
        /// <summary>
        /// Only Major and Minor are written to XML, so Build and Revision do not survive a save and
        /// reload.
        /// </summary>
        internal System.Version FPowerConnectVersion;
        /// <summary>
        /// dessin: liste des lignes
        /// </summary>
        internal GalreTia.PowerConnect.TLineToDraw[] ListLineToDraw;
        /// <summary>
        /// dessin: liste des triangles à calculer
        /// </summary>
        internal GalreTia.PowerConnect.TTriangleToDraw[] ListTriangleToDraw;
        /// <summary>
        /// informations pour l'orientation des poteaux non symétriques, globale pour la poignée
        /// orientation de l'axe des x d'un poteau dans le repère de la poignée
        /// </summary>
        internal double ColumnOrientationX;
        /// <summary>
        /// informations pour l'orientation des poteaux non symétriques, globale pour la poignée
        /// orientation de l'axe des y d'un poteau dans le repère de la poignée
        /// </summary>
        internal double ColumnOrientationY;
        /// <summary>
        /// informations pour l'orientation des poteaux non symétriques, globale pour la poignée
        /// orientation de l'axe des z d'un poteau dans le repère de la poignée
        /// </summary>
        internal double ColumnOrientationZ;
        /// <summary>
        /// type de poignée: valeur inconnue = 0 | poteau-poutre = 1 | poutre-poutre = 2
        /// </summary>
        internal int FNodeType;
        /// <summary>
        /// liste des types de matériaux utilisés dans l'assemblage
        /// </summary>
        internal System.Collections.ArrayList FMatList;
        /// <summary>
        /// liste des types de sections utilisés dans l'assemblage
        /// </summary>
        internal System.Collections.ArrayList FSectionList;
        /// <summary>
        /// Set by Dispose so a second call returns without freeing the lists again.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Linear search of FSectionList for the first TParametricSection whose database ID equals
        /// ID. Entries of any other section type are skipped, and null is returned when nothing
        /// matches, including on an empty list. The loop condition stops as soon as y is set, so
        /// later entries with the same ID are never reached.
        /// </summary>
        internal GalreTia.TParametricSection GetParametricSection(System.Guid ID)
        {
            int x;
            GalreTia.TParametricSection y = null;
            for (x = 0; (object)y == null && x < FSectionList.Count; x++)
            {
                if (FSectionList[x] is GalreTia.TParametricSection && ((GalreTia.TDatabaseItem)(FSectionList[x] as GalreTia.TParametricSection)).ID == ID)
                {
                    y = FSectionList[x] as GalreTia.TParametricSection;
                }
            }
            return y;
        }

        /// <summary>
        /// Every list and array starts empty and non-null, so the counting methods work before any
        /// data is loaded. The node has no GUID until one is generated, set or read.
        /// </summary>
        public TDLL_Node()
        {
            ConnectionList = new ArrayList();
            FMatList = new ArrayList();
            FSectionList = new ArrayList();
            PriorityStandard = GalreTia.UBSM.General.Standards.NotSpecified;
            FCalculationMethod = 1;
            LoadCombinationsList = new string[0];
            NodeCompletelyDefined = false;
            ModelPointNumber = -1;
            Name = "";
            Comments = new string[0];
            NodeGUID = "";
            // Version given to a new node. The XML readers replace it only when a
            // PowerConnectVersion element is present.
            FPowerConnectVersion = new System.Version("2019.0");
            ColumnOrientationX = 0.0;
            ColumnOrientationY = 0.0;
            ColumnOrientationZ = 0.0;
            FNodeType = 0;
        }

        /// <summary>
        /// destructor (free memory allocated by the DLL)
        /// </summary>
        public virtual void Dispose()
        {
            // The flag makes Dispose idempotent; the three list objects are handed to
            // TObjectHelper.Free only on the first call.
            if (Disposed_)
                return;
            TObjectHelper.Free(ConnectionList);
            TObjectHelper.Free(FMatList);
            TObjectHelper.Free(FSectionList);
            Disposed_ = true;
        }

        /// <summary>
        /// Does nothing when the file is missing or its extension is not exactly .ebc or .bpc.
        /// string.Compare here is case-sensitive, so a name ending in .EBC is skipped as well.
        /// </summary>
        public void LoadFromFile(string filePath)
        {
            if (!SysUtils.FileExists(filePath))
                return;
            var str = Borland.Vcl.Units.SysUtils.ExtractFileExt(filePath);
            if (string.Compare(str, ".ebc") != 0 && string.Compare(str, ".bpc") != 0)
                return;
            // Numbers are parsed while the process-wide separators are forced to a dot and a null
            // character, the same setting SaveToFile uses when writing. The originals are captured
            // here so the outer finally restores them even if loading throws.
            var decimalSeparator = SysUtils.DecimalSeparator;
            var thousandSeparator = SysUtils.ThousandSeparator;
            try
            {
                SysUtils.DecimalSeparator = ".";
                SysUtils.ThousandSeparator = "\0";
                var tnativeXml = new GalreTia.TNativeXml();
                try
                {
                    tnativeXml.LoadFromFile(filePath);
                    // ReadFromXMLDoc catches its own exceptions and shows a dialog, so this call
                    // returns normally after a malformed file and leaves the node partly loaded.
                    ReadFromXMLDoc(tnativeXml.Root);
                }
                finally
                {
                    // The XML object is freed whether or not reading succeeded.
                    TObjectHelper.Free(tnativeXml);
                }
            }
            finally
            {
                SysUtils.DecimalSeparator = decimalSeparator;
                SysUtils.ThousandSeparator = thousandSeparator;
            }
        }

        /// <summary>
        /// Writes whatever the extension and replaces an existing file through TNativeXml. The root
        /// element is named NODE_POWERCONNECT and the document is UTF-8.
        /// </summary>
        public void SaveToFile(string filePath)
        {
            // Same separator pinning and restore as LoadFromFile, so writing and reading run under
            // the same number format whatever the user's locale.
            var decimalSeparator = SysUtils.DecimalSeparator;
            var thousandSeparator = SysUtils.ThousandSeparator;
            try
            {
                SysUtils.DecimalSeparator = ".";
                SysUtils.ThousandSeparator = "\0";
                var tnativeXml = new GalreTia.TNativeXml("NODE_POWERCONNECT", GalreTia.TRootEncoding.eUTF8);
                try
                {
                    // The tree is built in memory first and then saved. WriteToXMLDoc catches its
                    // own errors, so a tree it only partly built is still saved.
                    WriteToXMLDoc(tnativeXml.Root);
                    tnativeXml.SaveToFile(filePath);
                }
                finally
                {
                    TObjectHelper.Free(tnativeXml);
                }
            }
            finally
            {
                SysUtils.DecimalSeparator = decimalSeparator;
                SysUtils.ThousandSeparator = thousandSeparator;
            }
        }

        /// <summary>
        /// Makes this node a copy of Node. Connections are rebuilt as new TDLL_Connection objects,
        /// and materials and sections are cloned, so the two nodes share none of these list
        /// objects. DefaultSavePath and the drawing lists are left as they were. Node and its two
        /// ArrayLists must be non-null; its string arrays may be null, which gives empty arrays
        /// here.
        /// </summary>
        public void Assign(TDLL_Node Node)
        {
            NodeGUID = Node.NodeGUID;
            FPowerConnectVersion = Node.FPowerConnectVersion;
            // Clears this node's connections first. Each copy is added before its Assign call, so
            // AddConnection gives it the next 1-based number.
            IniConnectionList();
            for (int index = 0; index < Node.GetNumberOfConnection(); ++index)
            {
                var connection = new TDLL_Connection();
                AddConnection(connection);
                connection.Assign(Node.GetConnection(index));
            }
            Set_PriorityStandard(Node.Get_PriorityStandard());
            FCalculationMethod = Node.FCalculationMethod;
            NodeCompletelyDefined = Node.NodeCompletelyDefined;
            // Array.Resize reallocates to the source length, 0 when the source array is null, and
            // the loop then copies the string references one by one.
            System.Array.Resize(ref LoadCombinationsList, Node.LoadCombinationsList != null ? Node.LoadCombinationsList.Length : 0);
            for (int index3 = 0; index3 < LoadCombinationsList.Length; ++index3)
                LoadCombinationsList[index3] = Node.LoadCombinationsList[index3];
            ModelPointNumber = Node.ModelPointNumber;
            Name = Node.Name;
            System.Array.Resize(ref Comments, Node.Comments != null ? Node.Comments.Length : 0);
            for (int index5 = 0; index5 < Comments.Length; ++index5)
                Comments[index5] = Node.Comments[index5];
            ColumnOrientationX = Node.ColumnOrientationX;
            ColumnOrientationY = Node.ColumnOrientationY;
            ColumnOrientationZ = Node.ColumnOrientationZ;
            FNodeType = Node.FNodeType;
            // New lists replace the old ones instead of being cleared and refilled, so a caller
            // still holding the earlier MaterialList or SectionList reference keeps the old
            // contents.
            FMatList = new ArrayList();
            for (int index6 = 0; index6 < Node.FMatList.Count; ++index6)
                FMatList.Add(((TMaterial)Node.FMatList[index6]).Clone());
            FSectionList = new ArrayList();
            for (int index7 = 0; index7 < Node.FSectionList.Count; ++index7)
                FSectionList.Add(((System.ICloneable)(GalreTia.IDatabaseItem)Node.FSectionList[index7]).Clone());
        }

        /// <summary>
        /// Two nodes with the same non-empty GUID count as the same at once, and nothing else is
        /// compared. Otherwise connections are compared by position through
        /// TDLL_Connection.IsTheSame. Unless OnlySimplifiedNode is set, the check then covers
        /// materials, sections, combination names, priority standard, calculation method,
        /// NodeCompletelyDefined and comment lines. Name, node type, model point number, column
        /// orientation and version are never compared. With WithReport, a count or connection
        /// mismatch is shown in a dialog, and the other differences return false silently.
        /// </summary>
        public bool IsTheSame(TDLL_Node Node, [DefaultParameterValue(false)] bool OnlySimplifiedNode, [DefaultParameterValue(false)] bool WithVariableSectionVerification, [DefaultParameterValue(false)] bool WithReport)
        {
            bool same = true;
            // The condition is true whenever the GUIDs differ or either one is empty; only equal,
            // non-empty GUIDs skip the comparison and keep same at true.
            if (string.Compare(Get_NodeGUID(), Node.Get_NodeGUID()) != 0 || string.Compare(Get_NodeGUID(), "") == 0 || string.Compare(Node.Get_NodeGUID(), "") == 0)
            {
                if (same && GetNumberOfConnection() != Node.GetNumberOfConnection())
                {
                    same = false;
                }
                // A count mismatch with reporting on shows one dialog and skips the rest. Without
                // reporting the else branch still runs, but every loop and test in it is guarded
                // by same, so the result stays false.
                if (!same && WithReport)
                {
                    Dialogs.ShowMessage("TDLL_Node : number of connections = " + SysUtils.IntToStr(GetNumberOfConnection()) + " <> " + SysUtils.IntToStr(Node.GetNumberOfConnection()));
                }
                else
                {
                    // The loop ends after the first connection that differs, so this loop shows at
                    // most one mismatch dialog. Node's count can bound it because the counts are
                    // already known to be equal here.
                    for (int index1 = 0; index1 < Node.GetNumberOfConnection() & same; ++index1)
                    {
                        if (same && !GetConnection(index1).IsTheSame(Node.GetConnection(index1), OnlySimplifiedNode, WithVariableSectionVerification, WithReport))
                        {
                            same = false;
                        }
                        if (!same && WithReport)
                        {
                            Dialogs.ShowMessage("TDLL_Node : connection " + SysUtils.IntToStr(index1 + 1) + " not the same");
                        }
                    }
                    if (!OnlySimplifiedNode & same)
                    {
                        // Counts must match; then each of Node's materials only has to find an
                        // equal entry here under TMaterial.All_Comparisons, in any position.
                        // Entries here are not used up by a match, so [A, B] here against [A, A]
                        // in Node passes, while [A, A] here against [A, B] in Node fails.
                        if (same && FMatList.Count != Node.FMatList.Count)
                        {
                            same = false;
                        }
                        for (int index1 = 0; index1 < Node.FMatList.Count & same; ++index1)
                        {
                            int index2 = 0;
                            bool found = false;
                            while (index2 < FMatList.Count & same && !found)
                            {
                                found = TMaterial.Equals(TMaterial.All_Comparisons, FMatList[index2] as TMaterial, Node.FMatList[index1] as TMaterial);
                                ++index2;
                            }
                            same = same & found;
                        }
                    }
                    if (!OnlySimplifiedNode & same)
                    {
                        // Same position-free test as for materials. IDatabaseItem.Equals is called
                        // on Node's entry, with this node's entry as the argument.
                        if (same && FSectionList.Count != Node.FSectionList.Count)
                        {
                            same = false;
                        }
                        for (int index1 = 0; index1 < Node.FSectionList.Count & same; ++index1)
                        {
                            int index2 = 0;
                            bool found = false;
                            while (index2 < FSectionList.Count & same && !found)
                            {
                                found = (Node.FSectionList[index1] as GalreTia.IDatabaseItem).Equals(FSectionList[index2] as GalreTia.IDatabaseItem);
                                ++index2;
                            }
                            same = same & found;
                        }
                    }
                    if (!OnlySimplifiedNode & same)
                    {
                        // Combination names must match in count and in order, compared
                        // case-sensitively.
                        if (same && GetNumberOfLoadCases() != Node.GetNumberOfLoadCases())
                        {
                            same = false;
                        }
                        if (same)
                        {
                            for (int index2 = 0; index2 < Node.GetNumberOfLoadCases(); ++index2)
                            {
                                if (same && string.Compare(LoadCombinationsList[index2], Node.LoadCombinationsList[index2]) != 0)
                                {
                                    same = false;
                                }
                            }
                        }
                    }
                    // Priority standard and calculation method must both be equal; each test is
                    // guarded by same, so an earlier false is kept.
                    if (!OnlySimplifiedNode)
                    {
                        if (same && Get_PriorityStandard() != Node.Get_PriorityStandard())
                        {
                            same = false;
                        }
                        if (same && FCalculationMethod != Node.FCalculationMethod)
                        {
                            same = false;
                        }
                    }
                    if (!OnlySimplifiedNode && same && NodeCompletelyDefined != Node.NodeCompletelyDefined)
                    {
                        same = false;
                    }
                    if (!OnlySimplifiedNode & same)
                    {
                        // Comment lines must match in count and in order, compared
                        // case-sensitively.
                        if (same && GetNumberOfLineInComments() != Node.GetNumberOfLineInComments())
                        {
                            same = false;
                        }
                        if (same)
                        {
                            for (int index2 = 0; index2 < Node.GetNumberOfLineInComments(); ++index2)
                            {
                                if (same && string.Compare(Comments[index2], Node.Comments[index2]) != 0)
                                {
                                    same = false;
                                }
                            }
                        }
                    }
                }
            }
            return same;
        }

        /// <summary>
        /// Sauvegarde toutes les informations importantes pour la poignée dans un fichier XML
        /// </summary>
        public void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            // Writes, in order: NodeGUID, PowerConnectVersion with Major and Minor,
            // ListWithConnections with one indexed Connection per connection,
            // PriorityStandardName, CalculationMethod, NodeCompletelyDefined,
            // ListWithCombinationName with indexed N entries, NodeType, NodeName, DefaultSavePath,
            // Comments with indexed C entries, then materials and sections. The readers look each
            // element up by name. Any exception is caught and reported in a dialog, and whatever
            // was already written stays in the tree.
            try
            {
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, "NodeGUID", NodeGUID, -1);
                var child1 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "PowerConnectVersion", -1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(child1, "Major", FPowerConnectVersion.Major, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(child1, "Minor", FPowerConnectVersion.Minor, -1);
                var child2 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ListWithConnections", -1);
                for (int index = 0; index < GetNumberOfConnection(); ++index)
                {
                    // The connection index is passed as the element index so each Connection child
                    // is distinct; the readers fetch them back by position.
                    var child3 = Galretia.Units.GeneralTools.SetXMLChild(child2, "Connection", index);
                    GetConnection(index).WriteToXMLDoc(child3);
                }
                // Saving the standard by name marks the newer layout. The readers fall back to the
                // numeric PriorityStandard and SubCode elements only when this name is missing or
                // empty.
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, "PriorityStandardName", Galretia.Units.NormInformation.GetName(Get_PriorityStandard()), -1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "CalculationMethod", FCalculationMethod, -1);
                Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "NodeCompletelyDefined", Get_NodeCompletelyDefined(), -1);
                var child4 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ListWithCombinationName", -1);
                for (int index3 = 0; index3 < GetNumberOfLoadCases(); ++index3)
                    Galretia.Units.GeneralTools.WriteStringInXML(child4, "N", LoadCombinationsList[index3], index3);
                Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "NodeType", FNodeType, -1);
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, "NodeName", Name, -1);
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, "DefaultSavePath", DefaultSavePath, -1);
                var child5 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Comments", -1);
                for (int index5 = 0; index5 < GetNumberOfLineInComments(); ++index5)
                    Galretia.Units.GeneralTools.WriteStringInXML(child5, "C", Comments[index5], index5);
                // An empty material list writes no material block, and an empty section list
                // returns here without calling WriteSections.
                if (FMatList.Count > 0)
                    GalreTia.TXMLMaterialOp.All.WriteMaterials(Objet, ref FMatList);
                if (FSectionList.Count <= 0)
                    return;
                GalreTia.TSectionLibraryOperations.WriteSections(GalreTia.TSectionLibraryOperations.All, Objet, FSectionList);
            }
            catch (System.Exception)
            {
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// Lecture dans un fichier XML de toutes les informations nécessaires à la poignée.
        /// </summary>
        public void ReadFromXMLDoc(GalreTia.TXmlNode Objet)
        {
            bool found = false;
            try
            {
                // The converter is built over the node's current material and section lists before
                // this XML's lists are read, and it is passed to every connection reader. The
                // lists themselves are read at the end of the method.
                var converter = new GalreTia.PowerConnect.TUBSMConverter(FMatList, FSectionList);
                // A file without a NodeGUID gets a freshly generated one, so a node loaded here
                // never keeps an empty GUID.
                NodeGUID = Galretia.Units.GeneralTools.ReadStringInXML(Objet, "NodeGUID", "", -1);
                if (string.Compare(NodeGUID, "") == 0)
                    GenerateNewCodeGUID();
                // When the version element is absent, the current FPowerConnectVersion is kept.
                // When it is present, a missing Major or Minor falls back to 2019 or 0.
                var childNode1 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "PowerConnectVersion", ref found);
                if (found)
                    FPowerConnectVersion = new System.Version(Galretia.Units.GeneralTools.ReadIntegerInXML(childNode1, "Major", 2019, -1), Galretia.Units.GeneralTools.ReadIntegerInXML(childNode1, "Minor", 0, -1));
                // Existing connections are dropped before reading, so loading into a node already
                // in use replaces its connections instead of appending to them.
                IniConnectionList();
                var childNode2 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ListWithConnections", ref found);
                if (found)
                {
                    // Each child is fetched by position and read into a new connection, and
                    // AddConnection numbers them 1, 2, 3 in file order. A child that the helper
                    // reports as not found is skipped, and the connections after it close up the
                    // numbering.
                    int count = childNode2.NodeCount;
                    for (int index1 = 0; index1 < count; ++index1)
                    {
                        var childNode3 = Galretia.Units.GeneralTools.GetXMLChildWithIndex(childNode2, index1, ref found);
                        if (found)
                        {
                            var connection = new TDLL_Connection();
                            connection.ReadFromXMLDoc(childNode3, converter);
                            AddConnection(connection);
                        }
                    }
                }
                // An empty PriorityStandardName marks the older layout. There the standard is an
                // integer code, default 1, plus a SubCode, default 0, resolved for steel.
                string name = Galretia.Units.GeneralTools.ReadStringInXML(Objet, "PriorityStandardName", "", -1);
                if (string.Compare(name, "") == 0)
                {
                    int subCode = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "SubCode", 0, -1);
                    Set_PriorityStandard(Galretia.Units.NormInformation.GetStandard(Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "PriorityStandard", 1, -1), subCode, GalreTia.UBSM.Physical.MaterialType.Steel));
                    // In the older format, SubCode 2 or 7 sets calculation method 2; every other
                    // SubCode, including 0, sets method 1.
                    FCalculationMethod = (subCode == 2 || subCode == 7) ? 2 : 1;
                }
                else
                {
                    // Newer layout: the standard is resolved from its stored name, and
                    // CalculationMethod defaults to 1 when the element is missing.
                    Set_PriorityStandard(Galretia.Units.NormInformation.GetStandard(name));
                    FCalculationMethod = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "CalculationMethod", 1, -1);
                }
                NodeCompletelyDefined = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "NodeCompletelyDefined", false, -1);
                // Reset before the lookup, so a file without ListWithCombinationName leaves an
                // empty list instead of the node's previous names.
                LoadCombinationsList = new string[0];
                var childNode4 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ListWithCombinationName", ref found);
                if (found)
                {
                    // The array is sized to the child count. Each entry is read by index under the
                    // N name, and a missing value becomes an empty string.
                    LoadCombinationsList = new string[childNode4.NodeCount];
                    for (int index2 = 0; index2 < childNode4.NodeCount; ++index2)
                        LoadCombinationsList[index2] = Galretia.Units.GeneralTools.ReadStringInXML(childNode4, "N", "", index2);
                }
                FNodeType = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "NodeType", 0, -1);
                Name = Galretia.Units.GeneralTools.ReadStringInXML(Objet, "NodeName", "", -1);
                fDefaultSavePath = Galretia.Units.GeneralTools.ReadStringInXML(Objet, "DefaultSavePath", "", -1);
                // Same reset-then-fill pattern as the combination names, using indexed C entries.
                Comments = new string[0];
                var childNode5 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Comments", ref found);
                if (found)
                {
                    Comments = new string[childNode5.NodeCount];
                    for (int index2 = 0; index2 < childNode5.NodeCount; ++index2)
                        Comments[index2] = Galretia.Units.GeneralTools.ReadStringInXML(childNode5, "C", "", index2);
                }
                // Both list readers run even when the file has no material or section block; the
                // lists are passed by reference.
                GalreTia.TXMLMaterialOp.All.ReadMaterials(Objet, ref FMatList);
                GalreTia.TSectionLibraryOperations.ReadSections(GalreTia.TSectionLibraryOperations.All, Objet, ref FSectionList);
            }
            catch (System.Exception)
            {
                // Any failure is swallowed after a dialog. The node may be left partly loaded,
                // with fields read before the error holding new values and the rest keeping their
                // old ones.
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// Sauvegarde toutes les informations importantes pour la poignée dans un fichier XML
        /// </summary>
        public void WriteToXMLDocument(IXMLNode Objet)
        {
            // Uses the same element names, indexing, order and early return as WriteToXMLDoc,
            // written through the IXMLNode helpers.
            try
            {
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "NodeGUID", NodeGUID, -1);
                var childObject1 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "PowerConnectVersion", -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(childObject1, "Major", FPowerConnectVersion.Major, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(childObject1, "Minor", FPowerConnectVersion.Minor, -1);
                var childObject2 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ListWithConnections", -1);
                for (int index = 0; index < GetNumberOfConnection(); ++index)
                {
                    var childObject3 = Galretia.Units.GeneralTools.SetXMLChildObject(childObject2, "Connection", index);
                    GetConnection(index).WriteToXMLDocument(childObject3);
                }
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "PriorityStandardName", Galretia.Units.NormInformation.GetName(Get_PriorityStandard()), -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "CalculationMethod", FCalculationMethod, -1);
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "NodeCompletelyDefined", Get_NodeCompletelyDefined(), -1);
                var childObject4 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ListWithCombinationName", -1);
                for (int index3 = 0; index3 < GetNumberOfLoadCases(); ++index3)
                    Galretia.Units.GeneralTools.WriteStringInXMLFile(childObject4, "N", LoadCombinationsList[index3], index3);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "NodeType", FNodeType, -1);
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "NodeName", Name, -1);
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "DefaultSavePath", DefaultSavePath, -1);
                var childObject5 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Comments", -1);
                for (int index5 = 0; index5 < GetNumberOfLineInComments(); ++index5)
                    Galretia.Units.GeneralTools.WriteStringInXMLFile(childObject5, "C", Comments[index5], index5);
                if (FMatList.Count > 0)
                    GalreTia.TXMLMaterialOp.All.WriteMaterials(Objet, ref FMatList);
                if (FSectionList.Count <= 0)
                    return;
                GalreTia.TSectionLibraryOperations.WriteSections(GalreTia.TSectionLibraryOperations.All, Objet, FSectionList);
            }
            catch (System.Exception)
            {
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// Lecture dans un fichier XML de toutes les informations nécessaires à la poignée.
        /// </summary>
        public void ReadFromXMLDocument(IXMLNode Objet)
        {
            bool found = false;
            try
            {
                // Follows ReadFromXMLDoc step for step on IXMLNode: a new GUID when missing,
                // version, connection rebuild, old or new standard layout, combination names,
                // comments, then materials and sections.
                var converter = new GalreTia.PowerConnect.TUBSMConverter(FMatList, FSectionList);
                NodeGUID = Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "NodeGUID", "", -1);
                if (string.Compare(NodeGUID, "") == 0)
                    GenerateNewCodeGUID();
                var childObject1 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "PowerConnectVersion", ref found);
                if (found)
                    FPowerConnectVersion = new System.Version(Galretia.Units.GeneralTools.ReadIntegerInXMLFile(childObject1, "Major", 2019, -1), Galretia.Units.GeneralTools.ReadIntegerInXMLFile(childObject1, "Minor", 0, -1));
                IniConnectionList();
                var childNodeObject1 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ListWithConnections", ref found);
                if (found)
                {
                    // The child count comes from GetChildNodes().GetCount() instead of NodeCount;
                    // otherwise the loop matches the TNativeXml reader.
                    int count = childNodeObject1.GetChildNodes().GetCount();
                    for (int index1 = 0; index1 < count; ++index1)
                    {
                        var childObjectWithIndex = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(childNodeObject1, index1, ref found);
                        if (found)
                        {
                            var connection = new TDLL_Connection();
                            connection.ReadFromXMLDocument(childObjectWithIndex, converter);
                            AddConnection(connection);
                        }
                    }
                }
                string name = Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "PriorityStandardName", "", -1);
                if (string.Compare(name, "") == 0)
                {
                    int subCode = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "SubCode", 0, -1);
                    Set_PriorityStandard(Galretia.Units.NormInformation.GetStandard(Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "PriorityStandard", 1, -1), subCode, GalreTia.UBSM.Physical.MaterialType.Steel));
                    FCalculationMethod = (subCode == 2 || subCode == 7) ? 2 : 1;
                }
                else
                {
                    Set_PriorityStandard(Galretia.Units.NormInformation.GetStandard(name));
                    FCalculationMethod = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "CalculationMethod", 1, -1);
                }
                NodeCompletelyDefined = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "NodeCompletelyDefined", false, -1);
                LoadCombinationsList = new string[0];
                var childObject2 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ListWithCombinationName", ref found);
                if (found)
                {
                    // The child count is queried again on every loop test, and a missing N value
                    // becomes an empty string.
                    LoadCombinationsList = new string[childObject2.GetChildNodes().GetCount()];
                    for (int index2 = 0; index2 < childObject2.GetChildNodes().GetCount(); ++index2)
                        LoadCombinationsList[index2] = Galretia.Units.GeneralTools.ReadStringInXMLFile(childObject2, "N", "", index2);
                }
                FNodeType = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "NodeType", 0, -1);
                Name = Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "NodeName", "", -1);
                fDefaultSavePath = Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "DefaultSavePath", "", -1);
                Comments = new string[0];
                var childObject3 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Comments", ref found);
                if (found)
                {
                    Comments = new string[childObject3.GetChildNodes().GetCount()];
                    for (int index2 = 0; index2 < childObject3.GetChildNodes().GetCount(); ++index2)
                        Comments[index2] = Galretia.Units.GeneralTools.ReadStringInXMLFile(childObject3, "C", "", index2);
                }
                GalreTia.TXMLMaterialOp.All.ReadMaterials(Objet, ref FMatList);
                GalreTia.TSectionLibraryOperations.ReadSections(GalreTia.TSectionLibraryOperations.All, Objet, ref FSectionList);
            }
            catch (System.Exception)
            {
                // Errors are shown in a dialog and swallowed, as in ReadFromXMLDoc.
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// Direct access to FCalculationMethod with no range check. The older XML layout yields
        /// only 1 or 2, and the newer one yields any stored integer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int CalculationMethod
        {
            get
            {
                return FCalculationMethod;
            }
            set
            {
                FCalculationMethod = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy. ChangeMaterial edits through it, and after Assign the
        /// node holds a new list, so references taken earlier no longer see its contents.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Collections.ArrayList MaterialList
        {
            get
            {
                return FMatList;
            }
        }

        /// <summary>
        /// Returns the live section list, with the same reference rules as MaterialList.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Collections.ArrayList SectionList
        {
            get
            {
                return FSectionList;
            }
        }

        /// <summary>
        /// Exposed under the indexer name ParametricSection. It returns null for an unknown ID or
        /// for an ID that belongs to a non-parametric section.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("ParametricSection")]
        public GalreTia.TParametricSection this[System.Guid ID]
        {
            get
            {
                return GetParametricSection(ID);
            }
        }

        /// <summary>
        /// No null check; WriteToXMLDoc reads Major and Minor from this value.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Version PowerConnectVersion
        {
            get
            {
                return FPowerConnectVersion;
            }
            set
            {
                FPowerConnectVersion = value;
            }
        }

        /// <summary>
        /// Stored and persisted as an integer without validation.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int NodeType
        {
            get
            {
                return FNodeType;
            }
            set
            {
                FNodeType = value;
            }
        }

        /// <summary>
        /// The Get_ and Set_ methods below read or write their field directly, with no validation
        /// or side effects.
        /// </summary>
        public string Get_NodeGUID()
        {
            return NodeGUID;
        }

        public GalreTia.UBSM.General.Standards Get_PriorityStandard()
        {
            return PriorityStandard;
        }

        public bool Get_NodeCompletelyDefined()
        {
            return NodeCompletelyDefined;
        }

        public int Get_ModelPointNumber()
        {
            return ModelPointNumber;
        }

        public string Get_Name()
        {
            return Name;
        }

        public double Get_ColumnOrientationX()
        {
            return ColumnOrientationX;
        }

        public double Get_ColumnOrientationY()
        {
            return ColumnOrientationY;
        }

        public double Get_ColumnOrientationZ()
        {
            return ColumnOrientationZ;
        }

        public void Set_PriorityStandard(GalreTia.UBSM.General.Standards NewValue)
        {
            PriorityStandard = NewValue;
        }

        public void Set_NodeCompletelyDefined(bool NewValue)
        {
            NodeCompletelyDefined = NewValue;
        }

        public void Set_ModelPointNumber(int NewValue)
        {
            ModelPointNumber = NewValue;
        }

        public void Set_Name(string NewName)
        {
            Name = NewName;
        }

        public void Set_NodeGUID(string NewGuid)
        {
            NodeGUID = NewGuid;
        }

        public void Set_ColumnOrientationX(double NewValue)
        {
            ColumnOrientationX = NewValue;
        }

        public void Set_ColumnOrientationY(double NewValue)
        {
            ColumnOrientationY = NewValue;
        }

        public void Set_ColumnOrientationZ(double NewValue)
        {
            ColumnOrientationZ = NewValue;
        }

        /// <summary>
        /// Written out as the DefaultSavePath element; Assign does not copy it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string DefaultSavePath
        {
            get
            {
                return fDefaultSavePath;
            }
            set
            {
                fDefaultSavePath = value;
            }
        }

        /// <summary>
        /// Replaces any existing GUID with text from SysUtils.GUIDToString. Copies made before the
        /// call no longer share this GUID, so IsTheSame compares them field by field.
        /// </summary>
        public void GenerateNewCodeGUID()
        {
            NodeGUID = Borland.Vcl.Units.SysUtils.GUIDToString(System.Guid.NewGuid());
        }

        /// <summary>
        /// Numbers the connection before adding it, so its number equals its 1-based position: the
        /// third connection added to an empty list gets 3.
        /// </summary>
        public void AddConnection(TDLL_Connection NewConnection)
        {
            NewConnection.Set_ConnectionNumber(GetNumberOfConnection() + 1);
            ConnectionList.Add(NewConnection);
        }

        /// <summary>
        /// Out-of-range indices, including -1, are ignored. After removal every remaining
        /// connection is renumbered from 1, so deleting index 0 of three connections turns numbers
        /// 2 and 3 into 1 and 2.
        /// </summary>
        public void DeleteConnection(int index)
        {
            if (index <= -1 || index >= ConnectionList.Count)
                return;
            ConnectionList.RemoveAt(index);
            for (int index1 = 0; index1 < GetNumberOfConnection(); ++index1)
                GetConnection(index1).Set_ConnectionNumber(index1 + 1);
        }

        /// <summary>
        /// Hands the old list to TObjectHelper.Free and starts an empty one. Assign and both XML
        /// readers call this before rebuilding connections.
        /// </summary>
        public void IniConnectionList()
        {
            TObjectHelper.Free(ConnectionList);
            ConnectionList = new ArrayList();
        }

        /// <summary>
        /// Returns null for an index outside 0 to count-1 instead of throwing; the callers in this
        /// class stay inside GetNumberOfConnection and call straight through.
        /// </summary>
        public TDLL_Connection GetConnection(int index)
        {
            return index > -1 && index < ConnectionList.Count ? (TDLL_Connection)ConnectionList[index] : (TDLL_Connection)null;
        }

        public int GetNumberOfConnection()
        {
            return ConnectionList.Count;
        }

        /// <summary>
        /// True only when the node has exactly one connection and that connection's type code is
        /// 400.
        /// </summary>
        public bool IsColumnBaseConnection()
        {
            bool result = false;
            if (GetNumberOfConnection() == 1 && GetConnection(0).Get_ConnectionType() == 400)
                result = true;
            return result;
        }

        /// <summary>
        /// Appends without looking for an existing entry, so the same name can appear more than
        /// once. The name's 1-based combination number is the new array length.
        /// </summary>
        public void AddNewLoadCombinationName(string NewName)
        {
            var loadCombinationsList = LoadCombinationsList;
            System.Array.Resize(ref LoadCombinationsList, (loadCombinationsList != null ? loadCombinationsList.Length : 0) + 1);
            LoadCombinationsList[LoadCombinationsList.Length - 1] = NewName;
        }

        /// <summary>
        /// Looks for NewName first and returns its 1-based number without adding it; otherwise it
        /// appends the name and returns the new length. The final ++ of the loop runs after the
        /// match, so index already holds the 1-based number: for [A, B] and NewName B, the match is
        /// at position 1, index ends at 2, and CombinationNumber is 2.
        /// </summary>
        public void AddNewLoadCombinationName(string NewName, out int CombinationNumber)
        {
            bool found = false;
            int index;
            for (index = 0; index < (LoadCombinationsList != null ? LoadCombinationsList.Length : 0) && !found; ++index)
                found = string.Compare(LoadCombinationsList[index], NewName) == 0;
            if (!found)
            {
                var loadCombinationsList = LoadCombinationsList;
                CombinationNumber = (loadCombinationsList != null ? loadCombinationsList.Length : 0) + 1;
                System.Array.Resize(ref LoadCombinationsList, CombinationNumber);
                LoadCombinationsList[CombinationNumber - 1] = NewName;
            }
            else
                CombinationNumber = index;
        }

        /// <summary>
        /// Clears only the names. The bars' loads are untouched; InitAllLoadsOnNode clears both.
        /// </summary>
        public void IniLoadCombinationsList()
        {
            LoadCombinationsList = new string[0];
        }

        /// <summary>
        /// number is 1-based. Zero, negative or past-the-end values give an empty string, so with
        /// three names, 3 returns the last one and 4 returns empty.
        /// </summary>
        public string GetLoadCombinationName(int number)
        {
            string str;
            if (number > 0 && number <= (LoadCombinationsList != null ? LoadCombinationsList.Length : 0))
                str = LoadCombinationsList[number - 1];
            else
                str = "";
            return str;
        }

        /// <summary>
        /// Counts combination names, treating a null array as empty; it is also the upper bound
        /// GetLoadCombinationName accepts.
        /// </summary>
        public int GetNumberOfLoadCases()
        {
            return LoadCombinationsList != null ? LoadCombinationsList.Length : 0;
        }

        /// <summary>
        /// Appends one line; Array.Resize also creates the array when Comments is null.
        /// </summary>
        public void AddComment(string newline)
        {
            var comments = Comments;
            System.Array.Resize(ref Comments, (comments != null ? comments.Length : 0) + 1);
            Comments[Comments.Length - 1] = newline;
        }

        public void DeleteAllComments()
        {
            Comments = new string[0];
        }

        public int GetNumberOfLineInComments()
        {
            return Comments != null ? Comments.Length : 0;
        }

        /// <summary>
        /// Unlike GetLoadCombinationName, index is 0-based. Out-of-range values give an empty
        /// string.
        /// </summary>
        public string GetLineInComments(int index)
        {
            string str;
            if (index > -1 && index < (Comments != null ? Comments.Length : 0))
                str = Comments[index];
            else
                str = "";
            return str;
        }

        /// <summary>
        /// construction des données pour le dessin de la poignée
        /// </summary>
        public void ConstructDrawing()
        {
            // Both node-level lists are reset on every call, so shapes never pile up between
            // redraws. Each bar receives its end points through ContructDrawing and exposes its
            // own lines and triangles to DrawAssembly.
            ListLineToDraw = new GalreTia.PowerConnect.TLineToDraw[0];
            ListTriangleToDraw = new GalreTia.PowerConnect.TTriangleToDraw[0];
            bool drawn = false;
            // The special layouts apply only to a node with a single connection; every other node
            // falls through to the per-bar placement below.
            if (GetNumberOfConnection() == 1)
            {
                // For a connection type strictly between 600 and 700, bar 0 lies horizontally
                // through the origin, and the other bars radiate from the origin at their Angle1.
                // Every bar's SectionID must resolve to a parametric section in FSectionList.
                if (GetConnection(0).Get_ConnectionType() > 600 && GetConnection(0).Get_ConnectionType() < 700)
                {
                    GalreTia.TParametricSection parametricSection = GetParametricSection(GetConnection(0).Get_Bar(0).SectionID);
                    double height = parametricSection.Height;
                    // Bar 0 spans six times its section height, centred on the origin: a height of
                    // 200 runs from x = -600 to x = 600 on y = 0.
                    double XB = -3.0 * height;
                    double YB = 0.0;
                    double XE = 3.0 * height;
                    double YE = 0.0;
                    GetConnection(0).Get_Bar(0).ContructDrawing(this, XB, YB, XE, YE);
                    for (int index1 = 1; index1 < GetConnection(0).Get_NumberOfBars(); ++index1)
                    {
                        double angle = GetConnection(0).Get_Bar(index1).Get_Angle1();
                        GalreTia.TParametricSection parametricSection1 = GetParametricSection(GetConnection(0).Get_Bar(index1).SectionID);
                        double branchHeight = parametricSection1.Height;
                        double startDistance;
                        // Each branch starts where its axis leaves bar 0's band of half-height
                        // h/2, at distance h/2 / sin|angle| along the axis. With h = 200 and angle
                        // π/6 the distance is 200, giving a start of (173.2, 100); at π/2 it is
                        // 100, giving (0, 100). An angle CompareReal treats as zero within 0.001
                        // never crosses the band edge, so it starts at the origin.
                        if (!Galretia.Units.GeneralTools.CompareReal(angle, 0.0, 0.001))
                            startDistance = height / 2.0 / Borland.Delphi.Units.System.Sin(System.Math.Abs(angle));
                        else
                            startDistance = 0.0;
                        XB = startDistance * Borland.Delphi.Units.System.Cos(angle);
                        YB = startDistance * Borland.Delphi.Units.System.Sin(angle);
                        // Each branch is three times its own section height long, measured from
                        // its start along the same angle.
                        XE = XB + 3.0 * branchHeight * Borland.Delphi.Units.System.Cos(angle);
                        YE = YB + 3.0 * branchHeight * Borland.Delphi.Units.System.Sin(angle);
                        GetConnection(0).Get_Bar(index1).ContructDrawing(this, XB, YB, XE, YE);
                    }
                    drawn = true;
                }
                // A single connection with one bar, not handled above, becomes a vertical segment
                // from (0, 3H) down to the origin.
                if (!drawn && GetConnection(0).Get_NumberOfBars() == 1)
                {
                    double XB = 0.0;
                    double YB = 3.0 * GetParametricSection(GetConnection(0).Get_Bar(0).SectionID).Height;
                    double XE = 0.0;
                    double YE = 0.0;
                    GetConnection(0).Get_Bar(0).ContructDrawing(this, XB, YB, XE, YE);
                    drawn = true;
                }
            }
            // General placement. Bars are positioned around the origin, with bar 0 of a connection
            // taken as the member the other bars meet.
            if (!drawn)
            {
                for (int index2 = 0; index2 < GetNumberOfConnection(); ++index2)
                {
                    for (int index4 = 0; index4 < GetConnection(index2).Get_NumberOfBars(); ++index4)
                    {
                        // Skips bar 0 of the second connection when that connection has more than
                        // one bar; every other bar is considered.
                        if (index2 != 1 || GetConnection(index2).Get_NumberOfBars() <= 1 || index4 != 0)
                        {
                            switch (GetConnection(index2).Get_Bar(index4).Get_BarType())
                            {
                                // Types 1 and 2 are placed the same way but mirrored in x: type 2
                                // takes the sign -1, so it extends to the left of the origin.
                                case 1:
                                case 2:
                                    {
                                        double num1;
                                        if (GetConnection(index2).Get_Bar(index4).Get_BarType() == 2)
                                            num1 = -1.0;
                                        else
                                            num1 = 1.0;
                                        // Angle1 is shifted by -π/2, so an Angle1 of π/2 gives a
                                        // bar along the x axis. tan and cos of the shifted angle
                                        // slope and stretch the bar.
                                        double angle1 = GetConnection(index2).Get_Bar(index4).Get_Angle1() - System.Math.PI / 2;
                                        double XB;
                                        double YB1;
                                        // With more than one bar, this bar starts at the face of
                                        // bar 0 rather than at the origin: half of bar 0's
                                        // dimension num2 out along x, with y following the slope.
                                        // For num2 = 300, sign +1 and angle1 = 0, the start is
                                        // (150, 0).
                                        if (GetConnection(index2).Get_NumberOfBars() > 1)
                                        {
                                            GalreTia.TParametricSection t2 = GetParametricSection(GetConnection(index2).Get_Bar(0).SectionID);
                                            // Half-width of the supporting bar 0 that this bar
                                            // butts onto. The web thickness tw is used, or B for a
                                            // C section, when bar 0 is type 5 or is seen
                                            // about its weak axis; otherwise the height H is used.
                                            double num2 = GetConnection(index2).Get_Bar(0).Get_BarType() == 5 || GetConnection(index2).Get_Bar(0).Get_WeakAxis() ? (t2.SectionType != Galretia.ESectionType.C ? t2["tw"] : t2["B"]) : t2["H"];
                                            XB = num1 * num2 / 2.0;
                                            YB1 = num2 / 2.0 * Borland.Vcl.Units.Math.Tan(angle1);
                                        }
                                        else
                                        {
                                            XB = 0.0;
                                            YB1 = 0.0;
                                        }
                                        // The gap moves the start further out along x and along
                                        // the slope, and the eccentricity lowers it. Continuing
                                        // the example with gap 10 and eccentricity 0, the start
                                        // becomes (160, 0).
                                        double XB1 = XB + num1 * GetConnection(index2).Get_Bar(index4).Get_Gap();
                                        double YB2 = YB1 - GetConnection(index2).Get_Bar(index4).Get_Eccentricity() + GetConnection(index2).Get_Bar(index4).Get_Gap() * Borland.Vcl.Units.Math.Tan(angle1);
                                        GalreTia.TParametricSection t3 = GetParametricSection(GetConnection(index2).Get_Bar(index4).SectionID);
                                        double XE1;
                                        double YE1;
                                        // Without a variable section the drawn length along the
                                        // axis is twice this bar's H; with one it is H plus
                                        // LengthVariableSection. For H = 400 and no variable
                                        // section, the example ends at (960, 0).
                                        if (GetConnection(index2).Get_ConnectionWithVariableSection())
                                        {
                                            XE1 = XB1 + num1 * (t3["H"] + GetConnection(index2).Get_LengthVariableSection()) * Borland.Delphi.Units.System.Cos(angle1);
                                            YE1 = YB2 + (t3["H"] + GetConnection(index2).Get_LengthVariableSection()) * Borland.Delphi.Units.System.Sin(angle1);
                                        }
                                        else
                                        {
                                            XE1 = XB1 + 2.0 * num1 * t3["H"] * Borland.Delphi.Units.System.Cos(angle1);
                                            YE1 = YB2 + 2.0 * t3["H"] * Borland.Delphi.Units.System.Sin(angle1);
                                        }
                                        GetConnection(index2).Get_Bar(index4).ContructDrawing(this, XB1, YB2, XE1, YE1);
                                        // Extra triangles are added only when the variable section
                                        // is longer than 0.001. Each triangle is also outlined by
                                        // three lines, so DrawAssembly both fills it and edges it.
                                        if (GetConnection(index2).Get_ConnectionWithVariableSection() && GetConnection(index2).Get_LengthVariableSection() > 0.001)
                                        {
                                            // The upper triangle starts on the bar's top edge,
                                            // half the depth above the axis measured vertically
                                            // (0.5H / cos). It runs along the bar for
                                            // LengthVariableSection, and its third corner sits
                                            // straight above the start by the added height minus
                                            // the added lower height. It is skipped unless that
                                            // difference is above 0.001.
                                            if (GetConnection(index2).Get_AddedHeightVariableSection() - GetConnection(index2).Get_AddedLowerHeightVariableSection() > 0.001)
                                            {
                                                double X1a = XB1;
                                                double Y1a = YB2 + 0.5 * t3["H"] / Borland.Delphi.Units.System.Cos(angle1);
                                                double X2 = X1a + num1 * GetConnection(index2).Get_LengthVariableSection() * Borland.Delphi.Units.System.Cos(angle1);
                                                double Y2 = Y1a + GetConnection(index2).Get_LengthVariableSection() * Borland.Delphi.Units.System.Sin(angle1);
                                                double X3 = X1a;
                                                double Y3 = Y1a + GetConnection(index2).Get_AddedHeightVariableSection() - GetConnection(index2).Get_AddedLowerHeightVariableSection();
                                                AddNewTriangle(this, X1a, Y1a, X2, Y2, X3, Y3);
                                                AddNewLine(this, X1a, Y1a, X2, Y2);
                                                AddNewLine(this, X2, Y2, X3, Y3);
                                                AddNewLine(this, X3, Y3, X1a, Y1a);
                                            }
                                            // The lower triangle mirrors it below the bottom edge,
                                            // using only the added lower height, and is skipped
                                            // unless that height is above 0.001.
                                            if (GetConnection(index2).Get_AddedLowerHeightVariableSection() > 0.001)
                                            {
                                                double X1b = XB1;
                                                double Y1b = YB2 - 0.5 * t3["H"] / Borland.Delphi.Units.System.Cos(angle1);
                                                double X2 = X1b + num1 * GetConnection(index2).Get_LengthVariableSection() * Borland.Delphi.Units.System.Cos(angle1);
                                                double Y2 = Y1b + GetConnection(index2).Get_LengthVariableSection() * Borland.Delphi.Units.System.Sin(angle1);
                                                double X3 = X1b;
                                                double Y3 = Y1b - GetConnection(index2).Get_AddedLowerHeightVariableSection();
                                                AddNewTriangle(this, X1b, Y1b, X2, Y2, X3, Y3);
                                                AddNewLine(this, X1b, Y1b, X2, Y2);
                                                AddNewLine(this, X2, Y2, X3, Y3);
                                                AddNewLine(this, X3, Y3, X1b, Y1b);
                                            }
                                        }
                                        break;
                                    }
                                // Type 3 bars are placed only in the first connection, as a
                                // vertical line at x = 0 whose ends reach past the bars meeting
                                // it.
                                case 3:
                                    if (index2 == 0)
                                    {
                                        // num5 and num6 track the highest and lowest y the meeting
                                        // bars reach. They start at 0, so the line always spans
                                        // the origin.
                                        double num5 = 0.0;
                                        double num6 = 0.0;
                                        if (GetConnection(index2).Get_NumberOfBars() > 1)
                                        {
                                            // For bar 1, num8 is where its axis meets the face of
                                            // bar 0 (half of H, or of tw when this bar is on its
                                            // weak axis), shifted by gap and eccentricity as in
                                            // the type 1 and 2 case. Half its depth over cos gives
                                            // its top and bottom, and a variable section adds
                                            // AddedHeightVariableSection below. For bar 1 at
                                            // angle1 = 0, H = 400, no gap and no eccentricity:
                                            // num8 = 0, num5 = 200, num6 = -200.
                                            double angle2 = GetConnection(index2).Get_Bar(1).Get_Angle1() - System.Math.PI / 2;
                                            GalreTia.TParametricSection t4 = GetParametricSection(GetConnection(index2).Get_Bar(0).SectionID);
                                            double num7 = !GetConnection(index2).Get_Bar(index4).Get_WeakAxis() ? t4["H"] / 2.0 * Borland.Vcl.Units.Math.Tan(angle2) : t4["tw"] / 2.0 * Borland.Vcl.Units.Math.Tan(angle2);
                                            double num8 = num7 + GetConnection(index2).Get_Bar(1).Get_Gap() * Borland.Vcl.Units.Math.Tan(angle2) - GetConnection(index2).Get_Bar(1).Get_Eccentricity();
                                            GalreTia.TParametricSection t5 = GetParametricSection(GetConnection(index2).Get_Bar(1).SectionID);
                                            num5 = Borland.Vcl.Units.Math.Max(num5, num8 + t5["H"] / 2.0 / Borland.Delphi.Units.System.Cos(angle2));
                                            num6 = !GetConnection(index2).Get_ConnectionWithVariableSection() ? Borland.Vcl.Units.Math.Min(num6, num8 - t5["H"] / 2.0 / Borland.Delphi.Units.System.Cos(angle2)) : Borland.Vcl.Units.Math.Min(num6, num8 - t5["H"] / 2.0 / Borland.Delphi.Units.System.Cos(angle2) - GetConnection(index2).Get_AddedHeightVariableSection());
                                            // With a second connection, its bar 1 widens the same
                                            // range, while bar 0's section and the weak-axis flag
                                            // still come from this connection.
                                            if (GetNumberOfConnection() > 1)
                                            {
                                                double angle3 = GetConnection(1).Get_Bar(1).Get_Angle1() - System.Math.PI / 2;
                                                GalreTia.TParametricSection t6 = GetParametricSection(GetConnection(index2).Get_Bar(0).SectionID);
                                                double num9;
                                                if (!GetConnection(index2).Get_Bar(index4).Get_WeakAxis())
                                                    num9 = t6["H"] / 2.0 * Borland.Vcl.Units.Math.Tan(angle3);
                                                else
                                                    num9 = t6["tw"] / 2.0 * Borland.Vcl.Units.Math.Tan(angle3);
                                                double num10 = num9 + GetConnection(1).Get_Bar(1).Get_Gap() * Borland.Vcl.Units.Math.Tan(angle3) - GetConnection(1).Get_Bar(1).Get_Eccentricity();
                                                GalreTia.TParametricSection t7 = GetParametricSection(GetConnection(1).Get_Bar(1).SectionID);
                                                num5 = Borland.Vcl.Units.Math.Max(num5, num10 + t7["H"] / 2.0 / Borland.Delphi.Units.System.Cos(angle3));
                                                num6 = !GetConnection(1).Get_ConnectionWithVariableSection() ? Borland.Vcl.Units.Math.Min(num6, num10 - t7["H"] / 2.0 / Borland.Delphi.Units.System.Cos(angle3)) : Borland.Vcl.Units.Math.Min(num6, num10 - t7["H"] / 2.0 / Borland.Delphi.Units.System.Cos(angle3) - GetConnection(1).Get_AddedHeightVariableSection());
                                            }
                                        }
                                        GalreTia.TParametricSection t8 = GetParametricSection(GetConnection(index2).Get_Bar(index4).SectionID);
                                        // The top rises by UpperBarLength, capped at the bar's own
                                        // H, when that length is above 0.001; the bottom always
                                        // drops a full H below num6. Continuing the example with H
                                        // = 300 and no upper length, the line runs from y = 200
                                        // down to y = -500.
                                        double num11 = GetConnection(index2).Get_Bar(index4).Get_UpperBarLength() > 0.001 ? num5 + Borland.Vcl.Units.Math.Min(GetConnection(index2).Get_Bar(index4).Get_UpperBarLength(), t8["H"]) : num5;
                                        double YE1 = num6 - 1.0 * t8["H"];
                                        double XB1 = 0.0;
                                        double XE1 = 0.0;
                                        GetConnection(index2).Get_Bar(index4).ContructDrawing(this, XB1, num11, XE1, YE1);
                                    }
                                    break;
                                // Type 5 bars in the first connection are passed all-zero start
                                // and end points.
                                case 5:
                                    if (index2 == 0)
                                    {
                                        double XB1 = 0.0;
                                        double YB1 = 0.0;
                                        double XE1 = 0.0;
                                        double YE1 = 0.0;
                                        GetConnection(index2).Get_Bar(index4).ContructDrawing(this, XB1, YB1, XE1, YE1);
                                    }
                                    break;
                                // Other bar types are not placed by this method.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// fonction pour dessiner une poignée dans un canvas.
        /// </summary>
        public void DrawAssembly(TCanvas ACanvas, int Height, int Width, double GlobalScale, [DefaultParameterValue(false)] bool WithBarNumber)
        {
            // Only the canvas and its size are set here; centre and scale are filled in once the
            // extents are measured.
            var dc = new TDesignCaracteristics();
            dc.Width = Width;
            dc.Height = Height;
            dc.ACanvas = ACanvas;
            try
            {
                // Nothing is drawn unless there is a connection and the first one has at least one
                // bar. ConstructDrawing runs on every call, so the picture follows the current
                // data.
                if (GetNumberOfConnection() > 0 && GetConnection(0).Get_NumberOfBars() > 0)
                {
                    ConstructDrawing();
                    // Pen colour and width, brush colour and font size are saved here and restored
                    // in the finally, so the caller's canvas settings come back even when drawing
                    // throws.
                    int color1 = (int)dc.ACanvas.Pen.Color;
                    int width = dc.ACanvas.Pen.Width;
                    int color2 = (int)dc.ACanvas.Brush.Color;
                    int size = dc.ACanvas.Font.Size;
                    try
                    {
                        dc.ACanvas.Pen.Color = (TColor)clBlack;
                        // Pen width follows GlobalScale, rounded, but never below 1: a scale of
                        // 0.4 gives 1 and a scale of 2.6 gives 3.
                        dc.ACanvas.Pen.Width = (int)Borland.Vcl.Units.Math.Max(1L, checked((long)System.Math.Round(1.0 * GlobalScale)));
                        dc.ACanvas.Brush.Color = (TColor)clSilver;
                        // a and b collect the smallest x and y, r and u the largest. Starting all
                        // four at 0 keeps the origin inside the fitted area.
                        double a = 0.0;
                        double b = 0.0;
                        double r = 0.0;
                        double u = 0.0;
                        // Node-level shapes from ConstructDrawing are measured first.
                        for (int index2 = 0; index2 < (ListLineToDraw != null ? ListLineToDraw.Length : 0); ++index2)
                        {
                            GalreTia.PowerConnect.TLineToDraw listLineToDraw = ListLineToDraw[index2];
                            a = Borland.Vcl.Units.Math.Min(a, listLineToDraw.XB);
                            a = Borland.Vcl.Units.Math.Min(a, listLineToDraw.XE);
                            b = Borland.Vcl.Units.Math.Min(b, listLineToDraw.YB);
                            b = Borland.Vcl.Units.Math.Min(b, listLineToDraw.YE);
                            r = Borland.Vcl.Units.Math.Max(r, listLineToDraw.XB);
                            r = Borland.Vcl.Units.Math.Max(r, listLineToDraw.XE);
                            u = Borland.Vcl.Units.Math.Max(u, listLineToDraw.YB);
                            u = Borland.Vcl.Units.Math.Max(u, listLineToDraw.YE);
                        }
                        for (int index4 = 0; index4 < (ListTriangleToDraw != null ? ListTriangleToDraw.Length : 0); ++index4)
                        {
                            GalreTia.PowerConnect.TTriangleToDraw triangleToDraw = ListTriangleToDraw[index4];
                            a = Borland.Vcl.Units.Math.Min(a, triangleToDraw.X1);
                            b = Borland.Vcl.Units.Math.Min(b, triangleToDraw.Y1);
                            a = Borland.Vcl.Units.Math.Min(a, triangleToDraw.X2);
                            b = Borland.Vcl.Units.Math.Min(b, triangleToDraw.Y2);
                            a = Borland.Vcl.Units.Math.Min(a, triangleToDraw.X3);
                            b = Borland.Vcl.Units.Math.Min(b, triangleToDraw.Y3);
                            r = Borland.Vcl.Units.Math.Max(r, triangleToDraw.X1);
                            u = Borland.Vcl.Units.Math.Max(u, triangleToDraw.Y1);
                            r = Borland.Vcl.Units.Math.Max(r, triangleToDraw.X2);
                            u = Borland.Vcl.Units.Math.Max(u, triangleToDraw.Y2);
                            r = Borland.Vcl.Units.Math.Max(r, triangleToDraw.X3);
                            u = Borland.Vcl.Units.Math.Max(u, triangleToDraw.Y3);
                        }
                        // Each bar's own shapes are measured as well, so the fit covers everything
                        // painted below.
                        for (int index6 = 0; index6 < GetNumberOfConnection(); ++index6)
                        {
                            for (int index7 = 0; index7 < GetConnection(index6).Get_NumberOfBars(); ++index7)
                            {
                                for (int index8 = 0; index8 < GetConnection(index6).Get_Bar(index7).GetLengthListLineToDraw(); ++index8)
                                {
                                    GalreTia.PowerConnect.TLineToDraw lineToDraw = GetConnection(index6).Get_Bar(index7).GetLineToDraw(index8);
                                    a = Borland.Vcl.Units.Math.Min(a, lineToDraw.XB);
                                    a = Borland.Vcl.Units.Math.Min(a, lineToDraw.XE);
                                    b = Borland.Vcl.Units.Math.Min(b, lineToDraw.YB);
                                    b = Borland.Vcl.Units.Math.Min(b, lineToDraw.YE);
                                    r = Borland.Vcl.Units.Math.Max(r, lineToDraw.XB);
                                    r = Borland.Vcl.Units.Math.Max(r, lineToDraw.XE);
                                    u = Borland.Vcl.Units.Math.Max(u, lineToDraw.YB);
                                    u = Borland.Vcl.Units.Math.Max(u, lineToDraw.YE);
                                }
                                for (int index8 = 0; index8 < GetConnection(index6).Get_Bar(index7).GetLengthListTriangleToDraw(); ++index8)
                                {
                                    GalreTia.PowerConnect.TTriangleToDraw triangleToDraw = GetConnection(index6).Get_Bar(index7).GetTriangleToDraw(index8);
                                    a = Borland.Vcl.Units.Math.Min(a, triangleToDraw.X1);
                                    b = Borland.Vcl.Units.Math.Min(b, triangleToDraw.Y1);
                                    a = Borland.Vcl.Units.Math.Min(a, triangleToDraw.X2);
                                    b = Borland.Vcl.Units.Math.Min(b, triangleToDraw.Y2);
                                    a = Borland.Vcl.Units.Math.Min(a, triangleToDraw.X3);
                                    b = Borland.Vcl.Units.Math.Min(b, triangleToDraw.Y3);
                                    r = Borland.Vcl.Units.Math.Max(r, triangleToDraw.X1);
                                    u = Borland.Vcl.Units.Math.Max(u, triangleToDraw.Y1);
                                    r = Borland.Vcl.Units.Math.Max(r, triangleToDraw.X2);
                                    u = Borland.Vcl.Units.Math.Max(u, triangleToDraw.Y2);
                                    r = Borland.Vcl.Units.Math.Max(r, triangleToDraw.X3);
                                    u = Borland.Vcl.Units.Math.Max(u, triangleToDraw.Y3);
                                }
                            }
                        }
                        // The view centres on the middle of the box and uses the smaller of the
                        // two axis scales, so the box fills four fifths of the canvas on the
                        // tighter axis. For x from -500 to 1000 and y from -200 to 600 on an 800
                        // by 600 canvas: centre (250, 200), height scale 4·600/5/800 = 0.6, width
                        // scale 4·800/5/1500 ≈ 0.427, so Scale ≈ 0.427.
                        double num1 = (a + r) / 2.0;
                        dc.CX = num1;
                        double num2 = (b + u) / 2.0;
                        dc.CY = num2;
                        double num3 = (dc.Height << 2) / 5.0 / (u - b);
                        double num4 = (dc.Width << 2) / 5.0 / (r - a);
                        dc.Scale = Borland.Vcl.Units.Math.Min(num3, num4);
                        // Painting runs back to front. A type 3 bar 0 in the first connection goes
                        // first, so the bars meeting it are painted over it.
                        if (GetNumberOfConnection() > 0 && GetConnection(0).Get_NumberOfBars() > 1 && GetConnection(0).Get_Bar(0).Get_BarType() == 3)
                        {
                            dc.ACanvas.Pen.Color = (TColor)clSilver;
                            for (int index1 = 0; index1 < GetConnection(0).Get_Bar(0).GetLengthListTriangleToDraw(); ++index1)
                                AddNewTriangle(ref dc, GetConnection(0).Get_Bar(0).GetTriangleToDraw(index1));
                            dc.ACanvas.Pen.Color = (TColor)clBlack;
                            for (int index3 = 0; index3 < GetConnection(0).Get_Bar(0).GetLengthListLineToDraw(); ++index3)
                                AddNewLine(ref dc, GetConnection(0).Get_Bar(0).GetLineToDraw(index3));
                        }
                        // Triangles are filled with the silver brush under a silver pen, then
                        // lines are drawn in black on top to give the edges.
                        dc.ACanvas.Pen.Color = (TColor)clSilver;
                        for (int index4 = 0; index4 < (ListTriangleToDraw != null ? ListTriangleToDraw.Length : 0); ++index4)
                            AddNewTriangle(ref dc, ListTriangleToDraw[index4]);
                        dc.ACanvas.Pen.Color = (TColor)clBlack;
                        for (int index5 = 0; index5 < (ListLineToDraw != null ? ListLineToDraw.Length : 0); ++index5)
                            AddNewLine(ref dc, ListLineToDraw[index5]);
                        for (int index8 = 0; index8 < GetNumberOfConnection(); ++index8)
                        {
                            for (int index1 = 0; index1 < GetConnection(index8).Get_NumberOfBars(); ++index1)
                            {
                                // Types 3 and 5 are skipped here because they have their own
                                // passes. Bars whose TubeOrientation is 2 or 3 are also held back
                                // from this pass.
                                switch (GetConnection(index8).Get_Bar(index1).Get_BarType())
                                {
                                    case 3:
                                    case 5:
                                        break;
                                    default:
                                        int orientation = GetConnection(index8).Get_Bar(index1).Get_TubeOrientation();
                                        if (orientation < 2 || orientation >= 4)
                                        {
                                            dc.ACanvas.Pen.Color = (TColor)clSilver;
                                            for (int index5 = 0; index5 < GetConnection(index8).Get_Bar(index1).GetLengthListTriangleToDraw(); ++index5)
                                                AddNewTriangle(ref dc, GetConnection(index8).Get_Bar(index1).GetTriangleToDraw(index5));
                                            dc.ACanvas.Pen.Color = (TColor)clBlack;
                                            for (int index9 = 0; index9 < GetConnection(index8).Get_Bar(index1).GetLengthListLineToDraw(); ++index9)
                                                AddNewLine(ref dc, GetConnection(index8).Get_Bar(index1).GetLineToDraw(index9));
                                        }
                                        break;
                                }
                            }
                        }
                        // A type 5 bar 0 in the first connection is painted after the ordinary
                        // bars, so it covers them.
                        if (GetNumberOfConnection() > 0 && GetConnection(0).Get_NumberOfBars() > 1 && GetConnection(0).Get_Bar(0).Get_BarType() == 5)
                        {
                            dc.ACanvas.Pen.Color = (TColor)clSilver;
                            for (int index2 = 0; index2 < GetConnection(0).Get_Bar(0).GetLengthListTriangleToDraw(); ++index2)
                                AddNewTriangle(ref dc, GetConnection(0).Get_Bar(0).GetTriangleToDraw(index2));
                            dc.ACanvas.Pen.Color = (TColor)clBlack;
                            for (int index3 = 0; index3 < GetConnection(0).Get_Bar(0).GetLengthListLineToDraw(); ++index3)
                                AddNewLine(ref dc, GetConnection(0).Get_Bar(0).GetLineToDraw(index3));
                        }
                        // Type 7 bars with TubeOrientation 2 or 3 are painted last among the bar
                        // shapes, above everything else.
                        for (int index10 = 0; index10 < GetNumberOfConnection(); ++index10)
                        {
                            for (int index1 = 0; index1 < GetConnection(index10).Get_NumberOfBars(); ++index1)
                            {
                                if (GetConnection(index10).Get_Bar(index1).Get_BarType() == 7)
                                {
                                    int orientation = GetConnection(index10).Get_Bar(index1).Get_TubeOrientation();
                                    if (orientation >= 2 && orientation < 4)
                                    {
                                        dc.ACanvas.Pen.Color = (TColor)clSilver;
                                        for (int index4 = 0; index4 < GetConnection(index10).Get_Bar(index1).GetLengthListTriangleToDraw(); ++index4)
                                            AddNewTriangle(ref dc, GetConnection(index10).Get_Bar(index1).GetTriangleToDraw(index4));
                                        dc.ACanvas.Pen.Color = (TColor)clBlack;
                                        for (int index5 = 0; index5 < GetConnection(index10).Get_Bar(index1).GetLengthListLineToDraw(); ++index5)
                                            AddNewLine(ref dc, GetConnection(index10).Get_Bar(index1).GetLineToDraw(index5));
                                    }
                                }
                            }
                        }
                        // Bars flagged as beams with pinned connections get a hinge disc, filled
                        // with the gray brush, at the bar's hinge position with half its hinge
                        // diameter as radius.
                        dc.ACanvas.Brush.Color = (TColor)clGray;
                        for (int index2 = 0; index2 < GetNumberOfConnection(); ++index2)
                        {
                            for (int index1 = 0; index1 < GetConnection(index2).Get_NumberOfBars(); ++index1)
                            {
                                dc.ACanvas.Pen.Color = (TColor)clBlack;
                                if (GetConnection(index2).Get_Bar(index1).Get_IsBeamWithPinnedConnection())
                                    AddNewHinge(ref dc, GetConnection(index2).Get_Bar(index1).GetPositionXForHinge(), GetConnection(index2).Get_Bar(index1).GetPositionYForHinge(), GetConnection(index2).Get_Bar(index1).GetHingeDiameter() / 2.0);
                            }
                        }
                        dc.ACanvas.Brush.Color = (TColor)clSilver;
                        // Numbers are written only for bars with a positive ModelBarNumber that
                        // produced at least one triangle. Font size follows GlobalScale, so 1.5
                        // gives 15.
                        if (WithBarNumber)
                        {
                            dc.ACanvas.Font.Size = (int)checked((long)System.Math.Round(10.0 * GlobalScale));
                            for (int index1 = 0; index1 < GetNumberOfConnection(); ++index1)
                            {
                                for (int index3 = 0; index3 < GetConnection(index1).Get_NumberOfBars(); ++index3)
                                {
                                    if (GetConnection(index1).Get_Bar(index3).Get_ModelBarNumber() > 0 && GetConnection(index1).Get_Bar(index3).GetLengthListTriangleToDraw() > 0)
                                    {
                                        string Text = SysUtils.IntToStr(GetConnection(index1).Get_Bar(index3).Get_ModelBarNumber());
                                        // Type 5 bars show both numbers as one label, n - n2, on a
                                        // white background with its top just below the point.
                                        // Other bars get their first number centred at one
                                        // position and, when ModelBarNumber2 is above -1, the
                                        // second number centred at another.
                                        if (GetConnection(index1).Get_Bar(index3).Get_BarType() == 5)
                                        {
                                            string str = Text + " - " + SysUtils.IntToStr(GetConnection(index1).Get_Bar(index3).Get_ModelBarNumber2());
                                            dc.ACanvas.Brush.Color = (TColor)clWhite;
                                            AddNewText(ref dc, str, GetConnection(index1).Get_Bar(index3).GetPositionXToWriteNumberOnDrawing(), GetConnection(index1).Get_Bar(index3).GetPositionYToWriteNumberOnDrawing(), false);
                                            dc.ACanvas.Brush.Color = (TColor)clSilver;
                                        }
                                        else
                                        {
                                            AddNewText(ref dc, Text, GetConnection(index1).Get_Bar(index3).GetPositionXToWriteNumberOnDrawing(), GetConnection(index1).Get_Bar(index3).GetPositionYToWriteNumberOnDrawing(), true);
                                            if (GetConnection(index1).Get_Bar(index3).Get_ModelBarNumber2() > -1 && GetConnection(index1).Get_Bar(index3).Get_BarType() != 5)
                                            {
                                                string str = SysUtils.IntToStr(GetConnection(index1).Get_Bar(index3).Get_ModelBarNumber2());
                                                AddNewText(ref dc, str, GetConnection(index1).Get_Bar(index3).GetPosition2XToWriteNumberOnDrawing(), GetConnection(index1).Get_Bar(index3).GetPosition2YToWriteNumberOnDrawing(), true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        dc.ACanvas.Pen.Color = (TColor)color1;
                        dc.ACanvas.Pen.Width = width;
                        dc.ACanvas.Brush.Color = (TColor)color2;
                        dc.ACanvas.Font.Size = size;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception during drawing is shown through ErrorBox instead of reaching the
                // caller.
                GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(ex, "");
            }
        }

        /// <summary>
        /// Resets the model point and both model bar numbers of every bar to -1; DrawAssembly
        /// prints no number for a bar at that value.
        /// </summary>
        public void InitInfoForNodeAndBarsNumbers()
        {
            ModelPointNumber = -1;
            for (int index1 = 0; index1 < GetNumberOfConnection(); ++index1)
            {
                for (int index3 = 0; index3 < GetConnection(index1).Get_NumberOfBars(); ++index3)
                {
                    GetConnection(index1).Get_Bar(index3).Set_ModelBarNumber(-1);
                    GetConnection(index1).Get_Bar(index3).Set_ModelBarNumber2(-1);
                }
            }
        }

        /// <summary>
        /// Clears the combination names and every bar's loads together, so the names and the
        /// per-bar loads stay in step.
        /// </summary>
        public void InitAllLoadsOnNode()
        {
            IniLoadCombinationsList();
            for (int index1 = 0; index1 < GetNumberOfConnection(); ++index1)
            {
                for (int index3 = 0; index3 < GetConnection(index1).Get_NumberOfBars(); ++index3)
                    GetConnection(index1).Get_Bar(index3).IniLoadsList();
            }
        }

        /// <summary>
        /// ajout d'une liste de charges dans la poignée : on ajoute la liste de charges dont le numero est CombinationNumberToCopy de Node à la poignée Self
        /// cela suppose que les deux poignées ont exactement les mêmes connexions et les mêmes barres.
        /// attention : ne conserve pas l'angle des charges le long de la barre
        /// </summary>
        public void AddLoadsOnNodeFromAnotherNode(TDLL_Node NodeWithLoadsToCopy, int CombinationNumberToCopy)
        {
            // Both nodes must have the same connection count and the same number of bars in each
            // connection. Only the counts are checked, so bars are paired by position.
            try
            {
                bool sameLayout = GetNumberOfConnection() == NodeWithLoadsToCopy.GetNumberOfConnection();
                if (sameLayout)
                {
                    for (int index = 0; index < GetNumberOfConnection() & sameLayout; ++index)
                        sameLayout = GetConnection(index).Get_NumberOfBars() == NodeWithLoadsToCopy.GetConnection(index).Get_NumberOfBars();
                }
                if (sameLayout)
                {
                    // A combination number outside 1 to the source's count is ignored without a
                    // message.
                    if (NodeWithLoadsToCopy.GetNumberOfLoadCases() >= CombinationNumberToCopy && CombinationNumberToCopy > 0)
                    {
                        // The name is appended without a duplicate check. Each bar stores the
                        // loads under its own next number, its current count plus one, which
                        // matches the name's position only while every bar holds as many
                        // combinations as there are names.
                        AddNewLoadCombinationName(NodeWithLoadsToCopy.GetLoadCombinationName(CombinationNumberToCopy));
                        for (int index = 0; index < GetNumberOfConnection(); ++index)
                        {
                            for (int index2 = 0; index2 < GetConnection(index).Get_NumberOfBars(); ++index2)
                            {
                                int numberOfCombinations = GetConnection(index).Get_Bar(index2).GetNumberOfCombinations() + 1;
                                // The five components are copied twice, once for each value of the
                                // boolean flag the bar's getters and AddNewLoad take.
                                double M1 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetM(CombinationNumberToCopy, false);
                                double N1 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetN(CombinationNumberToCopy, false);
                                double V1 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetV(CombinationNumberToCopy, false);
                                double Mo1 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetMo(CombinationNumberToCopy, false);
                                double Vo1 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetVo(CombinationNumberToCopy, false);
                                GetConnection(index).Get_Bar(index2).AddNewLoad(numberOfCombinations, M1, N1, V1, Mo1, Vo1, false);
                                double M2 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetM(CombinationNumberToCopy, true);
                                double N2 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetN(CombinationNumberToCopy, true);
                                double V2 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetV(CombinationNumberToCopy, true);
                                double Mo2 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetMo(CombinationNumberToCopy, true);
                                double Vo2 = NodeWithLoadsToCopy.GetConnection(index).Get_Bar(index2).GetVo(CombinationNumberToCopy, true);
                                GetConnection(index).Get_Bar(index2).AddNewLoad(numberOfCombinations, M2, N2, V2, Mo2, Vo2, true);
                            }
                        }
                    }
                }
                else
                    Dialogs.ShowMessage("Not the same node in GalreTia.PowerConnect.Node.AddLoadsOnNodeFromAnotherNode");
            }
            catch (System.Exception)
            {
                // Any exception is swallowed after a dialog, so some bars may already hold the new
                // combination.
                Dialogs.ShowMessage("Problem in GalreTia.PowerConnect.Node.AddLoadsOnNodeFromAnotherNode");
            }
        }

        /// <summary>
        /// Highest UsageRate over all connections' results, with 0 as the floor: no connections, or
        /// only negative rates, give 0.
        /// </summary>
        public double GetUsageRate()
        {
            double usageRate = 0.0;
            for (int index2 = 0; index2 < ConnectionList.Count; ++index2)
                usageRate = Borland.Vcl.Units.Math.Max(usageRate, GetConnection(index2).Get_Results().UsageRate);
            return usageRate;
        }

        /// <summary>
        /// Gestion des matériaux utilisés dans l'assemblage: ajout d'un nouveau matériel dans la liste de matériaux utilisé. Le matériel est ajouté 
        /// uniquement que s'il n'est pas déjà utilisé dans l'assemblage
        /// </summary>
        public void UseMaterialInNode(TMaterial mat)
        {
            // Scans for a material with the same ID; the comparison sits in the for-loop iterator,
            // so found is set before index moves on. An empty list adds at once. The stored item
            // is a clone, so the node keeps its own object separate from mat.
            int index = 0;
            bool found = false;
            for (; index < FMatList.Count && !found; found = ((GalreTia.TDatabaseItem)mat).ID == ((GalreTia.TDatabaseItem)(FMatList[index] as TMaterial)).ID, ++index)
                ;
            if (found)
                return;
            FMatList.Add(mat.Clone());
        }

        /// <summary>
        /// Gestion des matériaux utilisés dans l'assemblage: supprime tous les matériaux
        /// </summary>
        public void ClearMaterials()
        {
            // Empties the list in place, so holders of MaterialList see the change; bars keep
            // their MaterialID values.
            FMatList.Clear();
        }

        /// <summary>
        /// Gestion des matériaux utilisés dans l'assemblage: change un matériau par un autre dans l'assemblage et dans les définitions qui utilisaient l'ancien matériau
        /// </summary>
        public void ChangeMaterial(System.Guid oldID, TMaterial newMaterial)
        {
            // Every list entry with oldID is replaced by its own clone of newMaterial. Bars and
            // connected elements still pointing at oldID are then repointed to the new material's
            // ID.
            for (int index = 0; index < MaterialList.Count; ++index)
            {
                if ((MaterialList[index] as GalreTia.IDatabaseItem).GetID() == oldID)
                    MaterialList[index] = newMaterial.Clone();
            }
            for (int index2 = 0; index2 < ConnectionList.Count; ++index2)
            {
                for (int index4 = 0; index4 < GetConnection(index2).Get_NumberOfBars(); ++index4)
                {
                    TDLL_Bar bar = GetConnection(index2).Get_Bar(index4);
                    if (bar.MaterialID == oldID)
                        bar.MaterialID = ((GalreTia.TDatabaseItem)newMaterial).ID;
                    // Connected elements are addressed from 1 to GetNumberOfConnectedElements
                    // inclusive.
                    for (int index6 = 1; index6 <= bar.GetNumberOfConnectedElements(); ++index6)
                    {
                        if (bar.GetConnectedElement(index6).MaterialID == oldID)
                            bar.GetConnectedElement(index6).MaterialID = ((GalreTia.TDatabaseItem)newMaterial).ID;
                    }
                }
            }
        }

        /// <summary>
        /// Gestion des sections utilisés dans l'assemblage: ajout d'une nouvelle section dans la liste des sections utilisées. La section est ajoutée 
        /// uniquement si elle n'est pas déjà utilisé dans l'assemblage
        /// </summary>
        public void UseSectionInNode(GalreTia.IDatabaseItem section)
        {
            // Same add-if-absent scan as UseMaterialInNode, matching on GetID. section must also
            // implement ICloneable, since the copy is made through that cast.
            int index = 0;
            bool found = false;
            for (; index < FSectionList.Count && !found; found = section.GetID() == (FSectionList[index] as GalreTia.IDatabaseItem).GetID(), ++index)
                ;
            if (found)
                return;
            FSectionList.Add(((System.ICloneable)section).Clone());
        }

        /// <summary>
        /// Gestion des sections utilisés dans l'assemblage: change une section par un autre dans l'assemblage et dans les définitions qui utilisaient l'ancienne section
        /// </summary>
        public void ChangeSection(System.Guid oldID, GalreTia.IDatabaseItem newSection)
        {
            // Every list entry with oldID is replaced by its own clone of newSection, then each
            // bar is asked to swap the old ID for the new one.
            for (int index = 0; index < SectionList.Count; ++index)
            {
                if ((SectionList[index] as GalreTia.IDatabaseItem).GetID() == oldID)
                    SectionList[index] = ((System.ICloneable)newSection).Clone();
            }
            for (int index2 = 0; index2 < ConnectionList.Count; ++index2)
            {
                for (int index4 = 0; index4 < GetConnection(index2).Get_NumberOfBars(); ++index4)
                    GetConnection(index2).Get_Bar(index4).ChangeSectionID(oldID, newSection.GetID());
            }
        }

        /// <summary>
        /// destructeur, libère les espaces mémoires utilisées dans la DLL
        /// </summary>
        public void Free()
        {
            // Hands this node to TObjectHelper.Free.
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Appends one segment in model coordinates to Self.ListLineToDraw, growing the array by
        /// one element; Array.Resize also creates the array when it is null.
        /// </summary>
        private static void AddNewLine(
          [In] TDLL_Node Self,
          double XB,
          double YB,
          double XE,
          double YE)
        {
            var listLineToDraw = Self.ListLineToDraw;
            int length = (listLineToDraw != null ? listLineToDraw.Length : 0) + 1;
            System.Array.Resize(ref Self.ListLineToDraw, length);
            Self.ListLineToDraw[length - 1].XB = XB;
            Self.ListLineToDraw[length - 1].YB = YB;
            Self.ListLineToDraw[length - 1].XE = XE;
            Self.ListLineToDraw[length - 1].YE = YE;
        }

        /// <summary>
        /// Appends one triangle in model coordinates to Self.ListTriangleToDraw, growing the array
        /// by one element in the same way.
        /// </summary>
        private static void AddNewTriangle(
          [In] TDLL_Node Self,
          double X1,
          double Y1,
          double X2,
          double Y2,
          double X3,
          double Y3)
        {
            var listTriangleToDraw = Self.ListTriangleToDraw;
            int length = (listTriangleToDraw != null ? listTriangleToDraw.Length : 0) + 1;
            System.Array.Resize(ref Self.ListTriangleToDraw, length);
            Self.ListTriangleToDraw[length - 1].X1 = X1;
            Self.ListTriangleToDraw[length - 1].Y1 = Y1;
            Self.ListTriangleToDraw[length - 1].X2 = X2;
            Self.ListTriangleToDraw[length - 1].Y2 = Y2;
            Self.ListTriangleToDraw[length - 1].X3 = X3;
            Self.ListTriangleToDraw[length - 1].Y3 = Y3;
        }

        /// <summary>
        /// Maps a model point to canvas pixels: x is half the width plus the offset from CX times
        /// Scale, and y is half the height minus the offset from CY, because canvas y grows
        /// downward. With centre (250, 200), Scale 0.4267 and an 800 by 600 canvas, the point
        /// (1000, 600) lands at (720, 129). The text is centred horizontally there; CenterY also
        /// centres it vertically, and otherwise its top sits 2 pixels below the point.
        /// </summary>
        private static void AddNewText(
          [In] ref TDesignCaracteristics x,
          string Text,
          double X,
          double Y,
          [DefaultParameterValue(true)] bool CenterY)
        {
            int num1 = (int)System.Math.Round((double)x.Width / 2.0) + (int)System.Math.Round((X - x.CX) * x.Scale);
            int num2 = (int)System.Math.Round((double)x.Height / 2.0) + (int)System.Math.Round((x.CY - Y) * x.Scale);
            if (CenterY)
                x.ACanvas.TextOut(num1 - (int)System.Math.Round((double)x.ACanvas.TextWidth(Text) / 2.0), num2 - (int)System.Math.Round((double)x.ACanvas.TextHeight(Text) / 2.0), Text);
            else
                x.ACanvas.TextOut(num1 - (int)System.Math.Round((double)x.ACanvas.TextWidth(Text) / 2.0), num2 + 2, Text);
        }

        /// <summary>
        /// Maps both ends with the same pixel mapping as AddNewText and draws with the canvas's
        /// current pen, so the caller picks the colour.
        /// </summary>
        private static void AddNewLine(
          [In] ref TDesignCaracteristics x,
          GalreTia.PowerConnect.TLineToDraw LTD)
        {
            int num1 = (int)System.Math.Round((double)x.Width / 2.0) + (int)System.Math.Round((LTD.XB - x.CX) * x.Scale);
            int num2 = (int)System.Math.Round((double)x.Height / 2.0) + (int)System.Math.Round((x.CY - LTD.YB) * x.Scale);
            int num3 = (int)System.Math.Round((double)x.Width / 2.0) + (int)System.Math.Round((LTD.XE - x.CX) * x.Scale);
            int num4 = (int)System.Math.Round((double)x.Height / 2.0) + (int)System.Math.Round((x.CY - LTD.YE) * x.Scale);
            x.ACanvas.MoveTo(num1, num2);
            x.ACanvas.LineTo(num3, num4);
        }

        /// <summary>
        /// Draws a circle as 20 wedges of π/10 each, going from angle 0 round to 2π. Each wedge is
        /// a triangle of two arc points and the centre, filled with the current brush under a gray
        /// pen; its chord is then traced in black, so only the rim shows as an outline. Unlike the
        /// other helpers it rounds the whole pixel sum once, which can move a point by one pixel.
        /// </summary>
        private static void AddNewHinge(
          [In] ref TDesignCaracteristics x,
          double CenterX,
          double CenterY,
          double Radius)
        {
            var points = new TPoint[3];
            // segment runs from 1 to 20, and the loop stops when it reaches 21.
            int segment = 1;
            do
            {
                double num1 = CenterX + Borland.Delphi.Units.System.Cos(System.Math.PI * 0.1 * ((double)segment - 1.0)) * Radius;
                double num2 = CenterY + Borland.Delphi.Units.System.Sin(System.Math.PI * 0.1 * ((double)segment - 1.0)) * Radius;
                int num3 = (int)System.Math.Round((double)x.Width / 2.0 + (num1 - x.CX) * x.Scale);
                int num4 = (int)System.Math.Round((double)x.Height / 2.0 + (x.CY - num2) * x.Scale);
                double num5 = CenterX + Borland.Delphi.Units.System.Cos(System.Math.PI * 0.1 * (double)segment) * Radius;
                double num6 = CenterY + Borland.Delphi.Units.System.Sin(System.Math.PI * 0.1 * (double)segment) * Radius;
                int num7 = (int)System.Math.Round((double)x.Width / 2.0 + (num5 - x.CX) * x.Scale);
                int num8 = (int)System.Math.Round((double)x.Height / 2.0 + (x.CY - num6) * x.Scale);
                int num9 = (int)System.Math.Round((double)x.Width / 2.0 + (CenterX - x.CX) * x.Scale);
                int num10 = (int)System.Math.Round((double)x.Height / 2.0 + (x.CY - CenterY) * x.Scale);
                x.ACanvas.Pen.Color = (TColor)clGray;
                points[0].X = num3;
                points[0].Y = num4;
                points[1].X = num7;
                points[1].Y = num8;
                points[2].X = num9;
                points[2].Y = num10;
                x.ACanvas.Polygon(points);
                x.ACanvas.Pen.Color = (TColor)clBlack;
                x.ACanvas.MoveTo(num3, num4);
                x.ACanvas.LineTo(num7, num8);
                ++segment;
            }
            while (segment != 21);
        }

        /// <summary>
        /// Maps the three corners with the same pixel mapping as AddNewLine and draws a polygon,
        /// filled with the current brush and edged with the current pen.
        /// </summary>
        private static void AddNewTriangle(
          [In] ref TDesignCaracteristics x,
          GalreTia.PowerConnect.TTriangleToDraw TTD)
        {
            var points = new TPoint[3];
            points[0].X = (int)System.Math.Round((double)x.Width / 2.0) + (int)System.Math.Round((TTD.X1 - x.CX) * x.Scale);
            points[0].Y = (int)System.Math.Round((double)x.Height / 2.0) + (int)System.Math.Round((x.CY - TTD.Y1) * x.Scale);
            points[1].X = (int)System.Math.Round((double)x.Width / 2.0) + (int)System.Math.Round((TTD.X2 - x.CX) * x.Scale);
            points[1].Y = (int)System.Math.Round((double)x.Height / 2.0) + (int)System.Math.Round((x.CY - TTD.Y2) * x.Scale);
            points[2].X = (int)System.Math.Round((double)x.Width / 2.0) + (int)System.Math.Round((TTD.X3 - x.CX) * x.Scale);
            points[2].Y = (int)System.Math.Round((double)x.Height / 2.0) + (int)System.Math.Round((x.CY - TTD.Y3) * x.Scale);
            x.ACanvas.Polygon(points);
        }
    }
}
