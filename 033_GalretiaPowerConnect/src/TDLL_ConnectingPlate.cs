/*
 * Holds a connecting plate element made of seven double dimensions, two integer codes and three
 * owned sub-objects: one bolt group and two weld groups. The constructor creates the sub-objects
 * and Dispose frees them. Assign copies another plate into this one, IsTheSame compares two plates
 * field by field, and two parallel writer/reader pairs persist the same tags through two different
 * XML node types. Every override calls the base class first, so base-level state is handled before
 * this class's own fields. Each reader and its writer must keep identical tag names and order,
 * because reading matches values by name.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;

namespace Galretia.PowerConnect
{
    [Borland.Delphi.TUnitNameAttribute("Galretia.PowerConnect.Plate")]
    public class TDLL_ConnectingPlate : TDLL_Element
    {
        /// <summary>
        /// Dimensional values, Length through Chamfer. IsTheSame compares them with a tolerance
        /// argument of 0.001, and the readers fall back to 200, 100, 100, 50, 8, 20 and 20 in field
        /// order.
        /// </summary>
        internal double FLength;
        internal double FLongDepth;
        internal double FShortDepth;
        internal double FCope;
        internal double FThickness;
        internal double FFillet;
        internal double FChamfer;
        /// <summary>
        /// Integer codes that IsTheSame compares exactly. The readers fall back to 1 for PlateType
        /// and 2 for ConnectionMethod.
        /// </summary>
        internal int FPlateType;
        internal int FConnectionMethod;
        /// <summary>
        /// Sub-objects owned by this plate. They are created in the constructor, filled in place by
        /// Assign and the readers rather than replaced, and freed in Dispose.
        /// </summary>
        internal TDLL_BoltGroup FBoltGroup;
        internal TDLL_Welds FFlangeWeldGroup;
        internal TDLL_Welds FColumnWeldGroup;

        public TDLL_ConnectingPlate() : base()
        {
            // The groups must exist before any Assign, IsTheSame, XML or Dispose call, because
            // each of those dereferences them with no null check.
            FBoltGroup = new TDLL_BoltGroup();
            FFlangeWeldGroup = new TDLL_Welds();
            FColumnWeldGroup = new TDLL_Welds();
            // Records the element type that Assign tests on a source element before it copies
            // plate-specific fields.
            Set_ElementType((int)TDLL_Element.eElementType.etConnectingPlate);
        }

        /// <summary>
        /// Disposed_ turns a second call into a no-op, so the three groups are freed only once.
        /// They are freed before base.Dispose, and the object freed is whatever each field holds at
        /// that moment, including one set through the public property.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FBoltGroup.Free();
                FFlangeWeldGroup.Free();
                FColumnWeldGroup.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Copies base state unconditionally, then copies plate fields only when the source reports
        /// the connecting-plate type. For any other type this plate keeps its own dimensions and
        /// groups.
        /// </summary>
        public override void Assign(TDLL_Element Element)
        {
            object temp;

            base.Assign(Element);
            if (Element.Get_ElementType() == (int)TDLL_Element.eElementType.etConnectingPlate)
            {
                temp = (TDLL_ConnectingPlate)Element;

                // The scalars are plain value copies, so later changes to the source do not affect
                // this plate.
                FLength = ((TDLL_ConnectingPlate)temp).FLength;
                FLongDepth = ((TDLL_ConnectingPlate)temp).FLongDepth;
                FShortDepth = ((TDLL_ConnectingPlate)temp).FShortDepth;
                FCope = ((TDLL_ConnectingPlate)temp).FCope;
                FThickness = ((TDLL_ConnectingPlate)temp).FThickness;
                FFillet = ((TDLL_ConnectingPlate)temp).FFillet;
                FChamfer = ((TDLL_ConnectingPlate)temp).FChamfer;
                FPlateType = ((TDLL_ConnectingPlate)temp).FPlateType;
                FConnectionMethod = ((TDLL_ConnectingPlate)temp).FConnectionMethod;

                // Groups are copied through their own Assign, so this plate keeps its own group
                // objects instead of sharing the source's. Dispose therefore frees only objects
                // this plate created or was given.
                FBoltGroup.Assign(((TDLL_ConnectingPlate)temp).FBoltGroup);
                FFlangeWeldGroup.Assign(((TDLL_ConnectingPlate)temp).FFlangeWeldGroup);
                FColumnWeldGroup.Assign(((TDLL_ConnectingPlate)temp).FColumnWeldGroup);
            }
        }

        /// <summary>
        /// Starts from the base comparison, then runs a chain in which each check executes only
        /// while Result is still true. The first mismatch therefore skips every later comparison,
        /// including the more costly group comparisons.
        /// </summary>
        public override bool IsTheSame(TDLL_Element Element)
        {
            bool Result;

            Result = base.IsTheSame(Element);

            if (Result)
            {
                {
                    // Element must be a TDLL_ConnectingPlate here. Any other runtime type makes
                    // this cast throw InvalidCastException.
                    TDLL_ConnectingPlate seg1 = (TDLL_ConnectingPlate)Element;
                    if (Result)
                    {
                        // Each double is passed to CompareReal with 0.001 as the tolerance
                        // argument, rather than being compared with ==.
                        if (!Galretia.Units.GeneralTools.CompareReal(FLength, seg1.FLength, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FLongDepth, seg1.FLongDepth, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FShortDepth, seg1.FShortDepth, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FCope, seg1.FCope, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FThickness, seg1.FThickness, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FFillet, seg1.FFillet, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FChamfer, seg1.FChamfer, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        // The two integer codes must match exactly.
                        if (FPlateType != seg1.FPlateType)
                            Result = false;
                    }
                    if (Result)
                    {
                        if (FConnectionMethod != seg1.FConnectionMethod)
                            Result = false;
                    }
                    if (Result)
                    {
                        // Group equality is delegated to each group's own IsTheSame, so the rules
                        // of that class apply.
                        if (!FBoltGroup.IsTheSame(seg1.FBoltGroup))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!FFlangeWeldGroup.IsTheSame(seg1.FFlangeWeldGroup))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!FColumnWeldGroup.IsTheSame(seg1.FColumnWeldGroup))
                            Result = false;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Writes base data, then the nine scalars as named values on Objet, then one child node
        /// per group, into which that group writes itself. An exception stops the remaining writes,
        /// so everything after the failing value is missing. The caller receives no exception, only
        /// a message naming the runtime type.
        /// </summary>
        public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            GalreTia.TXmlNode XMLSurface;

            try
            {
                base.WriteToXMLDoc(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Length", FLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "LongDepth", FLongDepth, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "ShortDepth", FShortDepth, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Cope", FCope, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Thickness", FThickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Fillet", FFillet, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Chamfer", FChamfer, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "PlateType", FPlateType, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "ConnectionMethod", FConnectionMethod, -1);

                // XMLSurface is reused. Each child node is handed to one group before the variable
                // is overwritten with the next child.
                XMLSurface = Galretia.Units.GeneralTools.SetXMLChild(Objet, "BoltGroup", -1);
                FBoltGroup.WriteToXMLDoc(XMLSurface);
                XMLSurface = Galretia.Units.GeneralTools.SetXMLChild(Objet, "FlangeWeldGroup", -1);
                FFlangeWeldGroup.WriteToXMLDoc(XMLSurface);
                XMLSurface = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ColumnWeldGroup", -1);
                FColumnWeldGroup.WriteToXMLDoc(XMLSurface);
            }
            catch (System.Exception ex)
            {
                // Exceptions thrown with a non-Exception object arrive wrapped in
                // RuntimeWrappedException. This line unwraps them to the object that was actually
                // thrown.
                object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;

                // The unwrapped exception is stored in this static field only while the message is
                // shown, and is reset to null afterwards.
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + this.GetType().Name + " in XML document");
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }
        }

        /// <summary>
        /// Reads in the same order as WriteToXMLDoc: base, scalars, then the three group children.
        /// UBSMConverter is used here only by being passed to the base. A failure partway through
        /// leaves the fields read before it updated and the rest at their previous values, and
        /// reports the failure only through a message.
        /// </summary>
        public override void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            GalreTia.TXmlNode XMLSurface;
            // Finded is shared by the three child lookups. A group reads only when its lookup
            // reports the child present; otherwise the group keeps its existing content.
            bool Finded = false;

            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                // The numeric literal in each read is the value used when the tag yields none. For
                // example, a node without a Thickness tag gives a thickness of 8.
                FLength = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Length", 200, -1);
                FLongDepth = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "LongDepth", 100, -1);
                FShortDepth = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "ShortDepth", 100, -1);
                FCope = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Cope", 50, -1);
                FThickness = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Thickness", 8, -1);
                FFillet = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Fillet", 20, -1);
                FChamfer = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Chamfer", 20, -1);
                FPlateType = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "PlateType", 1, -1);
                FConnectionMethod = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "ConnectionMethod", 2, -1);

                XMLSurface = Galretia.Units.GeneralTools.GetXMLChild(Objet, "BoltGroup", ref Finded);
                if (Finded)
                {
                    FBoltGroup.ReadFromXMLDoc(XMLSurface);
                }
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChild(Objet, "FlangeWeldGroup", ref Finded);
                if (Finded)
                {
                    FFlangeWeldGroup.ReadFromXMLDoc(XMLSurface);
                }
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ColumnWeldGroup", ref Finded);
                if (Finded)
                {
                    FColumnWeldGroup.ReadFromXMLDoc(XMLSurface);
                }
            }
            catch (System.Exception ex)
            {
                object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;

                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + this.GetType().Name + " in XML document");
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }
        }

        /// <summary>
        /// Produces the same tags in the same order as WriteToXMLDoc, but on Borland.Vcl.IXMLNode
        /// through the File-suffixed helpers. A tag added or renamed in one writer has to be
        /// mirrored in the other and in both readers.
        /// </summary>
        public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            Borland.Vcl.IXMLNode XMLSurface;

            try
            {
                base.WriteToXMLDocument(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Length", FLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "LongDepth", FLongDepth, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "ShortDepth", FShortDepth, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Cope", FCope, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", FThickness, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Fillet", FFillet, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Chamfer", FChamfer, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "PlateType", FPlateType, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "ConnectionMethod", FConnectionMethod, -1);

                // SetXMLChildObject plays the role of SetXMLChild for this node type. Each
                // returned child is filled by one group.
                XMLSurface = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "BoltGroup", -1);
                FBoltGroup.WriteToXMLDocument(XMLSurface);
                XMLSurface = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "FlangeWeldGroup", -1);
                FFlangeWeldGroup.WriteToXMLDocument(XMLSurface);
                XMLSurface = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ColumnWeldGroup", -1);
                FColumnWeldGroup.WriteToXMLDocument(XMLSurface);
            }
            catch (System.Exception ex)
            {
                object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;

                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + this.GetType().Name + " in XML document");
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }
        }

        /// <summary>
        /// Mirrors ReadFromXMLDoc for IXMLNode, with the same tags, the same fallbacks and the same
        /// partial-read behaviour when an exception interrupts it.
        /// </summary>
        public override void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            Borland.Vcl.IXMLNode XMLSurface;
            bool Finded = false;

            try
            {
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                FLength = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Length", 200, -1);
                FLongDepth = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "LongDepth", 100, -1);
                FShortDepth = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "ShortDepth", 100, -1);
                FCope = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Cope", 50, -1);
                FThickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 8, -1);
                FFillet = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Fillet", 20, -1);
                FChamfer = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Chamfer", 20, -1);
                FPlateType = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "PlateType", 1, -1);
                FConnectionMethod = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "ConnectionMethod", 2, -1);

                // As in the other reader, a group is read only when its child node is reported
                // found.
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref Finded);
                if (Finded)
                {
                    FBoltGroup.ReadFromXMLDocument(XMLSurface);
                }
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "FlangeWeldGroup", ref Finded);
                if (Finded)
                {
                    FFlangeWeldGroup.ReadFromXMLDocument(XMLSurface);
                }
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ColumnWeldGroup", ref Finded);
                if (Finded)
                {
                    FColumnWeldGroup.ReadFromXMLDocument(XMLSurface);
                }
            }
            catch (System.Exception ex)
            {
                object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;

                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + this.GetType().Name + " in XML document");
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }
        }

        /// <summary>
        /// The properties pass straight through to the fields with no validation. Browsable(false)
        /// hides them from property-grid designers.
        /// </summary>
        [Browsable(false)]
        public double Length
        {
            get { return FLength; }
            set { FLength = value; }
        }

        [Browsable(false)]
        public double LongDepth
        {
            get { return FLongDepth; }
            set { FLongDepth = value; }
        }

        [Browsable(false)]
        public double ShortDepth
        {
            get { return FShortDepth; }
            set { FShortDepth = value; }
        }

        [Browsable(false)]
        public double Cope
        {
            get { return FCope; }
            set { FCope = value; }
        }

        [Browsable(false)]
        public double Thickness
        {
            get { return FThickness; }
            set { FThickness = value; }
        }

        [Browsable(false)]
        public double Fillet
        {
            get { return FFillet; }
            set { FFillet = value; }
        }

        [Browsable(false)]
        public double Chamfer
        {
            get { return FChamfer; }
            set { FChamfer = value; }
        }

        [Browsable(false)]
        public int PlateType
        {
            get { return FPlateType; }
            set { FPlateType = value; }
        }

        [Browsable(false)]
        public int ConnectionMethod
        {
            get { return FConnectionMethod; }
            set { FConnectionMethod = value; }
        }

        /// <summary>
        /// The setter makes the given object the owned group, so Dispose will free it, and the
        /// object previously held is no longer referenced by this plate.
        /// </summary>
        [Browsable(false)]
        public TDLL_BoltGroup BoltGroup
        {
            get { return FBoltGroup; }
            set { FBoltGroup = value; }
        }

        [Browsable(false)]
        public TDLL_Welds FlangeWeldGroup
        {
            get { return FFlangeWeldGroup; }
            set { FFlangeWeldGroup = value; }
        }

        [Browsable(false)]
        public TDLL_Welds ColumnWeldGroup
        {
            get { return FColumnWeldGroup; }
            set { FColumnWeldGroup = value; }
        }

        /// <summary>
        /// Forces the static initializer of Galretia.PowerConnect.Units.Plate to run before this
        /// class is first used.
        /// </summary>
        static TDLL_ConnectingPlate()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.Plate).TypeHandle);
        }
    }
}
