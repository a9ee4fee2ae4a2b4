/*
 * Holds the Meta object for TControlListbox, a TScrollBox. Its static constructor creates
 * Instance, recording TControlListbox's type handle and linking to the VCL TScrollBox metaclass,
 * before running TControlListbox's class constructor. The creation override returns a new list box
 * for the owner given.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.ControlListbox.pas
//  Description:    コントロールリストボックスオブジェクト
//
////////////////////////////////////////////////////////////////////////////////
namespace ElnoLia.Components
{
	[Borland.Delphi.TUnitName("ElnoLia.Components.ControlListbox")]
	public partial class TControlListbox: TScrollBox
	{

    /// <summary>
    /// TControlListboxMeta
    /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TControlListboxMeta: TScrollBox.__n94a25b5193f8c31ce6b2fe1f
		{
			public static TControlListboxMeta Instance;

			public TControlListboxMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TControlListbox).TypeHandle;
				// The parent is the VCL scroll box metaclass, not an ElnoLia Meta class, so this
				// chain leads straight into the library.
				this.FClassParent = Borland.Vcl.TScrollBox.__n94a25b5193f8c31ce6b2fe1f.__nb235c1e93c71e7796b98d39c;
			}

			static TControlListboxMeta()
			{
				// Instance is set before the list box's class constructor runs, so that
				// constructor already sees it.
				ElnoLia.Components.TControlListbox.TControlListboxMeta.Instance = new TControlListbox.TControlListboxMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TControlListbox).TypeHandle);
			}

			/// <summary>
			/// Builds a fresh TControlListbox with AOwner each time it is called.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TControlListbox(AOwner);
				return __result;
			}
		}
	}
}
