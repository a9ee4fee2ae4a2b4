/*
 * Forces a fixed list of framework and application units, seismic units included, to run their
 * static initializers in order when Frm_SeismicNCSE02 is first touched, then calls an empty
 * Initialization hook. Its list is the only one here that includes Menus.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Frm_SeismicNCSE02.Units
{
	public sealed class Frm_SeismicNCSE02
	{
		static Frm_SeismicNCSE02()
		{
            // Returns immediately, because this class's initializer is already in progress on this
            // thread.
            RuntimeHelpers.RunClassConstructor(typeof(Frm_SeismicNCSE02).TypeHandle);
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
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			// The last unit initialized before the hook runs.
			RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			// Called after every listed unit has finished initializing.
			Initialization();
        }

        public static void Initialization()
		{

		}

	    /// <summary>
	    /// Declares fields typed as EComponent and TSeismicNCSE02Frame, named the same as their
	    /// types.
	    /// </summary>
	    private class TypeReferences
	    {
	        private EComponent EComponent;
	        private TSeismicNCSE02Frame TSeismicNCSE02Frame;
	    }
	}
}
