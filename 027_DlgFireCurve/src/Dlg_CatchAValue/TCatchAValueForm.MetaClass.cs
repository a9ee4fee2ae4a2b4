/*
 * Sets up a class-level factory for TCatchAValueForm. The nested bz class records the form's type
 * handle and its parent link, and its static constructor builds one bz instance and forces the
 * form's type initializer to run. Its two creation methods build the form from an owner, one of
 * them with two more arguments, and return it typed as object.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Taalbox;
using GalreTia;
using GalreTiaDeclarations;
using GalreTia.UBSM;
using GalreTia.UBSM.SectionTools;
using GalreTiaServiceLibrary;
using singleDouble = System.Double;
namespace Dlg_CatchAValue
{
	[Borland.Delphi.TUnitNameAttribute("Dlg_CatchAValue")]
	public partial class TCatchAValueForm:
		Borland.Vcl.TForm
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new partial class bz: Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			public bz()
			{
				// Every bz instance reports TCatchAValueForm as the type it creates, rather than
				// the TForm base.
				FInstanceTypeHandle = typeof( TCatchAValueForm).TypeHandle;
				FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
			}
			static bz()
			{
				hi = new TCatchAValueForm.bz();
				// hi is assigned before this call, so the form's type initializer already finds
				// the instance in place; RunClassConstructor runs that initializer at most once.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( TCatchAValueForm).TypeHandle);
			}
			/// <summary>Create instance of type TCatchAValueForm</summary>
			public override object __n44d8890f883820620ec58307( System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new TCatchAValueForm(AOwner);
				return Result;
			}
			/// <summary>Create instance of type TCatchAValueForm</summary>
			public override object __n031d950c2947446590b0e203( System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))][System.Runtime.InteropServices.In] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a)
			{
				object Result;
				// Dummy and a go to the constructor unchanged.
				Result = new TCatchAValueForm(AOwner, Dummy, a);
				return Result;
			}
		}
	}
}
