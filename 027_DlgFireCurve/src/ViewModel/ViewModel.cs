/*
 * Declares a property-change callback that takes the sender and the property name. Also declares
 * the root meta class for TViewModel, which records TViewModel's type handle, keeps one shared
 * Instance and builds a new TViewModel on request.
 */
using System;
using PascalCompatible;
using Borland.Delphi;
using Borland.Delphi.Arrays;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.IB;
using Borland.Vcl.Controls;
using Borland.Vcl;
using GalreTia;
using Galretia;
using Diamonds;
namespace ViewModel
{
	public delegate void TNotifyPropertyChanged(object Sender, string PropertyName);

	[Borland.Delphi.TUnitNameAttribute("ViewModel")]
	public partial class TViewModel
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class ViewModelMetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static ViewModelMetaClass Instance;

			/// <summary>
			/// No FClassParent is assigned here. Derived meta classes such as
			/// CustomFunctionVMMetaClass point theirs at this class's Instance.
			/// </summary>
			public ViewModelMetaClass()
			{
				FInstanceTypeHandle = typeof(TViewModel).TypeHandle;
			}

			static ViewModelMetaClass()
			{
				Instance = new ViewModelMetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TViewModel).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307()
			{
				object result;
				result = new TViewModel();
				return result;
			}

		}

	}

}
