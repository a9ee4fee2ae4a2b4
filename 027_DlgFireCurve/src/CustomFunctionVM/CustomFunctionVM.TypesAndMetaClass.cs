/*
 * Declares a one-field scale record, a byte-sized branch-type enum and the meta class for
 * TCustomFunctionVM. That meta class records the type's handle, links to the ViewModel meta class
 * as its parent and creates a new TCustomFunctionVM on request.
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
using Galretia;
namespace CustomFunctionVM
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TScale
	{
		public double scale;
	}

	public enum EBranchType : byte
	{
		Fixed,
		Free,
		Value,
		UserDefined
	}

	[Borland.Delphi.TUnitNameAttribute("CustomFunctionVM")]
	public partial class TCustomFunctionVM : ViewModel.TViewModel
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class CustomFunctionVMMetaClass : ViewModel.TViewModel.ViewModelMetaClass
		{
			/// <summary>
			/// Hides the inherited Instance, so this field and ViewModelMetaClass.Instance hold
			/// separate shared objects.
			/// </summary>
			public static new CustomFunctionVMMetaClass Instance;

			public CustomFunctionVMMetaClass()
			{
				FInstanceTypeHandle = typeof(TCustomFunctionVM).TypeHandle;
				// Reading ViewModelMetaClass.Instance first runs that class's static constructor
				// if it has not run yet, and that constructor assigns the field.
				FClassParent = ViewModel.TViewModel.ViewModelMetaClass.Instance;
			}

			static CustomFunctionVMMetaClass()
			{
				Instance = new CustomFunctionVMMetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomFunctionVM).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307()
			{
				object result;
				result = new TCustomFunctionVM();
				return result;
			}

		}

	}

}
