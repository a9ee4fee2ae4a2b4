// Stand-in for Borland.Delphi (see Delphi.cs and Text.cs): the method-kind flags as 031's generated code
// writes them and the System unit's exception being handled.
using System;
namespace Borland.Delphi
{
	public sealed partial class TMethodAttribute
	{
		public TMethodAttribute(uint Kind) { }
	}
}

namespace Borland.Delphi.Units
{
	public sealed partial class System
	{
		/// <summary>The exception being handled (set and cleared around a handler by the generated code).</summary>
		public static object __n27183e02080b4dd4d85181a9;
	}
}
