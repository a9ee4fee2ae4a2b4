/*
 * Holds the Meta object for the abstract TCustomDrawnButton, a TButton. Its Instance serves as the
 * parent of TCheckAllBtnMeta and TCheckSwitchBtnMeta. The static constructor builds Instance,
 * which links to the VCL TButton metaclass, and then runs TCustomDrawnButton's class constructor.
 * Because the class is abstract, the creation override builds nothing.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using ElnoLia.Drawing;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.CustomDrawnButton.cs
//  Description:    描画カスタム画像ボタンコンポーネント
//
////////////////////////////////////////////////////////////////////////////////

#pragma warning disable 1591

namespace ElnoLia.Components
{
    /// <summary>
    /// TCustomDrawnButton
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.CustomDrawnButton")]
	public abstract partial class TCustomDrawnButton: TButton
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TCustomDrawnButtonMeta: TButton.__n83d918592905676aaf8a239e
		{
			/// <summary>
			/// The two derived Meta classes hide this field with their own Instance, but read this
			/// one as their parent.
			/// </summary>
			public static TCustomDrawnButtonMeta Instance;

			public TCustomDrawnButtonMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TCustomDrawnButton).TypeHandle;
				this.FClassParent = Borland.Vcl.TButton.__n83d918592905676aaf8a239e.__nb235c1e93c71e7796b98d39c;
			}

			static TCustomDrawnButtonMeta()
			{
				ElnoLia.Components.TCustomDrawnButton.TCustomDrawnButtonMeta.Instance = new TCustomDrawnButton.TCustomDrawnButtonMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TCustomDrawnButton).TypeHandle);
			}

			/// <summary>
			/// TCustomDrawnButton is abstract and cannot be constructed, so this returns null for
			/// any owner; a caller using this Instance must expect a null result.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = null;
				return __result;
			}
		}
	}

#pragma warning restore 1591
}
