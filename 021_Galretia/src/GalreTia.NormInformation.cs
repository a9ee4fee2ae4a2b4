/*
 * NormInfo pairs two integers. StandardSort orders Standards values for IComparer-based sorts. It
 * uses NormInformation.GetParent to sort values that are their own parent before values that are
 * not.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using Galretia.Units;

using Borland.Vcl.Units;

namespace Galretia
{
  [Serializable]
	public struct NormInfo
	{
		public int norm;
		public int NAD;
	}

	public class StandardSort : IComparer
	{
    public int Compare(object x, object y)
    {
      Standards S1, S2, P1, P2;
      int result;
  
      S1 = (Standards)x;
      S2 = (Standards)y;
      if (S1 == S2)
        result = 0;
      else
      {
        P1 = NormInformation.GetParent(S1);
        P2 = NormInformation.GetParent(S2);
        // When both values are parents, or neither is, the larger value comes first. For example,
        // Compare(3, 5) gives 1, so 5 sorts ahead of 3. Otherwise the parent gets -1 and sorts
        // first.
        if (((S1 == P1) && (S2 == P2)) || ((S1 != P1) && (S2 != P2)))
          result = Borland.Vcl.Units.Math.IfThen((S1 < S2), 1, -1);
        else
          result = Borland.Vcl.Units.Math.IfThen((S1 == P1), -1, 1);
      }
      return result;
    }	
	}
}
