using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.StdCtrls;
using Galretia.Units;
using GalreTia;
using GalreTia.PowerConnect;
using GalreTia.UBSM;
using GalreTia.Math;

namespace Galretia.PowerConnect
{
	/// <summary>
	/// This class has the following member variables apart from those of the parent class:
	/// 1. Width : The width of the plate.
	/// 2. Thickness : The thickness of the plate.
	/// 3. LowerDistance : The distance from origin of the flange plate to a position along the
	/// negative Z axis.
	/// 4. UpperDistance : The distance from origin of the flange plate to a position along the
	/// positive Z axis.
	/// 5. NumberStartingBoltRow : The first bolt row of the plate which matches with top bolt of
	/// the beam.
	/// 6. NumberEndingBoltRow : The last bolt row of the plate which matches with bottom bolt of
	/// the beam.
	/// </summary>
	public class TDLL_FlangeStiffener  : TDLL_Element
	{
		internal double Width;
		internal double Thickness;
		internal double LowerDistance;
		internal double UpperDistance;
		internal int NumberStartingBoltRow;
		internal int NumberEndingBoltRow;

		/// <summary>
		/// Constructor for TDLL_FlangeStiffener Class.
		/// </summary>
		public TDLL_FlangeStiffener()
			: base()
		{
			// The element type is set here so that Assign and IsTheSame on other elements
			// recognise this object as a flange stiffener.
			this.Set_ElementType(((int)TDLL_Element.eElementType.etFlangeStiffener));
		}

		/// <summary>
		/// Destructor for TDLL_FlangeStiffener Class.
		/// </summary>
		public override void Dispose()
		{
			// The flag makes a second Dispose call do nothing, so the base part is released only
			// once.
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Function to Assign all the class member variables of a given object of type
		/// TDLL_Element to the classes member variables. Makes a replica of the given object.
		/// </summary>
		/// <param name="Element">
		/// As for Delphi implementation
		/// </param>
		public override void Assign(TDLL_Element Element)
		{
			base.Assign(Element);
			// Only a source of the same element type supplies the plate fields; any other element
			// copies just the base data and leaves width, thickness, distances and bolt rows as
			// they were.
			if (Element.Get_ElementType() == (int)TDLL_Element.eElementType.etFlangeStiffener)
			{
				TDLL_FlangeStiffener FlangeStiffenerElement;
				FlangeStiffenerElement = (TDLL_FlangeStiffener)Element;
				Width = FlangeStiffenerElement.Width;
				Thickness = FlangeStiffenerElement.Thickness;
				LowerDistance = FlangeStiffenerElement.LowerDistance;
				UpperDistance = FlangeStiffenerElement.UpperDistance;
				NumberStartingBoltRow = FlangeStiffenerElement.NumberStartingBoltRow;
				NumberEndingBoltRow = FlangeStiffenerElement.NumberEndingBoltRow;
			}
		}

		/// <summary>
		/// Function which checks if the given object is equal to the current object i.e., to check
		/// if the given Flange Stiffener element object is same as the classes member variable.
		/// </summary>
		/// <param name="Element">
		/// As for Delphi implementation
		/// </param>
		/// <returns>
		/// As for Delphi implementation
		/// </returns>
		public override bool IsTheSame(TDLL_Element Element)
		{
			bool Result = base.IsTheSame(Element);
			if (Result)
			{
				// The cast assumes base.IsTheSame returned true only for another flange stiffener;
				// an element of any other class reaching this point would throw
				// InvalidCastException.
				TDLL_FlangeStiffener FlangeStiffenerElement = (TDLL_FlangeStiffener)Element;
				// Lengths match within 0.001 of each other so that values that went through a
				// double round trip in XML still compare equal; bolt row numbers below are
				// compared exactly.
				Result = Result && GeneralTools.CompareReal(Width, FlangeStiffenerElement.Width, 0.001);
				Result = Result && GeneralTools.CompareReal(Thickness, FlangeStiffenerElement.Thickness, 0.001);
				Result = Result && GeneralTools.CompareReal(LowerDistance, FlangeStiffenerElement.LowerDistance, 0.001);
				Result = Result && GeneralTools.CompareReal(UpperDistance, FlangeStiffenerElement.UpperDistance, 0.001);
				Result = Result && (NumberStartingBoltRow == FlangeStiffenerElement.NumberStartingBoltRow);
				Result = Result && (NumberEndingBoltRow == FlangeStiffenerElement.NumberEndingBoltRow);
			}
			return Result;
		}

		/// <summary>
		/// Function to copy/write all the element member variables to XMl document
		/// </summary>
		/// <param name="Objet">
		/// As for Delphi implementation
		/// </param>
		public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
		{
			try
			{
				// The base fields are written first, then the plate fields; the read methods take
				// the keys in the same order and with the same names, so a renamed key here must
				// be renamed there too.
				base.WriteToXMLDoc(Objet);
				GeneralTools.WriteDoubleInXML(Objet, "Width", Width);
				GeneralTools.WriteDoubleInXML(Objet, "Thickness", Thickness);
				GeneralTools.WriteDoubleInXML(Objet, "LowerDistance", LowerDistance);
				GeneralTools.WriteDoubleInXML(Objet, "UpperDistance", UpperDistance);
				GeneralTools.WriteIntegerInXML(Objet, "NumberStartingBoltRow", NumberStartingBoltRow);
				GeneralTools.WriteIntegerInXML(Objet, "NumberEndingBoltRow", NumberEndingBoltRow);
			}
			catch (Exception ERROR)
			{
				// Any failure is reported to the user and swallowed, so the caller cannot tell
				// that the node may be only partly written.
				Dialogs.ShowMessage("Problem to write " + this.GetType().Name + " in XML document");
			}
		}

		/// <summary>
		/// Method to read from XML node and set all the element member variables
		/// </summary>
		/// <param name="Objet">
		/// As for Delphi implementation
		/// </param>
		/// <param name="UBSMConverter">
		/// As for Delphi implementation
		/// </param>
		public override void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
		{
			try
			{
				base.ReadFromXMLDoc(Objet, UBSMConverter);
				// Keys absent from the node take these defaults: width 80, thickness 10, both
				// distances 0, bolt rows 1 to 2.
				Width = GeneralTools.ReadDoubleInXML(Objet, "Width", 80.0);
				Thickness = GeneralTools.ReadDoubleInXML(Objet, "Thickness", 10.0);
				LowerDistance = GeneralTools.ReadDoubleInXML(Objet, "LowerDistance", 0.0);
				UpperDistance = GeneralTools.ReadDoubleInXML(Objet, "UpperDistance", 0.0);
				// With the defaults the plate spans from bolt row 1 to bolt row 2.
				NumberStartingBoltRow = GeneralTools.ReadIntegerInXML(Objet, "NumberStartingBoltRow", 1);
				NumberEndingBoltRow = GeneralTools.ReadIntegerInXML(Objet, "NumberEndingBoltRow", 2);
			}
			catch (Exception ERROR)
			{
				// Fields read before the failure keep their new values and the rest keep their old
				// ones, so the object may hold a mix after this message.
				Dialogs.ShowMessage("Problem to read " + this.GetType().Name + " in XML document");
			}
		}

		/// <summary>
		/// Function to copy/write all the element member variables to XMl document
		/// </summary>
		/// <param name="Objet">
		/// As for Delphi implementation
		/// </param>
		public override void WriteToXMLDocument(IXMLNode Objet)
		{
			try
			{
				// This overload writes the same keys as WriteToXMLDoc but to an IXMLNode, so both
				// file formats carry the same field names.
				base.WriteToXMLDocument(Objet);
				GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Width);
				GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Thickness);
				GeneralTools.WriteDoubleInXMLFile(Objet, "LowerDistance", LowerDistance);
				GeneralTools.WriteDoubleInXMLFile(Objet, "UpperDistance", UpperDistance);
				GeneralTools.WriteIntegerInXMLFile(Objet, "NumberStartingBoltRow", NumberStartingBoltRow);
				GeneralTools.WriteIntegerInXMLFile(Objet, "NumberEndingBoltRow", NumberEndingBoltRow);
			}
			catch (Exception ERROR)
			{
				Dialogs.ShowMessage("Problem to write " + this.GetType().Name + " in XML document");
			}
		}

		/// <summary>
		/// Method to read from XMLDocument node and set all the element member variables
		/// </summary>
		/// <param name="Objet">
		/// As for Delphi implementation
		/// </param>
		/// <param name="UBSMConverter">
		/// As for Delphi implementation
		/// </param>
		public override void ReadFromXMLDocument(IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
		{
			try
			{
				base.ReadFromXMLDocument(Objet, UBSMConverter);
				// Defaults match those of ReadFromXMLDoc, so a missing key gives the same plate
				// whichever file format is read.
				Width = GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 80.0);
				Thickness = GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 10.0);
				LowerDistance = GeneralTools.ReadDoubleInXMLFile(Objet, "LowerDistance", 0.0);
				UpperDistance = GeneralTools.ReadDoubleInXMLFile(Objet, "UpperDistance", 0.0);
				NumberStartingBoltRow = GeneralTools.ReadIntegerInXMLFile(Objet, "NumberStartingBoltRow", 1);
				NumberEndingBoltRow = GeneralTools.ReadIntegerInXMLFile(Objet, "NumberEndingBoltRow", 2);
			}
			catch (Exception ERROR)
			{
				Dialogs.ShowMessage("Problem to read " + this.GetType().Name + " in XML document");
			}
		}


		/// <summary>
		/// Function to get the value of the local variable Width
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable Width
		/// </returns>
		public double Get_Width()
		{
			// Funktionsresultat
			double Result;

			Result = Width;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable Thickness
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable Thickness.
		/// </returns>
		public double Get_Thickness()
		{
			// Funktionsresultat
			double Result;

			Result = Thickness;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable LowerDistance
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable LowerDistance.
		/// </returns>
		public double Get_LowerDistance()
		{
			// Funktionsresultat
			double Result;

			Result = LowerDistance;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable UpperDistance
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable UpperDistance.
		/// </returns>
		public double Get_UpperDistance()
		{
			// Funktionsresultat
			double Result;

			Result = UpperDistance;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable NumberStartingBoltRow
		/// </summary>
		/// <returns>
		/// returns the value of the member variable NumberStartingBoltRow.
		/// </returns>
		public int Get_NumberStartingBoltRow()
		{
			// Funktionsresultat
			int Result;

			Result = NumberStartingBoltRow;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable NumberEndingBoltRow
		/// </summary>
		/// <returns>
		/// returns the value of the member variable NumberEndingBoltRow.
		/// </returns>
		public int Get_NumberEndingBoltRow()
		{
			// Funktionsresultat
			int Result;

			Result = NumberEndingBoltRow;
			return Result;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable Width to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable Width.
		/// </param>
		public void Set_Width(double NewValue)
		{
			Width = NewValue;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable Thickness to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable Thickness.
		/// </param>
		public void Set_Thickness(double NewValue)
		{
			Thickness = NewValue;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable LowerDistance to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable LowerDistance.
		/// </param>
		public void Set_LowerDistance(double NewValue)
		{
			LowerDistance = NewValue;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable UpperDistance to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable UpperDistance.
		/// </param>
		public void Set_UpperDistance(double NewValue)
		{
			UpperDistance = NewValue;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable NumberStartingBoltRow to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable NumberStartingBoltRow.
		/// </param>
		public void Set_NumberStartingBoltRow(int NewValue)
		{
			NumberStartingBoltRow = NewValue;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable NumberEndingBoltRow to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable NumberEndingBoltRow.
		/// </param>
		public void Set_NumberEndingBoltRow(int NewValue)
		{
			NumberEndingBoltRow = NewValue;
		}
	}

}
