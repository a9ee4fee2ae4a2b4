// Stand-in for LoadBitmap of Borland.Vcl.Units.Windows (user32 is not here), which 032 calls and no part
// in the build declares: the program's bitmaps are the main library's manifest resources, one per
// resource name. Compiled into the main library as a piece of the parts' partial Windows class.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		static readonly Dictionary<string, IntPtr> Bitmaps = new Dictionary<string, IntPtr>(StringComparer.OrdinalIgnoreCase);

		/// <summary>The handle of the bitmap resource of that name (case-insensitive), or 0 when there is none.</summary>
		internal static IntPtr LoadBitmap(IntPtr hInstance, string lpBitmapName)
		{
			var name = typeof(Windows).Assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, lpBitmapName, StringComparison.OrdinalIgnoreCase));
			if (name == null) return IntPtr.Zero;
			lock (Bitmaps)
			{
				if (!Bitmaps.TryGetValue(name, out var h)) Bitmaps[name] = h = (IntPtr)(0x20000 + Bitmaps.Count);
				return h;
			}
		}
	}
}
