/*
 * Declares a splash form variant that takes all of its behaviour from TSplashForm and adds only
 * its own unit initialization and pass-through constructors.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace FenbeBex.View
{
	[TUnitName("FenbeBex.View.SplashDiamonds")]
	public partial class TDiamondsSplashForm : TSplashForm
	{
		/// <summary>
		/// Runs the type initializer of FenbeBex.View.Units.SplashDiamonds before this form type is
		/// first used.
		/// </summary>
		static TDiamondsSplashForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(FenbeBex.View.Units.SplashDiamonds).TypeHandle);
		}

		public TDiamondsSplashForm(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TDiamondsSplashForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.doBlendForm), In] TCustomForm.__n0be0df517a220723ab663310 b) : base(AOwner, Dummy, b)
		{
		}
	}
}
