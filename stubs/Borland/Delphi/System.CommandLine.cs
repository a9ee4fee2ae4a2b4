// Stand-in for the Borland.Delphi System unit's command line and current exception (ParamCount, ParamStr,
// ExceptObject), as the library interface program (030) reads them.
namespace Borland.Delphi.Units
{
	public sealed partial class System
	{
		/// <summary>Number of command line arguments after the program name.</summary>
		public static int ParamCount() => global::System.Environment.GetCommandLineArgs().Length - 1;

		/// <summary>Argument Index (0 = the program), '' beyond the last.</summary>
		public static string ParamStr(int Index)
		{
			var args = global::System.Environment.GetCommandLineArgs();
			return Index >= 0 && Index < args.Length ? args[Index] : "";
		}

		/// <summary>The exception being handled, as the error box reads it.</summary>
		public static global::System.Exception Exception { get; set; }
	}
}
