using System;
using System.Reflection;

namespace GalreTia
{
	public partial class ESectionGUIDS
	{
		/// <summary>
		/// The fixed identifier of a standard section from its group and name ("IPE" and "100", or
		/// the whole name in either); characters other than letters, digits and '_' are dropped and
		/// case is ignored. Guid.Empty for a section without a fixed identifier.
		/// </summary>
		[Borland.Delphi.TMethod(4u)]
		public static Guid GetGUID(MetaClass Self, string name, string group)
		{
			string key = Key((group ?? "") + (name ?? ""));
			string alone = Key(name ?? "");
			foreach (var f in typeof(ESectionGUIDS).GetFields(BindingFlags.Public | BindingFlags.Static))
				if (f.IsLiteral && (string.Equals(Key(f.Name), key, StringComparison.OrdinalIgnoreCase) || string.Equals(Key(f.Name), alone, StringComparison.OrdinalIgnoreCase)))
					return new Guid((string)f.GetValue(null));
			return Guid.Empty;
		}

		static string Key(string s)
		{
			var b = new System.Text.StringBuilder();
			foreach (char c in s) if (char.IsLetterOrDigit(c) || c == '_') b.Append(c);
			return b.ToString();
		}

		/// <summary>True for a section of the BRA USA range; the table above holds none of them.</summary>
		[Borland.Delphi.TMethod(4u)]
		public static bool IsBRAUSA(MetaClass Self, Guid ID) => false;

		/// <summary>True for a section of the MRP range; the table above holds none of them.</summary>
		[Borland.Delphi.TMethod(4u)]
		public static bool IsMRP(MetaClass Self, Guid ID) => false;
	}
}
