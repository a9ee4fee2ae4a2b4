/*
 * Holds three values, a count, an offset angle and a radius, and can copy them, compare them and
 * save them to XML. TDLL_CircularBoltGroup and TDLL_CircularAnchorageGroup each add one owned
 * child object, a bolt or an anchorage. In every subclass method the base class handles the shared
 * values first, and then the subclass handles its child. XML can be written through two parallel
 * APIs: TXmlNode with the ...InXML helpers and IXMLNode with the ...InXMLFile helpers. Both use
 * the same element names, so a stored group reads back through either pair.
 */
#pragma warning disable 0067
#pragma warning disable 0109
#pragma warning disable 0162
#pragma warning disable 0169
#pragma warning disable 0660
#pragma warning disable 0661
#pragma warning disable 0219
#pragma warning disable 0168
#pragma warning disable 1591
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Galretia.PowerConnect;

namespace GalreTia.PowerConnect
{

	[TUnitName("GalreTia.PowerConnect.CircularFastenerGroup")]
	public partial class TDLL_CircularFastenerGroup 
	{
		/// <summary>
		/// Backing fields that Assign, IsTheSame and the XML methods read and write directly,
		/// skipping the properties. The properties add no checks, so any value, including a zero or
		/// negative count, is stored as given.
		/// </summary>
		internal int fCount;
		internal double fOffsetAngle;
		internal double fRadius;
		
		[Browsable(false)]
		public int Count
		{
			get
			{
				int _result = fCount;
				return _result;
			}
			set
			{
				fCount = value;
			}
		}
		
		[Browsable(false)]
		public double OffsetAngle
		{
			get
			{
				double _result = fOffsetAngle;
				return _result;
			}
			set
			{
				fOffsetAngle = value;
			}
		}
		
		[Browsable(false)]
		public double Radius
		{
			get
			{
				double _result = fRadius;
				return _result;
			}
			set
			{
				fRadius = value;
			}
		}
		
		/// <summary>
		/// Copies only the three shared values. bg must not be null, because its fields are read
		/// directly. Subclasses call this first and then copy their own child object.
		/// </summary>
		public virtual void Assign( TDLL_CircularFastenerGroup bg)
		{
			fCount = bg.fCount;
			fOffsetAngle = bg.fOffsetAngle;
			fRadius = bg.fRadius;
		}
		
		/// <summary>
		/// Each check is ANDed into _result, so the first mismatch decides the answer. For example,
		/// with counts 6 and 6 but angles 0 and 15, the angle step sets false and the radius step
		/// keeps it false. The doubles go through GeneralTools.CompareReal with 0.001 instead of
		/// ==.
		/// </summary>
		public virtual bool IsTheSame( TDLL_CircularFastenerGroup bg)
		{
			bool _result;
			_result = fCount == bg.fCount;
			if ( _result && Galretia.Units.GeneralTools.CompareReal(fOffsetAngle, bg.fOffsetAngle, 0.001))
			{
				_result = true;
			}
			else
			{
				_result = false;
			}
			if ( _result && Galretia.Units.GeneralTools.CompareReal(fRadius, bg.fRadius, 0.001))
			{
				_result = true;
			}
			else
			{
				_result = false;
			}
			return _result;
		}
		
		/// <summary>
		/// Writes the three values under the names Count, OffsetAngle and Radius. The matching read
		/// methods look up the same names, so renaming one side breaks the round trip.
		/// </summary>
		public virtual void WriteToXMLDoc( TXmlNode Objet)
		{
			Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "Count", fCount, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "OffsetAngle", fOffsetAngle, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Radius", fRadius, -1);
		}
		
		/// <summary>
		/// Reads back the names written by WriteToXMLDoc, passing 6, 0 and 100 as the third
		/// argument of each reader call.
		/// </summary>
		public virtual void ReadFromXMLDoc( TXmlNode Objet)
		{
			fCount = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "Count", 6, -1);
			fOffsetAngle = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "OffsetAngle", 0.00000000000000E+0000, -1);
			fRadius = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Radius", 1.00000000000000E+0002, -1);
		}
		
		/// <summary>
		/// Uses the same fields and names as WriteToXMLDoc, but through IXMLNode and the
		/// ...InXMLFile helpers. A field added to one pair of methods must also be added to the
		/// other.
		/// </summary>
		public virtual void WriteToXMLDocument( IXMLNode Objet)
		{
			Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "Count", fCount, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "OffsetAngle", fOffsetAngle, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Radius", fRadius, -1);
		}
		
		public virtual void ReadFromXMLDocument( IXMLNode Objet)
		{
			fCount = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "Count", 6, -1);
			fOffsetAngle = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "OffsetAngle", 0.00000000000000E+0000, -1);
			fRadius = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Radius", 1.00000000000000E+0002, -1);
		}
		
		/// <summary>
		/// Free and the members below forward to TObjectHelper, which gives this class Delphi-style
		/// TObject members. The static ones take the class reference as Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(TMethodKind.Static)]
		public static string ClassName(l Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(TMethodKind.Static)]
		public static bool ClassNameIs(l Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(TMethodKind.Static)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(l Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(TMethodKind.Static)]
		public static Type ClassInfo(l Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(TMethodKind.Static)]
		public static bool InheritsFrom(l Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(TMethodKind.Static)]
		public static MemberInfo MethodAddress(l Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(TMethodKind.Static)]
		public static string MethodName(l Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch( ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the type initializer of Units.CircularFastenerGroup to run before any member of
		/// this class is used. The subclasses below do the same.
		/// </summary>
		static TDLL_CircularFastenerGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.CircularFastenerGroup).TypeHandle);
		}
	}

	[TUnitName("GalreTia.PowerConnect.CircularFastenerGroup")]
	public class TDLL_CircularBoltGroup : TDLL_CircularFastenerGroup, IDisposable
	{
		/// <summary>
		/// Owned bolt. The constructor creates it, Assign and the read methods replace it, and
		/// Dispose frees it.
		/// </summary>
		internal TDLL_Bolt fBolt;
		protected internal bool Disposed_;
		
		public TDLL_CircularBoltGroup(): base()
		{
			fBolt = new TDLL_Bolt();
		}
		
		/// <summary>
		/// Disposed_ ensures the bolt is freed only once, so later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				fBolt.Free();
				Disposed_ = true;
			}
		}
		
		[Browsable(false)]
		public TDLL_Bolt Bolt
		{
			get
			{
				TDLL_Bolt _result = fBolt;
				return _result;
			}
			set
			{
				fBolt = value;
			}
		}
		
		/// <summary>
		/// When bg is also a bolt group, a fresh TDLL_Bolt is created and filled from the source
		/// bolt, so the two groups never share one bolt object. For any other kind of group, only
		/// the three shared values are copied and the current bolt is kept.
		/// </summary>
		public override void Assign( TDLL_CircularFastenerGroup bg)
		{
			base.Assign(bg);
			if (bg is TDLL_CircularBoltGroup)
			{
				TDLL_CircularBoltGroup CBG = bg as TDLL_CircularBoltGroup;
				fBolt = new TDLL_Bolt();
				fBolt.Assign(CBG.fBolt);
			}
		}
		
		/// <summary>
		/// A bolt group only equals another bolt group, so a plain or anchorage group with the same
		/// count, angle and radius still gives false. The as cast cannot yield null here because
		/// the is test has already passed.
		/// </summary>
		public override bool IsTheSame( TDLL_CircularFastenerGroup bg)
		{
			bool _result;
			_result = base.IsTheSame(bg);
			if ( _result && bg is TDLL_CircularBoltGroup)
			{
				_result = true;
			}
			else
			{
				_result = false;
			}
			if ( _result)
			{
				TDLL_CircularBoltGroup CBG = bg as TDLL_CircularBoltGroup;
				if ( _result && fBolt.IsTheSame(CBG.fBolt))
				{
					_result = true;
				}
				else
				{
					_result = false;
				}
			}
			return _result;
		}
		
		/// <summary>
		/// The shared values go onto Objet itself and the bolt goes into a child element named
		/// Bolt, which the read methods look up by that name.
		/// </summary>
		public override void WriteToXMLDoc( TXmlNode Objet)
		{
			TXmlNode pNode = null;
			base.WriteToXMLDoc(Objet);
			pNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Bolt", -1);
			fBolt.WriteToXMLDoc(pNode);
		}
		
		/// <summary>
		/// If no Bolt child is found, OK stays false and the bolt from the constructor or an
		/// earlier read is kept. Otherwise a new bolt replaces it rather than the old one being
		/// refilled.
		/// </summary>
		public override void ReadFromXMLDoc( TXmlNode Objet)
		{
			TXmlNode pNode = null;
			bool OK = false;
			base.ReadFromXMLDoc(Objet);
			pNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Bolt", ref OK);
			if (OK)
			{
				fBolt = new TDLL_Bolt();
				fBolt.ReadFromXMLDoc(pNode);
			}
		}
		
		public override void WriteToXMLDocument( IXMLNode Objet)
		{
			IXMLNode pNode = null;
			base.WriteToXMLDocument(Objet);
			pNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Bolt", -1);
			fBolt.WriteToXMLDocument(pNode);
		}
		
		public override void ReadFromXMLDocument( IXMLNode Objet)
		{
			IXMLNode pNode = null;
			bool OK = false;
			base.ReadFromXMLDocument(Objet);
			pNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Bolt", ref OK);
			if (OK)
			{
				fBolt = new TDLL_Bolt();
				fBolt.ReadFromXMLDocument(pNode);
			}
		}
		static TDLL_CircularBoltGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.CircularFastenerGroup).TypeHandle);
		}
	}

	[TUnitName("GalreTia.PowerConnect.CircularFastenerGroup")]
	public class TDLL_CircularAnchorageGroup : TDLL_CircularFastenerGroup, IDisposable
	{
		/// <summary>
		/// Owned anchorage, managed the same way as the bolt in TDLL_CircularBoltGroup.
		/// </summary>
		internal TDLL_Anchorage fAnchorage;
		protected internal bool Disposed_;
		
		public TDLL_CircularAnchorageGroup(): base()
		{
			fAnchorage = new TDLL_Anchorage();
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				fAnchorage.Free();
				Disposed_ = true;
			}
		}
		
		[Browsable(false)]
		public TDLL_Anchorage Anchorage
		{
			get
			{
				TDLL_Anchorage _result = fAnchorage;
				return _result;
			}
			set
			{
				fAnchorage = value;
			}
		}
		
		/// <summary>
		/// Deep-copies the anchorage only when bg is an anchorage group. Otherwise only the shared
		/// values change.
		/// </summary>
		public override void Assign( TDLL_CircularFastenerGroup bg)
		{
			base.Assign(bg);
			if (bg is TDLL_CircularAnchorageGroup)
			{
				TDLL_CircularAnchorageGroup CAG = bg as TDLL_CircularAnchorageGroup;
				fAnchorage = new TDLL_Anchorage();
				fAnchorage.Assign(CAG.fAnchorage);
			}
		}
		
		public override bool IsTheSame( TDLL_CircularFastenerGroup bg)
		{
			bool _result;
			_result = base.IsTheSame(bg);
			if ( _result && bg is TDLL_CircularAnchorageGroup)
			{
				_result = true;
			}
			else
			{
				_result = false;
			}
			if ( _result)
			{
				TDLL_CircularAnchorageGroup CAG = bg as TDLL_CircularAnchorageGroup;
				if ( _result && fAnchorage.IsTheSame(CAG.fAnchorage))
				{
					_result = true;
				}
				else
				{
					_result = false;
				}
			}
			return _result;
		}
		
		/// <summary>
		/// The child element is named Anchor, not Anchorage, and the read methods depend on that
		/// exact name.
		/// </summary>
		public override void WriteToXMLDoc( TXmlNode Objet)
		{
			TXmlNode pNode = null;
			base.WriteToXMLDoc(Objet);
			pNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Anchor", -1);
			fAnchorage.WriteToXMLDoc(pNode);
		}
		
		public override void ReadFromXMLDoc( TXmlNode Objet)
		{
			TXmlNode pNode = null;
			bool OK = false;
			base.ReadFromXMLDoc(Objet);
			pNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Anchor", ref OK);
			if (OK)
			{
				fAnchorage = new TDLL_Anchorage();
				fAnchorage.ReadFromXMLDoc(pNode);
			}
		}
		
		public override void WriteToXMLDocument( IXMLNode Objet)
		{
			IXMLNode pNode = null;
			base.WriteToXMLDocument(Objet);
			pNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Anchor", -1);
			fAnchorage.WriteToXMLDocument(pNode);
		}
		
		public override void ReadFromXMLDocument( IXMLNode Objet)
		{
			IXMLNode pNode = null;
			bool OK = false;
			base.ReadFromXMLDocument(Objet);
			pNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Anchor", ref OK);
			if (OK)
			{
				fAnchorage = new TDLL_Anchorage();
				fAnchorage.ReadFromXMLDocument(pNode);
			}
		}
		/// <summary>
		/// Runs the same type initializer as the other two classes in this file.
		/// </summary>
		static TDLL_CircularAnchorageGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.CircularFastenerGroup).TypeHandle);
		}
	}
}
