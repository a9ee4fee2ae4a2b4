// Metaclass spellings (hashed names, as written) that 024 names for 021's classes: each holds its
// class reference under the accessor name __nb235c1e93c71e7796b98d39c.
namespace Galretia
{
	public partial class TBDTaalBox
	{
		public static class __n0c47e70943cae8c38a1ed862 { public static Meta __nb235c1e93c71e7796b98d39c => Meta.Instance; }
		public static class TTaalFile { public static Meta NLService => Meta.Instance; }
		public static class TTaalGroup { public static Meta tgFilter => Meta.Instance; }
		public static class Globals { public static Meta TaalBox => Meta.Instance; }
		/// <summary>The section selection's view name: its entry number in the translation file is not known, so the key is shown.</summary>
		public const string _SECTIONSELECTION = "SectionSelection";
		public static string GetString(string Key) => Key;
	}
	public partial class TTranslator
	{
		public static class __n2d597801061d7b9cc130faf8 { public static TTranslatorClass __nb235c1e93c71e7796b98d39c => TTranslatorClass.Instance; }
	}
	public partial class TSectionTools
	{
		public partial class __nf0b19b00c4569babe6bd64e8 { public static new readonly __nf0b19b00c4569babe6bd64e8 Instance = new __nf0b19b00c4569babe6bd64e8(); public static __nf0b19b00c4569babe6bd64e8 __nb235c1e93c71e7796b98d39c => Instance; }
	}
}

namespace GalreTia
{
	public partial class TGlobalVariables
	{
		public static class __n0d16f51c9d2b1a43e8c9a9bb { public static Meta __nb235c1e93c71e7796b98d39c => Meta.Instance; }
	}
	public partial class TImportManager
	{
		public static class __n788059eff23e8d3926b80c84 { public static il __nb235c1e93c71e7796b98d39c => il.Instance; }
	}
	public partial class TXMLMaterialOp
	{
		public static class __na6a59dc08867fc45c5c3b033 { public static TXMLMaterialOp __nb235c1e93c71e7796b98d39c => All; }
	}
}

namespace GalreTia.UBSM
{
	public partial class TUBSMIO
	{
		/// <summary>TUBSMIO's static Write takes a Self it does not use.</summary>
		public static class __n1b9852a4d963353912d221e3 { public static TUBSMIO __nb235c1e93c71e7796b98d39c => null; }
	}
}
