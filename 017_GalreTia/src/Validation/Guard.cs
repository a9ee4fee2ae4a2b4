/*
 * Argument and state checks that throw a check-specific exception on failure. ArgumentNotNull,
 * ArgumentInRange, Argument and Variable return the checked value, so they can sit inline in an
 * assignment or call.
 */
using System;

namespace GalreTia.Validation {
	public static class Guard {
		public static T ArgumentNotNull<T>(T argument, string name, string customMessage = null)
			where T : class
			=> argument ?? throw new ArgumentNullException(name, customMessage ?? $"argument {name} shouldn't be null");

		public static T ArgumentInRange<T>(T argument, string name, Func<T, bool> inRangeCheck, string customMessage = null)
			=>  inRangeCheck(argument)
				? argument
				: throw new ArgumentOutOfRangeException(name, argument, customMessage ?? $"argument {name} is out of range");

		/// <summary>
		/// Only negative numbers throw; zero passes.
		/// </summary>
		public static void ArgumentPositive(int argument, string name) {
			if (argument < 0)
				throw new ArgumentOutOfRangeException(name, argument, $"argument {name} should be positive");
		}

		/// <summary>
		/// The name only feeds the default message; the ArgumentException carries no parameter
		/// name.
		/// </summary>
		public static T Argument<T>(T argument, string name, Func<T, bool> check, string customMessage = null)
			=> check(argument)
				? argument
				: throw new ArgumentException(customMessage ?? $"argument {name} does not satisfy all conditions");

		public static T Variable<T>(T variable, string name, Func<T, bool> check, string customMessage = null)
			=> check(variable)
				? variable
				: throw new VariableException(customMessage ?? $"variable {name} does not satisfy all conditions");

		public static void ValidOperation(Func<bool> check, string customMessage = null) {
			if (!check())
				throw new InvalidOperationException(customMessage ?? "the operation is invalid");
		}

		public static void ValidEnumType<TEnum>()
			where TEnum : struct, IConvertible, IFormattable {
			// The constraints also admit non-enum structs such as int or decimal, so the enum
			// check has to happen at run time.
			if (!typeof(TEnum).IsEnum)
				throw new GenericTypeArgumentException("type " + typeof(TEnum).Name + " is not an Enum");
		}
	}
}
