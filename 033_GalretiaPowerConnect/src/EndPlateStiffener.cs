/*
 * Holds an end plate stiffener's length, height, thickness, two cut sizes, two cut-direction
 * flags, two internal-corner gaps and a weld set as a TDLL_Element with type code 6. Assign and
 * IsTheSame run the base-class step first, then handle the nine values, then pass the welds to the
 * weld set's own Assign or IsTheSame. Two XML pairs, one on TXmlNode and one on IXMLNode, write or
 * read the base data, then the nine values by name, then a "Welds" child node. The weld set is
 * created in the constructor and freed in Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using GalreTia;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Interfaces;
using Galretia.PowerConnect.Units;
using Galretia.Units;
using GalreTia.PowerConnect;

namespace Galretia.PowerConnect
{
    [TUnitName("Galretia.PowerConnect.EndPlateStiffener")]
    public class TDLL_EndPlateStiffener : TDLL_Element
    {
        /// <summary>
        /// Length, Height, Thickness and both cut sizes are 0.0 after construction, but reading XML
        /// without these entries gives 80.0, 80.0, 10.0, 40.0 and 40.0.
        /// </summary>
        internal double Length;

        internal double Height;

        internal double Thickness;

        internal double CutOnLength;

        internal double CutOnHeight;

        /// <summary>
        /// Both flags start false, are read with false as the default argument, and are compared
        /// exactly in IsTheSame rather than with a tolerance.
        /// </summary>
        internal bool HorizontalCutParallelWithBeam;

        internal bool VerticalCutParallelWithColumn;

        /// <summary>
        /// Both gaps start at 0.0 and are read with 0.0 as the default argument.
        /// </summary>
        internal double GapHeightOnInternalCorner;

        internal double GapLengthOnInternalCorner;

        /// <summary>
        /// Owned by this stiffener: it is created in the constructor and freed in Dispose, and
        /// Assign and the readers call into it rather than replacing it.
        /// </summary>
        internal TDLL_Welds Welds;

        static TDLL_EndPlateStiffener()
        {
            // Forces the static initializer of the Units.EndPlateStiffener type to run before this
            // class is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.EndPlateStiffener).TypeHandle);
        }

        public TDLL_EndPlateStiffener()
        {
            // Assign tests for type code 6 before copying stiffener fields.
            Set_ElementType(6);
            // Only the weld set is created here, so every numeric field keeps 0.0 and both flags
            // stay false until they are set, assigned or read.
            Welds = new TDLL_Welds();
        }

        public override void Dispose()
        {
            // The Disposed_ flag turns repeated calls into no-ops, so the weld set is freed once,
            // before the base class is disposed.
            if (!Disposed_)
            {
                Welds.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void Assign(TDLL_Element Element)
        {
            base.Assign(Element);
            // For a source with any other type code, only the base-class copy happens and the
            // stiffener fields keep their current values.
            if (Element.Get_ElementType() == 6)
            {
                TDLL_EndPlateStiffener tDLL_EndPlateStiffener = (TDLL_EndPlateStiffener)Element;
                Length = tDLL_EndPlateStiffener.Length;
                Height = tDLL_EndPlateStiffener.Height;
                Thickness = tDLL_EndPlateStiffener.Thickness;
                CutOnLength = tDLL_EndPlateStiffener.CutOnLength;
                CutOnHeight = tDLL_EndPlateStiffener.CutOnHeight;
                HorizontalCutParallelWithBeam = tDLL_EndPlateStiffener.HorizontalCutParallelWithBeam;
                VerticalCutParallelWithColumn = tDLL_EndPlateStiffener.VerticalCutParallelWithColumn;
                GapHeightOnInternalCorner = tDLL_EndPlateStiffener.GapHeightOnInternalCorner;
                GapLengthOnInternalCorner = tDLL_EndPlateStiffener.GapLengthOnInternalCorner;
                // This copies into this stiffener's own weld set, so source and target still hold
                // separate weld objects afterwards.
                Welds.Assign(tDLL_EndPlateStiffener.Get_Welds());
            }
        }

        public override bool IsTheSame(TDLL_Element Element)
        {
            bool result = base.IsTheSame(Element);
            // Stiffener fields are compared only when the base comparison succeeds, and the cast
            // below is reached only in that case.
            if (result)
            {
                TDLL_EndPlateStiffener tDLL_EndPlateStiffener = (TDLL_EndPlateStiffener)Element;
                // Each number goes to CompareReal with 0.001 as the tolerance argument, and &&
                // stops at the first mismatch; if Length differs, for example, none of the later
                // fields or the welds are checked.
                result = result && GeneralTools.CompareReal(Length, tDLL_EndPlateStiffener.Length, 0.001);
                result = result && GeneralTools.CompareReal(Height, tDLL_EndPlateStiffener.Height, 0.001);
                result = result && GeneralTools.CompareReal(Thickness, tDLL_EndPlateStiffener.Thickness, 0.001);
                result = result && GeneralTools.CompareReal(CutOnLength, tDLL_EndPlateStiffener.CutOnLength, 0.001);
                result = result && GeneralTools.CompareReal(CutOnHeight, tDLL_EndPlateStiffener.CutOnHeight, 0.001);
                // The flags use plain equality, so true against false fails here whatever the
                // numeric fields hold.
                result = result && HorizontalCutParallelWithBeam == tDLL_EndPlateStiffener.HorizontalCutParallelWithBeam;
                result = result && VerticalCutParallelWithColumn == tDLL_EndPlateStiffener.VerticalCutParallelWithColumn;
                result = result && GeneralTools.CompareReal(GapHeightOnInternalCorner, tDLL_EndPlateStiffener.GapHeightOnInternalCorner, 0.001);
                result = result && GeneralTools.CompareReal(GapLengthOnInternalCorner, tDLL_EndPlateStiffener.GapLengthOnInternalCorner, 0.001);
                // The welds are compared last, only after all nine values have matched.
                result = result && Get_Welds().IsTheSame(tDLL_EndPlateStiffener.Get_Welds());
            }
            return result;
        }

        public override void WriteToXMLDoc(TXmlNode Objet)
        {
            // An exception while writing is caught and shown in a dialog instead of reaching the
            // caller, so entries written before the failure stay in the node.
            try
            {
                base.WriteToXMLDoc(Objet);
                GeneralTools.WriteDoubleInXML(Objet, "Length", Length, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Height", Height, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Thickness", Thickness, -1);
                GeneralTools.WriteDoubleInXML(Objet, "CutOnLength", CutOnLength, -1);
                GeneralTools.WriteDoubleInXML(Objet, "CutOnHeight", CutOnHeight, -1);
                // The flags go through the boolean helper; the readers use the matching
                // ReadBooleanInXML with false as the default.
                GeneralTools.WriteBooleanInXML(Objet, "HorizontalCutParallelWithBeam", HorizontalCutParallelWithBeam, -1);
                GeneralTools.WriteBooleanInXML(Objet, "VerticalCutParallelWithColumn", VerticalCutParallelWithColumn, -1);
                GeneralTools.WriteDoubleInXML(Objet, "GapHeightOnInternalCorner", GapHeightOnInternalCorner, -1);
                GeneralTools.WriteDoubleInXML(Objet, "GapLengthOnInternalCorner", GapLengthOnInternalCorner, -1);
                // The weld set is written under a "Welds" child, which the readers look up by that
                // same name.
                TXmlNode objet2 = GeneralTools.SetXMLChild(Objet, "Welds", -1);
                Welds.WriteToXMLDoc(objet2);
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }

        public override void ReadFromXMLDoc(TXmlNode Objet, TUBSMConverter UBSMConverter)
        {
            TXmlNode tXmlNode;
            bool found = default(bool);
            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                // Default arguments are Length 80.0, Height 80.0, Thickness 10.0, both cuts 40.0
                // and both gaps 0.0, so only the gaps match the values a new object starts with.
                Length = GeneralTools.ReadDoubleInXML(Objet, "Length", 80.0, -1);
                Height = GeneralTools.ReadDoubleInXML(Objet, "Height", 80.0, -1);
                Thickness = GeneralTools.ReadDoubleInXML(Objet, "Thickness", 10.0, -1);
                CutOnLength = GeneralTools.ReadDoubleInXML(Objet, "CutOnLength", 40.0, -1);
                CutOnHeight = GeneralTools.ReadDoubleInXML(Objet, "CutOnHeight", 40.0, -1);
                HorizontalCutParallelWithBeam = GeneralTools.ReadBooleanInXML(Objet, "HorizontalCutParallelWithBeam", false, -1);
                VerticalCutParallelWithColumn = GeneralTools.ReadBooleanInXML(Objet, "VerticalCutParallelWithColumn", false, -1);
                GapHeightOnInternalCorner = GeneralTools.ReadDoubleInXML(Objet, "GapHeightOnInternalCorner", 0.0, -1);
                GapLengthOnInternalCorner = GeneralTools.ReadDoubleInXML(Objet, "GapLengthOnInternalCorner", 0.0, -1);
                tXmlNode = GeneralTools.GetXMLChild(Objet, "Welds", ref found);
                // When no "Welds" child exists, the weld set is left as it was before the read.
                if (found)
                {
                    Welds.ReadFromXMLDoc(tXmlNode);
                }
            }
            catch (Exception)
            {
                // A failed read is reported in a dialog and not rethrown, so fields read before
                // the failure hold new values and the rest keep their old ones.
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }

        public override void WriteToXMLDocument(IXMLNode Objet)
        {
            // This follows the same order and names as WriteToXMLDoc, but goes through IXMLNode
            // and the ...InXMLFile helpers.
            try
            {
                base.WriteToXMLDocument(Objet);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Length", Length, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Height", Height, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Thickness, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "CutOnLength", CutOnLength, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "CutOnHeight", CutOnHeight, -1);
                GeneralTools.WriteBooleanInXMLFile(Objet, "HorizontalCutParallelWithBeam", HorizontalCutParallelWithBeam, -1);
                GeneralTools.WriteBooleanInXMLFile(Objet, "VerticalCutParallelWithColumn", VerticalCutParallelWithColumn, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "GapHeightOnInternalCorner", GapHeightOnInternalCorner, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "GapLengthOnInternalCorner", GapLengthOnInternalCorner, -1);
                IXMLNode objet2 = GeneralTools.SetXMLChildObject(Objet, "Welds", -1);
                Welds.WriteToXMLDocument(objet2);
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }

        public override void ReadFromXMLDocument(IXMLNode Objet, TUBSMConverter UBSMConverter)
        {
            IXMLNode iXMLNode;
            bool found = default(bool);
            try
            {
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                // The entry names and default arguments are the same as in ReadFromXMLDoc.
                Length = GeneralTools.ReadDoubleInXMLFile(Objet, "Length", 80.0, -1);
                Height = GeneralTools.ReadDoubleInXMLFile(Objet, "Height", 80.0, -1);
                Thickness = GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 10.0, -1);
                CutOnLength = GeneralTools.ReadDoubleInXMLFile(Objet, "CutOnLength", 40.0, -1);
                CutOnHeight = GeneralTools.ReadDoubleInXMLFile(Objet, "CutOnHeight", 40.0, -1);
                HorizontalCutParallelWithBeam = GeneralTools.ReadBooleanInXMLFile(Objet, "HorizontalCutParallelWithBeam", false, -1);
                VerticalCutParallelWithColumn = GeneralTools.ReadBooleanInXMLFile(Objet, "VerticalCutParallelWithColumn", false, -1);
                GapHeightOnInternalCorner = GeneralTools.ReadDoubleInXMLFile(Objet, "GapHeightOnInternalCorner", 0.0, -1);
                GapLengthOnInternalCorner = GeneralTools.ReadDoubleInXMLFile(Objet, "GapLengthOnInternalCorner", 0.0, -1);
                // The lookup sets found, and the weld set is read only when the child is present.
                iXMLNode = GeneralTools.GetXMLChildObject(Objet, "Welds", ref found);
                if (found)
                {
                    Welds.ReadFromXMLDocument(iXMLNode);
                }
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// The getters return fields directly, and no method in this class calls them except
        /// Get_Welds, which IsTheSame uses.
        /// </summary>
        public double Get_Length()
        {
            double result = Length;
            return result;
        }

        public double Get_Height()
        {
            double result = Height;
            return result;
        }

        public double Get_Thickness()
        {
            double result = Thickness;
            return result;
        }

        public double Get_CutOnLength()
        {
            double result = CutOnLength;
            return result;
        }

        public double Get_CutOnHeight()
        {
            double result = CutOnHeight;
            return result;
        }

        public bool Get_HorizontalCutParallelWithBeam()
        {
            bool result = HorizontalCutParallelWithBeam;
            return result;
        }

        public bool Get_VerticalCutParallelWithColumn()
        {
            bool result = VerticalCutParallelWithColumn;
            return result;
        }

        public double Get_GapHeightOnInternalCorner()
        {
            double result = GapHeightOnInternalCorner;
            return result;
        }

        public double Get_GapLengthOnInternalCorner()
        {
            double result = GapLengthOnInternalCorner;
            return result;
        }

        /// <summary>
        /// Returns the owned weld set itself, so changes made through the result affect this
        /// stiffener.
        /// </summary>
        public TDLL_Welds Get_Welds()
        {
            TDLL_Welds result = Welds;
            return result;
        }

        /// <summary>
        /// The setters store values unchecked, with no range or consistency rule between a cut size
        /// and its length or height.
        /// </summary>
        public void Set_Length(double NewValue)
        {
            Length = NewValue;
        }

        public void Set_Height(double NewValue)
        {
            Height = NewValue;
        }

        public void Set_Thickness(double NewValue)
        {
            Thickness = NewValue;
        }

        public void Set_CutOnLength(double NewValue)
        {
            CutOnLength = NewValue;
        }

        public void Set_CutOnHeight(double NewValue)
        {
            CutOnHeight = NewValue;
        }

        /// <summary>
        /// The flag setters accept either value with no link between the two flags.
        /// </summary>
        public void Set_HorizontalCutParallelWithBeam(bool NewValue)
        {
            HorizontalCutParallelWithBeam = NewValue;
        }

        public void Set_VerticalCutParallelWithColumn(bool NewValue)
        {
            VerticalCutParallelWithColumn = NewValue;
        }

        public void Set_GapHeightOnInternalCorner(double NewValue)
        {
            GapHeightOnInternalCorner = NewValue;
        }

        public void Set_GapLengthOnInternalCorner(double NewValue)
        {
            GapLengthOnInternalCorner = NewValue;
        }
    }
}
