using Galretia;

namespace ToolboxInterface
{
	/// <summary>
	/// Unit services a calculation hands its values through: program units to the user's and back,
	/// with the unit labels (021's EUnitType).
	/// </summary>
	public interface IToolbox
	{
		double GetProgramUnit(EUnitType unitType, double Value);
		double GetUserUnit(EUnitType unitType, double Value);
		string GetUserUnitS(EUnitType unitType, double Value);
		string GetUnits(EUnitType unitType);
		string FormatWithUnits(EUnitType unitType, double Value);
	}
}

namespace ToolboxInterface.Units
{
	public sealed class ToolboxInterface
	{
		/// <summary>The toolbox in use, set by the caller before a calculation.</summary>
		public static global::ToolboxInterface.IToolbox GlobalToolbox;
	}
}
