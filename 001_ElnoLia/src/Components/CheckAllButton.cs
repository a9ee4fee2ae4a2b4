/*
 * Declares a three-valued, byte-sized check state and the Meta object for TCheckAllBtn. The Meta
 * class's static constructor builds its single Instance, links it to
 * TCustomDrawnButtonMeta.Instance as parent, and then runs TCheckAllBtn's class constructor. Its
 * creation override returns a TCheckAllBtn for a given owner.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using ElnoLia.Components.Units;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.CheckAllButton
//  Description:    すべてのチェックをＯＮ／ＯＦＦするコントロール矩形ステートパネル「チェックオールボタン」
//
////////////////////////////////////////////////////////////////////////////////


namespace ElnoLia.Components
{
    /// <summary>
    /// ECheckedState
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.CheckAllButton")]
	public enum ECheckedState: byte
	{
		/// <summary>
		/// csChecked is 0, so default(ECheckedState) and any field of this type that is never
		/// assigned read as checked, not unchecked.
		/// </summary>
		csChecked = 0,
		csUnchecked = 1,
		/// <summary>
		/// The third value lets a state be neither checked nor unchecked, so a two-way test on
		/// csChecked alone treats it as not checked.
		/// </summary>
		csIndeterminate = 2,
	}

    /// <summary>
    /// TCheckAllBtn
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.CheckAllButton")]
	public partial class TCheckAllBtn: TCustomDrawnButton
	{

    /// <summary>
    /// TCheckAllBtnMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TCheckAllBtnMeta: TCustomDrawnButton.TCustomDrawnButtonMeta
		{
			/// <summary>
			/// Declared with new, so it hides TCustomDrawnButtonMeta.Instance: that base field
			/// keeps the parent's object, and this one holds TCheckAllBtn's.
			/// </summary>
			public static new TCheckAllBtnMeta Instance;

			public TCheckAllBtnMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TCheckAllBtn).TypeHandle;
				// Reading the parent's Instance runs TCustomDrawnButtonMeta's static constructor
				// first, so the parent object exists before this link is stored.
				this.FClassParent = ElnoLia.Components.TCustomDrawnButton.TCustomDrawnButtonMeta.Instance;
			}

			static TCheckAllBtnMeta()
			{
				// Instance is assigned before TCheckAllBtn's class constructor is run on the next
				// line, so that constructor can already read it.
				ElnoLia.Components.TCheckAllBtn.TCheckAllBtnMeta.Instance = new TCheckAllBtn.TCheckAllBtnMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TCheckAllBtn).TypeHandle);
			}

			/// <summary>
			/// Builds a new TCheckAllBtn on each call with AOwner passed to its constructor;
			/// nothing is cached.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TCheckAllBtn(AOwner);
				return __result;
			}
		}
	}

}
