/*
 * Thrown by Guard.Variable when a local value fails its check.
 */
using System;

namespace GalreTia.Validation {
	public class VariableException : Exception {
		public VariableException(string message) : base(message) { }
	}
}
