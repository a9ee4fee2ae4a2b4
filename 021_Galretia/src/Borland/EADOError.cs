/*
 * Defines a database-error exception type that derives from EDatabaseError; its constructors only
 * pass the message and inner exception on to the base class.
 */
using Declarations2;
using System;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Borland
{
    [Borland.Delphi.TUnitName("Borland.VclADODB")]
	public class EADOError : Borland.Vcl.EDatabaseError
	{
		static EADOError()
		{
			// Runs the VclADODB unit's static initializer before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Units.VclADODB).TypeHandle);
		}

		public EADOError()
		{
		}

		public EADOError(string message) : base(message)
		{
		}

		public EADOError(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

}
