// The active structure's soil profiles (see MainInterface.cs); they are kept in 021's TAdvList.
using Galretia;

namespace Diamonds
{
	public partial class TStructureBase
	{
		TAdvList FSoilLayersProfiles = new TAdvList();
		public TAdvList GetListWithSoilLayersProfiles() => FSoilLayersProfiles;
		/// <summary>The profiles become List (Indices maps each to its former index, -1 for a new one).</summary>
		public void UpdateSoilLayersProfiles(TAdvList List, int Index, int[] Indices) => FSoilLayersProfiles = List;
	}
}
