/*
 * Represents a plate on a web that is fixed by welds, held as an element with type code 4. It
 * keeps thickness, length and width, a full-plated flag, an integer double-sided value and two
 * extension lengths. It also owns a TDLL_Welds object, created in the constructor and freed in
 * Dispose. Assign and IsTheSame run the base element logic first and then the plate fields and the
 * welds. Two pairs of methods save and load the same named entries, one through GalreTia.TXmlNode
 * and one through Borland.Vcl.IXMLNode. The welds go into a child node called "Welds".
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace Galretia.PowerConnect
{
    using Borland.Delphi.Units;
    [Borland.Delphi.TUnitNameAttribute("Galretia.PowerConnect.WebPlate")]
    public class TDLL_WebPlate : TDLL_Element
    {
        /// <summary>
        /// Plate size. When an entry is missing, the XML readers fall back to 10 for Thickness and
        /// 100 for Length and Width. The setters do not check ranges.
        /// </summary>
        internal double Thickness;
        internal double Length;
        internal double Width;
        /// <summary>
        /// Read as true when the XML entry is missing. It is compared exactly in IsTheSame.
        /// </summary>
        internal bool FullPlated;
        /// <summary>
        /// Stored as an int, not a bool, and written with the integer XML helpers. A missing entry
        /// reads as 0, and IsTheSame compares it exactly, so 1 and 2 count as different.
        /// </summary>
        internal int DoubleSided;
        /// <summary>
        /// Extension lengths below and above. Both read as 0 when the XML entry is absent.
        /// </summary>
        internal double ExtentionBelow;
        internal double ExtentionAbove;
        /// <summary>
        /// Owned by this plate and never replaced. Assign and the XML readers fill it in place.
        /// </summary>
        internal TDLL_Welds Welds;
        public TDLL_WebPlate()
        {
            // Type code 4 is the value Assign tests before it casts the source to TDLL_WebPlate.
            Set_ElementType(4);
            this.Welds = new TDLL_Welds();
        }
        public override void Dispose()
        {
            // The Disposed_ guard makes repeat calls do nothing, so the welds are freed once. They
            // are freed before base.Dispose runs.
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
            // For a source of another element type, only the base part is copied and all plate
            // fields keep their current values.
            if (Element.Get_ElementType() == 4)
            {
                TDLL_WebPlate loc_Element = (TDLL_WebPlate)Element;
                Thickness = loc_Element.Thickness;
                Length = loc_Element.Length;
                Width = loc_Element.Width;
                FullPlated = loc_Element.FullPlated;
                DoubleSided = loc_Element.DoubleSided;
                ExtentionBelow = loc_Element.ExtentionBelow;
                ExtentionAbove = loc_Element.ExtentionAbove;
                // The source's welds are copied into this plate's own Welds object instead of
                // sharing the source's object.
                Welds.Assign(loc_Element.Get_Welds());
            }
        }
        public override bool IsTheSame(TDLL_Element Element)
        {
            bool Result;
            Result = base.IsTheSame(Element);
            // The plate fields are checked only when the base comparison has already passed. Each
            // check then also needs Result to be true, so the first difference skips all later
            // checks, including the welds.
            if (Result)
            {
                TDLL_WebPlate loc_Element = (TDLL_WebPlate)Element;
                // The doubles go through CompareReal with a tolerance argument of 0.001.
                // FullPlated and DoubleSided use plain inequality.
                if (Result && !Galretia.Units.GeneralTools.CompareReal(Thickness, loc_Element.Thickness, 0.001))
                    Result = false;
                if (Result && !Galretia.Units.GeneralTools.CompareReal(Length, loc_Element.Length, 0.001))
                    Result = false;
                if (Result && !Galretia.Units.GeneralTools.CompareReal(Width, loc_Element.Width, 0.001))
                    Result = false;
                if (Result && FullPlated != loc_Element.FullPlated)
                    Result = false;
                if (Result && DoubleSided != loc_Element.DoubleSided)
                    Result = false;
                if (Result && !Galretia.Units.GeneralTools.CompareReal(ExtentionBelow, loc_Element.ExtentionBelow, 0.001))
                    Result = false;
                if (Result && !Galretia.Units.GeneralTools.CompareReal(ExtentionAbove, loc_Element.ExtentionAbove, 0.001))
                    Result = false;
                // The welds are compared last, only after all seven scalar fields have matched.
                if (Result && !Welds.IsTheSame(loc_Element.Get_Welds()))
                    Result = false;
            }
            return Result;
        }
        public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                // The base entries are written first, then the plate's own entries, then the
                // "Welds" child node.
                base.WriteToXMLDoc(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Thickness", Thickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Length", Length, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Width", Width, -1);
                Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "FullPlated", FullPlated, -1);
                // The integer helper writes DoubleSided as a number, and the read side must use
                // the matching integer reader.
                Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "DoubleSided", DoubleSided, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "ExtentionBelow", ExtentionBelow, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "ExtentionAbove", ExtentionAbove, -1);
                GalreTia.TXmlNode XMLDocument = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Welds", -1);
                Welds.WriteToXMLDoc(XMLDocument);
            }
            catch (Exception E)
            {
                // Any exception ends the write at the step that failed. A message naming the class
                // is shown and the exception is not rethrown, so the node may be left with only
                // some entries.
                Exception Dummy = (Exception)(E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
                Borland.Vcl.Units.Dialogs.ShowMessage(String.Concat(String.Concat("Problem to write ", TDLL_Element.ClassName(this)), " in XML document"));
            }
        }
        public override void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            bool Found = false;
            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                // The last value of each read is the default used when the entry is absent, for
                // example 100 for Length and true for FullPlated.
                Thickness = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Thickness", 10, -1);
                Length = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Length", 100, -1);
                Width = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Width", 100, -1);
                FullPlated = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "FullPlated", true, -1);
                DoubleSided = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "DoubleSided", 0, -1);
                ExtentionBelow = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "ExtentionBelow", 0, -1);
                ExtentionAbove = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "ExtentionAbove", 0, -1);
                GalreTia.TXmlNode XMLDocument = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Welds", ref Found);
                // If there is no "Welds" child, the welds keep their contents from before the
                // read.
                if (Found)
                    Welds.ReadFromXMLDoc(XMLDocument);
            }
            catch (Exception E)
            {
                // After a failure, fields read before it hold the new values and later fields keep
                // their previous ones. The caller gets no exception.
                Exception Dummy = (Exception)(E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
                Borland.Vcl.Units.Dialogs.ShowMessage(String.Concat(String.Concat("Problem to read ", TDLL_Element.ClassName(this)), " in XML document"));
            }
        }
        public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            try
            {
                // This mirrors WriteToXMLDoc for IXMLNode. The entry names and their order must
                // stay in step with ReadFromXMLDocument.
                base.WriteToXMLDocument(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Thickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Length", Length, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Width, -1);
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "FullPlated", FullPlated, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "DoubleSided", DoubleSided, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "ExtentionBelow", ExtentionBelow, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "ExtentionAbove", ExtentionAbove, -1);
                Borland.Vcl.IXMLNode XMLDocument = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Welds", -1);
                Welds.WriteToXMLDocument(XMLDocument);
            }
            catch (Exception E)
            {
                Exception Dummy = (Exception)(E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
                Borland.Vcl.Units.Dialogs.ShowMessage(String.Concat(String.Concat("Problem to write ", TDLL_Element.ClassName(this)), " in XML document"));
            }
        }
        public override void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            bool Found = false;
            try
            {
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                // The defaults here match ReadFromXMLDoc, so a missing entry gives the same value
                // in both formats.
                Thickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 10, -1);
                Length = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Length", 100, -1);
                Width = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 100, -1);
                FullPlated = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "FullPlated", true, -1);
                DoubleSided = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "DoubleSided", 0, -1);
                ExtentionBelow = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "ExtentionBelow", 0, -1);
                ExtentionAbove = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "ExtentionAbove", 0, -1);
                Borland.Vcl.IXMLNode XMLDocument = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Welds", ref Found);
                // When the child is absent, the welds are left as they were before the read.
                if (Found)
                    Welds.ReadFromXMLDocument(XMLDocument);
            }
            catch (Exception E)
            {
                // Like the TXmlNode reader, this reports the failure with a message only and
                // leaves some fields updated and others not.
                Exception Dummy = (Exception)(E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
                Borland.Vcl.Units.Dialogs.ShowMessage(String.Concat(String.Concat("Problem to read ", TDLL_Element.ClassName(this)), " in XML document"));
            }
        }
        public double Get_Thickness()
        {
            double Result;
            Result = Thickness;
            return Result;
        }
        public double Get_Length()
        {
            double Result;
            Result = Length;
            return Result;
        }
        public double Get_Width()
        {
            double Result;
            Result = Width;
            return Result;
        }
        public bool Get_FullPlated()
        {
            bool Result;
            Result = FullPlated;
            return Result;
        }
        /// <summary>
        /// This returns the stored integer as it is. Nothing limits it to 0 or 1.
        /// </summary>
        public int Get_DoubleSided()
        {
            int Result;
            Result = DoubleSided;
            return Result;
        }
        public double Get_ExtentionBelow()
        {
            double Result;
            Result = ExtentionBelow;
            return Result;
        }
        public double Get_ExtentionAbove()
        {
            double Result;
            Result = ExtentionAbove;
            return Result;
        }
        public Galretia.PowerConnect.TDLL_Welds Get_Welds()
        {
            Galretia.PowerConnect.TDLL_Welds Result;
            Result = Welds;
            return Result;
        }
        public void Set_Thickness(double NewValue)
        {
            Thickness = NewValue;
        }
        public void Set_Length(double NewValue)
        {
            Length = NewValue;
        }
        public void Set_Width(double NewValue)
        {
            Width = NewValue;
        }
        public void Set_FullPlated(bool NewValue)
        {
            FullPlated = NewValue;
        }
        /// <summary>
        /// Any integer is accepted, and IsTheSame later compares it exactly.
        /// </summary>
        public void Set_DoubleSided(int NewValue)
        {
            DoubleSided = NewValue;
        }
        public void Set_ExtentionBelow(double NewValue)
        {
            ExtentionBelow = NewValue;
        }
        public void Set_ExtentionAbove(double NewValue)
        {
            ExtentionAbove = NewValue;
        }
        static TDLL_WebPlate()
        {
            // Forces the static initialization of the Units.WebPlate class before this class is
            // first used.
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.WebPlate).TypeHandle);
        }
    }
}
