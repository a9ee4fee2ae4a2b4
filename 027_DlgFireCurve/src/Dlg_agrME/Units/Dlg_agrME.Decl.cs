/*
 * Runs the static constructors of a fixed list of framework and application units, in order, the
 * first time Dlg_agrME is used. It then calls an empty Initialization hook and holds one shared
 * TAgrMEForm slot.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Dlg_agrME.Units
{
	public sealed class Dlg_agrME
	{
		/// <summary>
		/// The slot stays null unless other code assigns a form, because nothing here sets it.
		/// </summary>
		public static TAgrMEForm AgrMEForm;

		static Dlg_agrME()
		{
			// Returns without rerunning, since this class's initializer is already in progress on
			// this thread.
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrME).TypeHandle);
			// Types whose initializer has already run are skipped, so the repeated units are cheap
			// on later calls.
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
			Initialization();
        }

		public static void Initialization()
		{

		}

	    private class TypeReferences
	    {
	        private TAgrMEForm TAgrMEForm;
	    }
	}

}
