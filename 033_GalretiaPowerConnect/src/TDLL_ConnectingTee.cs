/*
 * Holds a connecting tee element made of three double dimensions, a section identifier and two
 * owned bolt groups, one for the flange and one for the web. The constructor creates the groups
 * and Dispose frees them. Assign, IsTheSame and two parallel XML writer/reader pairs each call the
 * base first, then handle this class's fields, with matching tag names across each pair. Reading
 * the section identifier has one extra path: when the stored value is missing or Guid.Empty, the
 * converter supplied by the caller derives it from the same node.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Galretia.PowerConnect
{
    [Borland.Delphi.TUnitNameAttribute("Galretia.PowerConnect.Tee")]
    public class TDLL_ConnectingTee : TDLL_Element
    {
        /// <summary>
        /// Dimensions that IsTheSame compares with a 0.001 tolerance argument. The readers fall
        /// back to 100, 100 and 10.
        /// </summary>
        internal double FLength;
        internal double FDepth;
        internal double FDistanceToUpperFlange;
        internal TDLL_BoltGroup FFlangeBoltGroup;
        internal TDLL_BoltGroup FWebBoltGroup;
        /// <summary>
        /// Section identifier. It is written as its Guid text, compared exactly, and resolved
        /// through the converter when it reads as Guid.Empty.
        /// </summary>
        internal Guid FSectionID; 

        public TDLL_ConnectingTee() : base()
        {
            // Both groups must exist before any other member runs, because every override
            // dereferences them with no null check.
            FFlangeBoltGroup = new TDLL_BoltGroup();
            FWebBoltGroup = new TDLL_BoltGroup();
            Set_ElementType((int)TDLL_Element.eElementType.etConnectingTee);
        }

        /// <summary>
        /// The Disposed_ guard makes repeated calls harmless. The groups are freed before
        /// base.Dispose, and the objects freed are whichever ones the fields hold at that time.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FFlangeBoltGroup.Free();
                FWebBoltGroup.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Copies base state always, and tee fields only when the source reports the connecting-tee
        /// type. Otherwise this tee keeps its own values.
        /// </summary>
        public override void Assign(TDLL_Element Element)
        {
            object temp;

            base.Assign(Element);
            if (Element.Get_ElementType() == (int)TDLL_Element.eElementType.etConnectingTee)
            {
                temp = (TDLL_ConnectingTee)Element;
                FLength = ((TDLL_ConnectingTee)temp).FLength;
                FDepth = ((TDLL_ConnectingTee)temp).FDepth;
                FDistanceToUpperFlange = ((TDLL_ConnectingTee)temp).FDistanceToUpperFlange;
                // Groups are filled through their own Assign, so this tee keeps its own group
                // objects rather than sharing the source's.
                FFlangeBoltGroup.Assign(((TDLL_ConnectingTee)temp).FFlangeBoltGroup);
                FWebBoltGroup.Assign(((TDLL_ConnectingTee)temp).FWebBoltGroup);
                // Guid is a value type, so the identifier is a plain copy.
                FSectionID = ((TDLL_ConnectingTee)temp).FSectionID;
            }
        }

        /// <summary>
        /// Each check runs only while Result is still true, so the first mismatch, in base data, a
        /// dimension, a group or the section, ends the comparison.
        /// </summary>
        public override bool IsTheSame(TDLL_Element Element)
        {
            bool Result;

            Result = base.IsTheSame(Element);

            if (Result)
            {
                {
                    // Element must be a TDLL_ConnectingTee here, or this cast throws
                    // InvalidCastException.
                    TDLL_ConnectingTee seg1 = (TDLL_ConnectingTee)Element;
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FLength, seg1.FLength, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FDepth, seg1.FDepth, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!Galretia.Units.GeneralTools.CompareReal(FDistanceToUpperFlange, seg1.FDistanceToUpperFlange, 0.001))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!FFlangeBoltGroup.IsTheSame(seg1.FFlangeBoltGroup))
                            Result = false;
                    }
                    if (Result)
                    {
                        if (!FWebBoltGroup.IsTheSame(seg1.FWebBoltGroup))
                            Result = false;
                    }
                    if (Result)
                    {
                        // Guids compare by value. Two tees with identical dimensions and groups
                        // but different sections are therefore not the same.
                        if (FSectionID != seg1.FSectionID)
                            Result = false;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Writes base data, the three dimensions, SectionID as Guid text, then one child node for
        /// each bolt group. An exception skips the remaining writes and is reported only through a
        /// message.
        /// </summary>
        public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            GalreTia.TXmlNode XMLSurface;

            try
            {
                base.WriteToXMLDoc(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Length", FLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Depth", FDepth, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "DistanceToUpperFlange", FDistanceToUpperFlange, -1);
                // Guid.ToString gives the default hyphenated form, which the Guid string
                // constructor in the readers accepts.
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, "SectionID", FSectionID.ToString(), -1);

                XMLSurface = Galretia.Units.GeneralTools.SetXMLChild(Objet, "FlangeBoltGroup", -1);
                FFlangeBoltGroup.WriteToXMLDoc(XMLSurface);
                XMLSurface = Galretia.Units.GeneralTools.SetXMLChild(Objet, "WebBoltGroup", -1);
                FWebBoltGroup.WriteToXMLDoc(XMLSurface);
            }
            catch (System.Exception ex)
            {
                // Unwraps an exception thrown with a non-Exception object so the static field
                // below holds the thrown object itself.
                object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;

                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + this.GetType().Name + " in XML document");
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }
        }

        /// <summary>
        /// Reads in the same order as the writer. The converter is used both by the base and for
        /// the section fallback, so it must be non-null whenever SectionID comes back empty.
        /// </summary>
        public override void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            GalreTia.TXmlNode XMLSurface;
            bool Finded = false;

            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                FLength = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Length", 100, -1);
                FDepth = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Depth", 100, -1);
                FDistanceToUpperFlange = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "DistanceToUpperFlange", 10, -1);
                // A missing SectionID supplies Guid.Empty's text, which parses back to Guid.Empty.
                // A malformed string makes the Guid constructor throw FormatException, which the
                // catch turns into a message, leaving both bolt groups unread.
                FSectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXML(Objet, "SectionID", Guid.Empty.ToString(), -1));
                if (FSectionID.Equals(Guid.Empty))
                {
                    // Whether the tag is absent or holds Guid.Empty, SectionFromOldXML is asked to
                    // derive the section from the same node.
                    FSectionID = UBSMConverter.SectionFromOldXML(Objet);
                }
                // Finded is reused for both lookups. A group reads only when its child is reported
                // found, and otherwise keeps its current content.
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChild(Objet, "FlangeBoltGroup", ref Finded);
                if (Finded)
                {
                    FFlangeBoltGroup.ReadFromXMLDoc(XMLSurface);
                }
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChild(Objet, "WebBoltGroup", ref Finded);
                if (Finded)
                {
                    FWebBoltGroup.ReadFromXMLDoc(XMLSurface);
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
        /// Produces the same tags in the same order as WriteToXMLDoc, but for Borland.Vcl.IXMLNode
        /// through the File-suffixed helpers. Keep both writers in step.
        /// </summary>
        public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            Borland.Vcl.IXMLNode XMLSurface;

            try
            {
                base.WriteToXMLDocument(Objet);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Length", FLength, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Depth", FDepth, -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "DistanceToUpperFlange", FDistanceToUpperFlange, -1);
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "SectionID", FSectionID.ToString(), -1);

                XMLSurface = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "FlangeBoltGroup", -1);
                FFlangeBoltGroup.WriteToXMLDocument(XMLSurface);
                XMLSurface = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "WebBoltGroup", -1);
                FWebBoltGroup.WriteToXMLDocument(XMLSurface);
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
        /// Mirrors ReadFromXMLDoc for IXMLNode, with the same fallbacks, the same Guid.Empty
        /// converter path and the same partial-read behaviour on an exception.
        /// </summary>
        public override void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            Borland.Vcl.IXMLNode XMLSurface;
            bool Finded = false;

            try
            {
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                FLength = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Length", 100, -1);
                FDepth = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Depth", 100, -1);
                FDistanceToUpperFlange = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "DistanceToUpperFlange", 10, -1);
                // Parsing fails the same way as in the other reader. A bad string aborts the read
                // before the bolt groups are reached.
                FSectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "SectionID", Guid.Empty.ToString(), -1));
                if (FSectionID.Equals(Guid.Empty))
                {
                    FSectionID = UBSMConverter.SectionFromOldXML(Objet);
                }
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "FlangeBoltGroup", ref Finded);
                if (Finded)
                {
                    FFlangeBoltGroup.ReadFromXMLDocument(XMLSurface);
                }
                XMLSurface = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "WebBoltGroup", ref Finded);
                if (Finded)
                {
                    FWebBoltGroup.ReadFromXMLDocument(XMLSurface);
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
        /// The properties pass straight through to the fields with no validation, and are hidden
        /// from property grids by Browsable(false).
        /// </summary>
        [Browsable(false)]
        public double Length
        {
            get { return FLength; }
            set { FLength = value; }
        }

        [Browsable(false)]
        public double Depth
        {
            get { return FDepth; }
            set { FDepth = value; }
        }

        [Browsable(false)]
        public double DistanceToUpperFlange
        {
            get { return FDistanceToUpperFlange; }
            set { FDistanceToUpperFlange = value; }
        }

        /// <summary>
        /// Assigning a group makes the new object the one Dispose frees, and this tee stops
        /// referencing the previous object.
        /// </summary>
        [Browsable(false)]
        public TDLL_BoltGroup FlangeBoltGroup
        {
            get { return FFlangeBoltGroup; }
            set { FFlangeBoltGroup = value; }
        }

        [Browsable(false)]
        public TDLL_BoltGroup WebBoltGroup
        {
            get { return FWebBoltGroup; }
            set { FWebBoltGroup = value; }
        }

        /// <summary>
        /// Setting Guid.Empty here persists as Guid.Empty text, which on the next read triggers the
        /// converter fallback.
        /// </summary>
        [Browsable(false)]
        public Guid SectionID
        {
            get { return FSectionID; }
            set { FSectionID = value; }
        }

        /// <summary>
        /// Forces the static initializer of Galretia.PowerConnect.Units.Tee to run before this
        /// class is first used.
        /// </summary>
        static TDLL_ConnectingTee()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.Tee).TypeHandle);
        }
    }
}
