/*
 * Sets up a class-level factory for TCustomFunctionFrame. The nested bw class stores the frame's
 * type handle and parent link. Its static constructor creates one bw instance, then makes sure the
 * frame's type initializer has run. The overriding creation method then builds the frame from an
 * owner component and returns it typed as object.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Taalbox;
using GalreTia;
using GalreTia.UBSM.Expressions;
using Diamonds;
using Taalbox0;
using GalreTiaDeclarations;
using GalreTiaServiceLibrary;
namespace Frm_CustomFunction
{
	[Borland.Delphi.TUnitNameAttribute("Frm_CustomFunction")]
	public partial class TCustomFunctionFrame:
		Borland.Vcl.TFrame
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new partial class bw: Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
		{
			public bw()
			{
				FInstanceTypeHandle = typeof( TCustomFunctionFrame).TypeHandle;
				FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
			}
			static bw()
			{
				hg = new TCustomFunctionFrame.bw();
				// hg is set first, so code in the frame's type initializer that reads it finds the
				// instance already assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( TCustomFunctionFrame).TypeHandle);
			}
			/// <summary>Create instance of type TCustomFunctionFrame</summary>
			public override object __n44d8890f883820620ec58307( System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new TCustomFunctionFrame(AOwner);
				return Result;
			}
		}
	}
}
