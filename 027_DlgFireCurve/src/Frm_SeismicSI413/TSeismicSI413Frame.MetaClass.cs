/*
 * Sets up a factory for TSeismicSI413Frame. The nested bv class stores the frame's type handle and
 * parent link. Its static constructor makes one bv instance and then runs the frame's type
 * initializer. The extra virtual creation method takes an owner and an SI413 spectrum, builds the
 * frame from them and returns it typed as object.
 */
using System;
using System.ComponentModel;
using Frm_Taalkeuze;
using Borland.Delphi;
using Borland.Vcl;
using Taalbox;
using GalreTia;
using GalreTia.UBSM;
using GalreTia.UBSM.Forms;
using GalreTia.UBSM.GraphControls;
using GalreTia.UBSM.SectionTools;
using GalreTia.UBSM.SectionTools.Gw;
using GalreTiaDeclarations;
using Diamonds;
using GalreTiaServiceLibrary;
using singleDouble = System.Double;
using doubleArray1 = System.Double[];
using doubleArray1W = Borland.Delphi.Arrays.Array1W<System.Double>;
namespace Frm_SeismicSI413
{
	[Borland.Delphi.TUnitNameAttribute("Frm_SeismicSI413")]
	public partial class TSeismicSI413Frame:
		Borland.Vcl.TFrame
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new partial class bv: Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
		{
			public bv()
			{
				// Every bv instance names TSeismicSI413Frame, not TFrame, as the type it creates.
				FInstanceTypeHandle = typeof( TSeismicSI413Frame).TypeHandle;
				FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
			}
			static bv()
			{
				hf = new TSeismicSI413Frame.bv();
				// hf is filled before the frame's type initializer runs, so that initializer finds
				// it set; RunClassConstructor has no effect if the initializer has already run.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( TSeismicSI413Frame).TypeHandle);
			}
			/// <summary>Create instance of type TSeismicSI413Frame</summary>
			public virtual object __n44d8890f883820620ec58307( System.ComponentModel.Component Owner, Diamonds.TSRSpectrum_SI413 SRSpectrum_SI413)
			{
				object Result;
				Result = new TSeismicSI413Frame(Owner, SRSpectrum_SI413);
				return Result;
			}
		}
	}
}
