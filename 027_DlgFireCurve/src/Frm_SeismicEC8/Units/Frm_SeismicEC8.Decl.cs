/*
 * Runs the static initializers of framework, seismic, printer and six dialog units, in listed
 * order, when Frm_SeismicEC8 is first used, and then calls an empty Initialization hook. Because
 * Dlg_agrBA, Dlg_agrRO, Dlg_agrRS, Dlg_agrHR and Dlg_agrME each initialize their own unit lists,
 * most of their entries find the work already done. There is no shared form field.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Frm_SeismicEC8.Units
{
	public sealed class Frm_SeismicEC8
	{
		static Frm_SeismicEC8()
		{
            // The runtime sees this initializer already running on this thread and returns without
            // rerunning it.
            RuntimeHelpers.RunClassConstructor(typeof(Frm_SeismicEC8).TypeHandle);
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
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.EnumeratedLists).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.PrinterTools).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_ZonesRO.Units.Dlg_ZonesRO).TypeHandle);
			// By the time Dlg_agrBA's constructor runs, every entry on its list except
			// Diamonds.Units.MainInterface has been initialized by the calls above, so those calls
			// return at once; any initializer that throws aborts this class's initialization as
			// well.
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrBA.Units.Dlg_agrBA).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrRO.Units.Dlg_agrRO).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrRS.Units.Dlg_agrRS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrHR.Units.Dlg_agrHR).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrME.Units.Dlg_agrME).TypeHandle);
			// Runs last, after every listed unit, including all dialog units, has finished
			// initializing.
			Initialization();
        }

        public static void Initialization()
		{

		}

	    /// <summary>
	    /// Declares fields typed as EComponent and TSeismicEC8Frame, each named after its type.
	    /// </summary>
	    private class TypeReferences
	    {
	        private EComponent EComponent;
	        private TSeismicEC8Frame TSeismicEC8Frame;
	    }
	}
}
