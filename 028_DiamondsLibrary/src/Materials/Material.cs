using System;

namespace DiamondsLibrary.Materials
{
    /// <summary>
    /// Material of a finite element: moduli in N/mm2 (the elements multiply by 1000 for kN/m2),
    /// density in t/m3 (mass consistent with kN and m), expansion coefficient in 1/K.
    /// </summary>
    [Serializable]
    public class Material : ICloneable
    {
        public string Name;
        public double YoungModulus;
        public double ShearModulus;
        public double Density;
        public double ThermalExpansionCoefficient;

        public Material(string name = "", double e = 0, double g = 0, double density = 0, double alpha = 0)
        {
            Name = name;
            YoungModulus = e;
            ShearModulus = g;
            Density = density;
            ThermalExpansionCoefficient = alpha;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
