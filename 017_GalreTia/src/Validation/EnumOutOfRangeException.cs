/*
 * Signals an enum value outside its named members; the message names the variable, not the value.
 */
using System;

namespace GalreTia.Validation {
	public class EnumOutOfRangeException<T> : Exception
		where T : struct, IConvertible, IFormattable
	{
		public EnumOutOfRangeException(string outOfRangeVariable)
			: base($"{outOfRangeVariable} is not a valid member of this type") { }
	}
}
