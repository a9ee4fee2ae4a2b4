/*
 * Holds a flexible end plate's two distances, plate size, thickness and friction coefficient,
 * together with one owned TDLL_BoltGroup, layered on TDLL_Element. The constructor creates the
 * bolt group, and every later operation reaches into it. Assign copies into it, IsTheSame compares
 * it last, the writers put it in a "BoltGroup" child node, and Dispose frees it before the base is
 * disposed. Each override handles the base data first, then the scalar fields, then the bolt
 * group, with matching tags on the TXmlNode and IXMLNode paths.
 */
using System;
using GalreTia;
using Galretia.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Galretia.PowerConnect
{
    public class TDLL_FlexibleEndPlate : Galretia.PowerConnect.TDLL_Element
    {
        internal double UpperDistance = default;
        internal double LowerDistance = default;
        internal double Width = default;
        internal double Height = default;
        internal double Thickness = default;
        internal double FrictionCoefficient = default;
        /// <summary>
        /// Created in the constructor and kept for the object's whole life. Assign and the XML
        /// readers fill this same instance instead of replacing it, so references returned by
        /// Get_BoltGroup stay current.
        /// </summary>
        internal Galretia.PowerConnect.TDLL_BoltGroup BoltGroup = default;

        public TDLL_FlexibleEndPlate()
            : base()
        {
            // The bolt group must exist before Assign, IsTheSame, the XML methods or Dispose run,
            // since each of them calls into it without a null check.
            BoltGroup = new TDLL_BoltGroup();
            Set_ElementType((int)TDLL_Element.eElementType.etFlexibleEndPlate);

        }
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // The owned bolt group is freed first. The Disposed_ guard keeps a repeated
                // Dispose from freeing it again or calling base.Dispose a second time.
                BoltGroup.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        public override void Assign(Galretia.PowerConnect.TDLL_Element Element)
        {
            base.Assign(Element);
            // For a source without the etFlexibleEndPlate tag, only the base part is copied; the
            // plate fields and the bolt group keep their values.
            if ((int)Element.Get_ElementType() == (int)TDLL_Element.eElementType.etFlexibleEndPlate)
            {
                TDLL_FlexibleEndPlate FlexibleEndPlate = (TDLL_FlexibleEndPlate)Element;
                UpperDistance = FlexibleEndPlate.UpperDistance;
                LowerDistance = FlexibleEndPlate.LowerDistance;
                Width = FlexibleEndPlate.Width;
                Height = FlexibleEndPlate.Height;
                Thickness = FlexibleEndPlate.Thickness;
                FrictionCoefficient = FlexibleEndPlate.FrictionCoefficient;
                // Copies the other plate's bolt group into this plate's own instance, so the two
                // plates keep separate TDLL_BoltGroup objects.
                BoltGroup.Assign(FlexibleEndPlate.Get_BoltGroup());
            }
        }
        public override bool IsTheSame(Galretia.PowerConnect.TDLL_Element Element)
        {
            bool Result = base.IsTheSame(Element);
            // The cast and the field checks happen only when base.IsTheSame is true. Each later
            // test runs only while Result is still true, with 0.001 passed to CompareReal, and the
            // bolt group is compared last through its own IsTheSame.
            if (Result)
            {
                TDLL_FlexibleEndPlate FlexibleEndPlate = (TDLL_FlexibleEndPlate)Element;
                if ((Result) && (!GeneralTools.CompareReal(UpperDistance, FlexibleEndPlate.Get_UpperDistance(), 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(LowerDistance, FlexibleEndPlate.Get_LowerDistance(), 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(Width, FlexibleEndPlate.Get_Width(), 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(Height, FlexibleEndPlate.Get_Height(), 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(Thickness, FlexibleEndPlate.Get_Thickness(), 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(FrictionCoefficient, FlexibleEndPlate.Get_FrictionCoefficient(), 0.001))) Result = false;
                if ((Result) && (!BoltGroup.IsTheSame(FlexibleEndPlate.Get_BoltGroup()))) Result = false;
            }
            return Result;
        }
        public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                base.WriteToXMLDoc(Objet);
                GeneralTools.WriteDoubleInXML(Objet, "UpperDistance", Get_UpperDistance(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "LowerDistance", Get_LowerDistance(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "Width", Get_Width(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "Height", Get_Height(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "Thickness", Get_Thickness(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "FrictionCoefficient", Get_FrictionCoefficient(), -1);
                // SetXMLChild returns the "BoltGroup" child node, and the bolt group writes its
                // own tags there, apart from the plate's tags such as Width and Height.
                TXmlNode XMLChild = GeneralTools.SetXMLChild(Objet, "BoltGroup", -1);
                BoltGroup.WriteToXMLDoc(XMLChild);
            }
            catch (Exception)
            {
                // Errors from the base, field or bolt group writes are swallowed after the
                // message, so a partly written node can result without the caller knowing.
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }
        public override void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            bool XMLChildCreated = false;
            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                // The literal after each tag (0, 0, 100, 100, 10, 0.2) is the only source of
                // non-zero figures in these reads; the fields themselves start at 0.
                UpperDistance = GeneralTools.ReadDoubleInXML(Objet, "UpperDistance", 0, -1);
                LowerDistance = GeneralTools.ReadDoubleInXML(Objet, "LowerDistance", 0, -1);
                Width = GeneralTools.ReadDoubleInXML(Objet, "Width", 100, -1);
                Height = GeneralTools.ReadDoubleInXML(Objet, "Height", 100, -1);
                Thickness = GeneralTools.ReadDoubleInXML(Objet, "Thickness", 10, -1);
                FrictionCoefficient = GeneralTools.ReadDoubleInXML(Objet, "FrictionCoefficient", 0.2, -1);
                TXmlNode XMLChild = GeneralTools.GetXMLChild(Objet, "BoltGroup", ref XMLChildCreated);
                // The bolt group is read only when GetXMLChild sets XMLChildCreated to true.
                // Otherwise it keeps whatever values it held before this call.
                if (XMLChildCreated)
                    BoltGroup.ReadFromXMLDoc(XMLChild);
            }
            catch (Exception)
            {
                // On an exception, values read before it stay assigned, later ones and possibly
                // the bolt group keep their previous state, and no exception reaches the caller.
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }
        public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            try
            {
                base.WriteToXMLDocument(Objet);
                GeneralTools.WriteDoubleInXMLFile(Objet, "UpperDistance", Get_UpperDistance(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "LowerDistance", Get_LowerDistance(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Get_Width(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Height", Get_Height(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Get_Thickness(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "FrictionCoefficient", Get_FrictionCoefficient(), -1);
                // As in WriteToXMLDoc, the bolt group writes into its own "BoltGroup" child, here
                // obtained through SetXMLChildObject on the IXMLNode tree.
                IXMLNode XMLChild = GeneralTools.SetXMLChildObject(Objet, "BoltGroup", -1);
                BoltGroup.WriteToXMLDocument(XMLChild);
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }
        public override void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            bool XMLChildCreated = false;
            try
            {
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                UpperDistance = GeneralTools.ReadDoubleInXMLFile(Objet, "UpperDistance", 0, -1);
                LowerDistance = GeneralTools.ReadDoubleInXMLFile(Objet, "LowerDistance", 0, -1);
                Width = GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 100, -1);
                Height = GeneralTools.ReadDoubleInXMLFile(Objet, "Height", 100, -1);
                Thickness = GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 10, -1);
                FrictionCoefficient = GeneralTools.ReadDoubleInXMLFile(Objet, "FrictionCoefficient", 0.2, -1);
                IXMLNode XMLChild = GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref XMLChildCreated);
                // XMLChildCreated starts false and is changed only by GetXMLChildObject. When that
                // call leaves it false, the bolt group is not read and keeps its current values.
                if (XMLChildCreated)
                    BoltGroup.ReadFromXMLDocument(XMLChild);
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }

        #region Access members
        public double Get_UpperDistance() { return UpperDistance; }
        public double Get_LowerDistance() { return LowerDistance; }
        public double Get_Width() { return Width; }
        public double Get_Height() { return Height; }
        public double Get_Thickness() { return Thickness; }
        public double Get_FrictionCoefficient() { return FrictionCoefficient; }
        /// <summary>
        /// Returns the owned instance itself, so changes made through it alter this plate; the
        /// instance is freed by this plate's Dispose.
        /// </summary>
        public TDLL_BoltGroup Get_BoltGroup() { return BoltGroup; }

        /// <summary>
        /// Setters store values unchecked. There is no bolt group setter; the bolt group changes
        /// only through the returned instance, Assign or the XML readers.
        /// </summary>
        public void Set_UpperDistance(double NewValue) { UpperDistance = NewValue; }
        public void Set_LowerDistance(double NewValue) { LowerDistance = NewValue; }
        public void Set_Width(double NewValue) { Width = NewValue; }
        public void Set_Height(double NewValue) { Height = NewValue; }
        public void Set_Thickness(double NewValue) { Thickness = NewValue; }
        public void Set_FrictionCoefficient(double NewValue) { FrictionCoefficient = NewValue; }
        #endregion
    }
}
