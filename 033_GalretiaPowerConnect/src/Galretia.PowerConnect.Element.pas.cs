/*
 * Holds what every joint element shares, a type number, a position and a material ID, and copies,
 * compares, writes and reads it for two kinds of XML node. Reading goes through the setters. When
 * the file carries no material ID, reading asks a TUBSMConverter to resolve a material embedded in
 * the old format, so elements in a file end up sharing material IDs.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Galretia;
using Galretia.Units;
using Borland.Delphi;
using GalreTia;
using GalreTia.PowerConnect;

namespace Galretia.PowerConnect
{
	[TUnitName("Galretia.PowerConnect.Element")]
	public class TDLL_Element : IDisposable
	{
		/// <summary>
		/// Element type numbers, as the joint file stores them: the numbers the element classes set
		/// (base plate stiffener 8, cramp 9, fin plate 12 ... web bolted plate 14) and 034 looks for
		/// (connecting tee 16, plate 17); the cut base plate, read as a base plate, comes last.
		/// </summary>
		public enum eElementType
		{
			etUndefined, etHaunch, etEndPlate, etStiffener, etWebPlate, etAngleCleat, etEndPlateStiffener,
			etBasePlate, etBasePlateStiffener, etCramp, etColumnBase, etFlexibleEndPlate,
			etFinPlate, etFlangeBoltedPlate, etWebBoltedPlate, etFlangeStiffener, etConnectingTee,
			etConnectingPlate, etCircularPlate, etCutBasePlate
		}

		/// <summary>
		/// Both start at -1, which matches no eElementType value (etUndefined is 0), so an element
		/// never read or assigned stays distinct from an undefined one.
		/// </summary>
		internal int ElementType;
		internal int Position;
		internal Guid FMaterialID;
		/// <summary>
		/// Dispose only sets this flag, so a second call changes nothing.
		/// </summary>
		protected internal bool Disposed_;

		public TDLL_Element()
		{
			ElementType = -1;
			Position = -1;
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}
		public virtual void Assign(TDLL_Element Element)
		{
			ElementType = Element.Get_ElementType();
			Position = Element.Get_Position();
			FMaterialID = Element.FMaterialID;
		}

		/// <summary>
		/// Element must not be null. Once a field differs, &amp;&amp; skips the remaining
		/// comparisons and the result stays false.
		/// </summary>
		public virtual bool IsTheSame(TDLL_Element Element)
		{
			bool _localResult_ = true;
			_localResult_ = _localResult_ && (ElementType == Element.Get_ElementType());
			_localResult_ = _localResult_ && (Position == Element.Get_Position());
			_localResult_ = _localResult_ && (FMaterialID == Element.FMaterialID);
			return _localResult_;
		}

		public virtual void WriteToXMLDoc(TXmlNode Objet)
		{
			GeneralTools.WriteIntegerInXML(Objet, "ElementType", Get_ElementType(), -1);
			GeneralTools.WriteIntegerInXML(Objet, "Position", Get_Position(), -1);
			GeneralTools.WriteStringInXML(Objet, "MaterialID", FMaterialID.ToString(), -1);
		}
		
		public virtual void ReadFromXMLDoc(TXmlNode Objet, TUBSMConverter UBSMConverter)
		{
			Set_ElementType(GeneralTools.ReadIntegerInXML(Objet, "ElementType", -1, -1));
			Set_Position(GeneralTools.ReadIntegerInXML(Objet, "Position", -1, -1));
			// A missing MaterialID reads as the empty GUID's string and parses to Guid.Empty; a
			// malformed string makes the Guid constructor throw.
			FMaterialID = new Guid(GeneralTools.ReadStringInXML(Objet, "MaterialID", Guid.Empty.ToString(), -1));
			// UBSMConverter is used only here, so it may be null when every element carries a
			// MaterialID. The ID stays Guid.Empty if no embedded Material exists either.
			if (FMaterialID.Equals(Guid.Empty))
				FMaterialID = UBSMConverter.MaterialFromOldXML(Objet);
		}

		public virtual void WriteToXMLDocument(IXMLNode Objet)
		{
			GeneralTools.WriteIntegerInXMLFile(Objet, "ElementType", Get_ElementType(), -1);
			GeneralTools.WriteIntegerInXMLFile(Objet, "Position", Get_Position(), -1);
			GeneralTools.WriteStringInXMLFile(Objet, "MaterialID", FMaterialID.ToString(), -1);
		}
		
		/// <summary>
		/// Same steps and converter fallback as ReadFromXMLDoc, through the IXMLNode helpers.
		/// </summary>
		public virtual void ReadFromXMLDocument(IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
		{
			Set_ElementType(GeneralTools.ReadIntegerInXMLFile(Objet, "ElementType", -1, -1));
			Set_Position(GeneralTools.ReadIntegerInXMLFile(Objet, "Position", -1, -1));
			FMaterialID = new Guid(GeneralTools.ReadStringInXMLFile(Objet, "MaterialID", Guid.Empty.ToString(), -1));
			if (FMaterialID.Equals(Guid.Empty))
				FMaterialID = UBSMConverter.MaterialFromOldXML(Objet);
		}

		public int Get_ElementType()
		{
			int _localResult_ = ElementType;
			return _localResult_;
		}

		public int Get_Position()
		{
			int _localResult_ = Position;
			return _localResult_;
		}
		
		/// <summary>
		/// Hidden from property grids; it reads and writes the same field that Assign copies and
		/// IsTheSame compares.
		/// </summary>
		[Browsable(false)]
		public Guid MaterialID
		{
			get
			{
				Guid _localResult_ = FMaterialID;
				return _localResult_;
			}

			set
			{
				FMaterialID = value;
			}
		}
		/// <summary>Delphi's ClassName, called on an element, its class reference or its type.</summary>
		public static string ClassName(object Self) => Self is Type T ? T.Name : Self is __na21253d601aa31a4612b438b C ? C.InstanceType.Name : Self.GetType().Name;

		public void Set_ElementType(int NewValue)
		{
			ElementType = NewValue;
		}

		public void Set_Position(int NewValue)
		{
			Position = NewValue;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public Object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
