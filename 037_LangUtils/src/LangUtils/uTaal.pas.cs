using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using Language.Units;
namespace LangUtils
{
} //namespace LangUtils
