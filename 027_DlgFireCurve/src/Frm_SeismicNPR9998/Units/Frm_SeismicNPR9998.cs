/*
 * Starts the Frm_SeismicNPR9998 frame's unit. Its class constructor forces, in the listed order,
 * the class constructors of the system, VCL, Language and other application units it depends on,
 * ending with PrinterTools. It then calls UnitInitialization. The type keeps no state of its own.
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
using Borland.Vcl.GraphicsClasses;
using Borland.Vcl;
using Language;
using Galretia;
using Diamonds;
namespace Frm_SeismicNPR9998.Units
{
	/// <summary>
	/// Its only members are the static constructor, the UnitInitialization hook and a private
	/// ComponentGroup holder.
	/// </summary>
	public sealed class Frm_SeismicNPR9998
	{
		/// <summary>
		/// RunClassConstructor runs each type initializer at most once, so units already started
		/// through another unit's chain are skipped here rather than run twice.
		/// </summary>
		static Frm_SeismicNPR9998()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_SeismicNPR9998).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			// DefinitionType is started right after the system unit and ahead of the VCL units, so
			// it is ready before any later unit in this list begins.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.Seismic).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.EnumeratedLists).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			// PrinterTools comes last in the list, so it is started after every other dependency
			// of this unit.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.PrinterTools).TypeHandle);
			// Runs only after every RunClassConstructor call above has returned.
			UnitInitialization();
		}

		/// <summary>
		/// Called once from the static constructor, after the dependency chain; its body is empty.
		/// </summary>
		public static void UnitInitialization()
		{
		}

		//Component groups

		//TSeismicNPR9998Frame is the group class
		private static class ComponentGroup
		{
			//Frames
			private static TSeismicNPR9998Frame TSeismicNPR9998Frame;
			//Non Visual Components
			private static EComponent EComponent;
		}

	}

}
