using System;
using System.Collections.Generic;

namespace DiamondsLibrary.Loads.LoadCases
{
    /// <summary>
    /// A load case: its sub load cases act together. A seismic load case carries its response
    /// spectrum and direction.
    /// </summary>
    [Serializable]
    public class LoadCase : ICloneable
    {
        public string Name;
        public ActionType Action;
        public List<SubLoadCase> SubLoadCases = new List<SubLoadCase>();
        public SeismicResponseSpectrum Spectrum;
        public SeismicDirection Direction;

        public LoadCase(string name, ActionType action = ActionType.StaticLoad)
        {
            Name = name;
            Action = action;
        }

        /// <summary>
        /// The sum of the sub load cases.
        /// </summary>
        public SubLoadCase Total()
        {
            SubLoadCase total = new SubLoadCase(Name);
            foreach (SubLoadCase slc in SubLoadCases)
                total.Add(slc, 1);
            if (SubLoadCases.Count > 0)
                total.TimeVariation.Assign(SubLoadCases[0].TimeVariation);
            return total;
        }

        public object Clone()
        {
            LoadCase lc = new LoadCase(Name, Action);
            foreach (SubLoadCase slc in SubLoadCases) lc.SubLoadCases.Add((SubLoadCase)slc.Clone());
            if (Spectrum != null) lc.Spectrum = (SeismicResponseSpectrum)Spectrum.Clone();
            lc.Direction = Direction;
            return lc;
        }
    }
}
