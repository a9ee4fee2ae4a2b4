/*
 * Declares DImport, a callback taking an ArrayList of items and an ItemLocation; its signature
 * matches IImportDatabaseItems.Import, so that method can be bound to it.
 */
using System.CodeDom.Compiler;
using System.Collections;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia.Gateway.Client;
using FenbeBex.ViewModel;
namespace FenbeBex.View
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.View.ImportDatabaseItems")]
	public delegate void DImport(System.Collections.ArrayList items, GalreTia.Gateway.Client.ItemLocation location);
}
