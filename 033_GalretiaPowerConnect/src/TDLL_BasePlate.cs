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
	/// Class which has the following member variables apart from those of the parent class 
	/// 1. Thickness : The thickness of the base plate.
	/// 2. LeftExtension : The extension of the base plate towards left of the beam.
	/// 3. RightExtension : The extension of the base plate towards right of the beam.
	/// 4. FrontExtension : The extension of the base plate towards front of the beam.
	/// 5. BackExtension : The extension of the base plate towards back of the beam. 
	/// 6. BoltGroup : The group of bolts associated with the base plate.
	/// </summary>
	public class TDLL_BasePlate : TDLL_Element
	{
		internal double Thickness;
		internal double LeftExtension;
		internal double RightExtension;
		internal double FrontExtension;
		internal double BackExtension;
		internal TDLL_BoltGroup BoltGroup;

		/// <summary>
		/// Constructor for TDLL_BasePlate Class.
		/// </summary>
		public TDLL_BasePlate()
			: base()
		{
			this.Set_ElementType(((int)TDLL_Element.eElementType.etBasePlate));
			// The bolt group is created once here and kept for the life of the plate; Assign and
			// the read methods fill this same object rather than replacing it.
			BoltGroup = new TDLL_BoltGroup();
		}

		/// <summary>
		/// Destructor for TDLL_BasePlate Class.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// The bolt group is owned by this plate and freed before the base part; the flag
				// stops it being freed twice.
				BoltGroup.Free();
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
			// Element types other than base plate and plate panel copy only the base data and
			// leave plate fields and bolt group unchanged.
			int Switch_Expr = Element.Get_ElementType();
			switch (Switch_Expr)
			{
				// A plate panel source is also cast to TDLL_BasePlate, so every element carrying
				// the etCutBasePlate (plate panel) type must derive from this class or the cast throws.
				case (int)TDLL_Element.eElementType.etBasePlate:
				case (int)TDLL_Element.eElementType.etCutBasePlate:
				{
					TDLL_BasePlate BasePlate = (TDLL_BasePlate)Element;
					Thickness = BasePlate.Thickness;
					LeftExtension = BasePlate.LeftExtension;
					RightExtension = BasePlate.RightExtension;
					FrontExtension = BasePlate.FrontExtension;
					BackExtension = BasePlate.BackExtension;
					// The bolt group is copied into the existing group, not shared, so later
					// changes to the source do not reach this plate.
					BoltGroup.Assign(BasePlate.Get_BoltGroup());
				}
					break;
			}
		}

		/// <summary>
		/// Function which checks if the given object is equal to the current object i.e., to check
		/// if the given Base Plate element object is same as the classes member variable.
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
				// The cast relies on base.IsTheSame having returned true only for a base plate or
				// a class derived from it.
				TDLL_BasePlate BasePlate = (TDLL_BasePlate)Element;
				// Lengths are compared within 0.001 so that values rounded through XML still count
				// as equal; the bolt group decides its own equality.
				Result = Result && GeneralTools.CompareReal(Thickness, BasePlate.Get_Thickness(), 0.001);
				Result = Result && GeneralTools.CompareReal(LeftExtension, BasePlate.Get_LeftExtension(), 0.001);
				Result = Result && GeneralTools.CompareReal(RightExtension, BasePlate.Get_RightExtension(), 0.001);
				Result = Result && GeneralTools.CompareReal(FrontExtension, BasePlate.Get_FrontExtension(), 0.001);
				Result = Result && GeneralTools.CompareReal(BackExtension, BasePlate.Get_BackExtension(), 0.001);
				Result = Result && BoltGroup.IsTheSame(BasePlate.Get_BoltGroup());
			}
			return Result;
		}

		/// <summary>
		/// Function to write to the Objet TXmlNode
		/// </summary>
		/// <param name="Objet">
		/// As for Delphi implementation
		/// </param>
		public override void WriteToXMLDoc(GalreTia.TXmlNode Objet)
		{
			try
			{
				base.WriteToXMLDoc(Objet);
				GeneralTools.WriteDoubleInXML(Objet, "Thickness", Get_Thickness());
				GeneralTools.WriteDoubleInXML(Objet, "LeftExtension", Get_LeftExtension());
				GeneralTools.WriteDoubleInXML(Objet, "RightExtension", Get_RightExtension());
				GeneralTools.WriteDoubleInXML(Objet, "FrontExtension", Get_FrontExtension());
				GeneralTools.WriteDoubleInXML(Objet, "BackExtension", Get_BackExtension());
				// The bolt group is written as a child node named BoltGroup, which the read
				// methods look up by the same name.
				GalreTia.TXmlNode MyChild = GeneralTools.SetXMLChild(Objet, "BoltGroup");
				BoltGroup.WriteToXMLDoc(MyChild);
			}
			catch (Exception ERROR)
			{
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
			GalreTia.TXmlNode MyChild;
			bool ValueExist = false;
			try
			{
				base.ReadFromXMLDoc(Objet, UBSMConverter);
				// Keys absent from the node take these defaults: thickness 15 and each of the four
				// extensions 10.
				Thickness = GeneralTools.ReadDoubleInXML(Objet, "Thickness", 15.0);
				LeftExtension = GeneralTools.ReadDoubleInXML(Objet, "LeftExtension", 10.0);
				RightExtension = GeneralTools.ReadDoubleInXML(Objet, "RightExtension", 10.0);
				FrontExtension = GeneralTools.ReadDoubleInXML(Objet, "FrontExtension", 10.0);
				BackExtension = GeneralTools.ReadDoubleInXML(Objet, "BackExtension", 10.0);
				// ValueExist reports whether the BoltGroup child is present; it is reset to false
				// before each read so a stale value cannot be taken for a found child.
				MyChild = GeneralTools.GetXMLChild(Objet, "BoltGroup", ref ValueExist);
				// When the child is missing the bolt group keeps whatever it held before the read,
				// as it is neither cleared nor reset to defaults.
				if (ValueExist)
				{
					BoltGroup.ReadFromXMLDoc(MyChild);
				}
			}
			catch (Exception ERROR)
			{
				// Any failure is shown to the user and swallowed, so the plate may be left with
				// some fields read and others unchanged.
				Dialogs.ShowMessage("Problem to read " + this.GetType().Name + " in XML document");
			}
		}

		/// <summary>
		/// Function to write to the Objet IXMLNode
		/// </summary>
		/// <param name="Objet">
		/// As for Delphi implementation
		/// </param>
		public override void WriteToXMLDocument(IXMLNode Objet)
		{
			try
			{
				base.WriteToXMLDocument(Objet);
				GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Get_Thickness());
				GeneralTools.WriteDoubleInXMLFile(Objet, "LeftExtension", Get_LeftExtension());
				GeneralTools.WriteDoubleInXMLFile(Objet, "RightExtension", Get_RightExtension());
				GeneralTools.WriteDoubleInXMLFile(Objet, "FrontExtension", Get_FrontExtension());
				GeneralTools.WriteDoubleInXMLFile(Objet, "BackExtension", Get_BackExtension());
				// This overload stores the bolt group as a BoltGroup child of an IXMLNode,
				// matching the name that ReadFromXMLDocument looks for.
				IXMLNode MyChild = GeneralTools.SetXMLChildObject(Objet, "BoltGroup");
				BoltGroup.WriteToXMLDocument(MyChild);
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
			IXMLNode MyChild;
			bool ValueExist = false;
			try
			{
				base.ReadFromXMLDocument(Objet, UBSMConverter);
				// Defaults match those of ReadFromXMLDoc so both file formats give the same plate
				// when a key is missing.
				Thickness = GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 15.0);
				LeftExtension = GeneralTools.ReadDoubleInXMLFile(Objet, "LeftExtension", 10.0);
				RightExtension = GeneralTools.ReadDoubleInXMLFile(Objet, "RightExtension", 10.0);
				FrontExtension = GeneralTools.ReadDoubleInXMLFile(Objet, "FrontExtension", 10.0);
				BackExtension = GeneralTools.ReadDoubleInXMLFile(Objet, "BackExtension", 10.0);
				MyChild = GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref ValueExist);
				if (ValueExist)
				{
					BoltGroup.ReadFromXMLDocument(MyChild);
				}
			}
			catch (Exception ERROR)
			{
				Dialogs.ShowMessage("Problem to read " + this.GetType().Name + " in XML document");
			}
		}

		/// <summary>
		/// Function to get the value of the local variable Thickness
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable Thickness
		/// </returns>
		public double Get_Thickness()
		{
			// Funktionsresultat
			double Result;

			Result = Thickness;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable LeftExtension
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable LeftExtension
		/// </returns>
		public double Get_LeftExtension()
		{
			// Funktionsresultat
			double Result;

			Result = LeftExtension;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable RightExtension
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable RightExtension.
		/// </returns>
		public double Get_RightExtension()
		{
			// Funktionsresultat
			double Result;

			Result = RightExtension;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable FrontExtension
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable FrontExtension.
		/// </returns>
		public double Get_FrontExtension()
		{
			// Funktionsresultat
			double Result;

			Result = FrontExtension;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable BackExtension
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable BackExtension.
		/// </returns>
		public double Get_BackExtension()
		{
			// Funktionsresultat
			double Result;

			Result = BackExtension;
			return Result;
		}

		/// <summary>
		/// Function to get the value of the local variable BoltGroup
		/// </summary>
		/// <returns>
		/// Returns the value of the member variable BoltGroup.
		/// </returns>
		public TDLL_BoltGroup Get_BoltGroup()
		{
			// Funktionsresultat
			TDLL_BoltGroup Result;

			// The returned group is the plate's own instance, not a copy, so changes made through
			// it alter this plate and must not be freed by the caller.
			Result = BoltGroup;
			return Result;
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
		/// Procedure which sets the value of the local variable LeftExtension to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable LeftExtension.
		/// </param>
		public void Set_LeftExtension(double NewValue)
		{
			LeftExtension = NewValue;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable RightExtension to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable RightExtension.
		/// </param>
		public void Set_RightExtension(double NewValue)
		{
			RightExtension = NewValue;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable FrontExtension to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable FrontExtension.
		/// </param>
		public void Set_FrontExtension(double NewValue)
		{
			FrontExtension = NewValue;
		}

		/// <summary>
		/// Procedure which sets the value of the local variable BackExtension to the value
		/// given as input.
		/// </summary>
		/// <param name="NewValue">
		/// The input value that need to be assigned to the member variable BackExtension.
		/// </param>
		public void Set_BackExtension(double NewValue)
		{
			BackExtension = NewValue;
		}
	}
}
