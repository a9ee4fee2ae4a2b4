/*
 * Describes a table column by a name and a unit category, and formats or converts its values
 * through the units parameters reached via the main form interface. Those parameters are fetched
 * again on every call, so results follow the current unit settings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Dlg_TrainDefinition
{
	[TUnitName("Dlg_TrainDefinition")]
	public partial class TColumnInformation
	{
		public int Category;
		public string Name;
		public TColumnInformation(string n, int cat)
		{
			Name = n;
			Category = cat;
		}
		public String Title()
		{
			string result = "";
			// Appends the category's unit text in square brackets after the name.
			result = Name + " [" + Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUnits(Category, false) + "]";
			return result;
		}
		public String DisplayValue(double val,[DefaultParameterValue(false)] bool withAllDecimals)
		{
			string result = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(Category, val,withAllDecimals);
			return result;
		}
		public double ProgramValue(double val)
		{
			// The result depends on the units parameters in effect at call time.
			double result = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetProgramUnit(Category, val);
			return result;
		}
		public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
		public object FieldAddress([In] string AName) { return Borland.Delphi.TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { Borland.Delphi.TObjectHelper.Dispatch(this, ref Message); }
		static TColumnInformation()
		{
			// Runs the unit class's static constructor before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_TrainDefinition.Units.Dlg_TrainDefinition).TypeHandle);
		}
	}
}
