/*
 * Holds one anchorage's dimensions, type code, plate sizes, fixed force limits, the values fy and
 * fu, and a coordinate as plain fields, and moves them between instances and two kinds of XML
 * node. Assign and IsTheSame read the other instance through its Get_ accessors and the Coordinate
 * property. The four XML methods write or read the same fixed list of keys. A field added to the
 * class must therefore be added to all six methods to survive copying, comparing and saving. The
 * XML methods catch any exception, show a message naming the class and return normally. The
 * remaining members mirror Delphi object members by forwarding to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.Units;
namespace Galretia.PowerConnect
{
	[TUnitNameAttribute("Galretia.PowerConnect.BoltGroup")]
	public partial class TDLL_Anchorage
		: IDisposable
	{
		/// <summary>
		/// These fields are internal and are also reachable through Get_/Set_ pairs that only read
		/// or assign. Nothing checks ranges, so zero or negative values are stored as given.
		/// </summary>
		internal double AnchorageLength;
		internal double AnchorageDiameter;
		internal double HoleDiameter;
		internal double TotalSection;
		internal double NetSection;
		internal double NutDiameter;
		internal double NutHeight;
		internal double fy;
		internal double fu;
		/// <summary>
		/// Backing field of Coordinate; every other method here goes through the property rather
		/// than this field.
		/// </summary>
		internal doublexy FCoordinate;
		/// <summary>
		/// The only integer field: IsTheSame compares it exactly rather than with a tolerance, and
		/// the XML methods use the integer helpers for it.
		/// </summary>
		internal int AnchorageType;
		internal double PlateThickness;
		internal double PlateSize;
		internal double FixedMaxNormalForceInSpecialAnchorage;
		internal double FixedMaxShearInSpecialAnchorage;
		/// <summary>
		/// Set by Dispose; no other method shown here reads it.
		/// </summary>
		protected internal bool Disposed_ = false ;
		#region Constructors and Destructors
		/// <summary>
		/// Leaves the numeric fields at zero until Assign, a setter or one of the Read methods
		/// fills them.
		/// </summary>
		public TDLL_Anchorage()
		{
		}
		
		/// <summary>
		/// Only flips Disposed_ and releases nothing; a second call finds the flag already set and
		/// changes nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if ( ! Disposed_ ) {
				Disposed_ = true;
			}
		}
		#endregion
		
		/// <summary>
		/// Copies every field from Anchorage into this instance, reading each through the source's
		/// accessor and Coordinate through its property. A null argument throws at the first read,
		/// before any field of this instance changes.
		/// </summary>
		public void Assign(TDLL_Anchorage Anchorage)
		{
			AnchorageLength = Anchorage.Get_AnchorageLength();
			AnchorageDiameter = Anchorage.Get_AnchorageDiameter();
			HoleDiameter = Anchorage.Get_HoleDiameter();
			TotalSection = Anchorage.Get_TotalSection();
			NetSection = Anchorage.Get_NetSection();
			NutDiameter = Anchorage.Get_NutDiameter();
			NutHeight = Anchorage.Get_NutHeight();
			fy = Anchorage.Get_fy();
			fu = Anchorage.Get_fu();
			AnchorageType = Anchorage.Get_AnchorageType();
			PlateThickness = Anchorage.Get_PlateThickness();
			PlateSize = Anchorage.Get_PlateSize();
			FixedMaxNormalForceInSpecialAnchorage = Anchorage.Get_FixedMaxNormalForceInSpecialAnchorage();
			FixedMaxShearInSpecialAnchorage = Anchorage.Get_FixedMaxShearInSpecialAnchorage();
			Coordinate = Anchorage.Coordinate;
		}
		
		/// <summary>
		/// Starts true and checks the fields in the order listed. Once one check fails, the leading
		/// result &amp;&amp; short-circuits, so later comparisons are not evaluated and the result
		/// stays false. Doubles and the coordinate are passed to the compare helpers with a
		/// tolerance argument of 0.001, while AnchorageType must match exactly. For example, two
		/// anchorages that agree on every double but differ in AnchorageType return false.
		/// </summary>
		public bool IsTheSame(TDLL_Anchorage Anchorage)
		{
			bool result;
			result = true;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(AnchorageLength, Anchorage.Get_AnchorageLength(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(AnchorageDiameter, Anchorage.Get_AnchorageDiameter(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(HoleDiameter, Anchorage.Get_HoleDiameter(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(TotalSection, Anchorage.Get_TotalSection(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(NetSection, Anchorage.Get_NetSection(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(NutDiameter, Anchorage.Get_NutDiameter(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(NutHeight, Anchorage.Get_NutHeight(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(fy, Anchorage.Get_fy(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(fu, Anchorage.Get_fu(), 0.001 ))) result = false;
			if ( !(result && AnchorageType == Anchorage.Get_AnchorageType() )) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(PlateThickness, Anchorage.Get_PlateThickness(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(PlateSize, Anchorage.Get_PlateSize(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(FixedMaxNormalForceInSpecialAnchorage, Anchorage.Get_FixedMaxNormalForceInSpecialAnchorage(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareReal(FixedMaxShearInSpecialAnchorage, Anchorage.Get_FixedMaxShearInSpecialAnchorage(), 0.001 ))) result = false;
			if ( !(result && Galretia.Units.GeneralTools.CompareDoubleXY(Coordinate, Anchorage.Coordinate, 0.001 ))) result = false;
			return result;
		}
		
		/// <summary>
		/// Writes each field under its own name as key; these names must match the ones
		/// ReadFromXMLDoc looks up. If a write throws part way, the earlier keys stay written, a
		/// message is shown and nothing is rethrown, so the caller cannot tell from the return that
		/// the write failed.
		/// </summary>
		public void WriteToXMLDoc(GalreTia.TXmlNode Objet)
		{
			try
			{
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "AnchorageLength", AnchorageLength, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "AnchorageDiameter", AnchorageDiameter, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "HoleDiameter", HoleDiameter, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "TotalSection", TotalSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "NetSection", NetSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "NutDiameter", NutDiameter, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "NutHeight", NutHeight, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "fy", fy, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "fu", fu, -1);
				Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "AnchorageType", AnchorageType, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "PlateThickness", PlateThickness, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "PlateSize", PlateSize, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "FixedMaxNormalForceInSpecialAnchorage", FixedMaxNormalForceInSpecialAnchorage, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "FixedMaxShearInSpecialAnchorage", FixedMaxShearInSpecialAnchorage, -1);
				Galretia.Units.GeneralTools.WriteDoublexyInXML(Objet, "Coordinate", Coordinate, -1);
			}
			catch ( Exception E )
			{
				// ExceptObject holds E only while the message is shown and is reset to null
				// straight afterwards.
				Borland.Delphi.Units.System.ExceptObject = E;
				// The class name is taken from the metaclass of this object rather than from a
				// fixed string.
				Dialogs.ShowMessage("Problem to write " + TDLL_Anchorage.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(this) as TDLL_Anchorage.MetaClass) + " in XML document");
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}
		
		/// <summary>
		/// Assigns the fields one by one in the same key order as WriteToXMLDoc, passing a literal
		/// with each key (400 for AnchorageLength, 16 for AnchorageDiameter, 0 and 0 for
		/// Coordinate, and so on). If a read throws, fields before it already hold new values and
		/// the rest keep their previous ones, so the object can end up mixed.
		/// </summary>
		public void ReadFromXMLDoc(GalreTia.TXmlNode Objet)
		{
			try
			{
				AnchorageLength = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "AnchorageLength", 400, -1);
				AnchorageDiameter = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "AnchorageDiameter", 16, -1);
				HoleDiameter = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "HoleDiameter", 18, -1);
				TotalSection = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "TotalSection", 201, -1);
				NetSection = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "NetSection", 157, -1);
				NutDiameter = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "NutDiameter", 27, -1);
				NutHeight = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "NutHeight", 11, -1);
				fy = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "fy", 500, -1);
				fu = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "fu", 500, -1);
				// Read with the integer helper to match how WriteToXMLDoc stored it.
				AnchorageType = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "AnchorageType", 2, -1);
				PlateThickness = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "PlateThickness", 10, -1);
				PlateSize = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "PlateSize", 60, -1);
				FixedMaxNormalForceInSpecialAnchorage = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "FixedMaxNormalForceInSpecialAnchorage", 10, -1);
				FixedMaxShearInSpecialAnchorage = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "FixedMaxShearInSpecialAnchorage", 10, -1);
				// Assigned through the property, which stores the value into FCoordinate.
				Coordinate = Galretia.Units.GeneralTools.ReadDoublexyInXML(Objet, "Coordinate", 0, 0, -1);
			}
			catch ( Exception E )
			{
				Borland.Delphi.Units.System.ExceptObject = E;
				Dialogs.ShowMessage("Problem to read " + TDLL_Anchorage.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(this) as TDLL_Anchorage.MetaClass) + " in XML document");
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}
		
		/// <summary>
		/// Same key list as WriteToXMLDoc but for a Borland.Vcl IXMLNode, using the ...InXMLFile
		/// helpers. Keep both writers in step so that either format carries the same fields.
		/// </summary>
		public void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			try
			{
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "AnchorageLength", AnchorageLength, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "AnchorageDiameter", AnchorageDiameter, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "HoleDiameter", HoleDiameter, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "TotalSection", TotalSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "NetSection", NetSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "NutDiameter", NutDiameter, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "NutHeight", NutHeight, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "fy", fy, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "fu", fu, -1);
				Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "AnchorageType", AnchorageType, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "PlateThickness", PlateThickness, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "PlateSize", PlateSize, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "FixedMaxNormalForceInSpecialAnchorage", FixedMaxNormalForceInSpecialAnchorage, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "FixedMaxShearInSpecialAnchorage", FixedMaxShearInSpecialAnchorage, -1);
				Galretia.Units.GeneralTools.WriteDoublexyInXMLFile(Objet, "Coordinate", Coordinate, -1);
			}
			catch ( Exception E )
			{
				Borland.Delphi.Units.System.ExceptObject = E;
				Dialogs.ShowMessage("Problem to write " + TDLL_Anchorage.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(this) as TDLL_Anchorage.MetaClass) + " in XML document");
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}
		
		/// <summary>
		/// Counterpart of ReadFromXMLDoc for IXMLNode, with the same keys and the same literal per
		/// key. An exception part way leaves the same partial update.
		/// </summary>
		public void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			try
			{
				AnchorageLength = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "AnchorageLength", 400, -1);
				AnchorageDiameter = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "AnchorageDiameter", 16, -1);
				HoleDiameter = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "HoleDiameter", 18, -1);
				TotalSection = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "TotalSection", 201, -1);
				NetSection = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "NetSection", 157, -1);
				NutDiameter = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "NutDiameter", 27, -1);
				NutHeight = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "NutHeight", 11, -1);
				fy = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "fy", 500, -1);
				fu = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "fu", 500, -1);
				AnchorageType = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "AnchorageType", 2, -1);
				PlateThickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "PlateThickness", 10, -1);
				PlateSize = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "PlateSize", 60, -1);
				FixedMaxNormalForceInSpecialAnchorage = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "FixedMaxNormalForceInSpecialAnchorage", 10, -1);
				FixedMaxShearInSpecialAnchorage = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "FixedMaxShearInSpecialAnchorage", 10, -1);
				Coordinate = Galretia.Units.GeneralTools.ReadDoublexyInXMLFile(Objet, "Coordinate", 0, 0, -1);
			}
			catch ( Exception E )
			{
				Borland.Delphi.Units.System.ExceptObject = E;
				Dialogs.ShowMessage("Problem to read " + TDLL_Anchorage.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(this) as TDLL_Anchorage.MetaClass) + " in XML document");
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}
		
		/// <summary>
		/// Each Get_ accessor returns its field unchanged; Assign and IsTheSame call them on the
		/// other instance.
		/// </summary>
		public double Get_AnchorageLength()
		{
			double result;
			result = AnchorageLength;
			return result;
		}
		
		public double Get_AnchorageDiameter()
		{
			double result;
			result = AnchorageDiameter;
			return result;
		}
		
		public double Get_HoleDiameter()
		{
			double result;
			result = HoleDiameter;
			return result;
		}
		
		public double Get_TotalSection()
		{
			double result;
			result = TotalSection;
			return result;
		}
		
		public double Get_NetSection()
		{
			double result;
			result = NetSection;
			return result;
		}
		
		public double Get_NutDiameter()
		{
			double result;
			result = NutDiameter;
			return result;
		}
		
		public double Get_NutHeight()
		{
			double result;
			result = NutHeight;
			return result;
		}
		
		public double Get_fy()
		{
			double result;
			result = fy;
			return result;
		}
		
		public double Get_fu()
		{
			double result;
			result = fu;
			return result;
		}
		
		public int Get_AnchorageType()
		{
			int result;
			result = AnchorageType;
			return result;
		}
		
		public double Get_PlateThickness()
		{
			double result;
			result = PlateThickness;
			return result;
		}
		
		public double Get_PlateSize()
		{
			double result;
			result = PlateSize;
			return result;
		}
		
		public double Get_FixedMaxNormalForceInSpecialAnchorage()
		{
			double result;
			result = FixedMaxNormalForceInSpecialAnchorage;
			return result;
		}
		
		public double Get_FixedMaxShearInSpecialAnchorage()
		{
			double result;
			result = FixedMaxShearInSpecialAnchorage;
			return result;
		}
		
		/// <summary>
		/// Each setter assigns without validation or notification. Nothing recomputes TotalSection
		/// or NetSection when AnchorageDiameter or HoleDiameter changes; every value is stored on
		/// its own.
		/// </summary>
		public void Set_AnchorageLength(double NewValue)
		{
			AnchorageLength = NewValue;
		}
		
		public void Set_AnchorageDiameter(double NewValue)
		{
			AnchorageDiameter = NewValue;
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
		
		public void Set_AnchorageType(int NewValue)
		{
			AnchorageType = NewValue;
		}
		
		public void Set_PlateThickness(double NewValue)
		{
			PlateThickness = NewValue;
		}
		
		public void Set_PlateSize(double NewValue)
		{
			PlateSize = NewValue;
		}
		
		public void Set_FixedMaxNormalForceInSpecialAnchorage(double NewValue)
		{
			FixedMaxNormalForceInSpecialAnchorage = NewValue;
		}
		
		public void Set_FixedMaxShearInSpecialAnchorage(double NewValue)
		{
			FixedMaxShearInSpecialAnchorage = NewValue;
		}
		
		/// <summary>
		/// Browsable(false) hides the property from designer and property-grid views. Assign,
		/// IsTheSame and all four XML methods read or write the coordinate through this property.
		/// </summary>
		[Browsable(false)]public doublexy Coordinate
		{
			get
			{
				doublexy result;
				result = FCoordinate;
				return result;
			}
			set
			{
				FCoordinate = value;
			}
		}
		
		/// <summary>
		/// Delphi-style release, forwarded unchanged to TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Returns the runtime class of this instance, cast to a Delphi TClass.
		/// </summary>
		[return: TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]public Borland.Delphi.TClass ClassType()
		{
			return (Borland.Delphi.TClass)TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// This and the static members below take the metaclass as Self and forward it unchanged to
		/// TObjectHelper, mirroring Delphi class methods.
		/// </summary>
		[TMethodAttribute(4u)]public static string ClassName(TDLL_Anchorage.MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]public static bool ClassNameIs(TDLL_Anchorage.MetaClass Self, [System.Runtime.InteropServices.In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasTypeAttribute(typeof(Borland.Delphi.TClass))][TMethodAttribute(4u)]public static Borland.Delphi.TClass ClassParent(TDLL_Anchorage.MetaClass Self)
		{
			// Takes InstanceType from the parent metaclass that TObjectHelper returns, so callers
			// get a TClass rather than the metaclass object.
			return TObjectHelper.ClassParent(Self).InstanceType;
		}
		
		[TMethodAttribute(4u)]public static System.Type ClassInfo(TDLL_Anchorage.MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]public static bool InheritsFrom(TDLL_Anchorage.MetaClass Self, Borland.Delphi.TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]public static System.Reflection.MemberInfo MethodAddress(TDLL_Anchorage.MetaClass Self, [System.Runtime.InteropServices.In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]public static string MethodName(TDLL_Anchorage.MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// Looks up a member of this instance by name through TObjectHelper.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Message is passed by reference, so the dispatch through TObjectHelper can replace the
		/// object the caller holds.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the class constructor of Galretia.PowerConnect.Units.BoltGroup before this type is
		/// first used, so that type's static initialization has finished before any TDLL_Anchorage
		/// member runs.
		/// </summary>
		static TDLL_Anchorage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.BoltGroup).TypeHandle);
		}//Initialization
		
	}
}
