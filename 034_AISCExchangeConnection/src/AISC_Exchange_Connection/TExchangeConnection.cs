/*
 * Gives the connection subclasses a shared base that holds the material and section lists passed
 * to the constructor. Its two lookups search those lists in order by ID and stop at the first
 * match. Each subclass supplies ExtractData, which reads the connection model, and Calculate,
 * which checks it.
 */
using System;
using System.Collections;
using Galretia.PowerConnect;

namespace AISC_Exchange_Connection
{
    public abstract class TExchangeConnection
    {
        protected internal System.Collections.ArrayList FMatList;
        protected internal System.Collections.ArrayList FSectionList;
        protected internal abstract bool ExtractData(TDLL_Connection ExcConnection);
        public abstract double Calculate(TDLL_Connection ExcConnection, int SubCodeIndex);
        /// <summary>
        /// Returns the first entry whose ID matches, or null when none does; the loop condition
        /// ends the search once result is set.
        /// </summary>
        protected internal Galretia.TMaterial GetMaterial(System.Guid ID)
        {
            Galretia.TMaterial result;
            int i;
            result = null;
            for (i = 0; i < (FMatList.Count) && ((result) == null); i++) {
                if ((FMatList[i] as Galretia.TMaterial).ID.Equals(ID)) {
                    result = FMatList[i] as Galretia.TMaterial;
                }
            }
            return result;
        }
		
		/// <summary>
		/// The lists are stored as references, not copied, so each lookup sees their contents at
		/// the time of the call.
		/// </summary>
		public TExchangeConnection(ArrayList matList, ArrayList sectionList)
		{
			FMatList = matList;
			FSectionList = sectionList;
		}
		
		/// <summary>
		/// Skips any entry that is not a parametric section and returns null when nothing matches,
		/// which the later measurement reads do not guard.
		/// </summary>
		public GalreTia.TParametricSection GetParametricSection(System.Guid ID)
		{
			GalreTia.TParametricSection result;
			int i;
			result = null;
			for (i = 0; i < (FSectionList.Count) && ((result) == null); i++) {
				if (FSectionList[i] is GalreTia.TParametricSection) {
					if ((FSectionList[i] as GalreTia.TParametricSection).ID.Equals(ID)) {
						result = FSectionList[i] as GalreTia.TParametricSection;
					}
				}
			}
			return result;
		}
    }
}
