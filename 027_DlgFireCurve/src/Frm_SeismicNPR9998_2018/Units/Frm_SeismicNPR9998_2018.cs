/*
 * Starts the Frm_SeismicNPR9998_2018 frame's unit. Its class constructor forces the class
 * constructors of its system, VCL, Frm_CustomFunction, Language and other application dependencies
 * in the listed order, ending with PrinterTools. It then calls UnitInitialization. The type keeps
 * no state of its own.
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
namespace Frm_SeismicNPR9998_2018.Units
{
	/// <summary>
	/// Its only members are the static constructor, the UnitInitialization hook and a private
	/// ComponentGroup holder.
	/// </summary>
	public sealed class Frm_SeismicNPR9998_2018
	{
		/// <summary>
		/// RunClassConstructor runs each type initializer at most once, so units already started
		/// through another unit's chain are skipped here rather than run twice.
		/// </summary>
		static Frm_SeismicNPR9998_2018()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_SeismicNPR9998_2018).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.Seismic).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			// Frm_CustomFunction's unit is started before Graphics and Language, so its own
			// class-constructor chain runs at this point in the sequence.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_CustomFunction.Units.Frm_CustomFunction).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.EnumeratedLists).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			// PrinterTools is started last of all dependencies.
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

		//TSeismicNPR9998_2018Frame is the group class
		private static class ComponentGroup
		{
			//Frames
			private static TSeismicNPR9998_2018Frame TSeismicNPR9998_2018Frame;
			//Non Visual Components
			private static EComponent EComponent;
		}

	}

}
