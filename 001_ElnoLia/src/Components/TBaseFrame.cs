/*
 * Holds the Meta object for TBaseFrame, a TFrame. Its static constructor creates Instance, which
 * records TBaseFrame's type handle and links to the VCL TFrame metaclass, then runs TBaseFrame's
 * class constructor. TSelectFrameMeta later reads this Instance as its own parent, so building it
 * also makes that link available.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.BaseFrame.pas
//  Description:    ベースフレーム
//
////////////////////////////////////////////////////////////////////////////////

#pragma warning disable 1591

namespace ElnoLia.Components
{
    /// <summary>
    /// TBaseFrame
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.BaseFrame")]
	public partial class TBaseFrame: TFrame
	{

    /// <summary>
    /// TBaseFrameMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TBaseFrameMeta: TFrame.__nfdc455896f880c51fe8dffc6
		{
			/// <summary>
			/// Read by TSelectFrameMeta's constructor as its parent; touching it there runs this
			/// class's static constructor first.
			/// </summary>
			public static TBaseFrameMeta Instance;

			public TBaseFrameMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TBaseFrame).TypeHandle;
				this.FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
			}

			static TBaseFrameMeta()
			{
				ElnoLia.Components.TBaseFrame.TBaseFrameMeta.Instance = new TBaseFrame.TBaseFrameMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TBaseFrame).TypeHandle);
			}

			/// <summary>
			/// Returns a new TBaseFrame built with AOwner on every call.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TBaseFrame(AOwner);
				return __result;
			}
		}
	}

#pragma warning restore 1591
}
