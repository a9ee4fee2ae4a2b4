/*
 * Holds the Meta object for TBorderedPanel, which derives from TCustomPanel. The static
 * constructor creates the single Instance, whose constructor stores TBorderedPanel's type handle
 * and takes the VCL TCustomPanel metaclass's __nb235c1e93c71e7796b98d39c member as parent. It then
 * runs TBorderedPanel's class constructor. The creation override builds a new panel for the owner
 * passed in.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.BorderedPanel.pas
//  Description:    枠付きパネル
//
////////////////////////////////////////////////////////////////////////////////


namespace ElnoLia.Components
{
    /// <summary>
    /// TBorderedPanel
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.BorderedPanel")]
	public partial class TBorderedPanel: TCustomPanel
	{

    /// <summary>
    /// TBorderedPanelMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TBorderedPanelMeta: TCustomPanel.__nde9186c65e245920356fb073
		{
			public static TBorderedPanelMeta Instance;

			public TBorderedPanelMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TBorderedPanel).TypeHandle;
				// The parent is the VCL panel metaclass, so this chain goes from TBorderedPanel
				// straight to TCustomPanel's.
				this.FClassParent = Borland.Vcl.TCustomPanel.__nde9186c65e245920356fb073.__nb235c1e93c71e7796b98d39c;
			}

			static TBorderedPanelMeta()
			{
				ElnoLia.Components.TBorderedPanel.TBorderedPanelMeta.Instance = new TBorderedPanel.TBorderedPanelMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TBorderedPanel).TypeHandle);
			}

			/// <summary>
			/// Each call constructs a separate TBorderedPanel with AOwner; nothing is shared
			/// between calls.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TBorderedPanel(AOwner);
				return __result;
			}
		}
	}
}
