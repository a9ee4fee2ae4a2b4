/*
 * Holds the Meta object for TSelectFrame, a TBaseFrame that also implements ISelectControl and
 * IControl. Its static constructor builds Instance, links it to TBaseFrameMeta.Instance as parent,
 * and then runs TSelectFrame's class constructor. The creation override returns a new frame for
 * the given owner.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.SelectFrame.pas
//  Description:    矩形ステートパネル
//
////////////////////////////////////////////////////////////////////////////////
namespace ElnoLia.Components
{
    /// <summary>
    /// TSelectFrame
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.SelectFrame")]
	public partial class TSelectFrame: TBaseFrame, ISelectControl, IControl
	{

    /// <summary>
    /// TSelectFrameMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TSelectFrameMeta: TBaseFrame.TBaseFrameMeta
		{
			/// <summary>
			/// Declared new to hide TBaseFrameMeta.Instance, which stays the parent's object.
			/// </summary>
			public static new TSelectFrameMeta Instance;

			public TSelectFrameMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TSelectFrame).TypeHandle;
				// Reading TBaseFrameMeta.Instance runs that class's static constructor first, so
				// the parent is built before this link is stored.
				this.FClassParent = ElnoLia.Components.TBaseFrame.TBaseFrameMeta.Instance;
			}

			static TSelectFrameMeta()
			{
				ElnoLia.Components.TSelectFrame.TSelectFrameMeta.Instance = new TSelectFrame.TSelectFrameMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TSelectFrame).TypeHandle);
			}

			/// <summary>
			/// Each call returns a separate TSelectFrame built with AOwner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TSelectFrame(AOwner);
				return __result;
			}
		}
	}
}
