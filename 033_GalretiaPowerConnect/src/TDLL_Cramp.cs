/*
 * Models a cramp as an element of type 9 with a plate flag, three dimensions, one welds object and
 * a section Guid, handled through copying, comparison, disposal and two XML formats. Assign,
 * IsTheSame and the XML methods call the TDLL_Element base version first and then deal with the
 * cramp's own fields. When a document yields an empty section ID, the readers ask the
 * TUBSMConverter they were given to work the section out from the same node. A converter is
 * therefore needed whenever that case can arise. The two writer/reader pairs share their keys,
 * including the lowercase length key, and must change together.
 */
namespace Galretia.PowerConnect
{
    public class TDLL_Cramp : TDLL_Element
    {
        internal bool IsAPlate;
        internal double Thickness;
        internal double Length;
        internal double Width;
        /// <summary>
        /// Section Guid. The readers treat Guid.Empty as "not set" and then ask the converter for a
        /// section.
        /// </summary>
        internal System.Guid FSectionID;
        internal TDLL_Welds Welds;

        public TDLL_Cramp()
            : base()
        {
            // Assign checks for type code 9 before it casts the source to TDLL_Cramp.
            Set_ElementType(9);
            this.Welds = new TDLL_Welds();
        }
        
        public override void Dispose()
        {
            // The Disposed_ flag means repeated calls free the welds and dispose the base only
            // once.
            if (!Disposed_)
            {
                if (Welds != null)
                    Welds.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        public override void Assign(TDLL_Element Element)
        {
            base.Assign(Element);
            // Cramp fields are copied only from another type-9 element; for other types only the
            // base part changes. FSectionID is read directly because the class has no Get_ method
            // for it.
            if (Element.Get_ElementType() == 9)
            {
                TDLL_Cramp element = (TDLL_Cramp)Element;
                this.IsAPlate = element.Get_IsAPlate();
                this.Thickness = element.Get_Thickness();
                this.Length = element.Get_Length();
                this.Width = element.Get_Width();
                this.FSectionID = element.FSectionID;
                // The source's welds are assigned into this cramp's own welds object, which keeps
                // its identity.
                this.Welds.Assign(element.Get_Welds());
            }
        }
        
        public override bool IsTheSame(TDLL_Element Element)
        {
            bool result = base.IsTheSame(Element);
            if (result)
            {
                TDLL_Cramp element = (TDLL_Cramp)Element;
                // The order of checks is: plate flag, then thickness, length and width with
                // tolerance 0.001, then the welds, then the section ID. The result && guard skips
                // every later test after the first mismatch. For example, if only IsAPlate
                // differs, result turns false here and neither CompareReal, the welds nor the Guid
                // are ever checked.
                if (result && this.IsAPlate == element.IsAPlate)
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.Thickness, element.Thickness, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.Length, element.Length, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.Width, element.Width, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Get_Welds().IsTheSame(element.Get_Welds()))
                    result = true;
                else
                    result = false;
                // Section IDs must match exactly, so two cramps that both hold Guid.Empty count as
                // equal on this test.
                if (result && this.FSectionID == element.FSectionID)
                    result = true;
                else
                    result = false;
            }
            return result;
        }
        
        public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                base.WriteToXMLDoc(Objet);
                Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "IsAPlate", this.IsAPlate, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Thickness", this.Thickness, -1);
                // The key is the lowercase length, unlike the other keys. Both readers use the
                // same spelling, so it must stay as it is for saved documents to load.
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "length", this.Length, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Width", this.Width, -1);
                // The Guid is stored as its string form, which new Guid(...) parses back in the
                // readers.
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, "SectionID", this.FSectionID.ToString(), -1);
                GalreTia.TXmlNode Objet1 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Welds", -1);
                this.Welds.WriteToXMLDoc(Objet1);
            }
            catch (System.Exception e)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName(this as TDLL_Cramp) + " in XML document");
            }
        }
        
        public override void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                this.IsAPlate = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "IsAPlate", true, -1);
                this.Thickness = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Thickness", 10, -1);
                this.Length = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "length", 100, -1);
                this.Width = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Width", 50, -1);
                // A missing SectionID yields the string form of Guid.Empty, which parses back to
                // Guid.Empty. A malformed string makes new Guid throw FormatException, which the
                // catch below reports, and the welds are then left unread.
                this.FSectionID = new System.Guid(Galretia.Units.GeneralTools.ReadStringInXML(Objet, "SectionID", System.Guid.Empty.ToString(), -1));
                // An empty ID, whether missing or stored as empty, is replaced by the section the
                // converter derives from this node. If the converter also returns Guid.Empty, the
                // field stays empty.
                if (this.FSectionID.Equals(System.Guid.Empty))
                    this.FSectionID = UBSMConverter.SectionFromOldXML(Objet);
                bool Success = false;
                GalreTia.TXmlNode Objet1 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Welds", ref Success);
                // Without a Welds child, the welds object keeps its current content.
                if (Success)
                    this.Welds.ReadFromXMLDoc(Objet1);
            }
            catch (System.Exception e)
            {
                // A failure is only shown in a dialog and not rethrown. Fields read before the
                // failure keep their new values.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName(this as TDLL_Cramp) + " in XML document");
            }
        }
        
        public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            try
            {
                // Same keys and order as WriteToXMLDoc, written through the IXMLNode helpers.
                base.WriteToXMLDocument(Objet);
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "IsAPlate", this.IsAPlate, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", this.Thickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "length", this.Length, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Width", this.Width, -1);
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "SectionID", this.FSectionID.ToString(), -1);
                Borland.Vcl.IXMLNode Objet1 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Welds", -1);
                this.Welds.WriteToXMLDocument(Objet1);
            }
            catch (System.Exception e)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName(this as TDLL_Cramp) + " in XML document");
            }
        }
        
        public override void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            try
            {
                // Same steps and per-field values as ReadFromXMLDoc, including the fall-back to
                // the converter when the ID is Guid.Empty.
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                this.IsAPlate = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "IsAPlate", true, -1);
                this.Thickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 10, -1);
                this.Length = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "length", 100, -1);
                this.Width = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 50, -1);
                this.FSectionID = new System.Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "SectionID", System.Guid.Empty.ToString(), -1));
                if (this.FSectionID.Equals(System.Guid.Empty))
                    this.FSectionID = UBSMConverter.SectionFromOldXML(Objet);
                bool Success = false;
                Borland.Vcl.IXMLNode Objet1 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Welds", ref Success);
                if (Success)
                    this.Welds.ReadFromXMLDocument(Objet1);
            }
            catch (System.Exception e)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName(this as TDLL_Cramp) + " in XML document");
            }
        }
        
        public bool Get_IsAPlate()
        {
            return this.IsAPlate;
        }
        
        public double Get_Thickness()
        {
            return this.Thickness;
        }
        
        public double Get_Length()
        {
            return this.Length;
        }
        
        public double Get_Width()
        {
            return this.Width;
        }
        
        public TDLL_Welds Get_Welds()
        {
            return this.Welds;
        }
        
        /// <summary>
        /// The setters store values as given, with no range check.
        /// </summary>
        public void Set_IsAPlate(bool NewValue)
        {
            this.IsAPlate = NewValue;
        }
        
        public void Set_Thickness(double NewValue)
        {
            this.Thickness = NewValue;
        }
        
        public void Set_Length(double NewValue)
        {
            this.Length = NewValue;
        }
        
        public void Set_Width(double NewValue)
        {
            this.Width = NewValue;
        }
        
        /// <summary>
        /// Browsable(false) hides this property from designer property grids. In code it reads and
        /// writes FSectionID directly, with no check.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Guid SectionID
        {
            get
            {
                return this.FSectionID;
            }
            set
            {
                this.FSectionID = value;
            }
        }
    }
}
