namespace Galretia.PowerConnect.Units
{
/// <summary>
/// Unit holders of the plate elements whose classes start them (TDLL_FlexibleEndPlate, TDLL_FinPlate,
/// TDLL_FlangeBoltedPlate, TDLL_WebBoltedPlate, TDLL_WebPlate) and that Bar starts with the others.
/// </summary>
public sealed class FlexibleEndPlate { }

public sealed class FinPlate { }

public sealed class FlangeBoltedPlate { }

public sealed class WebBoltedPlate { }

public sealed class WebPlate { }
}
