/*
 * Sets up a factory for TCustomSpectrumFrame. The nested bx class records the frame's type handle
 * and parent link, and its static constructor creates one bx instance before running the frame's
 * type initializer. Its creation method takes a user-defined spectrum along with the owner and
 * returns the new frame typed as object.
 */
using System;
using System.ComponentModel;
using GalreTia.UBSM.GraphControls;
using Diamonds;
using Borland.Delphi;
using Borland.Vcl;
using Taalbox;
using GalreTia;
using GalreTia.UBSM;
using GalreTia.UBSM.SectionTools;
using GalreTiaDeclarations;
using doubleArray1 = System.Double[];
using doubleArray1W = Borland.Delphi.Arrays.Array1W<System.Double>;
using GalreTiaServiceLibrary;
namespace Frm_CustomSpectrum
{
	[Borland.Delphi.TUnitNameAttribute("Frm_CustomSpectrum")]
	public partial class TCustomSpectrumFrame:
		Borland.Vcl.TFrame
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new partial class bx: Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
		{
			public bx()
			{
				// Each bx instance describes TCustomSpectrumFrame, not the TFrame base.
				FInstanceTypeHandle = typeof( TCustomSpectrumFrame).TypeHandle;
				FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
			}
			static bx()
			{
				hh = new TCustomSpectrumFrame.bx();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( TCustomSpectrumFrame).TypeHandle);
			}
			/// <summary>Create instance of type TCustomSpectrumFrame.</summary>
			public virtual object __n44d8890f883820620ec58307( System.ComponentModel.Component Owner, Diamonds.TSRSpectrum_UserDefined s)
			{
				object Result;
				Result = new TCustomSpectrumFrame(Owner, s);
				return Result;
			}
		}
	}
}
