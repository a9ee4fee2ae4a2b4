using Galretia;
namespace FenbeBex.Units
{
	public static class SectionFilter
	{
		/// <summary>
		/// Only Custom counts as custom.
		/// </summary>
		internal static bool IsCustom(ESectionType value)
		{
		    return value == ESectionType.Custom;
		}
	}
}
