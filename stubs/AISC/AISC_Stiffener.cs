// Stand-in for the AISC calculation library's unit AISC_Stiffener (not in the repository): plain, it checks nothing.
using AISC_CommonClasses;

namespace AISC_Stiffener
{
	public partial class TStiffener : TSteelElement
	{
		public TMember Beam, Column;
		public double HeightDiff, Position;
	}
}
