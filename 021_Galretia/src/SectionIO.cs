/*
 * Converts sections between a stored payload string (SUTData) and the program's section model by
 * going through one fixed file in the system temp folder and the external SectionUtility.exe.
 * Reading starts from an IXMLNode, a TXmlNode or a database row. It puts the payload into SUTData
 * and, where it can, the rest of the old section into otherData. ToUBSM then writes the payload
 * into the temp file, runs the utility on that file, reads the resulting section and materials
 * back with TUBSMIO, and deletes the file. ConvertUBSMtoSUT goes the other way: it flattens a
 * section tree, rebuilds qualifying parametric sections as polygon custom sections, writes them
 * with TUBSMIO and has the utility produce the target file. Every step reads or writes the same
 * temp path, so one conversion must finish before the next one starts.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM;
using GalreTia.UBSM.Tools;
using Galretia.Units;
using System.Collections;
using Borland.Vcl;
using System.IO;
using GalreTia;
using Galretia;
using Borland.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM.Analysis.Fire;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using static GalreTia.UBSM.Tools.Sections;

namespace Galretia {
	/// <summary>
	/// Pairs one outer point array (Polygoon) with any number of point arrays in Openingen; the
	/// static constructor runs the class constructor of Galretia.Units.Section before this type is
	/// used.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("Galretia.Section")]
	public struct TPolygoonInfo
	{
		public doublexy[] Polygoon;
		public doublexy[][] Openingen;
		static TPolygoonInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
		}
	}
}
namespace GalreTia
{
    [TUnitName("GalreTia.SectionIO")]
	public partial class TOldSUSection
	{
		/// <summary>
		/// WriteToTempFile nests EXTRANODE, then SUTNODE, and stores the payload under FILENODE;
		/// every ReadSUTFile overload follows the same path, so renaming any of these stops
		/// existing data from being found.
		/// </summary>
		internal const string EXTRANODE = "extra";

        internal const string SUTNODE = "sut_file";

        internal const string FILENODE = "file";

        /// <summary>
        /// Used upper-cased as the root element name of the temp document.
        /// </summary>
        internal const string PROJECTNODE = "project";

        internal const string SECTIONSNODE = "sections";

        /// <summary>
        /// One fixed file name inside the system temp folder; every read, write, convert and delete
        /// in this class works on this single path.
        /// </summary>
        internal const string TEMPFILE = "SUT.xml";

        /// <summary>
        /// Payload read by Read. The IXMLNode and database overloads give "" when nothing is found,
        /// while the TXmlNode overload gives null.
        /// </summary>
        internal string SUTData;

        /// <summary>
        /// Filled by the IXMLNode and database Read overloads and set to null if its own Read
        /// throws; the TXmlNode Read leaves it as it was.
        /// </summary>
        internal TOldSection otherData;

        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static string GetTempFilePath(hv Self)
        {
            // GetTempPath returns the folder with a trailing separator, so plain concatenation
            // gives a file directly in the temp folder.
            string result = System.IO.Path.GetTempPath() + TEMPFILE;

            return result;
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static void WriteToTempFile(hv Self, string value)
        {
            // The file is written only when the __n5c13c701d68c16d38d30a747 call against "" is
            // nonzero; otherwise nothing is written and any temp file already there stays in
            // place.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, "") != 0)
            {
               // The global separators are switched for the duration of the XML write, and the
               // finally block restores them even if building or saving the document throws.
               string savedDecimalSeparator = Borland.Vcl.Units.SysUtils.DecimalSeparator;
               string savedThousandSeparator = Borland.Vcl.Units.SysUtils.ThousandSeparator;

               try
               {
                   Borland.Vcl.Units.SysUtils.DecimalSeparator = ".";
                   Borland.Vcl.Units.SysUtils.ThousandSeparator = "";

                   IXMLDocument TempXMLDocument = new TXMLDocument((System.ComponentModel.Component)null);
                   TempXMLDocument.SetActive(true);
                   TempXMLDocument.SetVersion(Units.NativeXml.cDefaultVersionString);
                   TempXMLDocument.SetEncoding(Units.NativeXml.cDefaultEncodingString);
                   // Builds PROJECT, then sections, extra and sut_file, with the payload stored
                   // under file, which is the path ReadSUTFile later expects.
                   IXMLNode projectXMLNode = TempXMLDocument.AddChild(PROJECTNODE.ToUpper(), "");
                   IXMLNode sectionsXMLNode = GeneralTools.SetXMLChildObject(projectXMLNode, SECTIONSNODE, -1);
                   IXMLNode extraXMLNode = GeneralTools.SetXMLChildObject(sectionsXMLNode, EXTRANODE, -1);
                   IXMLNode sutXMLNode = GeneralTools.SetXMLChildObject(extraXMLNode, SUTNODE, -1);
                   GeneralTools.WriteStringInXMLFile(sutXMLNode, FILENODE, value, -1);

                   // Overwrites whatever the temp file held before.
                   TempXMLDocument.SaveToFile(GetTempFilePath(Self));
               }
               finally
               {
                   Borland.Vcl.Units.SysUtils.DecimalSeparator = savedDecimalSeparator;
                   Borland.Vcl.Units.SysUtils.ThousandSeparator = savedThousandSeparator;
               }
            }
        }

        /// <summary>
        /// Makes the external utility convert the temp file in place. When value gives zero from
        /// the __n5c13c701d68c16d38d30a747 call against "" or against the temp path, the file
        /// already there is converted with the first mode token. Otherwise value is treated as a
        /// source file path, copied over the temp file, and converted with the second mode token.
        /// Nothing runs in either branch if the temp file does not exist.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static void ConvertSUTFile(hv Self, string value)
        {
            int tempResult = default(int);
            string tempCommandLine;

            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, "") == 0 || 
                Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, GetTempFilePath(Self)) == 0)
            {
                if (Borland.Vcl.Units.SysUtils.FileExists(GetTempFilePath(Self)))
                {
                    // Arguments: mode token, quoted temp path, the numeric argument, then a quoted
                    // path built from the temp folder and "dummy".
                    tempCommandLine = "DIAMONDSUQC \"" +
                                        GetTempFilePath(Self) +
                                        "\" " +
                                        Borland.Vcl.Units.SysUtils.IntToStr(1) +
                                        " \"" +
                                        Borland.Vcl.Units.SysUtils.ExtractFilePath(GetTempFilePath(Self)) +
                                        "dummy \"";
                    // The utility is expected in a "Section Utility" folder beside the application
                    // executable. Callers read the temp file right after this returns, so the
                    // converted output must be in place once RunAppAndWait comes back.
                    GeneralTools.RunAppAndWait(Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) +
                                                "\\Section Utility\\SectionUtility.exe",
                                                tempCommandLine,
                                                ref tempResult);
                }
            }
            else
            {
                // Copies only when value does not match the temp path and exists as a file.
                // CopyFile with false overwrites an existing temp file. If value is not a file,
                // whatever temp file is already present gets converted.
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, GetTempFilePath(Self)) != 0 && Borland.Vcl.Units.SysUtils.FileExists(value))
                {
                    Borland.Vcl.Units.Windows.CopyFile(value, GetTempFilePath(Self), false);
                }

                if (Borland.Vcl.Units.SysUtils.FileExists(GetTempFilePath(Self)))
                {
                    tempCommandLine = "DIAMONDSUQCS \"" +
                                        GetTempFilePath(Self) +
                                        "\" " +
                                        Borland.Vcl.Units.SysUtils.IntToStr(1) +
                                        " \"" + 
                                        Borland.Vcl.Units.SysUtils.ExtractFilePath(GetTempFilePath(Self)) +
                                        "dummy \"";
                    GeneralTools.RunAppAndWait(Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) +
                                                "\\Section Utility\\SectionUtility.exe",
                                                tempCommandLine,
                                                ref tempResult);
                }
            }
        }

        /// <summary>
        /// Returns a section only when reading yields exactly one top-level item. With zero items
        /// or with two or more, it returns null.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static IDatabaseItem ReadSectionFromTempFile(hv Self)
        {
            ArrayList tempUSections;
            TUBSMIO tempUBSMIO = new TUBSMIO(GetTempFilePath(Self));

            tempUSections = tempUBSMIO.ReadSections();

            // LoadCustomSections gets the same reader together with the sections just read and
            // returns the list that is used from here on.
            tempUSections = TUBSMIO.LoadCustomSections(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(tempUBSMIO) as TUBSMIO.hr, tempUSections);

            IDatabaseItem result = default(IDatabaseItem);

            if (tempUSections.Count == 1)
            {
                result = (IDatabaseItem)tempUSections[0];
                
                
                // For a custom section, every direct child is hidden and lambdaU and lambdaV are
                // reset to 0 with the default Standards value and Guid.Empty; only the top-level
                // item is then made visible.
                if (tempUSections[0] is TCustomSection)
                {
                    for (int i = 0, loopTo = ((tempUSections[0] as TCustomSection).Count - 1); i <= loopTo; i++)
                    {
                        ((IDatabaseItem)((tempUSections[0] as TCustomSection))[i]).Visible = false;
                    }
                    (tempUSections[0] as TSection).SetlambdaU(0, default(Standards), Guid.Empty);
                    (tempUSections[0] as TSection).SetlambdaV(0, default(Standards), Guid.Empty);
                }
                result.Visible = true;
            }
            return result;
        }

        /// <summary>
        /// Reads from the same temp file, so it must run before that file is deleted.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static ArrayList ReadMaterialsFromTempFile(hv Self)
        {
            TUBSMIO tempUBSMIO = new TUBSMIO(GetTempFilePath(Self));

            ArrayList result = tempUBSMIO.ReadMaterials();
            return result;
        }

        /// <summary>
        /// Follows extra, then sut_file, then file. tempFlag reports whether each child was found,
        /// and a missing node at either level leaves the result as "".
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static string ReadSUTFile(hv Self, IXMLNode Objet)
        {
            string result = "";
            IXMLNode tempExtraNode;
            IXMLNode tempSUNode;
            bool tempFlag = default(bool);

            tempExtraNode = GeneralTools.GetXMLChildObject(Objet, EXTRANODE, ref tempFlag);
            if (tempFlag)
            {
                tempSUNode = GeneralTools.GetXMLChildObject(tempExtraNode, SUTNODE, ref tempFlag);
                if (tempFlag)
                {
                    result = GeneralTools.ReadStringInXMLFile(tempSUNode, FILENODE, "", -1);
                }
            }

            return result;
        }

        /// <summary>
        /// Same path as the IXMLNode overload, but the result starts as default(string), so a
        /// missing node returns null rather than "".
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static string ReadSUTFile(hv Self, TXmlNode Objet)
        {
            TXmlNode tempExtraNode;
            TXmlNode tempSUNode;
            string result = default(string);
            bool tempFlag = default(bool);
            
            tempExtraNode = GeneralTools.GetXMLChild(Objet, EXTRANODE, ref tempFlag);
            if (tempFlag)
            {
                tempSUNode = GeneralTools.GetXMLChild(tempExtraNode, SUTNODE, ref tempFlag);
                if (tempFlag)
                {
                    result = GeneralTools.ReadStringInXML(tempSUNode, FILENODE, "", -1);
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up the Sections row whose Id equals o.index converted to an integer, and reads the
        /// first row of the result. Only a row with Id above 0 and section type Custom yields the
        /// SectionUtilityFile blob as a string. Any other case, or any exception while reading the
        /// blob, gives "".
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static string ReadSUTFile(hv Self, ROldSectionName o, TDataBaseConnection db)
        {
            TDataSet tempDataSet;
            int tempInteger;
            ESectionType tempSectionType;
            int tempSectionTypeInteger;
            string result = "";
            string tempSQL = Borland.Vcl.Units.SysUtils.Format("SELECT * FROM Sections WHERE Id = %d", new object[] { System.Convert.ToInt32(o.index) });
            
            tempDataSet = db.RunSearchQuery(tempSQL);
            tempDataSet.First();

            tempInteger = tempDataSet.FindField("Id").AsInteger;

            if (tempInteger > 0)
            {
                try
                {
                    try
                    {
                        // If the stored type cannot be read or converted, the row is treated as
                        // Custom, so its blob is still tried; for example, an unconvertible
                        // SectionType value still returns the blob.
                        tempSectionTypeInteger = tempDataSet.FindField("SectionType").AsInteger;
                        tempSectionType = TOldSection.ConvertSectionType(TOldSection.hu.ui, tempSectionTypeInteger);
                    }
                    catch (Exception)
                    {
                        tempSectionType = ESectionType.Custom;
                    }

                    if (tempSectionType == ESectionType.Custom)
                    {
                        result = (tempDataSet.FieldByName("SectionUtilityFile") as TBlobField).AsString;
                    }
                }
                catch (Exception)
                {
                    result = "";
                }
            }

            return result;
        }

        /// <summary>
        /// Copies only DefaultName, and only when old section data was read; section itself must be
        /// non-null.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        internal static void OldSectionToUBSM(hv Self, TOldSection oldSection, ref IDatabaseItem section)
        {
            if (oldSection != null)
            {
                section.DefaultName = oldSection.DefaultName();
            }
        }

        /// <summary>
        /// Reads the payload first, then the full old section from the same node. A failure there
        /// only discards otherData, so ToUBSM then skips the name copy.
        /// </summary>
        public void Read(Borland.Vcl.IXMLNode Objet)
        {
            SUTData = ReadSUTFile(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TOldSUSection.hv, Objet);

            try
            {
                otherData = new TOldSection();
                otherData.Read(Objet);
            }
            catch (Exception)
            {
                otherData = null;
            }
        }

        /// <summary>
        /// Reads only the payload; otherData keeps whatever it held before.
        /// </summary>
        public void Read(TXmlNode Objet)
        {
            SUTData = ReadSUTFile(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TOldSUSection.hv, Objet);
        }

        /// <summary>
        /// Same order as the IXMLNode overload, with both reads going to the same database row.
        /// </summary>
        public void Read(ROldSectionName o, TDataBaseConnection db)
        {
            SUTData = ReadSUTFile(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TOldSUSection.hv, o, db);

            try
            {
                otherData = new TOldSection();
                otherData.Read(o, db);
            }
            catch (Exception)
            {
                otherData = null;
            }
        }

        /// <summary>
        /// Converts SUTData, clears the read-only flag and applies the old name. The converted
        /// materials are discarded.
        /// </summary>
        public IDatabaseItem ToUBSM()
        {
            IDatabaseItem result = null;
            ArrayList tempMaterials = null;
            SUTStringtoUBSM(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TOldSUSection.hv, SUTData, ref result, ref tempMaterials);
            result.IsReadOnly = false;
            OldSectionToUBSM(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TOldSUSection.hv, otherData, ref result);
            return result;
        }

        /// <summary>
        /// Does the same as ToUBSM() and then casts the section to TSection for the steps below.
        /// </summary>
        public void ToUBSM(ref IDatabaseItem section, ref ArrayList materials)
        {
            SUTStringtoUBSM(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TOldSUSection.hv, SUTData, ref section, ref materials);
            section.IsReadOnly = false;
            OldSectionToUBSM(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TOldSUSection.hv, otherData, ref section);
            
            // A section whose production method is SawnConiferWood comes back as SawnHardwood.
            if ((section as TSection).ProductionMethod == ProductionMethodType.SawnConiferWood)
            {
                (section as TSection).ProductionMethod = ProductionMethodType.SawnHardwood;
            }

            // A default material is looked up from the section name. When one is found, materials
            // is replaced by a new empty list, the top-level default material is set, and each
            // nested child at every depth is switched from its own default material to that one
            // through ChangeMaterial.
            Guid tempMatID = TOldSection.GetDefaultMaterialFromName(TOldSection.hu.ui, (section as TSection).DefaultName);
            if (tempMatID != Guid.Empty)
            {
                materials = new ArrayList();
                (section as TSection).DefaultMaterial = tempMatID;
                ArrayList l = GetAllCustomSectionChildrenPublic(section as TCustomSection);
                for (int i = 0, loopTo = (l.Count - 1); i <= loopTo; i++)
                {
                    Galretia.TSection ts = (Galretia.TSection)l[i];
                    Galretia.TSectionTools.ChangeMaterial(Galretia.TSectionTools.gx.th, l[i], ts.DefaultMaterial, tempMatID);
                }
            }
        }

        /// <summary>
        /// Static shortcut: builds a throw-away instance, reads the node and converts it in one
        /// call.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static void Read(hv Self, IXMLNode Objet, ref IDatabaseItem section, ref ArrayList materials)
        {
            TOldSUSection tempObj = new TOldSUSection();
            tempObj.Read(Objet);
            tempObj.ToUBSM(ref section, ref materials);
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static void Read(hv Self, TXmlNode Objet, ref IDatabaseItem section, ref ArrayList materials)
        {
            TOldSUSection tempObj = new TOldSUSection();
            tempObj.Read(Objet);
            tempObj.ToUBSM(ref section, ref materials);
        }

        /// <summary>
        /// True when the payload found at extra, sut_file and file gives a nonzero result from the
        /// __n5c13c701d68c16d38d30a747 call against "".
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static bool IsOldSU(hv Self, IXMLNode Objet)
        {
            bool result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ReadSUTFile(Self, Objet), "") != 0;
            return result;
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static bool IsOldSU(hv Self, TXmlNode Objet)
        {
            bool result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ReadSUTFile(Self, Objet), "") != 0;
            return result;
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static bool IsOldSU(hv Self, ROldSectionName o, TDataBaseConnection db)
        {
            bool result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ReadSUTFile(Self, o, db), "") != 0;
            return result;
        }

        /// <summary>
        /// value is the payload text itself. materials starts as a new list and is then replaced by
        /// what the file yields. The temp path is passed to ConvertSUTFile because its first
        /// condition checks for that exact value, so the file just written is converted in place.
        /// Section and materials are read before the file is deleted.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static void SUTStringtoUBSM(hv Self, string value, ref IDatabaseItem section, ref ArrayList materials)
        {
            materials = new ArrayList();
                
            WriteToTempFile(Self, value);
            ConvertSUTFile(Self, GetTempFilePath(Self));

            section = ReadSectionFromTempFile(Self);
            materials = ReadMaterialsFromTempFile(Self);
            
            if (Borland.Vcl.Units.SysUtils.FileExists(GetTempFilePath(Self)))
            {
                Borland.Vcl.Units.Windows.DeleteFile(GetTempFilePath(Self));
            }
        }

        /// <summary>
        /// value is handed both to WriteToTempFile as payload and to ConvertSUTFile. There, unless
        /// it meets the first condition, value is treated as a path, and an existing file at that
        /// path is copied over the temp file just written.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static void SUTToUBSM(hv Self, string value, ref IDatabaseItem section, ref ArrayList materials)
        {
            materials = new ArrayList();

            WriteToTempFile(Self, value);
            ConvertSUTFile(Self, value);

            section = ReadSectionFromTempFile(Self);
            materials = ReadMaterialsFromTempFile(Self);
            
            if (Borland.Vcl.Units.SysUtils.FileExists(GetTempFilePath(Self)))
            {
                Borland.Vcl.Units.Windows.DeleteFile(GetTempFilePath(Self));
            }
        }

        /// <summary>
        /// Leaves the converted file in place and returns its path, or "" if no temp file exists
        /// afterwards. The caller must use it before any other method of this class reuses the same
        /// path.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static void SUTToUBSMFile(hv Self, string Value, ref string UBSMPath)
        {
            UBSMPath = "";

            ConvertSUTFile(Self, Value);

            if (Borland.Vcl.Units.SysUtils.FileExists(GetTempFilePath(Self)))
            {
                UBSMPath = GetTempFilePath(Self);
            }
        }

        /// <summary>
        /// Writes a section, its materials and an optional fire configuration to the temp file,
        /// then has the utility turn it into Filename. The temp path is taken once into
        /// savedTempFile and used for writing, the command line and deletion. A section that is
        /// neither custom nor parametric adds nothing, so only the materials and fire configuration
        /// are written.
        /// </summary>
        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static void ConvertUBSMtoSUT(hv Self, IDatabaseItem hSection, string Filename, ArrayList Materials, ref CustomFireConfiguration hCustomFireConfiguration, string MaterialID = "")
        {
            int TempResult = default(int);
            TSection TempSection;
            TCustomSection TempCustomSection;
            Polygon<Vector2> tempPolygon;
            string tempCommandLine, filepath;

            string savedTempFile = GetTempFilePath(Self);
            TUBSMIO tempUBSMIO;
            ArrayList tempSections = new ArrayList();
            ArrayList tempCustomFireConfigurations = new ArrayList();
            // For a custom section, the list holds the section itself followed by all its
            // descendants.
            if (hSection is TCustomSection)
            {
                tempSections.Add(hSection);
                ArrayList tempArrayList = GetAllCustomSectionChildren(hSection as TCustomSection);
                for (int i2 = 0, loopTo = (tempArrayList.Count - 1); i2 <= loopTo; i2++)
                {
                    TempSection = (TSection)tempArrayList[i2];
                    // Only parametric children whose section type is below NotSupported (and
                    // not None), at or above Custom, or None with at least one accurate outline
                    // are rebuilt as custom polygon sections; all other children are passed
                    // through unchanged.
                    if (TempSection is TParametricSection && ((TempSection.SectionType != ESectionType.None && TempSection.SectionType < ESectionType.NotSupported) || TempSection.SectionType >= ESectionType.Custom || (TempSection.SectionType == ESectionType.None && TempSection.GetOutlines(SectionQuality.Accurate, false, true).Count > 0)))
                    {
                        // Only rebuilt children get Init, the original ID and the name held under
                        // TGlobalVariables.Culture, so they stay identifiable inside their parent.
                        TempCustomSection = new TCustomSection(true);
                        TempCustomSection.Init(false);
                        TempCustomSection.ID = TempSection.ID;
                        TempCustomSection[TGlobalVariables.Culture] = TempSection[TGlobalVariables.Culture];
                        TempCustomSection.SetSection(TempSection.Properties);
                        TempCustomSection.DefaultMaterial = TempSection.DefaultMaterial;
                        TempCustomSection.ProductionMethod = TempSection.ProductionMethod;
                        // Outlines are added as solid polygons (false) and openings as holes
                        // (true).
                        ArrayList tempPolygons = TempSection.GetOutlines(SectionQuality.Accurate, false, true);
                        for (int i3 = 0, loopTo2 = (tempPolygons.Count - 1); i3 <= loopTo2; i3++)
                        {
                            tempPolygon = (Polygon<Vector2>)tempPolygons[i3];
                            TempCustomSection.AddPolygon(tempPolygon, false);
                        }
                        tempPolygons = TempSection.GetOpenings(SectionQuality.Accurate, false, true);
                        for (int i4 = 0, loopTo3 = (tempPolygons.Count - 1); i4 <= loopTo3; i4++)
                        {
                            tempPolygon = (Polygon<Vector2>)tempPolygons[i4];
                            TempCustomSection.AddPolygon(tempPolygon, true);
                        }
                        TempCustomSection.DefaultMaterial = TempSection.DefaultMaterial;
                        // Replacing by index keeps the flattened order intact.
                        tempArrayList[i2] = TempCustomSection;
                    }
                }
                // Example: custom A holding parametric B and custom C, which holds D, gives A, B
                // rebuilt, D, C; nested descendants come before their own parent.
                tempSections.AddRange(tempArrayList);
            }
            else if (hSection is TParametricSection)
            {
                // Same selection rule as for children. The rebuilt top-level section gets
                // properties, production method, polygons and default material, but not the ID or
                // the culture-indexed name.
                if ((((TSection)hSection).SectionType != ESectionType.None && ((TSection)hSection).SectionType < ESectionType.NotSupported) || ((TSection)hSection).SectionType >= ESectionType.Custom || (((TSection)hSection).SectionType == ESectionType.None && ((TSection)hSection).GetOutlines(SectionQuality.Accurate, false, true).Count > 0))
                {
                    TempCustomSection = new TCustomSection(true);
                    TempCustomSection.SetSection(((TSection)hSection).Properties);
                    TempCustomSection.ProductionMethod = ((TSection)hSection).ProductionMethod;
                    ArrayList tempPolygons = ((TSection)hSection).GetOutlines(SectionQuality.Accurate, false, true);
                    for (int i5 = 0, loopTo4 = (tempPolygons.Count - 1); i5 <= loopTo4; i5++)
                    {
                        tempPolygon = (Polygon<Vector2>)tempPolygons[i5];
                        TempCustomSection.AddPolygon(tempPolygon, false);
                    }
                    tempPolygons = ((TSection)hSection).GetOpenings(SectionQuality.Accurate, false, true);
                    for (int i6 = 0, loopTo5 = (tempPolygons.Count - 1); i6 <= loopTo5; i6++)
                    {
                        tempPolygon = (Polygon<Vector2>)tempPolygons[i6];
                        TempCustomSection.AddPolygon(tempPolygon, true);
                    }
                    TempCustomSection.DefaultMaterial = ((TSection)hSection).DefaultMaterial;
                    tempSections.Add(TempCustomSection);
                }
                else
                {
                    tempSections.Add(hSection);
                }
            }

            // When no configuration is given, the list stays empty and is still passed to Write.
            if (hCustomFireConfiguration != null)
            {
                tempCustomFireConfigurations.Add(hCustomFireConfiguration);
            }

            tempUBSMIO = new TUBSMIO(savedTempFile);
            tempUBSMIO.Write(Materials, tempSections, tempCustomFireConfigurations);

            if (Borland.Vcl.Units.SysUtils.FileExists(savedTempFile))
            {
                // Arguments: mode token, quoted temp path, the numeric argument and the quoted
                // Filename. MaterialID is appended unquoted as a last argument when the
                // __n5c13c701d68c16d38d30a747 call against "" is nonzero.
                tempCommandLine = "DIAMONDSFIRESUT \"" +
                                    savedTempFile +
                                    "\" " +
                                    Borland.Vcl.Units.SysUtils.IntToStr(4) +
                                    " \"" +
                                    Filename +
                                    "\"";
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(MaterialID, "") != 0)
                {
                    tempCommandLine = tempCommandLine + " " + MaterialID;
                }
                // The utility runs only if its executable exists, and any exception from starting
                // or waiting on it is swallowed. The temp file is deleted afterwards in every
                // case, so Filename only exists if the utility wrote it.
                try
                {
                    filepath = Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) + "Section Utility\\SectionUtility.exe";
                    if (Borland.Vcl.Units.SysUtils.FileExists(filepath))
                    {
                        GeneralTools.RunAppAndWait(filepath, tempCommandLine, ref TempResult);
                    }
                }
                catch (Exception)
                {
                }
                Borland.Vcl.Units.Windows.DeleteFile(savedTempFile);
            }
        }

        /// <summary>
        /// Free and the members below forward to TObjectHelper, passing this, or Self cast to
        /// __na21253d601aa31a4612b438b.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static string ClassName(hv Self)
        {
            return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static bool ClassNameIs(hv Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(hv Self)
        {
            return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static Type ClassInfo(hv Self)
        {
            return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static bool InheritsFrom(hv Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static System.Reflection.MemberInfo MethodAddress(hv Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
        }

        [TMethod(TMemberAttributes.mkClassProcedure)]
        public static string MethodName(hv Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Depth-first flattening that does not include c itself: each nested custom section's own
        /// descendants are added before that section. An empty c gives an empty list.
        /// </summary>
        private static System.Collections.ArrayList GetAllCustomSectionChildren(TCustomSection c)
        {
            int i;
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            for (i = 0; i <= c.Count - 1; i++)
            {
                if (c[i] is TCustomSection)
                {
                    System.Collections.ArrayList lst;
                    TCustomSection nested = (TCustomSection)c[i];
                    lst = GetAllCustomSectionChildren(nested);
                    result.AddRange(lst);
                }
                result.Add(c[i]);
            }
            return result;
        }

        /// <summary>
        /// Plain pass-through to GetAllCustomSectionChildren, used by ToUBSM to reach every child
        /// for the material change.
        /// </summary>
        private static System.Collections.ArrayList GetAllCustomSectionChildrenPublic(TCustomSection c)
        {
            return GetAllCustomSectionChildren(c);
        }

        /// <summary>
        /// Runs the class constructor of GalreTia.Units.SectionIO before this class is first used.
        /// </summary>
        static TOldSUSection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
		}
	}
}
