using Galretia;
namespace FenbeBex.Units
{
	public static class SectionFilter
	{
		/// <summary>
		/// Only EST_CUSTOM counts as custom.
		/// </summary>
		internal static bool IsCustom(ESectionType value)
		{
		    return value == ESectionType.Custom;
		}
	}
}
