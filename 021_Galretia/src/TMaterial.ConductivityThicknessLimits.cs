using GalreTia;
using GalreTia.UBSM.General;

namespace Galretia
{
    public partial class TMaterial
    {
        /// <summary>The thickness range of the material's custom conductivity table for the profile type (027's coating frame shows it).</summary>
        public bool ConductivityForThicknessLimits(Standards standard, EThermalTablesProfileType ProfileType, ref double min, ref double max)
            => TUBSMThermalTools.ConductivityForThicknessLimits(TUBSMThermalTools.hm.Instance, this, FTools, standard, ProfileType, ref min, ref max);
    }
}
