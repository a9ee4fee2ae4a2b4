/*
 * Implements the toolbox interface with no unit handling: values come back unchanged, formatted
 * strings are plain FloatToStr output, and every unit label is an empty string.
 */
using Galretia;
using Borland.Vcl.Units;

namespace AISC_Exchange_Tools
{
    public class TToolbox : ToolboxInterface.IToolbox
    {
		public double GetProgramUnit(EUnitType unitType, double Value)
		{
			double result = Value;
			return result;
		}
		
		public double GetUserUnit(EUnitType unitType, double Value)
		{
			double result = Value;
			return result;
		}
		
		public string GetUserUnitS(EUnitType unitType, double Value)
		{
			string result = SysUtils.FloatToStr(Value);
			return result;
		}
		
		public string GetUnits(EUnitType unitType)
		{
			string result = "";
			return result;
		}
		
		public string FormatWithUnits(EUnitType unitType, double Value)
		{
			string result = SysUtils.FloatToStr(Value);
			return result;
		}
    }
}
