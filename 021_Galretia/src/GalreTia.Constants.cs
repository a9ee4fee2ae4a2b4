/*
 * Lists the material types in use, as MaterialType values cast from the integers 2, 1, 8, 10 and 0
 * in that order. The field is readonly, but its elements can still be reassigned.
 */
using System.Windows.Forms;


namespace GalreTia
{
	public class TConstants 
	{
		public static readonly GalreTia.UBSM.Physical.MaterialType[] MATERIALTYPESUSED = new GalreTia.UBSM.Physical.MaterialType[]
		{
			(GalreTia.UBSM.Physical.MaterialType)2,
			(GalreTia.UBSM.Physical.MaterialType)1,
			(GalreTia.UBSM.Physical.MaterialType)8,
			(GalreTia.UBSM.Physical.MaterialType)10,
			(GalreTia.UBSM.Physical.MaterialType)0
		};
	}
}
