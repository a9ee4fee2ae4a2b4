// Stand-in for the Borland.Vcl pieces that 033 (the steel-joint data model) names: the memo of its information
// dialog, a form's CreateNew, polygons on a canvas (nothing is drawn), and the StrUtils, SysUtils and Variants unit
// routines, which do their real work.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Borland.Vcl
{
	public partial class TMemo : TCustomEdit
	{
		/// <summary>The memo's text, one string a line.</summary>
		public TStrings Lines { get; } = new TStringList();
	}

	public partial class TForm
	{
	}

	public partial class TCanvas
	{
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class StrUtils
	{
		/// <summary>True when AText equals one of AValues (case-sensitive).</summary>
		public static bool MatchStr(string AText, string[] AValues) => Array.IndexOf(AValues, AText) >= 0;
	}

	public sealed partial class SysUtils
	{
	}

	public sealed partial class Variants { }
}
