/*
 * Sets up a factory for TSeismicNPR9998_2018Frame. The nested cc class ties itself to that frame
 * type and to its parent through two fields set in its constructor. Its static constructor creates
 * one cc instance and triggers the frame's type initializer. Its virtual creation method builds
 * the frame from an owner plus the matching spectrum object and returns it typed as object.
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
using doubleArray1 = System.Double[];
using doubleArray1W = Borland.Delphi.Arrays.Array1W<System.Double>;
namespace Frm_SeismicNPR9998_2018
{
	[Borland.Delphi.TUnitNameAttribute("Frm_SeismicNPR9998_2018")]
	public partial class TSeismicNPR9998_2018Frame:
		Borland.Vcl.TFrame
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new partial class cc: Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
		{
			public cc()
			{
				// Each cc instance records TSeismicNPR9998_2018Frame as the concrete type it
				// describes.
				FInstanceTypeHandle = typeof( TSeismicNPR9998_2018Frame).TypeHandle;
				FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
			}
			static cc()
			{
				hk = new TSeismicNPR9998_2018Frame.cc();
				// Because hk is assigned first, the frame's type initializer can already see the
				// cc instance when this forces it to run.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( TSeismicNPR9998_2018Frame).TypeHandle);
			}
			/// <summary>Create instance of type TSeismicNPR9998_2018Frame</summary>
			public virtual object __n44d8890f883820620ec58307( System.ComponentModel.Component Owner, Diamonds.TSRSpectrum_NPR9998_2018 SRSpectrum_NPR9998_2018)
			{
				object Result;
				// The spectrum argument is handed to the constructor unchanged, and the added
				// parameter means this method overloads rather than overrides the base creator.
				Result = new TSeismicNPR9998_2018Frame(Owner, SRSpectrum_NPR9998_2018);
				return Result;
			}
		}
	}
}
