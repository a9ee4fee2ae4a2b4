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
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl;
namespace LockButton
{
	//Locked: User cannot change value.
	//Unlocked: User can change value, Program knows value will changes, but program
	// does not know when value has been updated.
	//Default: Program does nothing. Value can be changed.
	//Disabled: Program does nothing. Value cannot be changed.
	public enum EPropertyState : byte
	{
		/// <summary>
		/// Default: the program does not manage the value.
		/// </summary>
		psDefault,
		/// <summary>
		/// Locked: the user cannot edit the value.
		/// </summary>
		psLocked,
		/// <summary>
		/// Unlocked: the value may change, but the program is not told when.
		/// </summary>
		psUnlocked,
		/// <summary>
		/// Disabled: the program does not manage the value, and the user cannot edit it.
		/// </summary>
		psDisabled
	}

}

namespace LockButton.Units
{
	/// <summary>
	/// Static holder for the lock-button unit. It also registers TLockButton as a design-time
	/// component.
	/// </summary>
	public sealed class LockButton
	{
		static LockButton()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LockButton).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			UnitInitialization();
		}

		/// <summary>
		/// Registers TLockButton under its palette category. The array holds exactly one class, so
		/// adding a component means enlarging the array.
		/// </summary>
		public static void Register()
		{
			string ACategoryName;
			Borland.Delphi.__na21253d601aa31a4612b438b[] AComponentClasses;
			ACategoryName = "Diamonds Components";
			AComponentClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
			// The class reference is taken from TLockButton's metaclass.
			AComponentClasses[0] = TLockButton.ce.hm;
			Borland.Vcl.Units.Classes.RegisterComponents(ACategoryName, AComponentClasses);
		}

		/// <summary>
		/// Empty initialisation hook. It runs after the Buttons, Controls and Graphics units.
		/// </summary>
		public static void UnitInitialization()
		{
		}

		//Component groups

		//TLockButton is the group class
		private static class ComponentGroup
		{
			//Non Visual Components
			private static TStateController TStateController;
			private static EPropertyState EPropertyState;
			//Visual Components
			private static TLockButton TLockButton;
		}

	}

}
