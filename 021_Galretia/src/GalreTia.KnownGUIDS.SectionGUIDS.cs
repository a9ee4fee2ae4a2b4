/*
 * Holds fixed GUID strings as public constants, one per named section, so other code can refer to
 * each section by name rather than by its literal identifier.
 */
namespace GalreTia
{
	[Borland.Delphi.TUnitNameAttribute("GalreTia.KnownGUIDS")]
	public partial class ESectionGUIDS
	{
		/// <summary>
		/// As const values, these are copied into any referencing assembly at build time, so an
		/// edited value reaches callers only after they are rebuilt.
		/// </summary>
		public const string IPE100 = "b0e12cab-ad8f-4bf0-8180-039a5124d759";
		/// <summary>
		/// Written in upper-case hex, unlike the others, so a case-sensitive comparison matches
		/// only text with that same casing.
		/// </summary>
		public const string IPE120 = "C92FA343-3918-49E0-A59F-A21E805B876C";
		public const string IPE270 = "cf442491-8b35-45f6-ad2e-1ff0c530a93a";
		public const string IPE300 = "4d8b4a3b-0ae4-4057-ad48-a256cb945296";
		public const string IPE330 = "e457d1d3-766f-486c-9bb7-a7ba34d5e22f";
		public const string HEA200 = "91958b68-42b4-4d99-b879-8f0a0ef15d0d";
		public const string HEA300 = "edfed505-0dad-4293-bfbc-ab31945bc080";
		public const string SHS30x30x2 = "301d3422-cf86-4e8a-8ad9-42d48c07eaac";
		public const string CHS139_5x4_5 = "80832c48-9952-4053-8b0c-a220ea22ebd1";
		public const string CHS101_6x4_0 = "564b7680-e793-4467-aa60-fb206451d031";
		public const string L100x100x10 = "bc9d2eb7-792f-42cf-976c-98ee3188f212";
		public const string RHS250x150x6 = "1a76e590-92bd-467c-be00-366d956dd265";
	}
}
