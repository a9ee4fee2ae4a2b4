/*
 * Holds the Meta object for TBSSplitter, a TGraphicControl. The static constructor creates the
 * single Instance, whose constructor records TBSSplitter's type handle and takes the VCL
 * TGraphicControl metaclass's __nb235c1e93c71e7796b98d39c member as parent, and then runs
 * TBSSplitter's class constructor. The creation override returns a fresh TBSSplitter for the owner
 * it is given.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.BSSplitter.pas
//  Description:    スプリッターコンポーネント
//
////////////////////////////////////////////////////////////////////////////////


namespace ElnoLia.Components
{
    /// <summary>
    /// TBSSplitter
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.BSSplitter")]
	public partial class TBSSplitter: TGraphicControl
	{

    /// <summary>
    /// TBSSplitterMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TBSSplitterMeta: TGraphicControl.__n1c5ec5da141d933a6ea26611
		{
			public static TBSSplitterMeta Instance;

			public TBSSplitterMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TBSSplitter).TypeHandle;
				this.FClassParent = Borland.Vcl.TGraphicControl.__n1c5ec5da141d933a6ea26611.__nb235c1e93c71e7796b98d39c;
			}

			static TBSSplitterMeta()
			{
				// Instance is assigned before TBSSplitter's class constructor runs, so that
				// constructor can already read it.
				ElnoLia.Components.TBSSplitter.TBSSplitterMeta.Instance = new TBSSplitter.TBSSplitterMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TBSSplitter).TypeHandle);
			}

			/// <summary>
			/// No instance is reused; each call constructs a new splitter with AOwner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TBSSplitter(AOwner);
				return __result;
			}
		}
	}
}
