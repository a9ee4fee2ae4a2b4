/*
 * Holds the Meta object for TTimerSpeedButtonBS, a TSpeedButton tagged with the same unit name,
 * ElnoLia.Components.Spin, as the spin classes, and listed in Spin's TUnitSpinUsedUnits. The
 * static constructor creates Instance, recording the type handle and linking to the VCL
 * TSpeedButton metaclass, and then runs TTimerSpeedButtonBS's class constructor. The creation
 * override returns a new button for an owner.
 */
using System;
using System.ComponentModel;
using Borland.Delphi.Units;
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


namespace ElnoLia.Components
{
    /// <summary>
    /// TTimerSpeedButtonBS
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.Spin")]
	public partial class TTimerSpeedButtonBS: TSpeedButton
	{

    /// <summary>
    /// TTimerSpeedButtonBSMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TTimerSpeedButtonBSMeta: TSpeedButton.__nb6f97c0e7e9e7df0cf518e23
		{
			public static TTimerSpeedButtonBSMeta Instance;

			public TTimerSpeedButtonBSMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TTimerSpeedButtonBS).TypeHandle;
				// The parent is the VCL speed button metaclass, so the chain runs straight to
				// TSpeedButton's.
				this.FClassParent = Borland.Vcl.TSpeedButton.__nb6f97c0e7e9e7df0cf518e23.__nb235c1e93c71e7796b98d39c;
			}

			static TTimerSpeedButtonBSMeta()
			{
				// Instance is set before the button's class constructor runs, so that constructor
				// already sees it.
				ElnoLia.Components.TTimerSpeedButtonBS.TTimerSpeedButtonBSMeta.Instance = new TTimerSpeedButtonBS.TTimerSpeedButtonBSMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TTimerSpeedButtonBS).TypeHandle);
			}

			/// <summary>
			/// Constructs a new TTimerSpeedButtonBS with AOwner on every call.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TTimerSpeedButtonBS(AOwner);
				return __result;
			}
		}
	}

}
