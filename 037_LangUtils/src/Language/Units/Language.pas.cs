/*
 * Registers the TTaalbox component on the Samples palette page and provides an inclusive range
 * test. For example, IsInInterval(5, 1, 5) is true and IsInInterval(0, 1, 5) is false.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using LangUtils.Units;
namespace Language.Units
{
	public sealed class Language
	{
		public static void Register()
		{
			Classes.RegisterComponents("Samples", new __na21253d601aa31a4612b438b[] { TTaalbox.MetaClass.Instance });
		} //Register

		internal static bool IsInInterval(int Waarde, int Ondergrens, int Bovengrens)
		{
			bool Result = false;
			if (Waarde < Ondergrens || Waarde > Bovengrens)
				Result = false;
			else
				Result = true;
			return Result;
		} //IsInInterval
	} //class Language
} //namespace Language.Units
