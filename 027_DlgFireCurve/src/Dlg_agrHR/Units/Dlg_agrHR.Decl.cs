/*
 * Runs the static initializers of a fixed list of framework and application units, in order, when
 * Dlg_agrHR is first touched. It then calls an empty Initialization hook and keeps one static slot
 * for a TAgrHRForm.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Dlg_agrHR.Units
{
	public sealed class Dlg_agrHR
	{
		/// <summary>
		/// This class never assigns the slot, so it holds null until some other code stores a form
		/// there.
		/// </summary>
		public static TAgrHRForm AgrHRForm;

		static Dlg_agrHR()
		{
			// The call returns immediately because this same static constructor is already running
			// on the current thread.
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrHR).TypeHandle);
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
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.MainInterface).TypeHandle);
			// Runs after every listed unit has finished initializing.
			Initialization();
        }

		public static void Initialization()
		{

		}

	    private class TypeReferences
	    {
	        private TAgrHRForm TAgrHRForm;
	    }
	}

}
