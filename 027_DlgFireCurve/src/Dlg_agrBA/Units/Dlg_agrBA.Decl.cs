/*
 * Forces a fixed list of framework and application unit types to run their static initializers, in
 * the listed order, the first time Dlg_agrBA is used. It then calls an empty Initialization hook
 * and exposes one shared slot for a TAgrBAForm.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Dlg_agrBA.Units
{
	public sealed class Dlg_agrBA
	{
		/// <summary>
		/// Nothing in this class assigns the slot, so it reads null until other code stores a form
		/// in it.
		/// </summary>
		public static TAgrBAForm AgrBAForm;

		static Dlg_agrBA()
		{
			// This constructor is already running on this thread, so the runtime returns at once
			// instead of running it again.
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrBA).TypeHandle);
			// Each call runs a type's initializer at most once; if one throws, a
			// TypeInitializationException escapes and this class fails to initialize too.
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
            RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.MainInterface).TypeHandle);
			Initialization();
        }

		public static void Initialization()
		{

		}

	    private class TypeReferences
	    {
	        private TAgrBAForm TAgrBAForm;
	    }
	}

}
