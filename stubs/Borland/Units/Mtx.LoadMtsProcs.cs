// Stand-in for the loading of the COM+ (MTS) entry points of Borland.Vcl.Units.Mtx (mtxex.dll, ole32.dll;
// Windows only); compiled into the main library as a piece of 021's partial Mtx class. There is no COM+
// here: nothing is available.
namespace Borland.Vcl.Units
{
	internal sealed partial class Mtx
	{
		internal static void LoadMtsProcs()
		{
			if (MtsProcsLoaded) return;
			MtsProcsLoaded = true;
			GetObjectContextAvailable = CoGetObjectContextAvailable = SafeRefAvailable = false;
		}
	}
}
