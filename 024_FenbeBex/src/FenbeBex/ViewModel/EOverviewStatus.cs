/*
 * Byte enum of six statuses numbered sConstant 0 to sInvalidSectionType 5; a default value reads
 * as sConstant, not as invalid.
 */
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.Units;
namespace FenbeBex.ViewModel
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.LocalSectionSelection")]
	public enum EOverviewStatus : byte
	{
		sConstant,
		sVariable,
		sCustom,
		sUserDefined,
		sCalculated,
		sInvalidSectionType,
	}
}
