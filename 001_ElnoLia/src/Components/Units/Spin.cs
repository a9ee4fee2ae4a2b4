/*
 * Builds the spin unit: a registration routine, two repeat constants, a static constructor that
 * runs the listed library units' class constructors, and the spin types with their Meta objects.
 * Register puts TSpinEditBS on a component palette page. The button state is a flag set built from
 * TTimeBtnStateElementBS, and TSpinButtonBS and TSpinEditBS each get a Meta object that links to
 * its VCL base metaclass and creates new instances for an owner.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using ElnoLia.Components.Units;
using ElnoLia.Components;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.Spin.cs
//  Description:    描画処理スピンエディットコンポーネント
//
////////////////////////////////////////////////////////////////////////////////

#pragma warning disable 1591

namespace ElnoLia.Components.Units
{
	/// <summary>
	/// Sealed and used through static members only: Register, the constants and the static
	/// constructor.
	/// </summary>
	public sealed class Spin
	{
		/// <summary>
		/// The array has a single slot filled with TSpinEditBSMeta.Instance, so TSpinEditBS is the
		/// one class this call registers; TSpinButtonBS and TTimerSpeedButtonBS are not passed in.
		/// Reading that Instance runs TSpinEditBSMeta's static constructor before the array is
		/// filled.
		/// </summary>
		public static void Register()
		{
			System.String page = "GalreTia";
			__na21253d601aa31a4612b438b[] componentClasses = new __na21253d601aa31a4612b438b[1];
			componentClasses[0] = ElnoLia.Components.TSpinEditBS.TSpinEditBSMeta.Instance;
			Borland.Vcl.Units.Classes.RegisterComponents(page, componentClasses);
		}

        /// <summary>
        /// InitRepeatPause = 400
        /// </summary>
		public const System.UInt16 InitRepeatPause = 400;

        /// <summary>
        /// RepeatPause = 100
        /// </summary>
		public const System.Byte RepeatPause = 100;
		/// <summary>
		/// The listed units' class constructors run in the order written, and all of them complete
		/// before Initialization is called at the end.
		/// </summary>
		static Spin()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.Units.Spin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			// Called last, so anything placed in Initialization can rely on every unit above being
			// initialised.
			Initialization();
		}

		public static void Initialization()
		{
		}

		private static class TUnitSpinUsedUnits
		{
			private static Borland.Vcl.TNumGlyphs TNumGlyphsBS;
			private static ElnoLia.Components.TSpinButtonBS TSpinButtonBS;
			private static ElnoLia.Components.TSpinEditBS TSpinEditBS;
			private static ElnoLia.Components.TTimeBtnStateBS TTimeBtnStateBS;
			private static ElnoLia.Components.TTimerSpeedButtonBS TTimerSpeedButtonBS;
		}
	}
}

namespace ElnoLia.Components
{
    /// <summary>
    /// TTimeBtnStateElementBS
    /// </summary>
	public enum TTimeBtnStateElementBS: byte
	{
		/// <summary>
		/// Element ordinals 0 and 1; each maps to the flag bit 1 shifted left by the ordinal in
		/// TTimeBtnStateBS.
		/// </summary>
		tbFocusRect = 0,
		tbAllowTimer = 1,
	}

	/// <summary>
	/// LayoutKind.Auto lets the runtime choose the field layout, so this struct has no fixed layout
	/// to pass to native code.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TCanvasRecord
	{
		public Borland.Vcl.TCanvas Canvas;
	}

    /// <summary>
    /// TTimeBtnStateBS
    /// </summary>
	[System.Serializable()]
	[System.Flags()]
	[Borland.Delphi.TUnitName("ElnoLia.Components.Spin")]
	[Borland.Delphi.TSetElementType(typeof(ElnoLia.Components.TTimeBtnStateElementBS))]
	public enum TTimeBtnStateBS: byte
	{

    /// <summary>
    /// tbFocusRect = 1
    /// </summary>
		tbFocusRect = 1,

    /// <summary>
    /// tbAllowTimer = 2
    /// </summary>
		tbAllowTimer = 2,
	}

    /// <summary>
    /// TSpinButtonBS
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.Spin")]
	public partial class TSpinButtonBS: TWinControl
	{

    /// <summary>
    /// TSpinButtonBSMeta
    /// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TSpinButtonBSMeta: TWinControl.__n5ba6374a88a2a02f3be7817a
		{
			public static TSpinButtonBSMeta Instance;

			public TSpinButtonBSMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TSpinButtonBS).TypeHandle;
				// Links to the VCL TWinControl metaclass, so TSpinButtonBS's chain leads straight
				// into the library.
				this.FClassParent = Borland.Vcl.TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c;
			}

			static TSpinButtonBSMeta()
			{
				ElnoLia.Components.TSpinButtonBS.TSpinButtonBSMeta.Instance = new TSpinButtonBS.TSpinButtonBSMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TSpinButtonBS).TypeHandle);
			}

			/// <summary>
			/// Returns a new TSpinButtonBS built with AOwner on each call.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TSpinButtonBS(AOwner);
				return __result;
			}
		}
	}


    /// <summary>
    /// TSpinEditBS
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.Spin")]
	public partial class TSpinEditBS: TCustomEdit
	{

    /// <summary>
    /// TSpinEditBSMeta
    /// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TSpinEditBSMeta: TCustomEdit.__n06901dfa213556ccbfac644c
		{
			/// <summary>
			/// Read by Register, which makes it the entry placed on the palette.
			/// </summary>
			public static TSpinEditBSMeta Instance;

			public TSpinEditBSMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TSpinEditBS).TypeHandle;
				this.FClassParent = Borland.Vcl.TCustomEdit.__n06901dfa213556ccbfac644c.__nb235c1e93c71e7796b98d39c;
			}

			static TSpinEditBSMeta()
			{
				ElnoLia.Components.TSpinEditBS.TSpinEditBSMeta.Instance = new TSpinEditBS.TSpinEditBSMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TSpinEditBS).TypeHandle);
			}

			/// <summary>
			/// Each call constructs a new TSpinEditBS with AOwner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TSpinEditBS(AOwner);
				return __result;
			}
		}
	}
}

#pragma warning restore 1591
