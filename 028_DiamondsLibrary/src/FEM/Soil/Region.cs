using System;
using System.Collections.Generic;

namespace DiamondsLibrary.FEM.Soil
{
    /// <summary>
    /// A soil region under the structure: layers from the top level downward.
    /// </summary>
    [Serializable]
    public class Region : ICloneable
    {
        public string Name;
        public SoilState State;
        /// <summary>Level of the top of the region [m].</summary>
        public double TopLevel;
        /// <summary>Layer thicknesses [m], top first.</summary>
        public List<double> LayerThickness = new List<double>();
        /// <summary>Unit weight of each layer [kN/m3].</summary>
        public List<double> LayerWeight = new List<double>();
        /// <summary>Settlement law of each layer.</summary>
        public List<IConsolidationParameters> LayerParameters = new List<IConsolidationParameters>();

        /// <summary>
        /// Settlement [m] under a pressure increase deltasigma [kN/m2] on a foundation at the given level,
        /// summed over the layers below it down to maxdepth.
        /// </summary>
        public double Settlement(double level, double deltasigma, double maxdepth)
        {
            double s = 0, top = TopLevel, sigma0 = 0;
            for (int i = 0; i < LayerThickness.Count; i++)
            {
                double bottom = top - LayerThickness[i];
                double from = System.Math.Min(top, level), to = System.Math.Max(bottom, level - maxdepth);
                if (from > to)
                {
                    double thick = from - to;
                    double s0 = sigma0 + LayerWeight[i] * (top - (from + to) / 2);
                    s += LayerParameters[i].DetermineSettlement(thick, s0, s0, deltasigma, s0);
                }
                sigma0 += LayerWeight[i] * LayerThickness[i];
                top = bottom;
            }
            return s;
        }

        public object Clone()
        {
            Region r = (Region)MemberwiseClone();
            r.LayerThickness = new List<double>(LayerThickness);
            r.LayerWeight = new List<double>(LayerWeight);
            r.LayerParameters = new List<IConsolidationParameters>();
            foreach (IConsolidationParameters p in LayerParameters) r.LayerParameters.Add((IConsolidationParameters)p.Clone());
            return r;
        }
    }

    /// <summary>
    /// Soil spring of a node: the region below it, the area it carries and the current stiffness.
    /// </summary>
    [Serializable]
    public class SoilSupport : ICloneable
    {
        public Region Region;
        /// <summary>Area carried by the node [m2].</summary>
        public double Area;
        /// <summary>Current vertical spring stiffness [kN/m].</summary>
        public double Kact;
        /// <summary>Soil pressure [kN/m2] of the last soil calculation.</summary>
        public double Pressure;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    [Serializable]
    public class GroundModel : ICloneable
    {
        public List<Region> Regions = new List<Region>();

        public object Clone()
        {
            GroundModel gm = new GroundModel();
            foreach (Region r in Regions) gm.Regions.Add((Region)r.Clone());
            return gm;
        }
    }
}

namespace DiamondsLibrary.FEM.Soil
{
    /// <summary>
    /// Layer that settles linearly with its constrained modulus Es [kN/m2].
    /// </summary>
    [Serializable]
    public class LinearConsolidation : IConsolidationParameters
    {
        public double Es;

        public LinearConsolidation(double es) { Es = es; }

        public double DetermineSettlement(double thick, double Sigma0, double SigmaMax, double DeltaSigma, double Sigma0Min)
        {
            return thick * DeltaSigma / Es;
        }

        public object Clone() { return MemberwiseClone(); }
    }
}
