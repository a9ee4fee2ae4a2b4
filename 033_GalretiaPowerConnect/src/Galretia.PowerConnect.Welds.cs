using System;
using GalreTia;
using Galretia.Units;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;

namespace Galretia.PowerConnect
{
    [TUnitName("Galretia.PowerConnect.Welds")]
    public partial class TDLL_Welds : IDisposable
    {
        #region Utilities...
        /// <summary>
        /// A new group starts with no welds. The weld type list alone starts with one slot, so it
        /// differs in length from the other two lists until IniListWithWelds resizes all three
        /// together.
        /// </summary>
        public TDLL_Welds()
        {
            // Initialize fields
            this.ListWithWelds = new T4Double[0];
            this.ListWithWeldTypeInts = new int[1];
            this.ListWithElectrodeStrengths = new double[0];
        }

        /// <summary>
        /// Dispose only raises the flag. It holds no other resources to release.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                this.Disposed_ = true;
            }
        }
        #endregion

        internal T4Double[] ListWithWelds = null;
        internal int[] ListWithWeldTypeInts = null;
        internal double[] ListWithElectrodeStrengths = null;
        internal double FGroupElectrodeStrength;
        internal int FGroupWeldTypeInt;
        protected internal bool Disposed_ = false;

        // Methods

        /// <summary>  
        /// The TDLL_Welds object created copy is the same a "Welds": input
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function Assign: </para> 
        /// <para>  procedure Assign ( Welds : TDLL_Welds ) ;</para> 
        /// </remarks> 
        public void Assign(TDLL_Welds Welds)
        {
            // Group-wide values are copied first. The per-weld lists are then resized to the
            // source count, so the loop below can index every weld of the source.
            FGroupElectrodeStrength = Welds.FGroupElectrodeStrength;
            FGroupWeldTypeInt = Welds.FGroupWeldTypeInt;
            IniListWithWelds(Welds.GetNumberOfWelds());
            int first;
            first = 1;
            if (ListWithWelds != null) {
                // The loop runs from 1 because the getters and SetWeld take a 1-based weld number.
                // For example, 3 welds are copied as numbers 1, 2 and 3, which land in array slots
                // 0, 1 and 2.
                for (int i = first; i <= ListWithWelds.Length; ++i) 
                {
                    SetWeld(i, Welds.GetWeldTypeInt(i), Welds.GetDistanceBegin(i), Welds.GetWeldLength(i), Welds.GetDistanceEnd(i), Welds.GetThroat(i), Welds.GetElectrodeStrength(i));
                }
            }
        }

        /// <summary>  
        /// The TDLL_Welds objects are the same  
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function IsTheSame: </para> 
        /// <para>  function IsTheSame ( Welds : TDLL_Welds ) : Boolean ;</para> 
        /// </remarks> 
        public bool IsTheSame(TDLL_Welds Welds)
        {
            bool result;
            {
                // The group electrode strength and group weld type must match exactly. The weld
                // count must also match before any weld is compared, so the 1-based loop below
                // never reads past the other group's welds.
                if (FGroupElectrodeStrength == Welds.FGroupElectrodeStrength && FGroupWeldTypeInt == Welds.FGroupWeldTypeInt && GetNumberOfWelds() == Welds.GetNumberOfWelds())
                {
                    int first;
                    first = 1;
                    if (ListWithWelds != null) {
                        for (int i = first; i <= ListWithWelds.Length; ++i)
                        {
                            // Distances and length are equal within 0.001, while throat and
                            // electrode strength only need to be within 0.1. Weld type must match
                            // exactly. The first weld that differs ends the comparison with false.
                            if (Galretia.Units.GeneralTools.CompareReal(GetDistanceBegin(i), Welds.GetDistanceBegin(i), 0.001) && Galretia.Units.GeneralTools.CompareReal(GetWeldLength(i), Welds.GetWeldLength(i), 0.001) && Galretia.Units.GeneralTools.CompareReal(GetDistanceEnd(i), Welds.GetDistanceEnd(i), 0.001) && Galretia.Units.GeneralTools.CompareReal(GetThroat(i), Welds.GetThroat(i), 0.1) && GetWeldTypeInt(i) == Welds.GetWeldTypeInt(i) && Galretia.Units.GeneralTools.CompareReal(GetElectrodeStrength(i), Welds.GetElectrodeStrength(i), 0.1))
                            {
                            }
                            else
                            {
                                result = false;
                                {
                                    return result;
                                }
                            }
                        }
                    }
                }
                else
                {
                    result = false;
                    return result;
                }
                // This is reached when the group values and the counts match and every weld passed
                // the check. Two empty groups with equal group values are therefore the same.
                result = true;
                return result;
            }
        }

        /// <summary>  
        /// <para>Write the object in the XML file Doc</para>  
        /// <para>Object is the node in which one adds an node containing all the object information</para>  
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function WriteToXMLDoc: </para> 
        /// <para>  procedure WriteToXMLDoc ( Objet : GalreTia . TXmlNode ) ;</para> 
        /// </remarks> 
        public void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                // The group values are written even when there are no welds, so a reader always
                // gets them back. The -1 index passed here is the same one used for the other
                // single-valued entries.
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "GroupElectrodeStrength", FGroupElectrodeStrength,  - 1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "GroupWeldType", FGroupWeldTypeInt,  - 1);
                {
                    T4Double[] welds = ListWithWelds;
                    // The "List_of_welds" node is created only when at least one weld exists. On
                    // reading, a missing list node yields an empty group, so an empty group
                    // survives a round trip.
                    if ((welds != null?welds.Length : 0) > 0)
                    {
                        int first = 0;
                        GalreTia.TXmlNode listNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "List_of_welds",  - 1);
                        for (int i = first; i <= ((ListWithWelds != null?ListWithWelds.Length : 0) - 1); ++i)
                        {
                            // Each "weld" child is written with its 0-based array index, and the
                            // fields are read straight from the arrays rather than through the
                            // 1-based getters.
                            GalreTia.TXmlNode weldNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "weld", i);
                            {
                                Galretia.Units.GeneralTools.WriteDoubleInXML(weldNode, "DistanceBegin", ListWithWelds[i].Val1,  - 1);
                                Galretia.Units.GeneralTools.WriteDoubleInXML(weldNode, "Length", ListWithWelds[i].Val2,  - 1);
                                Galretia.Units.GeneralTools.WriteDoubleInXML(weldNode, "DistanceEnd", ListWithWelds[i].Val3,  - 1);
                                Galretia.Units.GeneralTools.WriteDoubleInXML(weldNode, "Throat", ListWithWelds[i].Val4,  - 1);
                                Galretia.Units.GeneralTools.WriteIntegerInXML(weldNode, "WeldType", ListWithWeldTypeInts[i],  - 1);
                                Galretia.Units.GeneralTools.WriteDoubleInXML(weldNode, "ElectrodeStrength", ListWithElectrodeStrengths[i],  - 1);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A non-Exception object thrown from Delphi code arrives wrapped, so it is
                // unwrapped to expose the original object as the current exception.
                object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
                {
                    // ExceptObject is set only while the message is shown and is cleared
                    // afterwards. The error is not rethrown, so the caller cannot tell that
                    // writing stopped part way.
                    Borland.Delphi.Units.System.ExceptObject = E;
                    Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + ClassName(Borland.Delphi.Units.System.TObject_ClassInstance(this) as Meta) + " in XML document");
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
            }
        }

        /// <summary>  
        /// <para>Read the object from the XML file Doc</para>  
        /// <para>Object is the node where all information of the object are stored</para>  
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function ReadFromXMLDoc: </para> 
        /// <para>  procedure ReadFromXMLDoc ( Objet : GalreTia . TXmlNode ) ;</para> 
        /// </remarks> 
        public void ReadFromXMLDoc(GalreTia.TXmlNode Objet)
        {
            bool found = false;
            try
            {
                // Missing group entries fall back to an electrode strength of 60 and a weld type
                // of 1.
                FGroupElectrodeStrength = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "GroupElectrodeStrength", 60,  - 1);
                FGroupWeldTypeInt = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "GroupWeldType", 1,  - 1);
                GalreTia.TXmlNode listNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "List_of_welds", ref found);
                if (found)
                {
                    // Resizing to the child count keeps any existing values in the surviving slots
                    // and then zeroes the four distances. Types and strengths that are not
                    // overwritten below keep their earlier values.
                    IniListWithWelds(listNode.NodeCount);
                    int first = 0;
                    for (int i = first; i <= (listNode.NodeCount - 1); ++i)
                    {
                        GalreTia.TXmlNode weldNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, i, ref found);
                        // A child that cannot be fetched by index is skipped. Its distances stay
                        // 0, and its type and strength are whatever the resize left in that slot.
                        if (found)
                        {
                            // Missing weld entries fall back to 0 for distances, length and
                            // throat, 1 for weld type and 60 for electrode strength, matching the
                            // group defaults above.
                            ListWithWelds[i].Val1 = Galretia.Units.GeneralTools.ReadDoubleInXML(weldNode, "DistanceBegin", 0,  - 1);
                            ListWithWelds[i].Val2 = Galretia.Units.GeneralTools.ReadDoubleInXML(weldNode, "Length", 0,  - 1);
                            ListWithWelds[i].Val3 = Galretia.Units.GeneralTools.ReadDoubleInXML(weldNode, "DistanceEnd", 0,  - 1);
                            ListWithWelds[i].Val4 = Galretia.Units.GeneralTools.ReadDoubleInXML(weldNode, "Throat", 0,  - 1);
                            ListWithWeldTypeInts[i] = Galretia.Units.GeneralTools.ReadIntegerInXML(weldNode, "WeldType", 1,  - 1);
                            ListWithElectrodeStrengths[i] = Galretia.Units.GeneralTools.ReadDoubleInXML(weldNode, "ElectrodeStrength", 60,  - 1);
                        }
                    }
                }
                else
                {
                    // With no list node the group becomes empty. Passing -1 is treated the same as
                    // 0 by IniListWithWelds.
                    IniListWithWelds( - 1);
                }
            }
            catch (System.Exception ex)
            {
                // An exception part way through leaves the group values and the welds read so far
                // in place. Only a message is shown and nothing is rethrown.
                object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
                {
                    Borland.Delphi.Units.System.ExceptObject = E;
                    Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + ClassName(Borland.Delphi.Units.System.TObject_ClassInstance(this) as Meta) + " in XML document");
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
            }
        }

        /// <summary>  
        /// <para>Write the object in the XML file Doc</para>  
        /// <para>Object is the node in which one adds an node containing all the object information</para>  
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function WriteToXMLDocument: </para> 
        /// <para>  procedure WriteToXMLDocument ( Objet : Borland . Vcl . IXMLNode ) ;</para> 
        /// </remarks> 
        public void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            try
            {
                // This does the same as WriteToXMLDoc, but for the VCL IXMLNode document type,
                // with the same node names so either format stores the same fields.
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "GroupElectrodeStrength", FGroupElectrodeStrength,  - 1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "GroupWeldType", FGroupWeldTypeInt,  - 1);
                {
                    T4Double[] welds = ListWithWelds;
                    if ((welds != null?welds.Length : 0) > 0)
                    {
                        int first = 0;
                        // The list node is created only when welds exist, mirroring WriteToXMLDoc.
                        Borland.Vcl.IXMLNode listNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "List_of_welds",  - 1);
                        for (int i = first; i <= ((ListWithWelds != null?ListWithWelds.Length : 0) - 1); ++i)
                        {
                            Borland.Vcl.IXMLNode weldNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "weld", i);
                            {
                                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(weldNode, "DistanceBegin", ListWithWelds[i].Val1,  - 1);
                                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(weldNode, "Length", ListWithWelds[i].Val2,  - 1);
                                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(weldNode, "DistanceEnd", ListWithWelds[i].Val3,  - 1);
                                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(weldNode, "Throat", ListWithWelds[i].Val4,  - 1);
                                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(weldNode, "WeldType", ListWithWeldTypeInts[i],  - 1);
                                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(weldNode, "ElectrodeStrength", ListWithElectrodeStrengths[i],  - 1);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
                {
                    Borland.Delphi.Units.System.ExceptObject = E;
                    Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + ClassName(Borland.Delphi.Units.System.TObject_ClassInstance(this) as Meta) + " in XML document");
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
            }
        }

        /// <summary>  
        /// <para>Read the object from the XML file Doc</para>  
        /// <para>Object is the node where all information of the object are stored</para>  
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function ReadFromXMLDocument: </para> 
        /// <para>  procedure ReadFromXMLDocument ( Objet : Borland . Vcl . IXMLNode ) ;</para> 
        /// </remarks> 
        public void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            bool found = false;
            try
            {
                // This does the same as ReadFromXMLDoc, with the same defaults: 60 for strength
                // and 1 for type.
                FGroupElectrodeStrength = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "GroupElectrodeStrength", 60,  - 1);
                FGroupWeldTypeInt = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "GroupWeldType", 1,  - 1);
                Borland.Vcl.IXMLNode listNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "List_of_welds", ref found);
                if (found)
                {
                    // The child count is taken here and again in the loop header. If it changed in
                    // between, indices past the resized arrays would fail and be caught below.
                    IniListWithWelds(listNode.GetChildNodes().GetCount());
                    int first = 0;
                    for (int i = first; i <= (listNode.GetChildNodes().GetCount() - 1); ++i)
                    {
                        Borland.Vcl.IXMLNode weldNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, i, ref found);
                        if (found)
                        {
                            ListWithWelds[i].Val1 = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(weldNode, "DistanceBegin", 0,  - 1);
                            ListWithWelds[i].Val2 = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(weldNode, "Length", 0,  - 1);
                            ListWithWelds[i].Val3 = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(weldNode, "DistanceEnd", 0,  - 1);
                            ListWithWelds[i].Val4 = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(weldNode, "Throat", 0,  - 1);
                            ListWithWeldTypeInts[i] = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(weldNode, "WeldType", 1,  - 1);
                            ListWithElectrodeStrengths[i] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(weldNode, "ElectrodeStrength", 60,  - 1);
                        }
                    }
                }
                else
                {
                    // A missing list node empties the group, as in ReadFromXMLDoc.
                    IniListWithWelds( - 1);
                }
            }
            catch (System.Exception ex)
            {
                object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
                {
                    Borland.Delphi.Units.System.ExceptObject = E;
                    Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + ClassName(Borland.Delphi.Units.System.TObject_ClassInstance(this) as Meta) + " in XML document");
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
            }
        }

        /// <summary>  
        /// Initialize the list of Welds with theLength welds and put all welds to 0
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function IniListWithWelds: </para> 
        /// <para>  procedure IniListWithWelds ( theLength : Integer ) ;</para> 
        /// </remarks> 
        public void IniListWithWelds(int theLength)
        {
            {
                // All three parallel lists are resized to the same length so that one index always
                // addresses one weld in each. Values up to the shorter of the old and new lengths
                // are kept, for example 5 old welds resized to 3 keep the first 3.
                T4Double[] oldWelds = this.ListWithWelds;
                int newLength = theLength;
                // A negative length is clamped to 0, which empties every list.
                if (theLength < 0)
                    newLength = 0;
                this.ListWithWelds = new T4Double[newLength];
                T4Double[] newWelds = this.ListWithWelds;
                int copyCount;
                // Nothing is copied when the new length is 0 or there was no previous array.
                if (theLength > 0 && oldWelds != null) 
                {
                    if ((copyCount = oldWelds.Length) > theLength)
                        copyCount = theLength;
                    if (copyCount > 0)
                        System.Array.Copy(oldWelds, newWelds, copyCount);
                }
            }
            {
                int[] oldTypes = this.ListWithWeldTypeInts;
                int newLength = theLength;
                if (theLength < 0)
                    newLength = 0;
                this.ListWithWeldTypeInts = new int[newLength];
                int[] newTypes = this.ListWithWeldTypeInts;
                int copyCount;
                if (theLength > 0 && oldTypes != null) 
                {
                    if ((copyCount = oldTypes.Length) > theLength)
                        copyCount = theLength;
                    if (copyCount > 0)
                        System.Array.Copy(oldTypes, newTypes, copyCount);
                }
            }
            {
                double[] oldStrengths = this.ListWithElectrodeStrengths;
                int newLength = theLength;
                if (theLength < 0)
                    newLength = 0;
                this.ListWithElectrodeStrengths = new double[newLength];
                double[] newStrengths = this.ListWithElectrodeStrengths;
                if (theLength > 0 && oldStrengths != null) 
                {
                    int copyCount;
                    if ((copyCount = oldStrengths.Length) > theLength)
                        copyCount = theLength;
                    if (copyCount > 0)
                        System.Array.Copy(oldStrengths, newStrengths, copyCount);
                }
            }
            int first = 0;
            // Only the four distances of every slot are reset to 0. Weld types and electrode
            // strengths copied from the old arrays are kept, and new slots beyond the old length
            // start at 0 because the arrays are freshly allocated.
            for (int i = first; i <= (theLength - 1); ++i)
            {
                ListWithWelds[i].Val1 = 0;
                ListWithWelds[i].Val2 = 0;
                ListWithWelds[i].Val3 = 0;
                ListWithWelds[i].Val4 = 0;
            }
        }

        #region Properties...
        /// <summary>  
        /// The electrode strength of the weld group
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of property GroupElectrodeStrength: </para> 
        /// <para>  property GroupElectrodeStrength : Double read FGroupElectrodeStrength write FGroupElectrodeStrength ;</para> 
        /// </remarks> 
        [Browsable(false)]
        public double GroupElectrodeStrength
        {
            get
            {
                return FGroupElectrodeStrength;
            }

            set
            {
                FGroupElectrodeStrength = value;
            }
        }

        /// <summary>  
        /// The weld type of the weld group
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of property GroupWeldTypeInt: </para> 
        /// <para>  property GroupWeldTypeInt : Integer read FGroupWeldTypeInt write FGroupWeldTypeInt ;</para> 
        /// </remarks> 
        [Browsable(false)]
        public int GroupWeldTypeInt
        {
            get
            {
                return FGroupWeldTypeInt;
            }

            set
            {
                FGroupWeldTypeInt = value;
            }
        }

        /// <summary>  
        /// Set all characterisques of a weld
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of procedure SetWeld: </para> 
        /// <para>  procedure SetWeld ( WeldNumber : Integer ; WeldTypeInt : Integer ; DistanceBegin : Double ; WeldLength : Double ; DistanceEnd : Double ; Throat , ElectrodeStrength :Double) ;</para> 
        /// </remarks> 
        public void SetWeld(int WeldNumber, int WeldTypeInt, double DistanceBegin, double WeldLength, double DistanceEnd, double Throat, double ElectrodeStrength)
        {
            // Weld numbers are 1-based. A number of 0 or less, or one above the weld count, is
            // ignored without any error.
            if (WeldNumber > 0)
            {
                if (WeldNumber <= (ListWithWelds != null?ListWithWelds.Length : 0))
                {
                    ListWithWelds[WeldNumber - 1].Val1 = DistanceBegin;
                    ListWithWelds[WeldNumber - 1].Val2 = WeldLength;
                    ListWithWelds[WeldNumber - 1].Val3 = DistanceEnd;
                    ListWithWelds[WeldNumber - 1].Val4 = Throat;
                    ListWithWeldTypeInts[WeldNumber - 1] = WeldTypeInt;
                    ListWithElectrodeStrengths[WeldNumber - 1] = ElectrodeStrength;
                }
            }
        }

        /// <summary>  
        /// Get a of given weld
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function GetDistanceBegin: </para> 
        /// <para>  function GetDistanceBegin ( WeldNumber : Integer ) : Double ;</para> 
        /// </remarks> 
        public double GetDistanceBegin(int WeldNumber)
        {
            double result;
            // Weld numbers are 1-based, and an out-of-range number returns 0 rather than failing.
            // A caller cannot tell this apart from a stored 0.
            if (WeldNumber > 0)
            {
                if (WeldNumber <= (ListWithWelds != null?ListWithWelds.Length : 0))
                {
                    result = ListWithWelds[WeldNumber - 1].Val1;
                    {
                        return result;
                    }
                }
            }
            result = 0;
            return result;
        }

        /// <summary>  
        /// Get a of given weld
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function GetWeldLength: </para> 
        /// <para>  function GetWeldLength ( WeldNumber : Integer ) : Double ;</para> 
        /// </remarks> 
        public double GetWeldLength(int WeldNumber)
        {
            double result;
            if (WeldNumber > 0)
            {
                if (WeldNumber <= (ListWithWelds != null?ListWithWelds.Length : 0))
                {
                    result = ListWithWelds[WeldNumber - 1].Val2;
                    {
                        return result;
                    }
                }
            }
            result = 0;
            return result;
        }

        /// <summary>  
        /// Get a of given weld
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function GetDistanceEnd: </para> 
        /// <para>  function GetDistanceEnd ( WeldNumber : Integer ) : Double ;</para> 
        /// </remarks> 
        public double GetDistanceEnd(int WeldNumber)
        {
            double result;
            if (WeldNumber > 0)
            {
                if (WeldNumber <= (ListWithWelds != null?ListWithWelds.Length : 0))
                {
                    result = ListWithWelds[WeldNumber - 1].Val3;
                    {
                        return result;
                    }
                }
            }
            result = 0;
            return result;
        }

        /// <summary>  
        /// Get a of given weld
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function GetThroat: </para> 
        /// <para>  function GetThroat ( WeldNumber : Integer ) : Double ;</para> 
        /// </remarks> 
        public double GetThroat(int WeldNumber)
        {
            double result;
            if (WeldNumber > 0)
            {
                if (WeldNumber <= (ListWithWelds != null?ListWithWelds.Length : 0))
                {
                    result = ListWithWelds[WeldNumber - 1].Val4;
                    {
                        return result;
                    }
                }
            }
            result = 0;
            return result;
        }

        /// <summary>  
        /// Get a of given weld
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function GetWeldTypeInt: </para> 
        /// <para>  function GetWeldTypeInt ( WeldNumber : Integer ) : Integer ;</para> 
        /// </remarks> 
        public int GetWeldTypeInt(int WeldNumber)
        {
            int result;
            if (WeldNumber > 0)
            {
                // The bound is checked against the type list itself, not the weld list, so the
                // result stays in range even if the lengths differed.
                if (WeldNumber <= (ListWithWeldTypeInts != null?ListWithWeldTypeInts.Length : 0))
                {
                    result = ListWithWeldTypeInts[WeldNumber - 1];
                    {
                        return result;
                    }
                }
            }
            result = 0;
            return result;
        }

        /// <summary>  
        /// Get a of given weld
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function GetElectrodeStrength: </para> 
        /// <para>  function GetElectrodeStrength ( WeldNumber : Integer ) : Double ;</para> 
        /// </remarks> 
        public double GetElectrodeStrength(int WeldNumber)
        {
            double result;
            if (WeldNumber > 0)
            {
                // The bound is checked against the strength list itself. An out-of-range number
                // returns 0.
                if (WeldNumber <= (ListWithElectrodeStrengths != null?ListWithElectrodeStrengths.Length : 0))
                {
                    result = ListWithElectrodeStrengths[WeldNumber - 1];
                    {
                        return result;
                    }
                }
            }
            result = 0;
            return result;
        }

        /// <summary>  
        /// Get the number of welds 
        /// </summary> 
        /// <remarks>
        /// <para> Related Help File Topic: <see cref="Unit_Galretia_PowerConnect_Hints">Units</see> </para>
        /// <para> Original Pascal declaration of function GetNumberOfWelds: </para> 
        /// <para>  function GetNumberOfWelds : Integer ;</para> 
        /// </remarks> 
        public int GetNumberOfWelds()
        {
            int result;
            // The count comes from the weld list only. After IniListWithWelds all three lists have
            // this same length.
            result = ListWithWelds != null?ListWithWelds.Length : 0;
            return result;
        }
        #endregion
        /// <summary>
        /// The remaining members forward Delphi TObject behaviour to TObjectHelper, so this class
        /// can be used where the Delphi runtime expects an object.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(_TClass))]
        public _TClass ClassType()
        {
            return (_TClass)TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(Meta Self)
        {
            return TObjectHelper.ClassName((_TClass) Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(Meta Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs((_TClass) Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(_TClass))]
        public static _TClass ClassParent(Meta Self)
        {
            return TObjectHelper.ClassParent((_TClass) Self) as _TClass;
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(Meta Self)
        {
            return TObjectHelper.ClassInfo((_TClass) Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(Meta Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom((_TClass) Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(Meta Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress((_TClass) Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(Meta Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((_TClass) Self, ACode);
        }

        /// <summary>
        /// This forces the Delphi unit's class constructor to run before the class is first used,
        /// so the unit's initialization has taken place.
        /// </summary>
        static TDLL_Welds()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.Welds).TypeHandle);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
