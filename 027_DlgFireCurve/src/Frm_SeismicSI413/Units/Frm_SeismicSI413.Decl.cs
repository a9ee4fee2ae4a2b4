/*
 * Runs the static initializers of a fixed list of framework and application units, seismic and
 * enumerated-list units included, in listed order, when Frm_SeismicSI413 is first used, and then
 * calls an empty Initialization hook.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Frm_SeismicSI413.Units
{
	public sealed class Frm_SeismicSI413
	{
		static Frm_SeismicSI413()
		{
            // The runtime returns at once here, since this initializer is already running.
            RuntimeHelpers.RunClassConstructor(typeof(Frm_SeismicSI413).TypeHandle);
            // Units already initialized by earlier code are skipped; a failing initializer raises
            // TypeInitializationException and aborts this one.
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
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.EnumeratedLists).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.Seismic).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			// Runs after the language unit, the last entry in the list.
			Initialization();
        }

        public static void Initialization()
		{

		}

	    /// <summary>
	    /// Declares fields typed as EComponent and TSeismicSI413Frame, each named after its type.
	    /// </summary>
	    private class TypeReferences
	    {
	        private EComponent EComponent;
	        private TSeismicSI413Frame TSeismicSI413Frame;
	    }
	}
}
