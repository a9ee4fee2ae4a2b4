/*
 * Holds a column base's nine values (sizes, grout data, a centring flag with X and Y coordinates,
 * and fCfd) on top of the shared TDLL_Element state, and moves them through that base class's
 * copy, compare and XML routines. Each override calls the base version first and then handles only
 * this class's fields. There are two parallel XML paths, one over TXmlNode and one over
 * Borland.Vcl IXMLNode. Both paths use the same tag names and the same read literals.
 */
using System;
using GalreTia;
using Galretia.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Galretia.PowerConnect
{
    public class TDLL_ColumnBase : Galretia.PowerConnect.TDLL_Element
    {
        /// <summary>
        /// The fields are internal, so other code in the assembly can reach them directly. Here
        /// they start at 0 and false until a setter, Assign or an XML read changes them.
        /// </summary>
        internal double Length = default;
        internal double Width = default;
        internal double Height = default;
        internal double GroutThickness = default;
        internal double fkGrout = default;
        internal bool CenterInMiddle = default;
        internal double Center_X = default;
        internal double Center_Y = default;
        /// <summary>
        /// fCfd has no Get_/Set_ pair; it is reached through the Cfd property at the end of the
        /// class and is saved under the tag "Cfd".
        /// </summary>
        internal double fCfd = default;

        #region Constructeur/Destructeur
        public TDLL_ColumnBase()
            : base()
        {
            // Sets the etColumnBase tag that Assign tests before casting; without it, copying from
            // another column base would copy only the base data.
            Set_ElementType((int)TDLL_Element.eElementType.etColumnBase);
        }
        public override void Dispose()
        {
            // Disposed_ turns a second Dispose call into a no-op, so base.Dispose runs once per
            // object.
            if (!Disposed_)
            {
                base.Dispose();
                Disposed_ = true;
            }
        }
        #endregion

        #region Assign/SameAs
        public override void Assign(Galretia.PowerConnect.TDLL_Element Element)
        {
            base.Assign(Element);
            // The cast below happens only when the source carries the etColumnBase tag. For any
            // other element type only the base part is copied, and these fields keep their current
            // values.
            if ((int)Element.Get_ElementType() == (int)TDLL_Element.eElementType.etColumnBase)
            {
                TDLL_ColumnBase ColumnBase = (TDLL_ColumnBase)Element;
                Length = ColumnBase.Length;
                Width = ColumnBase.Width;
                Height = ColumnBase.Height;
                GroutThickness = ColumnBase.GroutThickness;
                fkGrout = ColumnBase.fkGrout;
                CenterInMiddle = ColumnBase.CenterInMiddle;
                Center_X = ColumnBase.Center_X;
                Center_Y = ColumnBase.Center_Y;
                fCfd = ColumnBase.fCfd;
            }
        }
        public override bool IsTheSame(Galretia.PowerConnect.TDLL_Element Element)
        {
            // Field checks start only when base.IsTheSame returns true, and that is also the only
            // case in which the cast on Element is attempted.
            bool Result = base.IsTheSame(Element);
            if (Result)
            {
                TDLL_ColumnBase ColumnBase = (TDLL_ColumnBase)Element;
                // Each check runs only while Result is still true, so the first mismatch ends the
                // comparison. Doubles go through CompareReal with 0.001 as the tolerance argument,
                // while CenterInMiddle is compared exactly.
                if ((Result) && (!GeneralTools.CompareReal(Length, ColumnBase.Length, 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(Width, ColumnBase.Width, 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(Height, ColumnBase.Height, 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(GroutThickness, ColumnBase.GroutThickness, 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(fkGrout, ColumnBase.fkGrout, 0.001))) Result = false;
                if ((Result) && (CenterInMiddle != ColumnBase.CenterInMiddle)) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(Center_X, ColumnBase.Center_X, 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(Center_Y, ColumnBase.Center_Y, 0.001))) Result = false;
                if ((Result) && (!GeneralTools.CompareReal(fCfd, ColumnBase.fCfd, 0.001))) Result = false;
            }
            return Result;
        }
        #endregion

        #region ToXML/FromXML
        public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                base.WriteToXMLDoc(Objet);
                GeneralTools.WriteDoubleInXML(Objet, "Length", Length, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Width", Width, -1);
                // The tag is "height" in lower case in all four XML methods. Changing it in a
                // writer without its matching reader would leave saved heights unmatched when read
                // back.
                GeneralTools.WriteDoubleInXML(Objet, "height", Height, -1);
                GeneralTools.WriteDoubleInXML(Objet, "GroutThickness", GroutThickness, -1);
                GeneralTools.WriteDoubleInXML(Objet, "fkGrout", fkGrout, -1);
                GeneralTools.WriteBooleanInXML(Objet, "CenterInMiddle", CenterInMiddle, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Center_X", Center_X, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Center_Y", Center_Y, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Cfd", fCfd, -1);
            }
            catch (Exception)
            {
                // The exception is swallowed after the message box, so callers cannot tell the
                // write failed, and the node may hold only the tags written before the error.
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }
        public override void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                // Each read passes a literal after the tag name (1000, 1000, 500, 10, 12.5, true,
                // 500, 500, 0.2). These are the only non-zero starting figures in the class, since
                // the fields themselves start at 0 and false.
                Length = GeneralTools.ReadDoubleInXML(Objet, "Length", 1000, -1);
                Width = GeneralTools.ReadDoubleInXML(Objet, "Width", 1000, -1);
                Height = GeneralTools.ReadDoubleInXML(Objet, "height", 500, -1);
                GroutThickness = GeneralTools.ReadDoubleInXML(Objet, "GroutThickness", 10, -1);
                fkGrout = GeneralTools.ReadDoubleInXML(Objet, "fkGrout", 12.5, -1);
                CenterInMiddle = GeneralTools.ReadBooleanInXML(Objet, "CenterInMiddle", true, -1);
                Center_X = GeneralTools.ReadDoubleInXML(Objet, "Center_X", 500, -1);
                Center_Y = GeneralTools.ReadDoubleInXML(Objet, "Center_Y", 500, -1);
                fCfd = GeneralTools.ReadDoubleInXML(Objet, "Cfd", 0.2, -1);
            }
            catch (Exception)
            {
                // On an exception, fields read before it keep their new values and the rest keep
                // their previous ones, and the caller sees only the message.
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }
        /// <summary>
        /// Writes the same fields under the same tags as WriteToXMLDoc, through the ...InXMLFile
        /// helpers onto an IXMLNode. A new field has to be added to both writers and both readers
        /// to keep the paths in step.
        /// </summary>
        public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            try
            {
                base.WriteToXMLDocument(Objet);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Length", Length, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Width, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "height", Height, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "GroutThickness", GroutThickness, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "fkGrout", fkGrout, -1);
                GeneralTools.WriteBooleanInXMLFile(Objet, "CenterInMiddle", CenterInMiddle, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Center_X", Center_X, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Center_Y", Center_Y, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Cfd", fCfd, -1);
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }
        public override void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            try
            {
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                Length = GeneralTools.ReadDoubleInXMLFile(Objet, "Length", 1000, -1);
                Width = GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 1000, -1);
                Height = GeneralTools.ReadDoubleInXMLFile(Objet, "height", 500, -1);
                GroutThickness = GeneralTools.ReadDoubleInXMLFile(Objet, "GroutThickness", 10, -1);
                fkGrout = GeneralTools.ReadDoubleInXMLFile(Objet, "fkGrout", 12.5, -1);
                CenterInMiddle = GeneralTools.ReadBooleanInXMLFile(Objet, "CenterInMiddle", true, -1);
                Center_X = GeneralTools.ReadDoubleInXMLFile(Objet, "Center_X", 500, -1);
                Center_Y = GeneralTools.ReadDoubleInXMLFile(Objet, "Center_Y", 500, -1);
                fCfd = GeneralTools.ReadDoubleInXMLFile(Objet, "Cfd", 0.2, -1);
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }
        #endregion

        #region Accesseurs

        /// <summary>
        /// Plain accessors with no range checks; zero or negative sizes are stored as given.
        /// </summary>
        public double Get_Length() { return Length; }
        public double Get_Width() { return Width; }
        public double Get_Height() { return Height; }
        public double Get_GroutThickness() { return GroutThickness; }
        public double Get_fkGrout() { return fkGrout; }
        public bool Get_CenterInMiddle() { return CenterInMiddle; }
        public double Get_Center_X() { return Center_X; }
        public double Get_Center_Y() { return Center_Y; }
        public void Set_Length(double NewValue) { Length = NewValue; }
        public void Set_Width(double NewValue) { Width = NewValue; }
        public void Set_Height(double NewValue) { Height = NewValue; }
        public void Set_GroutThickness(double NewValue) { GroutThickness = NewValue; }
        public void Set_fkGrout(double NewValue) { fkGrout = NewValue; }
        public void Set_CenterInMiddle(bool NewValue) { CenterInMiddle = NewValue; }
        public void Set_Center_X(double NewValue) { Center_X = NewValue; }
        public void Set_Center_Y(double NewValue) { Center_Y = NewValue; }

        #region Pour Delphi+XML
        /// <summary>
        /// Browsable(false) hides Cfd from property grids that honour System.ComponentModel
        /// attributes; the getter and setter go straight to fCfd.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double Cfd { get { return fCfd; } set { fCfd = value; } }
        #endregion
        #endregion
    }
}
