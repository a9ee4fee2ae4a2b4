/*
 * Models a base plate stiffener as an element of type 8 with eight dimension values and one welds
 * object, and keeps those values consistent across copying, comparison, disposal and two XML
 * formats. Assign, IsTheSame and the four XML methods call the TDLL_Element base version first and
 * then handle the stiffener's own fields. Dispose works in the other order: it frees the welds and
 * then disposes the base. The welds live in a single TDLL_Welds instance made in the constructor.
 * Assign and the readers fill that instance in place and never replace it. The TXmlNode pair and
 * the IXMLNode pair use the same keys and the same per-field values, so a change to one pair needs
 * the same change in the other.
 */
namespace Galretia.PowerConnect
{
    public class TDLL_BasePlateStiffener : TDLL_Element
    {
        /// <summary>
        /// The eight dimension doubles below are not set by the constructor, so they hold 0 until a
        /// setter, Assign or one of the readers gives them a value.
        /// </summary>
        internal double LeftLength;
        internal double RightLength;
        internal double Height;
        internal double Thickness;
        internal double LeftGapOnHeight;
        internal double LeftGapOnLength;
        internal double RightGapOnHeight;
        internal double RightGapOnLength;
        /// <summary>
        /// Owned welds object. It is created in the constructor and freed in Dispose. Assign and
        /// the readers keep this same instance and fill it rather than swapping in another.
        /// </summary>
        internal TDLL_Welds Welds;

        public TDLL_BasePlateStiffener()
            : base()
        {
            // Assign checks for type code 8 before it casts a source element to this class and
            // copies the stiffener fields.
            Set_ElementType(8);
            Welds = new TDLL_Welds();
        }

        public override void Dispose()
        {
            // The Disposed_ flag makes a second Dispose call do nothing, so the welds are freed
            // and the base is disposed at most once.
            if (!Disposed_)
            {
                // The welds are released before the base is disposed. The null check skips Free
                // when the field holds no object.
                if (Welds != null)
                    Welds.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void Assign(TDLL_Element Element)
        {
            // The base part is copied from any element. The stiffener fields below are copied only
            // when the source reports type 8, so assigning from another element type leaves them
            // unchanged.
            base.Assign(Element);
            if (Element.Get_ElementType() == 8)
            {
                TDLL_BasePlateStiffener element = (TDLL_BasePlateStiffener)Element;
                this.LeftLength = element.LeftLength;
                this.RightLength = element.RightLength;
                this.Height = element.Height;
                this.Thickness = element.Thickness;
                this.LeftGapOnHeight = element.LeftGapOnHeight;
                this.LeftGapOnLength = element.LeftGapOnLength;
                this.RightGapOnHeight = element.RightGapOnHeight;
                this.RightGapOnLength = element.RightGapOnLength;
                // The source's welds are assigned into this stiffener's own welds object instead
                // of taking the source's reference, so each stiffener keeps a distinct welds
                // instance.
                this.Welds.Assign(element.Get_Welds());
            }
        }

        public override bool IsTheSame(TDLL_Element Element)
        {
            // Stiffener fields are compared only when the base comparison has already succeeded.
            // Otherwise false is returned straight away.
            bool result = base.IsTheSame(Element);
            if (result)
            {
                TDLL_BasePlateStiffener element = (TDLL_BasePlateStiffener)Element;
                // Every test starts with result &&, so after the first mismatch the later
                // CompareReal calls and the welds comparison are skipped and result stays false.
                // Doubles go through CompareReal with 0.001 as the tolerance argument rather than
                // an exact == test.
                if (result && Galretia.Units.GeneralTools.CompareReal(this.LeftLength, element.LeftLength, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.RightLength, element.RightLength, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.Height, element.Height, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.Thickness, element.Thickness, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.LeftGapOnHeight, element.LeftGapOnHeight, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.LeftGapOnLength, element.LeftGapOnLength, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.RightGapOnHeight, element.RightGapOnHeight, 0.001))
                    result = true;
                else
                    result = false;
                if (result && Galretia.Units.GeneralTools.CompareReal(this.RightGapOnLength, element.RightGapOnLength, 0.001))
                    result = true;
                else
                    result = false;
                // The welds are compared last, and only when all eight dimensions passed.
                if (result && this.Welds.IsTheSame(element.Get_Welds()))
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
                // The base values are written first into the same node, then the eight dimensions
                // as named doubles. These names are the keys the readers look up, so renaming one
                // here stops existing documents from loading that value.
                base.WriteToXMLDoc(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "LeftLength", this.LeftLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "RightLength", this.RightLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Height", this.Height, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Thickness", this.Thickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "LeftGapOnHeight", this.LeftGapOnHeight, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "LeftGapOnLength", this.LeftGapOnLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "RightGapOnHeight", this.RightGapOnHeight, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "RightGapOnLength", this.RightGapOnLength, -1);
                // The welds go into a child node named Welds rather than into this node. Both
                // readers look for a child with exactly that name.
                GalreTia.TXmlNode Objet1 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Welds", -1);
                this.Welds.WriteToXMLDoc(Objet1);
            }
            catch (System.Exception e)
            {
                // Any exception is shown in a dialog and not rethrown. The caller cannot tell the
                // write failed, and whatever was written before the failure stays in the node.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName(this as TDLL_BasePlateStiffener) + " in XML document");
            }
        }

        public override void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            try
            {
                // The base values are read first. Each field read passes its own value next to its
                // key: 50 for the two lengths and the height, 10 for the thickness, and 20 for the
                // four gaps. These differ from the 0 a new stiffener holds.
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                this.LeftLength = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "LeftLength", 50, -1);
                this.RightLength = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "RightLength", 50, -1);
                this.Height = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Height", 50, -1);
                this.Thickness = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Thickness", 10, -1);
                this.LeftGapOnHeight = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "LeftGapOnHeight", 20, -1);
                this.LeftGapOnLength = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "LeftGapOnLength", 20, -1);
                this.RightGapOnHeight = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "RightGapOnHeight", 20, -1);
                this.RightGapOnLength = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "RightGapOnLength", 20, -1);
                // Success starts false and is set by GetXMLChild. When the document has no Welds
                // child, the welds object is left as the constructor or an earlier Assign left it.
                bool Success = false;
                GalreTia.TXmlNode Objet1 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Welds", ref Success);
                if (Success)
                    this.Welds.ReadFromXMLDoc(Objet1);
            }
            catch (System.Exception e)
            {
                // As with writing, a failure is only reported. Fields read before the exception
                // keep their new values, and the ones after it keep their old values.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName(this as TDLL_BasePlateStiffener) + " in XML document");
            }
        }

        public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            try
            {
                // Mirror of WriteToXMLDoc for the IXMLNode format: the same keys in the same
                // order, with the welds again in a child node named Welds.
                base.WriteToXMLDocument(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "LeftLength", this.LeftLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "RightLength", this.RightLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Height", this.Height, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", this.Thickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "LeftGapOnHeight", this.LeftGapOnHeight, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "LeftGapOnLength", this.LeftGapOnLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "RightGapOnHeight", this.RightGapOnHeight, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "RightGapOnLength", this.RightGapOnLength, -1);
                Borland.Vcl.IXMLNode Objet1 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Welds", -1);
                this.Welds.WriteToXMLDocument(Objet1);
            }
            catch (System.Exception e)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName(this as TDLL_BasePlateStiffener) + " in XML document");
            }
        }

        public override void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            try
            {
                // Mirror of ReadFromXMLDoc with the same keys and the same per-field values (50,
                // 10 and 20). Keep both readers in step with both writers.
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                this.LeftLength = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "LeftLength", 50, -1);
                this.RightLength = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "RightLength", 50, -1);
                this.Height = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Height", 50, -1);
                this.Thickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 10, -1);
                this.LeftGapOnHeight = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "LeftGapOnHeight", 20, -1);
                this.LeftGapOnLength = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "LeftGapOnLength", 20, -1);
                this.RightGapOnHeight = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "RightGapOnHeight", 20, -1);
                this.RightGapOnLength = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "RightGapOnLength", 20, -1);
                bool Success = false;
                Borland.Vcl.IXMLNode Objet1 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Welds", ref Success);
                if (Success)
                    this.Welds.ReadFromXMLDocument(Objet1);
            }
            catch (System.Exception e)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName(this as TDLL_BasePlateStiffener) + " in XML document");
            }
        }

        public double Get_LeftLength()
        {
            return this.LeftLength;
        }

        public double Get_RightLength()
        {
            return this.RightLength;
        }

        public double Get_Height()
        {
            return this.Height;
        }

        public double Get_Thickness()
        {
            return this.Thickness;
        }

        public double Get_LeftGapOnHeight()
        {
            return this.LeftGapOnHeight;
        }

        public double Get_LeftGapOnLength()
        {
            return this.LeftGapOnLength;
        }

        public double Get_RightGapOnHeight()
        {
            return this.RightGapOnHeight;
        }

        public double Get_RightGapOnLength()
        {
            return this.RightGapOnLength;
        }

        public TDLL_Welds Get_Welds()
        {
            return this.Welds;
        }

        /// <summary>
        /// The setters store values exactly as given, with no range check. Zero or negative
        /// dimensions are accepted here.
        /// </summary>
        public void Set_LeftLength(double NewValue)
        {
            this.LeftLength = NewValue;
        }

        public void Set_RightLength(double NewValue)
        {
            this.RightLength = NewValue;
        }

        public void Set_Height(double NewValue)
        {
            this.Height = NewValue;
        }

        public void Set_Thickness(double NewValue)
        {
            this.Thickness = NewValue;
        }

        public void Set_LeftGapOnHeight(double NewValue)
        {
            this.LeftGapOnHeight = NewValue;
        }

        public void Set_LeftGapOnLength(double NewValue)
        {
            this.LeftGapOnLength = NewValue;
        }

        public void Set_RightGapOnHeight(double NewValue)
        {
            this.RightGapOnHeight = NewValue;
        }

        public void Set_RightGapOnLength(double NewValue)
        {
            this.RightGapOnLength = NewValue;
        }
    }
}
