/*
 * Holds one index record: a section (form) name and the 1-based entry number where that section
 * starts.
 */
using Borland.Delphi;
using Borland.Vcl;
using LangUtils.Units;
namespace LangUtils
{
	[TUnitName("LangUtils")]
	public class TIndex
	{
		public string Naam;
		public int Positie;
	} //TIndex
} //namespace LangUtils
