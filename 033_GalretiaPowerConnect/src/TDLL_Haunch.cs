/*----------------------------------------------------------------------------------------

--GENERALITIES----------------------------------------------------------------------------
Name:           Haunch.cs
Description:    Define the parameters of the component to be welded
----------------------------------------------------------------------------------------*/

using System;
using GalreTia;
using GalreTia.PowerConnect;
using Borland.Vcl;
using Galretia.Units;
using Borland.Delphi;

namespace Galretia.PowerConnect
{
    /// <summary>
    /// Holds the dimensions of a welded haunch element, its section identifier and its set of
    /// welds, and copies, compares and stores them in XML. The constructor tags each instance with
    /// element type code 1, and Assign checks that code before copying from another element. Two
    /// parallel pairs of XML methods exist, one for TXmlNode trees and one for IXMLNode trees. Each
    /// method handles the base element first, then the same tag names, then a Welds child node. The
    /// Get_ and Set_ methods pass values straight through without checks.
    /// </summary>
    [TUnitName("Galretia.PowerConnect.Haunch")]
    public class TDLL_Haunch : TDLL_Element
    {
        /// <summary>
        /// Readers fall back to 200.0 when this tag is absent and to 400.0 for length. The gap, cut
        /// and plate fields below fall back to 0.0.
        /// </summary>
        internal double height;
        internal double length;
        internal double GapHeightInTheCorner;
        internal double GapLengthInTheCorner;
        internal double CutDistanceAtTheEndOfHeight;
        internal double CutDistanceAtTheEndOfLength;
        internal double ThicknessPlateOnCutAtTheEndOfHeight;
        internal double ThicknessPlateOnCutAtTheEndOfLength;
        /// <summary>
        /// Identifier of the section. When the stored value is missing or equals Guid.Empty, the
        /// readers ask the converter to derive it from the older XML layout.
        /// </summary>
        internal Guid FSectionID;
        /// <summary>
        /// Owned welds collection, created in the constructor and freed in Dispose. Assign and the
        /// readers fill this same instance rather than replacing it, so references obtained from
        /// Get_Welds stay valid.
        /// </summary>
        internal TDLL_Welds Welds;

        public TDLL_Haunch()
        {
            // Type code 1 marks a haunch, and Assign compares against it before casting the source
            // element to TDLL_Haunch.
            Set_ElementType(1);
            Welds = new TDLL_Welds();
        }

        public override void Dispose()
        {
            // The Disposed_ flag makes repeated Dispose calls harmless, so Welds is freed only
            // once. Welds is released before the base class, so the base cleanup runs last.
            if (!Disposed_)
            {
                Welds.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void Assign(TDLL_Element Element)
        {
            // Base data is copied for any element type. The haunch fields are copied only when the
            // source carries type code 1, so assigning from a stiffener (code 3) leaves them
            // unchanged.
            base.Assign(Element);
            if (Element.Get_ElementType() == 1)
            {
                TDLL_Haunch Haunch = (TDLL_Haunch)Element;
                height = Haunch.Get_height();
                length = Haunch.Get_length();
                GapHeightInTheCorner = Haunch.Get_GapHeightInTheCorner();
                GapLengthInTheCorner = Haunch.Get_GapLengthInTheCorner();
                CutDistanceAtTheEndOfHeight = Haunch.Get_CutDistanceAtTheEndOfHeight();
                CutDistanceAtTheEndOfLength = Haunch.Get_CutDistanceAtTheEndOfLength();
                ThicknessPlateOnCutAtTheEndOfHeight = Haunch.Get_ThicknessPlateOnCutAtTheEndOfHeight();
                ThicknessPlateOnCutAtTheEndOfLength = Haunch.Get_ThicknessPlateOnCutAtTheEndOfLength();
                FSectionID = Haunch.FSectionID;
                // Copies into the existing Welds object instead of taking the source's instance,
                // since each haunch frees its own Welds on Dispose.
                Welds.Assign(Haunch.Get_Welds());
            }
        }

        public override bool IsTheSame(TDLL_Element Element)
        {
            bool Result = base.IsTheSame(Element);
            // Haunch fields are compared only when the base comparison passes. Each &&
            // short-circuits, so the first mismatch stops the remaining comparisons.
            if (Result)
            {
                TDLL_Haunch Haunch = (TDLL_Haunch)Element;
                // Dimensions go through GeneralTools.CompareReal with 0.001 passed as tolerance,
                // while the section identifier must match exactly.
                Result = Result && GeneralTools.CompareReal(height, Haunch.height, 0.001);
                Result = Result && GeneralTools.CompareReal(length, Haunch.length, 0.001);
                Result = Result && GeneralTools.CompareReal(GapHeightInTheCorner, Haunch.GapHeightInTheCorner, 0.001);
                Result = Result && GeneralTools.CompareReal(GapLengthInTheCorner, Haunch.GapLengthInTheCorner, 0.001);
                Result = Result && GeneralTools.CompareReal(CutDistanceAtTheEndOfHeight, Haunch.CutDistanceAtTheEndOfHeight, 0.001);
                Result = Result && GeneralTools.CompareReal(CutDistanceAtTheEndOfLength, Haunch.CutDistanceAtTheEndOfLength, 0.001);
                Result = Result && GeneralTools.CompareReal(ThicknessPlateOnCutAtTheEndOfHeight, Haunch.ThicknessPlateOnCutAtTheEndOfHeight, 0.001);
                Result = Result && GeneralTools.CompareReal(ThicknessPlateOnCutAtTheEndOfLength, Haunch.ThicknessPlateOnCutAtTheEndOfLength, 0.001);
                Result = Result && Get_Welds().IsTheSame(Haunch.Get_Welds());
                Result = Result && (FSectionID == Haunch.FSectionID);
            }
            return Result;
        }

        public override void WriteToXMLDoc(TXmlNode Objet)
        {
            try
            {
                // Base element data is written first into the same node, then the fields as named
                // values, then the welds in a separate Welds child node. These tag names must
                // match the ones read in ReadFromXMLDoc.
                base.WriteToXMLDoc(Objet);
                GeneralTools.WriteDoubleInXML(Objet, "height", height, -1);
                GeneralTools.WriteDoubleInXML(Objet, "length", length, -1);
                GeneralTools.WriteDoubleInXML(Objet, "GapHeightInTheCorner", GapHeightInTheCorner, -1);
                GeneralTools.WriteDoubleInXML(Objet, "GapLengthInTheCorner", GapLengthInTheCorner, -1);
                GeneralTools.WriteDoubleInXML(Objet, "CutDistanceAtTheEndOfHeight", CutDistanceAtTheEndOfHeight, -1);
                GeneralTools.WriteDoubleInXML(Objet, "CutDistanceAtTheEndOfLength", CutDistanceAtTheEndOfLength, -1);
                GeneralTools.WriteDoubleInXML(Objet, "ThicknessPlateOnCutAtTheEndOfHeight", ThicknessPlateOnCutAtTheEndOfHeight, -1);
                GeneralTools.WriteDoubleInXML(Objet, "ThicknessPlateOnCutAtTheEndOfLength", ThicknessPlateOnCutAtTheEndOfLength, -1);
                GeneralTools.WriteStringInXML(Objet, "SectionID", FSectionID.ToString(), -1);
                TXmlNode Node = GeneralTools.SetXMLChild(Objet, "Welds", -1);
                Welds.WriteToXMLDoc(Node);
            }
            catch (Exception ex)
            {
                // The failure is shown to the user and not rethrown, so the caller is not told,
                // and the node may hold only part of the data.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName(this.GetType()) + " in XML document");
            }
        }

        public override void ReadFromXMLDoc(TXmlNode Objet, TUBSMConverter UBSMConverter)
        {
            bool Result = false;
            try
            {
                // Mirrors WriteToXMLDoc, and each missing tag takes the default given. For
                // example, a node without height or length yields 200.0 and 400.0.
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                height = GeneralTools.ReadDoubleInXML(Objet, "height", 200.0, -1);
                length = GeneralTools.ReadDoubleInXML(Objet, "length", 400.0, -1);
                GapHeightInTheCorner = GeneralTools.ReadDoubleInXML(Objet, "GapHeightInTheCorner", 0.0, -1);
                GapLengthInTheCorner = GeneralTools.ReadDoubleInXML(Objet, "GapLengthInTheCorner", 0.0, -1);
                CutDistanceAtTheEndOfHeight = GeneralTools.ReadDoubleInXML(Objet, "CutDistanceAtTheEndOfHeight", 0.0, -1);
                CutDistanceAtTheEndOfLength = GeneralTools.ReadDoubleInXML(Objet, "CutDistanceAtTheEndOfLength", 0.0, -1);
                ThicknessPlateOnCutAtTheEndOfHeight = GeneralTools.ReadDoubleInXML(Objet, "ThicknessPlateOnCutAtTheEndOfHeight", 0.0, -1);
                ThicknessPlateOnCutAtTheEndOfLength = GeneralTools.ReadDoubleInXML(Objet, "ThicknessPlateOnCutAtTheEndOfLength", 0.0, -1);
                // A missing SectionID tag yields the empty GUID string, which parses to Guid.Empty
                // and triggers the fallback below. A present but malformed string makes the Guid
                // constructor throw, which lands in the catch.
                FSectionID = new Guid(GeneralTools.ReadStringInXML(Objet, "SectionID", Guid.Empty.ToString(), -1));
                if (FSectionID.Equals(Guid.Empty))
                {
                    // Guid.Empty marks data without a stored identifier, so the converter derives
                    // the section from the node itself.
                    FSectionID = UBSMConverter.SectionFromOldXML(Objet);
                }
                // Result reports whether the Welds child exists. Without that child, the current
                // welds are kept as they were.
                TXmlNode Node = GeneralTools.GetXMLChild(Objet, "Welds", ref Result);
                if (Result)
                {
                    Welds.ReadFromXMLDoc(Node);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed. Fields read before the failure keep their new
                // values, and the rest keep their previous ones.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName(this.GetType()) + " in XML document");
            }
        }

        /// <summary>
        /// Same content and tag names as WriteToXMLDoc, but written through the IXMLNode interface
        /// and the ...File helpers. A change to one pair of methods must be repeated in the other
        /// to keep both formats readable.
        /// </summary>
        public override void WriteToXMLDocument(IXMLNode Objet)
        {
            try
            {
                base.WriteToXMLDocument(Objet);
                GeneralTools.WriteDoubleInXMLFile(Objet, "height", height, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "length", length, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "GapHeightInTheCorner", GapHeightInTheCorner, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "GapLengthInTheCorner", GapLengthInTheCorner, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "CutDistanceAtTheEndOfHeight", CutDistanceAtTheEndOfHeight, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "CutDistanceAtTheEndOfLength", CutDistanceAtTheEndOfLength, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "ThicknessPlateOnCutAtTheEndOfHeight", ThicknessPlateOnCutAtTheEndOfHeight, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "ThicknessPlateOnCutAtTheEndOfLength", ThicknessPlateOnCutAtTheEndOfLength, -1);
                GeneralTools.WriteStringInXMLFile(Objet, "SectionID", FSectionID.ToString(), -1);
                IXMLNode Node = GeneralTools.SetXMLChildObject(Objet, "Welds", -1);
                Welds.WriteToXMLDocument(Node);
            }
            catch (Exception ex)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName(this.GetType()) + " in XML document");
            }
        }

        public override void ReadFromXMLDocument(IXMLNode Objet, TUBSMConverter UBSMConverter)
        {
            bool Result = false;
            try
            {
                // Mirrors ReadFromXMLDoc for IXMLNode trees, with the same defaults and the same
                // fallback to the converter on an empty GUID.
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                height = GeneralTools.ReadDoubleInXMLFile(Objet, "height", 200.0, -1);
                length = GeneralTools.ReadDoubleInXMLFile(Objet, "length", 400.0, -1);
                GapHeightInTheCorner = GeneralTools.ReadDoubleInXMLFile(Objet, "GapHeightInTheCorner", 0.0, -1);
                GapLengthInTheCorner = GeneralTools.ReadDoubleInXMLFile(Objet, "GapLengthInTheCorner", 0.0, -1);
                CutDistanceAtTheEndOfHeight = GeneralTools.ReadDoubleInXMLFile(Objet, "CutDistanceAtTheEndOfHeight", 0.0, -1);
                CutDistanceAtTheEndOfLength = GeneralTools.ReadDoubleInXMLFile(Objet, "CutDistanceAtTheEndOfLength", 0.0, -1);
                ThicknessPlateOnCutAtTheEndOfHeight = GeneralTools.ReadDoubleInXMLFile(Objet, "ThicknessPlateOnCutAtTheEndOfHeight", 0.0, -1);
                ThicknessPlateOnCutAtTheEndOfLength = GeneralTools.ReadDoubleInXMLFile(Objet, "ThicknessPlateOnCutAtTheEndOfLength", 0.0, -1);
                FSectionID = new Guid(GeneralTools.ReadStringInXMLFile(Objet, "SectionID", Guid.Empty.ToString(), -1));
                if (FSectionID.Equals(Guid.Empty))
                {
                    FSectionID = UBSMConverter.SectionFromOldXML(Objet);
                }
                IXMLNode Node = GeneralTools.GetXMLChildObject(Objet, "Welds", ref Result);
                if (Result)
                {
                    Welds.ReadFromXMLDocument(Node);
                }
            }
            catch (Exception ex)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName(this.GetType()) + " in XML document");
            }
        }

        public double Get_height()
        {
            double Result = height;
            return Result;
        }

        public double Get_length()
        {
            double Result = length;
            return Result;
        }

        public double Get_GapHeightInTheCorner()
        {
            double Result = GapHeightInTheCorner;
            return Result;
        }

        public double Get_GapLengthInTheCorner()
        {
            double Result = GapLengthInTheCorner;
            return Result;
        }

        public double Get_CutDistanceAtTheEndOfHeight()
        {
            double Result = CutDistanceAtTheEndOfHeight;
            return Result;
        }

        public double Get_CutDistanceAtTheEndOfLength()
        {
            double Result = CutDistanceAtTheEndOfLength;
            return Result;
        }

        public double Get_ThicknessPlateOnCutAtTheEndOfHeight()
        {
            double Result = ThicknessPlateOnCutAtTheEndOfHeight;
            return Result;
        }

        public double Get_ThicknessPlateOnCutAtTheEndOfLength()
        {
            double Result = ThicknessPlateOnCutAtTheEndOfLength;
            return Result;
        }

        /// <summary>
        /// Hidden from property browsers. Unlike the other fields, the identifier is exposed as a
        /// property rather than a Get_/Set_ pair.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Guid SectionID
        {
            get
            {
                Guid Result = FSectionID;
                return Result;
            }
            set
            {
                FSectionID = value;
            }
        }

        public TDLL_Welds Get_Welds()
        {
            // Returns the owned instance itself, so changes made through it alter this haunch.
            // Freeing it belongs to Dispose alone.
            TDLL_Welds Result = Welds;
            return Result;
        }

        public void Set_height(double NewValue)
        {
            // The setters store the value with no range checks, so zero or negative sizes are
            // accepted as given.
            height = NewValue;
        }

        public void Set_length(double NewValue)
        {
            length = NewValue;
        }

        public void Set_GapHeightInTheCorner(double NewValue)
        {
            GapHeightInTheCorner = NewValue;
        }

        public void Set_GapLengthInTheCorner(double NewValue)
        {
            GapLengthInTheCorner = NewValue;
        }

        public void Set_CutDistanceAtTheEndOfHeight(double NewValue)
        {
            CutDistanceAtTheEndOfHeight = NewValue;
        }

        public void Set_CutDistanceAtTheEndOfLength(double NewValue)
        {
            CutDistanceAtTheEndOfLength = NewValue;
        }

        public void Set_ThicknessPlateOnCutAtTheEndOfHeight(double NewValue)
        {
            ThicknessPlateOnCutAtTheEndOfHeight = NewValue;
        }

        public void Set_ThicknessPlateOnCutAtTheEndOfLength(double NewValue)
        {
            ThicknessPlateOnCutAtTheEndOfLength = NewValue;
        }
    }
}
