/*
 * Runs the static initializers of a fixed list of framework and application units, seismic and
 * enumerated-list units among them, in listed order, the first time Frm_SeismicNCH433 is used. It
 * then calls an empty Initialization hook. It holds no shared form field and initializes no dialog
 * units.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Frm_SeismicNCH433.Units
{
	public sealed class Frm_SeismicNCH433
	{
		static Frm_SeismicNCH433()
		{
            // This constructor is already executing, so the call returns without running it a
            // second time.
            RuntimeHelpers.RunClassConstructor(typeof(Frm_SeismicNCH433).TypeHandle);
            // Each listed initializer runs at most once; one that throws raises
            // TypeInitializationException here and fails this class's initialization.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.Seismic).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.EnumeratedLists).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			// Called after all listed units are ready.
			Initialization();
        }

        public static void Initialization()
		{

		}

	    /// <summary>
	    /// Declares fields typed as EComponent and TSeismicNCh433Frame, each named like its type.
	    /// </summary>
	    private class TypeReferences
	    {
	        private EComponent EComponent;
	        private TSeismicNCh433Frame TSeismicNCh433Frame;
	    }
	}
}
