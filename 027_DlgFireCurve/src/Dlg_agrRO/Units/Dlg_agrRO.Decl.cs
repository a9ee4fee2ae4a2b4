/*
 * Makes sure a fixed list of framework and application units run their static initializers, in
 * listed order, before Dlg_agrRO is used. It then calls an empty Initialization hook and offers a
 * shared TAgrROForm slot.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Dlg_agrRO.Units
{
	public sealed class Dlg_agrRO
	{
		/// <summary>
		/// Nothing in this class assigns the slot, so it reads null until a form is stored
		/// elsewhere.
		/// </summary>
		public static TAgrROForm AgrROForm;

		static Dlg_agrRO()
		{
			// Self-reference: the initializer is already executing, so this returns without doing
			// any work.
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrRO).TypeHandle);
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
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.MainInterface).TypeHandle);
			// Called only after all listed units are initialized, so any setup placed here can
			// rely on them.
			Initialization();
        }

		public static void Initialization()
		{

		}

	    private class TypeReferences
	    {
	        private TAgrROForm TAgrROForm;
	    }
	}

}
