/*
 * Adds a caption setter to TControl as a class helper. SetCaption casts the helped instance
 * (FInstance) to TControl and passes it to the static ChangeCaption, which applies the text
 * through SetText.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace Language
{
	[TClassHelper(typeof(TControl))]
	[TUnitName("Language")]
	[CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TCaptionControl : TClassHelperBase
	{
		public static void ChangeCaption(TControl Self, string capt)
		{
			Self.SetText(capt);
		} //ChangeCaption

		public void SetCaption(string capt)
		{
			TCaptionControl.ChangeCaption(FInstance as TControl, capt);
		} //SetCaption
	} //TCaptionControl
} //namespace Language
