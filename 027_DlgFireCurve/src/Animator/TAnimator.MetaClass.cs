/*
 * Gives TAnimator a shared meta-class object. AnimatorMetaClass records TAnimator's type handle
 * and builds a new TAnimator whenever its parameterless factory method is called.
 */
using System;
using PascalCompatible;
using Borland.Delphi;
using Borland.Delphi.Arrays;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.IB;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Grids;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl;
using GalreTia.Units;
using Galretia;
using LanguageElementInterface;
namespace Animator
{
	[Borland.Delphi.TUnitNameAttribute("Animator")]
	public partial class TAnimator
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class AnimatorMetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static AnimatorMetaClass Instance;

			public AnimatorMetaClass()
			{
				FInstanceTypeHandle = typeof(TAnimator).TypeHandle;
			}

			static AnimatorMetaClass()
			{
				// Instance is assigned before TAnimator's class constructor is forced to run, so
				// code reached from there already finds it set. RunClassConstructor does nothing
				// if that constructor has already run.
				Instance = new AnimatorMetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAnimator).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307()
			{
				object result;
				result = new TAnimator();
				return result;
			}

		}

	}

}
