using Borland.Delphi;

namespace PCDecl.Basic
{
	/// <summary>
	/// Class reference of UnitConversion (Delphi's <c>class of</c>): the Self that some callers hand
	/// to its class methods as a leading argument.
	/// </summary>
	public class TUnitType : __na21253d601aa31a4612b438b
	{
		public static TUnitType Units => UnitConversion.__n8a7283a3764fe1ff35fd802d.__nb235c1e93c71e7796b98d39c;
	}

	/// <summary>
	/// Converts the program's SI values (mm, N/mm², kN, kNm) into the US units of the AISC design
	/// rules (in, ksi, kip, kip·in).
	/// </summary>
	[TUnitName("PCDecl.Basic")]
	public class UnitConversion
	{
		public const double MillimetresPerInch = 25.4;
		public const double KiloNewtonsPerKip = 4.4482216152605;
		public const double NewtonsPerSquareMillimetrePerKsi = 6.894757293168;

		public sealed class __n8a7283a3764fe1ff35fd802d : TUnitType
		{
			public static readonly __n8a7283a3764fe1ff35fd802d __nb235c1e93c71e7796b98d39c = new __n8a7283a3764fe1ff35fd802d();

			public __n8a7283a3764fe1ff35fd802d()
			{
				FInstanceTypeHandle = typeof(UnitConversion).TypeHandle;
			}
		}

		public static TUnitType Units => TUnitType.Units;

		public static double MMToInch(double Value) => Value / MillimetresPerInch;
		public static double NPermm2ToKsi(double Value) => Value / NewtonsPerSquareMillimetrePerKsi;
		public static double KNToKip(double Value) => Value / KiloNewtonsPerKip;
		public static double KNmToKipIn(double Value) => Value * 1000.0 / MillimetresPerInch / KiloNewtonsPerKip;

		public static double MMToInch(TUnitType Self, double Value) => MMToInch(Value);
		public static double NPermm2ToKsi(TUnitType Self, double Value) => NPermm2ToKsi(Value);
		public static double KNToKip(TUnitType Self, double Value) => KNToKip(Value);
		public static double KNmToKipIn(TUnitType Self, double Value) => KNmToKipIn(Value);
	}
}
