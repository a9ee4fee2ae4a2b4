/*
 * Holds an end plate's two distances, width, height, thickness, friction coefficient and bolt
 * group as a TDLL_Element with type code 2, and carries them through copying, comparison and two
 * XML round trips. Assign and IsTheSame run the base-class step first, then handle the six
 * numbers, then hand the bolt group to its own Assign or IsTheSame. Each XML method works on the
 * base data first, then the six values by name, then a "BoltGroup" child node. One write/read pair
 * uses TXmlNode and the other uses IXMLNode, with the same entry names and defaults.
 */
using System;
using System.Runtime.CompilerServices;
using GalreTia;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Interfaces;
using GalreTia.PowerConnect;
using Galretia.PowerConnect.Units;
using Galretia.Units;

namespace Galretia.PowerConnect
{
    [TUnitName("Galretia.PowerConnect.EndPlate")]
    public class TDLL_EndPlate : TDLL_Element
    {
        /// <summary>
        /// Both distances start at 0.0 in the constructor and are read with 0.0 as the default
        /// argument.
        /// </summary>
        internal double UpperDistance;

        internal double LowerDistance;

        internal double Width;

        internal double Height;

        internal double Thickness;

        internal double FrictionCoefficient;

        /// <summary>
        /// Owned by this plate: it is created in the constructor and freed in Dispose, and Assign
        /// and the readers call into it rather than replacing it.
        /// </summary>
        internal TDLL_BoltGroup BoltGroup;

        static TDLL_EndPlate()
        {
            // Forces the static initializer of the Units.EndPlate type to run before this class is
            // first used.
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.EndPlate).TypeHandle);
        }

        public TDLL_EndPlate()
        {
            // Assign tests for type code 2 before copying plate fields, so any other element type
            // gets only the base-class copy.
            Set_ElementType(2);
            UpperDistance = 0.0;
            LowerDistance = 0.0;
            Width = 100.0;
            Thickness = 10.0;
            // Height is not set here, so a new plate has Height 0.0, while a plate read from XML
            // without a Height entry gets 100.0.
            FrictionCoefficient = 0.2;
            BoltGroup = new TDLL_BoltGroup();
        }

        public override void Dispose()
        {
            // The Disposed_ flag turns repeated Dispose calls into no-ops, so the bolt group is
            // freed once, and it is freed before the base class is disposed.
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
            // For a source with any other type code, the base data is still copied but the plate
            // fields keep their current values.
            if (Element.Get_ElementType() == 2)
            {
                TDLL_EndPlate tDLL_EndPlate = (TDLL_EndPlate)Element;
                UpperDistance = tDLL_EndPlate.UpperDistance;
                LowerDistance = tDLL_EndPlate.LowerDistance;
                Width = tDLL_EndPlate.Width;
                Height = tDLL_EndPlate.Height;
                Thickness = tDLL_EndPlate.Thickness;
                FrictionCoefficient = tDLL_EndPlate.FrictionCoefficient;
                // This copies into this plate's own bolt group instead of taking the source's
                // reference, so the two plates still hold separate group objects afterwards.
                BoltGroup.Assign(tDLL_EndPlate.GetBoltGroup());
            }
        }

        public override bool IsTheSame(TDLL_Element Element)
        {
            bool result = base.IsTheSame(Element);
            // Plate fields are compared only when the base comparison succeeds, and the cast below
            // is reached only in that case.
            if (result)
            {
                TDLL_EndPlate tDLL_EndPlate = (TDLL_EndPlate)Element;
                // Each value goes to CompareReal with 0.001 as the tolerance argument, and because
                // of && the first mismatch skips every later check, the bolt group included.
                result = result && GeneralTools.CompareReal(UpperDistance, tDLL_EndPlate.Get_UpperDistance(), 0.001);
                result = result && GeneralTools.CompareReal(LowerDistance, tDLL_EndPlate.Get_LowerDistance(), 0.001);
                result = result && GeneralTools.CompareReal(Width, tDLL_EndPlate.Get_Width(), 0.001);
                result = result && GeneralTools.CompareReal(Height, tDLL_EndPlate.Get_Height(), 0.001);
                result = result && GeneralTools.CompareReal(Thickness, tDLL_EndPlate.Get_Thickness(), 0.001);
                result = result && GeneralTools.CompareReal(FrictionCoefficient, tDLL_EndPlate.Get_FrictionCoefficient(), 0.001);
                result = result && BoltGroup.IsTheSame(tDLL_EndPlate.GetBoltGroup());
            }
            return result;
        }

        public override void WriteToXMLDoc(TXmlNode Objet)
        {
            // An exception while writing is caught and shown in a message dialog instead of
            // reaching the caller, so entries written before the failure stay in the node.
            try
            {
                base.WriteToXMLDoc(Objet);
                GeneralTools.WriteDoubleInXML(Objet, "UpperDistance", Get_UpperDistance(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "LowerDistance", Get_LowerDistance(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "Width", Get_Width(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "Height", Get_Height(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "Thickness", Get_Thickness(), -1);
                GeneralTools.WriteDoubleInXML(Objet, "FrictionCoefficient", Get_FrictionCoefficient(), -1);
                // The bolt group is written under its own "BoltGroup" child, which the readers
                // look up by that same name.
                TXmlNode objet2 = GeneralTools.SetXMLChild(Objet, "BoltGroup", -1);
                BoltGroup.WriteToXMLDoc(objet2);
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }

        public override void ReadFromXMLDoc(TXmlNode Objet, TUBSMConverter UBSMConverter)
        {
            TXmlNode tXmlNode;
            bool found = default(bool);
            try
            {
                base.ReadFromXMLDoc(Objet, UBSMConverter);
                // Default arguments are 0.0 for the distances, 100.0 for Width and Height, 10.0
                // for Thickness and 0.2 for friction; all match the constructor except Height.
                UpperDistance = GeneralTools.ReadDoubleInXML(Objet, "UpperDistance", 0.0, -1);
                LowerDistance = GeneralTools.ReadDoubleInXML(Objet, "LowerDistance", 0.0, -1);
                Width = GeneralTools.ReadDoubleInXML(Objet, "Width", 100.0, -1);
                Height = GeneralTools.ReadDoubleInXML(Objet, "Height", 100.0, -1);
                Thickness = GeneralTools.ReadDoubleInXML(Objet, "Thickness", 10.0, -1);
                FrictionCoefficient = GeneralTools.ReadDoubleInXML(Objet, "FrictionCoefficient", 0.2, -1);
                tXmlNode = GeneralTools.GetXMLChild(Objet, "BoltGroup", ref found);
                // When no "BoltGroup" child exists, the bolt group is left as it was, for example
                // as built by the constructor or an earlier Assign.
                if (found)
                {
                    BoltGroup.ReadFromXMLDoc(tXmlNode);
                }
            }
            catch (Exception)
            {
                // A failed read is reported in a dialog and not rethrown, so fields read before
                // the failure hold new values and later fields keep their old ones.
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }

        public override void WriteToXMLDocument(IXMLNode Objet)
        {
            // This follows the same order and names as WriteToXMLDoc, but goes through IXMLNode
            // and the ...InXMLFile helpers.
            try
            {
                base.WriteToXMLDocument(Objet);
                GeneralTools.WriteDoubleInXMLFile(Objet, "UpperDistance", Get_UpperDistance(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "LowerDistance", Get_LowerDistance(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Get_Width(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Height", Get_Height(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Get_Thickness(), -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "FrictionCoefficient", Get_FrictionCoefficient(), -1);
                IXMLNode objet2 = GeneralTools.SetXMLChildObject(Objet, "BoltGroup", -1);
                BoltGroup.WriteToXMLDocument(objet2);
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
            }
        }

        public override void ReadFromXMLDocument(IXMLNode Objet, TUBSMConverter UBSMConverter)
        {
            IXMLNode iXMLNode;
            bool found = default(bool);
            try
            {
                base.ReadFromXMLDocument(Objet, UBSMConverter);
                // The entry names and default arguments are the same as in ReadFromXMLDoc.
                UpperDistance = GeneralTools.ReadDoubleInXMLFile(Objet, "UpperDistance", 0.0, -1);
                LowerDistance = GeneralTools.ReadDoubleInXMLFile(Objet, "LowerDistance", 0.0, -1);
                Width = GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 100.0, -1);
                Height = GeneralTools.ReadDoubleInXMLFile(Objet, "Height", 100.0, -1);
                Thickness = GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 10.0, -1);
                FrictionCoefficient = GeneralTools.ReadDoubleInXMLFile(Objet, "FrictionCoefficient", 0.2, -1);
                iXMLNode = GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref found);
                if (found)
                {
                    BoltGroup.ReadFromXMLDocument(iXMLNode);
                }
            }
            catch (Exception)
            {
                Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// IsTheSame and the writers read values through these getters, while Assign reads the
        /// fields directly.
        /// </summary>
        public double Get_UpperDistance()
        {
            double result = UpperDistance;
            return result;
        }

        public double Get_LowerDistance()
        {
            double result = LowerDistance;
            return result;
        }

        public double Get_Width()
        {
            double result = Width;
            return result;
        }

        public double Get_Height()
        {
            double result = Height;
            return result;
        }

        public double Get_Thickness()
        {
            double result = Thickness;
            return result;
        }

        public double Get_FrictionCoefficient()
        {
            double result = FrictionCoefficient;
            return result;
        }

        /// <summary>
        /// Returns the owned bolt group itself, so changes made through the result affect this
        /// plate.
        /// </summary>
        public TDLL_BoltGroup GetBoltGroup()
        {
            TDLL_BoltGroup result = BoltGroup;
            return result;
        }

        /// <summary>
        /// The setters store values unchecked, and none of them enforces a range.
        /// </summary>
        public void Set_UpperDistance(double NewValue)
        {
            UpperDistance = NewValue;
        }

        public void Set_LowerDistance(double NewValue)
        {
            LowerDistance = NewValue;
        }

        public void Set_Width(double NewValue)
        {
            Width = NewValue;
        }

        public void Set_Height(double NewValue)
        {
            Height = NewValue;
        }

        public void Set_Thickness(double NewValue)
        {
            Thickness = NewValue;
        }

        public void Set_FrictionCoefficient(double NewValue)
        {
            FrictionCoefficient = NewValue;
        }
    }
}
