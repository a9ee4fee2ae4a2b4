/*
 * Runs the start-up chain for the custom-spectrum frame's unit. Its class constructor forces the
 * class constructors of the system, VCL, Frm_CustomFunction, Language and other application units
 * in the listed order, then calls UnitInitialization. It keeps no state of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PascalCompatible;
using Borland.Delphi;
using Borland.Delphi.Arrays;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.IB;
using Borland.Vcl.Buttons;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Grids;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl;
using Language;
using Galretia;
using Diamonds;
namespace Frm_CustomSpectrum.Units
{
	/// <summary>
	/// Its only members are the static constructor, the UnitInitialization hook and a private
	/// ComponentGroup holder.
	/// </summary>
	public sealed class Frm_CustomSpectrum
	{
		/// <summary>
		/// The order matters only where one listed unit's class constructor relies on another.
		/// RunClassConstructor skips any type already initialized, so units started earlier by
		/// another unit are not run again.
		/// </summary>
		static Frm_CustomSpectrum()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_CustomSpectrum).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.Seismic).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.TimeVariation).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			// Frm_CustomFunction's unit is started from here, so its own class-constructor chain
			// has run before UnitInitialization is reached.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_CustomFunction.Units.Frm_CustomFunction).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.EnumeratedLists).TypeHandle);
			// Called last, after the RunClassConstructor calls above have returned.
			UnitInitialization();
		}

		public static void UnitInitialization()
		{
		}

		//Component groups

		//TCustomSpectrumFrame is the group class
		private static class ComponentGroup
		{
			//Frames
			private static TCustomSpectrumFrame TCustomSpectrumFrame;
		}

	}

}
