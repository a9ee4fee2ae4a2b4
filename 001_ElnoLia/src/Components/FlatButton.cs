/*
 * Holds the Meta objects for TFlatButton, a TGraphicControl, and for TFlatButtonActionLink, a
 * TControlActionLink. Each Meta class creates its single Instance in its static constructor and
 * records its outer type's handle. It takes the base VCL metaclass's __nb235c1e93c71e7796b98d39c
 * member as parent, and only then runs the outer class's static constructor. The two creation
 * overrides take different inputs: the button is built from an owning Component, the action link
 * from an untyped client object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.FlatButton.cs
//  Description:    描画フラットボタンコンポーネント
//
////////////////////////////////////////////////////////////////////////////////

#pragma warning disable 1591

namespace ElnoLia.Components
{
    /// <summary>
    /// TFlatButton
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.FlatButton")]
	public partial class TFlatButton: TGraphicControl
	{

    /// <summary>
    /// TFlatButtonMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TFlatButtonMeta: TGraphicControl.__n1c5ec5da141d933a6ea26611
		{
			public static TFlatButtonMeta Instance;

			public TFlatButtonMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TFlatButton).TypeHandle;
				// The parent comes from the VCL TGraphicControl metaclass, so this class chain
				// leads straight into the library and not through another ElnoLia Meta class.
				this.FClassParent = Borland.Vcl.TGraphicControl.__n1c5ec5da141d933a6ea26611.__nb235c1e93c71e7796b98d39c;
			}

			static TFlatButtonMeta()
			{
				// The order matters: Instance is set first, so TFlatButton's class constructor,
				// run on the next line, already finds it assigned.
				ElnoLia.Components.TFlatButton.TFlatButtonMeta.Instance = new TFlatButton.TFlatButtonMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TFlatButton).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TFlatButton(AOwner);
				return __result;
			}
		}
	}


    /// <summary>
    /// TFlatButtonActionLink
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.FlatButton")]
	public partial class TFlatButtonActionLink: TControlActionLink
	{

    /// <summary>
    /// TFlatButtonActionLinkMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TFlatButtonActionLinkMeta: TControlActionLink.__n4f31168109e193225ace31bf
		{
			public static TFlatButtonActionLinkMeta Instance;

			public TFlatButtonActionLinkMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TFlatButtonActionLink).TypeHandle;
				// The parent link points at the VCL TControlActionLink metaclass, mirroring how
				// TFlatButtonMeta links to TGraphicControl's.
				this.FClassParent = Borland.Vcl.TControlActionLink.__n4f31168109e193225ace31bf.__nb235c1e93c71e7796b98d39c;
			}

			static TFlatButtonActionLinkMeta()
			{
				ElnoLia.Components.TFlatButtonActionLink.TFlatButtonActionLinkMeta.Instance = new TFlatButtonActionLink.TFlatButtonActionLinkMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TFlatButtonActionLink).TypeHandle);
			}

			/// <summary>
			/// AClient is typed object, so nothing about it is checked here; the
			/// TFlatButtonActionLink constructor alone decides which clients it accepts.
			/// </summary>
			public override object __n44d8890f883820620ec58307(object AClient)
			{
				object __result = default(object);
				__result = new TFlatButtonActionLink(AClient);
				return __result;
			}
		}
	}
}

#pragma warning restore 1591
