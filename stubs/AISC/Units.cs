// Stand-in for the unit classes of the AISC calculation library (not in the repository), which 034's files name in their usings.
namespace AISC_CommonClasses.Units { public sealed class AISC_CommonClasses { } }
namespace AISC_BoltGroup.Units { public sealed class AISC_BoltGroup { } }
namespace AISC_SSC.Units { public sealed class AISC_SSC { } }
namespace AISC_SSC_SinglePlate.Units { public sealed class AISC_SSC_SinglePlate { } }
namespace AISC_SSC_WebEndPlate.Units { public sealed class AISC_SSC_WebEndPlate { } }
namespace AISC_Column.Units { public sealed class AISC_Column { } }
namespace AISC_CoppedBeam.Units { public sealed class AISC_CoppedBeam { } }
