/*
 * Holds the Meta object for TCheckSwitchBtn, a TCustomDrawnButton like TCheckAllBtn. Its static
 * constructor builds Instance, links it to TCustomDrawnButtonMeta.Instance as parent, and then
 * runs TCheckSwitchBtn's class constructor. The creation override returns a new TCheckSwitchBtn
 * for a given owner.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using ElnoLia.Drawing;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.CheckSwitchButton.cs
//  Description:    チェックスイッチボタン
//
////////////////////////////////////////////////////////////////////////////////

#pragma warning disable 1591

namespace ElnoLia.Components
{
    /// <summary>
    /// TCheckSwitchBtn
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.CheckSwitchButton")]
	public partial class TCheckSwitchBtn: TCustomDrawnButton
	{

    /// <summary>
    /// TCheckSwitchBtnMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TCheckSwitchBtnMeta: TCustomDrawnButton.TCustomDrawnButtonMeta
		{
			/// <summary>
			/// The new modifier hides TCustomDrawnButtonMeta.Instance, so each class name reaches
			/// its own object through Instance.
			/// </summary>
			public static new TCheckSwitchBtnMeta Instance;

			public TCheckSwitchBtnMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TCheckSwitchBtn).TypeHandle;
				// Reading this field runs TCustomDrawnButtonMeta's static constructor first, so
				// the parent link is never taken before the parent exists.
				this.FClassParent = ElnoLia.Components.TCustomDrawnButton.TCustomDrawnButtonMeta.Instance;
			}

			static TCheckSwitchBtnMeta()
			{
				ElnoLia.Components.TCheckSwitchBtn.TCheckSwitchBtnMeta.Instance = new TCheckSwitchBtn.TCheckSwitchBtnMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TCheckSwitchBtn).TypeHandle);
			}

			/// <summary>
			/// Returns a new TCheckSwitchBtn with AOwner on each call.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TCheckSwitchBtn(AOwner);
				return __result;
			}
		}
	}

#pragma warning restore 1591
}
