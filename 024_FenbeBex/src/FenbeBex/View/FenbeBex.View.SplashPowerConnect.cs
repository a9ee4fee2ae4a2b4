/*
 * Declares a splash form variant that takes all of its behaviour from TSplashForm and adds only
 * its own unit initialization and constructors that pass their arguments to the base.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace FenbeBex.View
{
	[TUnitName("FenbeBex.View.SplashPowerConnect")]
	public partial class TPowerConnectSplashForm : TSplashForm
	{
		/// <summary>
		/// Runs the type initializer of FenbeBex.View.Units.SplashPowerConnect before this form
		/// type is first used.
		/// </summary>
		static TPowerConnectSplashForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(FenbeBex.View.Units.SplashPowerConnect).TypeHandle);
		}

		public TPowerConnectSplashForm(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TPowerConnectSplashForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.doBlendForm), In] TCustomForm.__n0be0df517a220723ab663310 b) : base(AOwner, Dummy, b)
		{
		}
	}
}
