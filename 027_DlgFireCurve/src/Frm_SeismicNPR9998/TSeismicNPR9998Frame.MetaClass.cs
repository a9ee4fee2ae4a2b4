/*
 * Sets up a factory for TSeismicNPR9998Frame. The nested ca class stores the frame's type handle
 * and parent link. Its static constructor creates one ca instance and then forces the frame's type
 * initializer to run. Its virtual creation method builds the frame from an owner and an NPR9998
 * spectrum object and returns it as object.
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
namespace Frm_SeismicNPR9998
{
	[Borland.Delphi.TUnitNameAttribute("Frm_SeismicNPR9998")]
	public partial class TSeismicNPR9998Frame:
		Borland.Vcl.TFrame
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new partial class ca: Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
		{
			public ca()
			{
				FInstanceTypeHandle = typeof( TSeismicNPR9998Frame).TypeHandle;
				FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
			}
			static ca()
			{
				hj = new TSeismicNPR9998Frame.ca();
				// ca's instance is stored in hj before this call, so the frame's type initializer
				// sees it set; the runtime runs that initializer no more than once.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( TSeismicNPR9998Frame).TypeHandle);
			}
			/// <summary>Create instance of type TSeismicNPR9998Frame</summary>
			public virtual object __n44d8890f883820620ec58307( System.ComponentModel.Component Owner, Diamonds.TSRSpectrum_NPR9998 SRSpectrum_NPR9998)
			{
				object Result;
				Result = new TSeismicNPR9998Frame(Owner, SRSpectrum_NPR9998);
				return Result;
			}
		}
	}
}
