/*
 * Holds one bolt's sizes, strengths, pretension flag and three placement values (coordinate,
 * construction diameter and height) as plain fields, with copying, tolerance comparison and XML
 * persistence over them. Assign and IsTheSame both cover the same sixteen values: thirteen through
 * the other bolt's Get_ accessors and the three placement values straight from its fields. Two
 * parallel XML paths exist, one for TXmlNode through the ...InXML helpers and one for IXMLNode
 * through the ...InXMLFile helpers; both use the same element names and the same literals.
 * Failures in any of the four XML methods are caught and shown in a message dialog rather than
 * thrown to the caller.
 */
using System;
using GalreTia;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.Units;

namespace Galretia.PowerConnect

{
    /// <summary>
    /// Plain value holder with no validation: every setter and property stores exactly what it is
    /// given, and no value is derived from another (NetSection is not computed from TotalSection,
    /// for instance).
    /// </summary>
    public class TDLL_Bolt : IDisposable
    {
 
        internal double BoltDiameter;
        internal double HoleDiameter;
        internal double TotalSection;
        internal double NetSection;
        internal double HeadDiameter;
        internal double HeadHeight;
        internal double NutDiameter;
        internal double NutHeight;
        /// <summary>
        /// Reached from outside through the Coordinate property rather than a Get_/Set_ pair, like
        /// the two construction values below it.
        /// </summary>
        internal double FCoordinate;

        internal double FConstructionDiameter;

        internal double FConstructionHeight;

        internal double fy;
        internal double fu;
        internal double Fnt;
        internal double Fnv;
        internal bool pretensioned;
        /// <summary>
        /// Dispose only sets this flag; repeated calls leave it true and nothing else in the class
        /// reads it.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Every numeric field starts at 0 and pretensioned at false; the values such as 16 or 640
        /// seen in the read methods only take effect when a bolt is loaded from XML.
        /// </summary>
        public TDLL_Bolt()
        {
 
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Copies all sixteen values from Bolt into this instance, so afterwards IsTheSame(Bolt)
        /// returns true; Bolt must not be null, since the first line calls a method on it.
        /// </summary>
        public void Assign(TDLL_Bolt Bolt)
        {
            BoltDiameter = Bolt.Get_BoltDiameter();
            HoleDiameter = Bolt.Get_HoleDiameter();
            TotalSection = Bolt.Get_TotalSection();
            NetSection = Bolt.Get_NetSection();
            HeadDiameter = Bolt.Get_HeadDiameter();
            HeadHeight = Bolt.Get_HeadHeight();
            NutDiameter = Bolt.Get_NutDiameter();
            NutHeight = Bolt.Get_NutHeight();
            fy = Bolt.Get_fy();
            fu = Bolt.Get_fu();
            Fnt = Bolt.Get_Fnt();
            Fnv = Bolt.Get_Fnv();
            pretensioned = Bolt.Get_pretensioned();

            // The placement values are read straight from the other instance's fields, which is
            // allowed because both objects share this class.
            FCoordinate = Bolt.FCoordinate;
            FConstructionDiameter = Bolt.FConstructionDiameter;
            FConstructionHeight = Bolt.FConstructionHeight;
        }

        /// <summary>
        /// Starts from true and ANDs in one check per value; because &amp;&amp; short-circuits, the
        /// first mismatch stops further CompareReal calls and the result stays false. Every real
        /// comparison passes 0.001 as its third argument.
        /// </summary>
        public bool IsTheSame(TDLL_Bolt Bolt)
        {
            bool result = true;
            result = result && GeneralTools.CompareReal(BoltDiameter, Bolt.Get_BoltDiameter(), 0.001);
            result = result && GeneralTools.CompareReal(HoleDiameter, Bolt.Get_HoleDiameter(), 0.001);
            result = result && GeneralTools.CompareReal(TotalSection, Bolt.Get_TotalSection(), 0.001);
            result = result && GeneralTools.CompareReal(NetSection, Bolt.Get_NetSection(), 0.001);
            result = result && GeneralTools.CompareReal(HeadDiameter, Bolt.Get_HeadDiameter(), 0.001);
            result = result && GeneralTools.CompareReal(HeadHeight, Bolt.Get_HeadHeight(), 0.001);
            result = result && GeneralTools.CompareReal(NutDiameter, Bolt.Get_NutDiameter(), 0.001);
            result = result && GeneralTools.CompareReal(NutHeight, Bolt.Get_NutHeight(), 0.001);
            result = result && GeneralTools.CompareReal(fy, Bolt.Get_fy(), 0.001);
            result = result && GeneralTools.CompareReal(fu, Bolt.Get_fu(), 0.001);
            result = result && GeneralTools.CompareReal(Fnt, Bolt.Get_Fnt(), 0.001);
            result = result && GeneralTools.CompareReal(Fnv, Bolt.Get_Fnv(), 0.001);
            // The flag is compared exactly, with no tolerance, so two bolts that differ only in
            // pretension are not the same.
            result = result && (pretensioned == Bolt.Get_pretensioned());
            result = result && GeneralTools.CompareReal(FCoordinate, Bolt.FCoordinate, 0.001);
            result = result && GeneralTools.CompareReal(FConstructionDiameter, Bolt.FConstructionDiameter, 0.001);
            result = result && GeneralTools.CompareReal(FConstructionHeight, Bolt.FConstructionHeight, 0.001);
            return result;
        }

        /// <summary>
        /// Writes the sixteen values under fixed element names; any rename here must also be made
        /// in ReadFromXMLDoc, or the value will not be found when read back.
        /// </summary>
        public void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                GeneralTools.WriteDoubleInXML(Objet, "BoltDiameter", BoltDiameter, -1);
                GeneralTools.WriteDoubleInXML(Objet, "HoleDiameter", HoleDiameter, -1);
                GeneralTools.WriteDoubleInXML(Objet, "TotalSection", TotalSection, -1);
                GeneralTools.WriteDoubleInXML(Objet, "NetSection", NetSection, -1);
                GeneralTools.WriteDoubleInXML(Objet, "HeadDiameter", HeadDiameter, -1);
                GeneralTools.WriteDoubleInXML(Objet, "HeadHeight", HeadHeight, -1);
                GeneralTools.WriteDoubleInXML(Objet, "NutDiameter", NutDiameter, -1);
                GeneralTools.WriteDoubleInXML(Objet, "NutHeight", NutHeight, -1);
                GeneralTools.WriteDoubleInXML(Objet, "fy", fy, -1);
                GeneralTools.WriteDoubleInXML(Objet, "fu", fu, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Fnt", Fnt, -1);
                GeneralTools.WriteDoubleInXML(Objet, "Fnv", Fnv, -1);
                // The element is named Pretensioned with a capital P, unlike the field; the read
                // methods use the same spelling.
                GeneralTools.WriteBooleanInXML(Objet, "Pretensioned", pretensioned, -1);
                // Placement values are stored without the F prefix, as Coordinate,
                // ConstructionDiameter and ConstructionHeight.
                GeneralTools.WriteDoubleInXML(Objet, "Coordinate", FCoordinate, -1);
                GeneralTools.WriteDoubleInXML(Objet, "ConstructionDiameter", FConstructionDiameter, -1);
                GeneralTools.WriteDoubleInXML(Objet, "ConstructionHeight", FConstructionHeight, -1);
            }
            catch (Exception)
            {
                // Writes made before the failing call stay in the node and later ones are skipped,
                // so after this message the node can hold only part of the bolt.
                Dialogs.ShowMessage("Problem to write " + this.GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// Each read passes a literal beside the element name, for example 16 for BoltDiameter, 640
        /// for fy and 0 for the three placement values; ReadFromXMLDocument repeats the same
        /// literals, so change both together.
        /// </summary>
        public void ReadFromXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                BoltDiameter = GeneralTools.ReadDoubleInXML(Objet, "BoltDiameter", 16, -1);
                HoleDiameter = GeneralTools.ReadDoubleInXML(Objet, "HoleDiameter", 18, -1);
                TotalSection = GeneralTools.ReadDoubleInXML(Objet, "TotalSection", 201, -1);
                NetSection = GeneralTools.ReadDoubleInXML(Objet, "NetSection", 157, -1);
                HeadDiameter = GeneralTools.ReadDoubleInXML(Objet, "HeadDiameter", 27, -1);
                HeadHeight = GeneralTools.ReadDoubleInXML(Objet, "HeadHeight", 11, -1);
                NutDiameter = GeneralTools.ReadDoubleInXML(Objet, "NutDiameter", 27, -1);
                NutHeight = GeneralTools.ReadDoubleInXML(Objet, "NutHeight", 11, -1);
                fy = GeneralTools.ReadDoubleInXML(Objet, "fy", 640, -1);
                fu = GeneralTools.ReadDoubleInXML(Objet, "fu", 800, -1);
                Fnt = GeneralTools.ReadDoubleInXML(Objet, "Fnt", 620, -1);
                Fnv = GeneralTools.ReadDoubleInXML(Objet, "Fnv", 330, -1);
                pretensioned = GeneralTools.ReadBooleanInXML(Objet, "Pretensioned", false, -1);
                FCoordinate = GeneralTools.ReadDoubleInXML(Objet, "Coordinate", 0, -1);
                FConstructionDiameter = GeneralTools.ReadDoubleInXML(Objet, "ConstructionDiameter", 0, -1);
                FConstructionHeight = GeneralTools.ReadDoubleInXML(Objet, "ConstructionHeight", 0, -1);
            }
            catch (Exception)
            {
                // Fields assigned before the failing call keep their new values and the rest keep
                // their old ones, so the bolt can end up mixing loaded and previous data.
                Dialogs.ShowMessage("Problem to read " + this.GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// Same field list, names and order as WriteToXMLDoc, but for an IXMLNode through the
        /// ...InXMLFile helpers; the two must stay in step for a bolt to round-trip through either
        /// format.
        /// </summary>
        public void WriteToXMLDocument(IXMLNode Objet)
        {
            try
            {
                GeneralTools.WriteDoubleInXMLFile(Objet, "BoltDiameter", BoltDiameter, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "HoleDiameter", HoleDiameter, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "TotalSection", TotalSection, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "NetSection", NetSection, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "HeadDiameter", HeadDiameter, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "HeadHeight", HeadHeight, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "NutDiameter", NutDiameter, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "NutHeight", NutHeight, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "fy", fy, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "fu", fu, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Fnt", Fnt, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Fnv", Fnv, -1);
                GeneralTools.WriteBooleanInXMLFile(Objet, "Pretensioned", pretensioned, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "Coordinate", FCoordinate, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "ConstructionDiameter", FConstructionDiameter, -1);
                GeneralTools.WriteDoubleInXMLFile(Objet, "ConstructionHeight", FConstructionHeight, -1);
            }
            
            catch (Exception)
            {
                // As in WriteToXMLDoc, a failure leaves the node partly written.
                Dialogs.ShowMessage("Problem to write " + this.GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// Mirror of ReadFromXMLDoc for IXMLNode, with the same names and literals per field.
        /// </summary>
        public void ReadFromXMLDocument(IXMLNode Objet)
        {
            try
            {
                BoltDiameter = GeneralTools.ReadDoubleInXMLFile(Objet, "BoltDiameter", 16, -1);
                HoleDiameter = GeneralTools.ReadDoubleInXMLFile(Objet, "HoleDiameter", 18, -1);
                TotalSection = GeneralTools.ReadDoubleInXMLFile(Objet, "TotalSection", 201, -1);
                NetSection = GeneralTools.ReadDoubleInXMLFile(Objet, "NetSection", 157, -1);
                HeadDiameter = GeneralTools.ReadDoubleInXMLFile(Objet, "HeadDiameter", 27, -1);
                HeadHeight = GeneralTools.ReadDoubleInXMLFile(Objet, "HeadHeight", 11, -1);
                NutDiameter = GeneralTools.ReadDoubleInXMLFile(Objet, "NutDiameter", 27, -1);
                NutHeight = GeneralTools.ReadDoubleInXMLFile(Objet, "NutHeight", 11, -1);
                fy = GeneralTools.ReadDoubleInXMLFile(Objet, "fy", 640, -1);
                fu = GeneralTools.ReadDoubleInXMLFile(Objet, "fu", 800, -1);
                Fnt = GeneralTools.ReadDoubleInXMLFile(Objet, "Fnt", 620, -1);
                Fnv = GeneralTools.ReadDoubleInXMLFile(Objet, "Fnv", 330, -1);
                pretensioned = GeneralTools.ReadBooleanInXMLFile(Objet, "Pretensioned", false, -1);
                FCoordinate = GeneralTools.ReadDoubleInXMLFile(Objet, "Coordinate", 0, -1);
                FConstructionDiameter = GeneralTools.ReadDoubleInXMLFile(Objet, "ConstructionDiameter", 0, -1);
                FConstructionHeight = GeneralTools.ReadDoubleInXMLFile(Objet, "ConstructionHeight", 0, -1);
            }
            
            catch (Exception)
            {
                // As in ReadFromXMLDoc, a failure leaves the bolt partly updated.
                Dialogs.ShowMessage("Problem to read " + this.GetType().Name + " in XML document");
            }
        }

        /// <summary>
        /// Browsable(false) keeps this property out of designer property grids; the getter and
        /// setter pass straight through to FCoordinate.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double Coordinate
        {
            get
            {
                return FCoordinate;
            }
            set
            {
                FCoordinate = value;
            }
        }
        /// <summary>
        /// Plain pass-through to FConstructionDiameter, also hidden from property grids.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double ConstructionDiameter
        {
            get
            {
                return FConstructionDiameter;
            }
            set
            {
                FConstructionDiameter = value;
            }
        }
        /// <summary>
        /// Plain pass-through to FConstructionHeight, also hidden from property grids.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double ConstructionHeight
        {
            get
            {
                return FConstructionHeight;
            }
            set
            {
                FConstructionHeight = value;
            }
        }

        /// <summary>
        /// The Get_ accessors are what Assign and IsTheSame call on the other bolt, so all thirteen
        /// of them are needed by those methods.
        /// </summary>
        public double Get_BoltDiameter()
        {
            return BoltDiameter;
        }
 
        public double Get_HoleDiameter()
        {
            return HoleDiameter;
        }
 
        public double Get_TotalSection()
        {
            return TotalSection;
        }
 
        public double Get_NetSection()
        {
            return NetSection;
 
        }
 
        public double Get_HeadDiameter()
        {
            return HeadDiameter;
 
        }
 
        public double Get_HeadHeight()
        {
            return HeadHeight;
 
        }
 
        public double Get_NutDiameter()
        {
            return NutDiameter;
 
        }
 
        public double Get_NutHeight()
        {
            return NutHeight;
 
        }
 
        public double Get_fy()
        {
            return fy;
 
        }
 
        public double Get_fu()
        {
            return fu;
 
        }
 
        public double Get_Fnt()
        {
            return Fnt;
 
        }
 
        public double Get_Fnv()
        {
            return Fnv;
 
        }
 
        public bool Get_pretensioned()
        {
            return pretensioned;
        }

        /// <summary>
        /// The Set_ methods store the value as given, so a HoleDiameter smaller than BoltDiameter
        /// or a negative section is accepted unchanged.
        /// </summary>
        public void Set_BoltDiameter(double NewValue)
        {
            BoltDiameter = NewValue;
 
        }
 
        public void Set_HoleDiameter(double NewValue)
        {
            HoleDiameter = NewValue;
 
        }
 
        public void Set_TotalSection(double NewValue)
        {
            TotalSection = NewValue;
 
        }
 
        public void Set_NetSection(double NewValue)
        {
            NetSection = NewValue;
 
        }
 
        public void Set_HeadDiameter(double NewValue)
        {
            HeadDiameter = NewValue;
 
        }
 
        public void Set_HeadHeight(double NewValue)
        {
            HeadHeight = NewValue;
 
        }
 
        public void Set_NutDiameter(double NewValue)
        {
            NutDiameter = NewValue;
 
        }
 
        public void Set_NutHeight(double NewValue)
        {
            NutHeight = NewValue;
 
        }
 
        public void Set_fy(double NewValue)
        {
            fy = NewValue;
 
        }
 
        public void Set_fu(double NewValue)
        {
            fu = NewValue;
 
        }
 
        public void Set_Fnt(double NewValue)
        {
            Fnt = NewValue;
 
        }
 
        public void Set_Fnv(double NewValue)
        {
            Fnv = NewValue;
 
        }
 
        /// <summary>
        /// Changing this flag alone is enough to make IsTheSame report two otherwise equal bolts as
        /// different.
        /// </summary>
        public void Set_pretensioned(bool NewValue)
        {
            pretensioned = NewValue;
 
        }
    }
}
