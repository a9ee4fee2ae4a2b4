/*----------------------------------------------------------------------------------------

--GENERALITIES----------------------------------------------------------------------------
Name:           Stiffener.cs
Description:    Define the parameters of the stiffeners to be welded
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
    /// Holds the dimensions of a welded stiffener and its set of welds, and copies, compares and
    /// stores them in XML. The constructor tags each instance with element type code 3, and Assign
    /// checks that code before copying from another element. One XML method pair works on TXmlNode
    /// trees and another on IXMLNode trees. Both handle the base element first, then seven named
    /// dimensions, then a Welds child node. The Get_ and Set_ methods pass values straight through.
    /// </summary>
    [TUnitName("Galretia.PowerConnect.Stiffener")]
    public class TDLL_Stiffener : TDLL_Element
    {
        /// <summary>
        /// Readers fall back to these defaults when a tag is missing: 15.0 for Thickness, 80.0 for
        /// Width and 100.0 for HorizontalLength. Both gaps fall back to 20.0, and DistFromCenter
        /// and HeightDifference to 0.0.
        /// </summary>
        internal double Thickness;
        internal double Width;
        internal double HorizontalLength;
        internal double GapOnLength;
        internal double GapOnWidth;
        internal double DistFromCenter;
        internal double HeightDifference;
        /// <summary>
        /// Owned welds collection, created by the constructor and freed in Dispose. The other
        /// methods fill this instance in place rather than replacing it.
        /// </summary>
        internal TDLL_Welds Welds;
        public TDLL_Stiffener()
        {
            // Type code 3 marks a stiffener. Assign copies the stiffener fields only when the
            // source carries this code.
            Set_ElementType(3);
            Welds = new TDLL_Welds();
        }

        public override void Dispose()
        {
            // Guarded by Disposed_, so Welds is freed once even if Dispose runs again. Welds is
            // released before the base cleanup.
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
            // Base data is copied whatever the source type. For another type, such as a haunch
            // with code 1, the stiffener fields stay as they were.
            if (Element.Get_ElementType() == 3)
            {
                TDLL_Stiffener Stiffener = (TDLL_Stiffener)Element;
                Thickness = Stiffener.Thickness;
                Width = Stiffener.Width;
                HorizontalLength = Stiffener.HorizontalLength;
                GapOnLength = Stiffener.GapOnLength;
                GapOnWidth = Stiffener.GapOnWidth;
                DistFromCenter = Stiffener.DistFromCenter;
                HeightDifference = Stiffener.HeightDifference;
                // Welds are copied into this element's own collection rather than taking the
                // source's instance, since each element frees its own on Dispose.
                Welds.Assign(Stiffener.Get_Welds());
            }
        }

        public override bool IsTheSame(TDLL_Element Element)
        {
            bool Result = base.IsTheSame(Element);
            // Stiffener fields are compared only after the base comparison passes. The && chain
            // stops at the first mismatch, and each dimension goes through CompareReal with 0.001
            // as tolerance.
            if (Result)
            {
                TDLL_Stiffener Stiffener = (TDLL_Stiffener)Element;
                Result = Result && GeneralTools.CompareReal(Thickness, Stiffener.Thickness, 0.001);
                Result = Result && GeneralTools.CompareReal(Width, Stiffener.Width, 0.001);
                Result = Result && GeneralTools.CompareReal(HorizontalLength, Stiffener.HorizontalLength, 0.001);
                Result = Result && GeneralTools.CompareReal(GapOnLength, Stiffener.GapOnLength, 0.001);
                Result = Result && GeneralTools.CompareReal(GapOnWidth, Stiffener.GapOnWidth, 0.001);
                Result = Result && GeneralTools.CompareReal(DistFromCenter, Stiffener.DistFromCenter, 0.001);
                Result = Result && GeneralTools.CompareReal(HeightDifference, Stiffener.HeightDifference, 0.001);
                Result = Result && Welds.IsTheSame(Stiffener.Get_Welds());
            }
            return Result;
        }

        public override void WriteToXMLDoc(TXmlNode Objet)
        {
            try
            {
                // Writes base data first, then the seven dimensions as named values, then the
                // welds under a Welds child node. ReadFromXMLDoc expects the same names.
                base.WriteToXMLDoc(Objet);
                GeneralTools.WriteDoubleInXML(Objet, "Thickness", Thickness, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Width", Width, -1);
                GeneralTools.WriteDoubleInXML(Objet, "HorizontalLength", HorizontalLength, -1);
                GeneralTools.WriteDoubleInXML(Objet, "GapOnLength", GapOnLength, -1);
                GeneralTools.WriteDoubleInXML(Objet, "GapOnWidth", GapOnWidth, -1);
                GeneralTools.WriteDoubleInXML(Objet, "DistFromCenter", DistFromCenter, -1);
                GeneralTools.WriteDoubleInXML(Objet, "HeightDifference", HeightDifference, -1);
                TXmlNode Node = GeneralTools.SetXMLChild(Objet, "Welds", -1);
                Welds.WriteToXMLDoc(Node);
            }
            catch (Exception ex)
            {
                // Errors are reported with a message box and not rethrown, so the caller cannot
                // tell a failed write from a good one.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName(this.GetType()) + " in XML document");
            }
        }

        public override void ReadFromXMLDoc(TXmlNode Objet, TUBSMConverter UBSMConverter)
        {
            bool Result = false;
            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                // Each missing tag takes the default passed here. For instance, a node with none
                // of these tags gives a 15 by 80 stiffener with length 100, gaps of 20 and zero
                // offsets.
                Thickness = GeneralTools.ReadDoubleInXML(Objet, "Thickness", 15.0, -1);
                Width = GeneralTools.ReadDoubleInXML(Objet, "Width", 80.0, -1);
                HorizontalLength = GeneralTools.ReadDoubleInXML(Objet, "HorizontalLength", 100.0, -1);
                GapOnLength = GeneralTools.ReadDoubleInXML(Objet, "GapOnLength", 20.0, -1);
                GapOnWidth = GeneralTools.ReadDoubleInXML(Objet, "GapOnWidth", 20.0, -1);
                DistFromCenter = GeneralTools.ReadDoubleInXML(Objet, "DistFromCenter", 0.0, -1);
                HeightDifference = GeneralTools.ReadDoubleInXML(Objet, "HeightDifference", 0.0, -1);
                // Result tells whether a Welds child exists. If it does not, the welds are left
                // unchanged.
                TXmlNode Node = GeneralTools.GetXMLChild(Objet, "Welds", ref Result);
                if (Result)
                {
                    Welds.ReadFromXMLDoc(Node);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed. Values read before the failure are kept, and
                // later fields keep their earlier values.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName(this.GetType()) + " in XML document");
            }
        }

        /// <summary>
        /// Same layout as WriteToXMLDoc but written through IXMLNode and the ...File helpers. Both
        /// pairs must be changed together to keep the two formats in step.
        /// </summary>
        public override void WriteToXMLDocument(IXMLNode Objet)
        {
            try
            {
                base.WriteToXMLDocument(Objet);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Thickness, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Width, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "HorizontalLength", HorizontalLength, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "GapOnLength", GapOnLength, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "GapOnWidth", GapOnWidth, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "DistFromCenter", DistFromCenter, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "HeightDifference", HeightDifference, -1);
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
                // Mirrors ReadFromXMLDoc for IXMLNode trees with the same defaults. UBSMConverter
                // is only handed on to the base class, since the stiffener has no section
                // identifier to recover.
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                Thickness = GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 15.0, -1);
                Width = GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 80.0, -1);
                HorizontalLength = GeneralTools.ReadDoubleInXMLFile(Objet, "HorizontalLength", 100.0, -1);
                GapOnLength = GeneralTools.ReadDoubleInXMLFile(Objet, "GapOnLength", 20.0, -1);
                GapOnWidth = GeneralTools.ReadDoubleInXMLFile(Objet, "GapOnWidth", 20.0, -1);
                DistFromCenter = GeneralTools.ReadDoubleInXMLFile(Objet, "DistFromCenter", 0.0, -1);
                HeightDifference = GeneralTools.ReadDoubleInXMLFile(Objet, "HeightDifference", 0.0, -1);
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

        public double Get_Thickness()
        {
            return Thickness;
        }

        public double Get_Width()
        {
            return Width;
        }

        public double Get_HorizontalLength()
        {
            return HorizontalLength;
        }

        public double Get_GapOnLength()
        {
            return GapOnLength;
        }

        public double Get_GapOnWidth()
        {
            return GapOnWidth;
        }

        public double Get_DistFromCenter()
        {
            return DistFromCenter;
        }

        public double Get_HeightDifference()
        {
            return HeightDifference;
        }

        public TDLL_Welds Get_Welds()
        {
            // Returns the owned instance, so callers edit this stiffener's welds directly and must
            // leave freeing it to Dispose.
            return Welds;
        }

        public void Set_Thickness(double NewValue)
        {
            // The setters do no validation, so zero, negative or any other values are stored as
            // given.
            Thickness = NewValue;
        }

        public void Set_Width(double NewValue)
        {
            Width = NewValue;
        }

        public void Set_HorizontalLength(double NewValue)
        {
            HorizontalLength = NewValue;
        }

        public void Set_GapOnLength(double NewValue)
        {
            GapOnLength = NewValue;
        }

        public void Set_GapOnWidth(double NewValue)
        {
            GapOnWidth = NewValue;
        }

        public void Set_DistFromCenter(double NewValue)
        {
            DistFromCenter = NewValue;
        }

        public void Set_HeightDifference(double NewValue)
        {
            HeightDifference = NewValue;
        }
    }
}
