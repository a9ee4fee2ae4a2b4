/*
 * Supplies meta classes for three VCL controls: TMarkedSpeedButton and TResultTypeButton, both
 * derived from TSpeedButton, and TResultTypePanelBase, derived from TPanel. Each meta class keeps
 * one shared Instance, records its control's type handle and links to a parent meta class through
 * FClassParent. Each overrides the owner-taking factory method to build its control with the given
 * owner. The meta-class hierarchy mirrors the control hierarchy, so TResultTypeButton's meta class
 * derives from TMarkedSpeedButton's.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PascalCompatible;
using Borland.Delphi;
using Borland.Delphi.Arrays;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.IB;
using Borland.Vcl.Buttons;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Grids;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl;
using ResultType_Definitions;
namespace ResultTypePanelBase
{
	public partial class TMarkedSpeedButton : Borland.Vcl.TSpeedButton
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MarkedSpeedButtonMetaClass : Borland.Vcl.TSpeedButton.__nb6f97c0e7e9e7df0cf518e23
		{
			public static MarkedSpeedButtonMetaClass Instance;

			public MarkedSpeedButtonMetaClass()
			{
				FInstanceTypeHandle = typeof(TMarkedSpeedButton).TypeHandle;
				FClassParent = Borland.Vcl.TSpeedButton.__nb6f97c0e7e9e7df0cf518e23.__nb235c1e93c71e7796b98d39c;
			}

			static MarkedSpeedButtonMetaClass()
			{
				Instance = new MarkedSpeedButtonMetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMarkedSpeedButton).TypeHandle);
			}

			/// <summary>
			/// The owner is passed unchanged to the control's constructor, and the new control is
			/// returned typed as object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result;
				result = new TMarkedSpeedButton(AOwner);
				return result;
			}

		}

	}

	public partial class TResultTypeButton : TMarkedSpeedButton
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class ResultTypeButtonMetaClass : TMarkedSpeedButton.MarkedSpeedButtonMetaClass
		{
			/// <summary>
			/// Hides the inherited Instance, so each meta class keeps its own shared object.
			/// </summary>
			public static new ResultTypeButtonMetaClass Instance;

			public ResultTypeButtonMetaClass()
			{
				// The base constructor runs first and sets TMarkedSpeedButton's handle and the
				// TSpeedButton parent. These two assignments then overwrite both fields.
				FInstanceTypeHandle = typeof(TResultTypeButton).TypeHandle;
				// Reading the base Instance runs MarkedSpeedButtonMetaClass's static constructor
				// if needed, so the parent link points to that shared object.
				FClassParent = TMarkedSpeedButton.MarkedSpeedButtonMetaClass.Instance;
			}

			static ResultTypeButtonMetaClass()
			{
				Instance = new ResultTypeButtonMetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TResultTypeButton).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result;
				result = new TResultTypeButton(AOwner);
				return result;
			}

		}

	}

	public partial class TResultTypePanelBase : Borland.Vcl.TPanel
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class ResultTypePanelBaseMetaClass : Borland.Vcl.TPanel.__n861fcff202ffccfb11eab08b
		{
			public static ResultTypePanelBaseMetaClass Instance;

			public ResultTypePanelBaseMetaClass()
			{
				FInstanceTypeHandle = typeof(TResultTypePanelBase).TypeHandle;
				FClassParent = Borland.Vcl.TPanel.__n861fcff202ffccfb11eab08b.__nb235c1e93c71e7796b98d39c;
			}

			static ResultTypePanelBaseMetaClass()
			{
				Instance = new ResultTypePanelBaseMetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TResultTypePanelBase).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result;
				result = new TResultTypePanelBase(AOwner);
				return result;
			}

		}

	}

}
