/*
 * Holds one translation-file entry: form name, component name, kind, and a fixed array of 15
 * per-language texts indexed 0 to AantalTalen - 1.
 */
using Borland.Delphi;
using Borland.Vcl;
using LangUtils.Units;
namespace LangUtils
{
	[TUnitName("LangUtils")]
	public class TVertaling
	{
		public string[] Vertalingen = new string[15];
		public string NaamForm;
		public string NaamComponent;
		public string TypeVertaling;

		public void Free()
		{
			TObjectHelper.Free(this);
		} //Free
	} //TVertaling
} //namespace LangUtils
