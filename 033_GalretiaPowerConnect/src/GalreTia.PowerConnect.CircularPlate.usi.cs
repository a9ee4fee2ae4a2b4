/*
 * Describes a circular plate element: a diameter, an inner diameter, a thickness, a friction
 * coefficient and an owned bolt group, on top of the data kept by TDLL_Element. The constructor
 * sets the element type and default values. Assign and IsTheSame first defer to the base class and
 * then handle these fields. The XML methods write in a fixed order: base data, then the four
 * numbers, then the bolt group as a nested BoltGroup element. As with the fastener groups, one
 * serializer pair works on TXmlNode and the other on IXMLNode, both using the same names.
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
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Galretia.PowerConnect;

namespace GalreTia.PowerConnect
{
	[TUnitName("GalreTia.PowerConnect.CircularPlate")]
	public class TDLL_CircularPlate : TDLL_Element
	{
		internal double fDiameter;
		internal double fInnerDiameter;
		internal double fThickness;
		internal double fFrictionCoefficient;
		/// <summary>
		/// Created in the constructor. Assign and the read methods fill it in place instead of
		/// replacing it, but the BoltGroup setter can swap it, and Dispose frees whichever object
		/// is held at that time.
		/// </summary>
		internal TDLL_CircularBoltGroup fBoltGroup;
		
		[Browsable(false)]
		public double Diameter
		{
			get
			{
				double _result = fDiameter;
				return _result;
			}
			set
			{
				fDiameter = value;
			}
		}
		
		[Browsable(false)]
		public double InnerDiameter
		{
			get
			{
				double _result = fInnerDiameter;
				return _result;
			}
			set
			{
				fInnerDiameter = value;
			}
		}
		
		[Browsable(false)]
		public double Thickness
		{
			get
			{
				double _result = fThickness;
				return _result;
			}
			set
			{
				fThickness = value;
			}
		}
		
		[Browsable(false)]
		public double FrictionCoefficient
		{
			get
			{
				double _result = fFrictionCoefficient;
				return _result;
			}
			set
			{
				fFrictionCoefficient = value;
			}
		}
		
		[Browsable(false)]
		public TDLL_CircularBoltGroup BoltGroup
		{
			get
			{
				TDLL_CircularBoltGroup _result = fBoltGroup;
				return _result;
			}
			set
			{
				fBoltGroup = value;
			}
		}
		
		/// <summary>
		/// Marks the element as etCircularPlate, then sets defaults of 300, 0, 10 and 0.5. The read
		/// methods pass these same numbers to their reader calls, so keep the two places in step.
		/// </summary>
		public TDLL_CircularPlate(): base()
		{
			Set_ElementType((int)TDLL_Element.eElementType.etCircularPlate);
			fDiameter = 3.00000000000000E+0002;
			fInnerDiameter = 0.00000000000000E+0000;
			fThickness = 1.00000000000000E+0001;
			fFrictionCoefficient = 5.00000000000000E-0001;
			fBoltGroup = new TDLL_CircularBoltGroup();
		}
		
		/// <summary>
		/// The bolt group is freed before base.Dispose. Disposed_ stops a second call from freeing
		/// it again.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				fBoltGroup.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Base data is always copied, but the plate fields only when element is a circular plate.
		/// The bolt group is copied through its own Assign, which builds a new bolt, so the source
		/// and the copy share no bolt.
		/// </summary>
		public override void Assign( TDLL_Element element)
		{
			base.Assign(element);
			if (element is TDLL_CircularPlate)
			{
				TDLL_CircularPlate TDLL_CP = element as TDLL_CircularPlate;
				fDiameter = TDLL_CP.fDiameter;
				fInnerDiameter = TDLL_CP.fInnerDiameter;
				fThickness = TDLL_CP.fThickness;
				fFrictionCoefficient = TDLL_CP.fFrictionCoefficient;
				fBoltGroup.Assign(TDLL_CP.fBoltGroup);
			}
		}
		
		/// <summary>
		/// Gives false for elements of another type, because the as cast only runs after the is
		/// test succeeds. After that, each of the four numbers and the bolt group must match. As in
		/// the fastener groups, once _result turns false the later checks keep it false.
		/// </summary>
		public override bool IsTheSame( TDLL_Element element)
		{
			bool _result;
			_result = base.IsTheSame(element);
			if ( _result && element is TDLL_CircularPlate)
			{
				_result = true;
			}
			else
			{
				_result = false;
			}
			if ( _result)
			{
				TDLL_CircularPlate TDLL_CP = element as TDLL_CircularPlate;
				if ( _result && Galretia.Units.GeneralTools.CompareReal(fDiameter, TDLL_CP.fDiameter, 0.001))
				{
					_result = true;
				}
				else
				{
					_result = false;
				}
				if ( _result && Galretia.Units.GeneralTools.CompareReal(fInnerDiameter, TDLL_CP.fInnerDiameter, 0.001))
				{
					_result = true;
				}
				else
				{
					_result = false;
				}
				if ( _result && Galretia.Units.GeneralTools.CompareReal(fThickness, TDLL_CP.fThickness, 0.001))
				{
					_result = true;
				}
				else
				{
					_result = false;
				}
				if ( _result && Galretia.Units.GeneralTools.CompareReal(fFrictionCoefficient, TDLL_CP.fFrictionCoefficient, 0.001))
				{
					_result = true;
				}
				else
				{
					_result = false;
				}
				if ( _result && fBoltGroup.IsTheSame(TDLL_CP.fBoltGroup))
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
		/// Writes base data first, then the four numbers on Objet, then the bolt group inside a
		/// BoltGroup child that the readers look up by name.
		/// </summary>
		public override void WriteToXMLDoc( TXmlNode Objet)
		{
			TXmlNode pNode = null;
			base.WriteToXMLDoc(Objet);
			Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Diameter", fDiameter, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "InnerDiameter", fInnerDiameter, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Thickness", fThickness, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "FrictionCoefficient", fFrictionCoefficient, -1);
			pNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "BoltGroup", -1);
			fBoltGroup.WriteToXMLDoc(pNode);
		}
		
		/// <summary>
		/// UBSMConverter is passed only to the base reader; the plate's own values and the bolt
		/// group do not use it. If no BoltGroup child exists, the current bolt group, whether from
		/// the constructor or an earlier read, is left unchanged.
		/// </summary>
		public override void ReadFromXMLDoc( TXmlNode Objet,  TUBSMConverter UBSMConverter)
		{
			TXmlNode pNode = null;
			bool OK = false;
			base.ReadFromXMLDoc(Objet, UBSMConverter);
			fDiameter = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Diameter", 3.00000000000000E+0002, -1);
			fInnerDiameter = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "InnerDiameter", 0.00000000000000E+0000, -1);
			fThickness = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Thickness", 1.00000000000000E+0001, -1);
			fFrictionCoefficient = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "FrictionCoefficient", 5.00000000000000E-0001, -1);
			pNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "BoltGroup", ref OK);
			if (OK)
			{
				fBoltGroup.ReadFromXMLDoc(pNode);
			}
		}
		
		public override void WriteToXMLDocument( IXMLNode Objet)
		{
			IXMLNode pNode = null;
			base.WriteToXMLDocument(Objet);
			Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Diameter", fDiameter, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "InnerDiameter", fInnerDiameter, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", fThickness, -1);
			Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "FrictionCoefficient", fFrictionCoefficient, -1);
			pNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "BoltGroup", -1);
			fBoltGroup.WriteToXMLDocument(pNode);
		}
		
		/// <summary>
		/// Mirrors ReadFromXMLDoc through IXMLNode and the ...InXMLFile helpers, with the same
		/// names and the same numbers passed to each reader.
		/// </summary>
		public override void ReadFromXMLDocument( IXMLNode Objet,  TUBSMConverter UBSMConverter)
		{
			IXMLNode pNode = null;
			bool OK = false;
			base.ReadFromXMLDocument(Objet, UBSMConverter);
			fDiameter = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Diameter", 3.00000000000000E+0002, -1);
			fInnerDiameter = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "InnerDiameter", 0.00000000000000E+0000, -1);
			fThickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 1.00000000000000E+0001, -1);
			fFrictionCoefficient = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "FrictionCoefficient", 5.00000000000000E-0001, -1);
			pNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref OK);
			if (OK)
			{
				fBoltGroup.ReadFromXMLDocument(pNode);
			}
		}
		/// <summary>
		/// Forces the type initializer of Units.CircularPlate to run before this class is used.
		/// </summary>
		static TDLL_CircularPlate()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.CircularPlate).TypeHandle);
		}
	}
}
