/*
 * Provides a modal prompt for one numeric value. ShowFormToCatchAValue loads the caller's value
 * and limits into a TCatchAValueForm and shows it. It copies the edited value back only when the
 * dialog closes with result 1 and the edit box still has the clWindow colour. The unit's class
 * constructor first forces the class constructors of its dependencies in the listed order, then
 * calls UnitInitialization.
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
namespace Dlg_CatchAValue.Units
{
	public sealed class Dlg_CatchAValue
	{
		/// <summary>
		/// RunClassConstructor runs each type initializer at most once per application domain, so
		/// units already started through another unit's chain are not initialized again.
		/// </summary>
		static Dlg_CatchAValue()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_CatchAValue).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Diamonds.Units.MainInterface).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BasicUnits).TypeHandle);
			UnitInitialization();
		}

		//Used to lookup and edit a variable in a GUI
		public static bool ShowFormToCatchAValue(ref double value, bool IsInteger, double LimitMin, double LimitMax, string Title, string Question)
		{
			TCatchAValueForm CatchAValueForm;
			bool _ShowFormToCatchAValue = false;
			// The form is owned by the global Application object but is freed explicitly in the
			// finally block, so it is released even when setup or ShowModal throws.
			CatchAValueForm = new TCatchAValueForm(Borland.Vcl.Units.Forms.Application);
			try
			{
				// The value is copied in, not referenced. The caller's variable changes only
				// through the assignment that follows a successful check below.
				CatchAValueForm.TempValue = value;
				CatchAValueForm.TempIsInteger = IsInteger;
				CatchAValueForm.TempLimitMin = LimitMin;
				CatchAValueForm.TempLimitMax = LimitMax;
				CatchAValueForm.DlgSetup(Title, Question);
				if (CatchAValueForm.ShowModal() == 1)
				{
					// The colour serves as the acceptance test, with both sides compared as ints.
					// If the edit box has any other colour, the result stays false and value keeps
					// its original contents even though the dialog returned 1.
					if ((int)CatchAValueForm.Edit1.Color == (int)Borland.Vcl.Units.Graphics.clWindow)
					{
						value = CatchAValueForm.TempValue;
						_ShowFormToCatchAValue = true;
					}
				}
			}
			finally
			{
				((Borland.Vcl.TControl)CatchAValueForm).Free();
			}
			// Returns false for any modal result other than 1 or a failed colour check; returns
			// true only when value was overwritten.
			return _ShowFormToCatchAValue;
		}

		public static void UnitInitialization()
		{
		}

		//Component groups

		//TCatchAValueForm is the group class
		private static class ComponentGroup
		{
			//Forms
			private static TCatchAValueForm TCatchAValueForm;
		}

	}

}
