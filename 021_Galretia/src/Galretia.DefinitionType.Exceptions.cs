using System;

namespace Galretia
{
	// UNIT Galretia.DefinitionType

	// --------------------------------------------------- 
	// Exceptions
	// --------------------------------------------------- 

	/// <summary>
	/// Class that represents the Delphi exception ENotImplemented.
	/// </summary>
	[Borland.Delphi.TUnitName("Galretia.DefinitionType")]
	public class ENotImplemented : Exception
	{
		static ENotImplemented()
		{
			// Runs the DefinitionType unit's static initialization before this exception type is
			// first used, so the unit's setup has always happened by then.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
		} // Class constructor

		public ENotImplemented() : base()
		{
		} // Constructor

		public ENotImplemented(String message) : base(message)
		{
		} // Constructor

		public ENotImplemented(String message, Exception innerException) : base(message, innerException)
		{
		} // Constructor

	} // Exception class
}
