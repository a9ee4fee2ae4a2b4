using GalreTia;
using GalreTia.UBSM.General;

namespace Galretia
{
    /// <summary>
    /// The members 033 and 034 call: fy and fu at a plate thickness, Poisson's ratio, the comparison
    /// of two materials, and the readers of a material node of the old library format.
    /// </summary>
    public partial class TMaterial
    {
        /// <summary>Every comparison (the only set 033 asks for).</summary>
        public const int All_Comparisons = 0;

        public static bool Equals(int comparisons, TMaterial a, TMaterial b) => a == null ? b == null : a.Equals(b);

        public double get_PoissonRatio(Standards s) => FTools.GetValue(EMaterialProperties.POISSONRATIO, s);

        /// <summary>The yield strength (N/mm²) of the zone of the fy curve that holds the thickness (mm); 0 beyond the curve.</summary>
        public double Getfy(Standards s, double thickness) => GetStrength(s, thickness, 0);

        /// <summary>The tensile strength (N/mm²) at the thickness (mm), as Getfy.</summary>
        public double Getfu(Standards s, double thickness) => GetStrength(s, thickness, 1);

        double GetStrength(Standards s, double thickness, int strength)
        {
            var zones = GetRangeZones(s, (TSteelParameterType)strength);
            for (int zone = 0; 2 * zone + 1 < zones.Count; zone++)
                if (thickness <= zones[2 * zone + 1]) return GetRangeValue(s, zone, strength);
            return 0;
        }

        public void ReadFromXMLDoc(TXmlNode node)
        {
            var material = this;
            TMaterialIO.ReadFromXMLDoc(TMaterialIO.hf.Instance, node, ref material);
        }

        public void ReadFromXMLDocument(Borland.Vcl.IXMLNode node)
        {
            var material = this;
            TMaterialIO.ReadFromXMLDocument(TMaterialIO.hf.Instance, node, ref material);
        }
    }
}
