using GalreTia.UBSM.General;

namespace Galretia
{
    public partial class TMaterial
    {
        /// <summary>The density for the standard (024's section weights read it).</summary>
        public double get_Density(Standards s) => FTools.GetValue(EMaterialProperties.DENSITY, s);
    }
}
