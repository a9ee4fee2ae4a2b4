/*
 * Represents a steel plate fixed to a web by a bolt group, held as an element with type code 14.
 * It keeps four dimensions plus a TDLL_BoltGroup that it owns: the constructor creates the group
 * and Dispose frees it. Assign and IsTheSame first call the base element logic and then handle the
 * plate fields and the bolt group. Two pairs of methods save and load the same named entries, one
 * through GalreTia.TXmlNode and one through Borland.Vcl.IXMLNode. The bolt group goes into a child
 * node called "BoltGroup".
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace Galretia.PowerConnect
{
    using Borland.Delphi.Units;
    [Borland.Delphi.TUnitNameAttribute("Galretia.PowerConnect.WebBoltedPlate")]
    public class TDLL_WebBoltedPlate : TDLL_Element
    {
        /// <summary>
        /// Plate size and friction value. The setters do not check them, and the XML readers fall
        /// back to 200, 200, 10 and 0.2 when an entry is absent.
        /// </summary>
        internal double Length;
        internal double Width;
        internal double Thickness;
        internal double FrictionCoefficient;
        /// <summary>
        /// Owned by this plate and never reassigned after construction. Assign and the XML readers
        /// fill this same object in place.
        /// </summary>
        internal TDLL_BoltGroup BoltGroup;
        public TDLL_WebBoltedPlate()
        {
            // Assign tests for code 14 before it casts the source to this class.
            Set_ElementType(14);
            this.BoltGroup = new TDLL_BoltGroup();
        }
        public override void Dispose()
        {
            // Disposed_ makes a second Dispose call do nothing, so the bolt group is freed only
            // once.
            if (!Disposed_)
            {
                BoltGroup.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        public override void Assign(TDLL_Element Element)
        {
            base.Assign(Element);
            // For a source of any other element type, only the base fields are copied and the
            // plate fields keep their current values.
            if (Element.Get_ElementType() == 14)
            {
                TDLL_WebBoltedPlate loc_Element = (TDLL_WebBoltedPlate)Element;
                Length = loc_Element.Length;
                Width = loc_Element.Width;
                Thickness = loc_Element.Thickness;
                FrictionCoefficient = loc_Element.FrictionCoefficient;
                // The source group's contents go into this plate's own group, so the two plates
                // still hold separate group objects.
                BoltGroup.Assign(loc_Element.Get_BoltGroup());
            }
        }
        public override bool IsTheSame(TDLL_Element Element)
        {
            bool Result;
            Result = base.IsTheSame(Element);
            // The plate fields are compared only when the base comparison has passed. Each later
            // check also needs Result to still be true, so the first mismatch skips the rest.
            if (Result)
            {
                TDLL_WebBoltedPlate loc_Element = (TDLL_WebBoltedPlate)Element;
                // Each double is compared through CompareReal with a tolerance argument of 0.001
                // rather than with ==.
                if (Result && !Galretia.Units.GeneralTools.CompareReal(Length, loc_Element.Length, 0.001))
                    Result = false;
                if (Result && !Galretia.Units.GeneralTools.CompareReal(Width, loc_Element.Width, 0.001))
                    Result = false;
                if (Result && !Galretia.Units.GeneralTools.CompareReal(Thickness, loc_Element.Thickness, 0.001))
                    Result = false;
                if (Result && !Galretia.Units.GeneralTools.CompareReal(FrictionCoefficient, loc_Element.FrictionCoefficient, 0.001))
                    Result = false;
                // The bolt group is compared last, only after all four numbers have matched.
                if (Result && !BoltGroup.IsTheSame(loc_Element.Get_BoltGroup()))
                    Result = false;
            }
            return Result;
        }
        public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                // The base entries are written before the plate's own entries and the bolt group
                // child node.
                base.WriteToXMLDoc(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Length", Length, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Width", Width, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Thickness", Thickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "FrictionCoefficient", FrictionCoefficient, -1);
                GalreTia.TXmlNode XMLDocument = Galretia.Units.GeneralTools.SetXMLChild(Objet, "BoltGroup", -1);
                BoltGroup.WriteToXMLDoc(XMLDocument);
            }
            catch (Exception E)
            {
                // Any exception ends the write at the step that failed. The user sees a message
                // naming the class, and the exception is not rethrown, so callers cannot tell that
                // the node is incomplete.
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
                // The last value of each read is the default, for example 200 for Length. An old
                // document that lacks an entry still loads.
                Length = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Length", 200, -1);
                Width = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Width", 200, -1);
                Thickness = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Thickness", 10, -1);
                FrictionCoefficient = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "FrictionCoefficient", 0.2, -1);
                GalreTia.TXmlNode XMLDocument = Galretia.Units.GeneralTools.GetXMLChild(Objet, "BoltGroup", ref Found);
                // If the document has no "BoltGroup" child, the group keeps whatever it held
                // before the read.
                if (Found)
                    BoltGroup.ReadFromXMLDoc(XMLDocument);
            }
            catch (Exception E)
            {
                // Fields read before the failure keep their new values, and the remaining fields
                // keep their old ones.
                Exception Dummy = (Exception)(E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
                Borland.Vcl.Units.Dialogs.ShowMessage(String.Concat(String.Concat("Problem to read ", TDLL_Element.ClassName(this)), " in XML document"));
            }
        }
        public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            try
            {
                // This mirrors WriteToXMLDoc for IXMLNode. Entry names here must match
                // ReadFromXMLDocument.
                base.WriteToXMLDocument(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Length", Length, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Width, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Thickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "FrictionCoefficient", FrictionCoefficient, -1);
                Borland.Vcl.IXMLNode XMLDocument = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "BoltGroup", -1);
                BoltGroup.WriteToXMLDocument(XMLDocument);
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
                // The defaults match ReadFromXMLDoc, so either format gives the same values for a
                // missing entry.
                Length = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Length", 200, -1);
                Width = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 200, -1);
                Thickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 10, -1);
                FrictionCoefficient = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "FrictionCoefficient", 0.2, -1);
                Borland.Vcl.IXMLNode XMLDocument = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref Found);
                if (Found)
                    BoltGroup.ReadFromXMLDocument(XMLDocument);
            }
            catch (Exception E)
            {
                Exception Dummy = (Exception)(E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
                Borland.Vcl.Units.Dialogs.ShowMessage(String.Concat(String.Concat("Problem to read ", TDLL_Element.ClassName(this)), " in XML document"));
            }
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
        public double Get_Thickness()
        {
            double Result;
            Result = Thickness;
            return Result;
        }
        public double Get_FrictionCoefficient()
        {
            double Result;
            Result = FrictionCoefficient;
            return Result;
        }
        public Galretia.PowerConnect.TDLL_BoltGroup Get_BoltGroup()
        {
            Galretia.PowerConnect.TDLL_BoltGroup Result;
            Result = BoltGroup;
            return Result;
        }
        public void Set_Length(double NewValue)
        {
            Length = NewValue;
        }
        public void Set_Width(double NewValue)
        {
            Width = NewValue;
        }
        public void Set_Thickness(double NewValue)
        {
            Thickness = NewValue;
        }
        public void Set_FrictionCoefficient(double NewValue)
        {
            FrictionCoefficient = NewValue;
        }
        static TDLL_WebBoltedPlate()
        {
            // Forces the static initialization of the Units.WebBoltedPlate class before this class
            // is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.WebBoltedPlate).TypeHandle);
        }
    }
}
