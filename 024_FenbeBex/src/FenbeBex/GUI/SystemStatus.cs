/*
 * Declares two callbacks that each take one int, one returning a bool and one a TStringList, plus
 * a byte enum of five connection results numbered crOK 0 to crNeedsFix 4.
 */
using System.CodeDom.Compiler;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia;
using MessageCaptureForm.Units;
namespace FenbeBex.GUI
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.SystemStatus")]
	public delegate bool DGetStatus(int dum);
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.SystemStatus")]
	public delegate Borland.Vcl.TStringList DGetStringList(int dum);
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.SystemStatus")]
	public enum EConnectionResult : byte
	{
    crOK,
    crNotOK,
    crUnknown,
    crBusy,
    crNeedsFix
	}
}
