// Stand-in for the Borland.Vcl pieces that 033 (the steel-joint data model) names: the lines of its information
// dialog's memo, StrUtils.MatchStr and the Variants unit.
using System;

namespace Borland.Vcl
{
	public partial class TMemo : TCustomEdit
	{
		/// <summary>The memo's text, one string a line.</summary>
		public TStrings Lines { get; } = new TStringList();
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class StrUtils
	{
		/// <summary>True when AText equals one of AValues (case-sensitive).</summary>
		public static bool MatchStr(string AText, string[] AValues) => Array.IndexOf(AValues, AText) >= 0;
	}

	public sealed partial class Variants { }
}
