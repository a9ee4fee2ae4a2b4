// Unit holders that the exchange classes start from their static constructors.
namespace AISC_Exchange_FRM_EndPlate.Units
{
    public sealed class AISC_Exchange_FRM_EndPlate { }
}

namespace AISC_Exchange_FMC_BeamSplice.Units
{
    public sealed class AISC_Exchange_FMC_BeamSplice { }
}
