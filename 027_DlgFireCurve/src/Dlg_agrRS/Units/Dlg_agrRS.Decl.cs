/*
 * Triggers the static initializers of a fixed list of framework and application units, in order,
 * when Dlg_agrRS is first used, and then calls an empty Initialization hook. Unlike the sibling
 * dialog units, it does not initialize Galretia.Units.GeneralTools.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Dlg_agrRS.Units
{
	public sealed class Dlg_agrRS
	{
		/// <summary>
		/// The shared form slot is never set in this class, so it stays null until other code
		/// assigns it.
		/// </summary>
		public static TAgrRSForm AgrRSForm;

		static Dlg_agrRS()
		{
			// Returns at once because this class's static constructor is already in progress.
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrRS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			// This is the last unit in the list; Initialization runs after it.
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.MainInterface).TypeHandle);
			Initialization();
        }

		public static void Initialization()
		{

		}

	    private class TypeReferences
	    {
	        private TAgrRSForm TAgrRSForm;
	    }
	}

}
