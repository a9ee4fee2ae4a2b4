/*
 * Stores load combinations as factor lists indexed by load case and deep-copies them. A tree clone
 * copies every combination with its own factor list.
 */
using System;
using System.Collections.Generic;

namespace DiamondsLibrary.Loads.Combinations
{
    /// <summary>
    /// A combination: a factor for each load case (by index in Structure.LoadCases).
    /// </summary>
    [Serializable]
    public class Combination : ICloneable
    {
        public string Name;
        public CombinationType Type;
        public CombinationCategory Category;
        public List<double> Factors = new List<double>();

        public double Factor(int loadcase)
        {
            // A load case past the end of Factors gets factor 0. For example, with 3 factors
            // Factor(5) returns 0. A negative index throws.
            return loadcase < Factors.Count ? Factors[loadcase] : 0;
        }

        public object Clone()
        {
            Combination c = (Combination)MemberwiseClone();
            // MemberwiseClone alone would share the list, so changing the copy's factors would
            // also change the original's.
            c.Factors = new List<double>(Factors);
            return c;
        }
    }

    [Serializable]
    public class CombinationTree : ICloneable
    {
        public List<Combination> Combinations = new List<Combination>();

        public object Clone()
        {
            CombinationTree ct = new CombinationTree();
            foreach (Combination c in Combinations) ct.Combinations.Add((Combination)c.Clone());
            return ct;
        }
    }
}
