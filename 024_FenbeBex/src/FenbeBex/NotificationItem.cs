/*
 * Two byte enums whose none members are not zero: niNone is 5 and ntNone is 4, so a default value
 * is niConnectionLost or ntConfirmation.
 */
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.NotificationItem")]
	public enum ENotificationInfo : byte
	{
		niConnectionLost,
		niConnectionRestored,
		niReload,
		niUpdate,
		niCompleted,
		niNone,
		niModelReceived,
	}
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.NotificationItem")]
	public enum ENotificationLevel : byte
	{
		ntConfirmation,
		ntInformation,
		ntWarning,
		ntError,
		ntNone,
	}
}
