/*
 * Defines an interface with one parameterless void method, UpdateLanguage, so callers can hold
 * differing objects by this one type and call it on each.
 */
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
namespace LanguageElementInterface
{
	[Borland.Delphi.TUnitNameAttribute("LanguageElementInterface")]
	public interface ILanguageElement
	{
		void UpdateLanguage();
	}

}
