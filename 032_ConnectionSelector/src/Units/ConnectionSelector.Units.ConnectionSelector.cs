namespace ConnectionSelector.Units
{
  /// <summary>The design codes the selector offers, in the order of their flag buttons' handlers.</summary>
  [Borland.Delphi.TUnitName("ConnectionSelector")]
  public enum TCSNorm { csnEC3, csnAISC, csnIS800 }

  /// <summary>The connection types of the three type buttons.</summary>
  [Borland.Delphi.TUnitName("ConnectionSelector")]
  public enum TCSConType { cstMoment, cstShear, cstTube }

  /// <summary>
  /// The connections. Each one's bitmap resource has the member's name, and its hint is string
  /// ordinal + 4 of the translation file. cscNonExistent holds a place in a group that a code lacks.
  /// </summary>
  [Borland.Delphi.TUnitName("ConnectionSelector")]
  public enum TCSConnection { cscNonExistent, cscWelded, cscEndPlate, cscFlangePlate, cscBeamSplice, cscFinPlate, cscWebEndPlate, cscTubeWelded, cscTubeEndPlate }

  /// <summary>
  /// The unit's groups: the connections of each code and type, in the order of the speed buttons.
  /// IS800 has no tube connections.
  /// </summary>
  public sealed class ConnectionSelector
  {
    public static readonly TCSConnection[] EC3_MomentGroup = { TCSConnection.cscWelded, TCSConnection.cscEndPlate, TCSConnection.cscNonExistent, TCSConnection.cscBeamSplice };
    public static readonly TCSConnection[] EC3_ShearGroup = { TCSConnection.cscFinPlate, TCSConnection.cscWebEndPlate };
    public static readonly TCSConnection[] EC3_TubeGroup = { TCSConnection.cscTubeWelded, TCSConnection.cscTubeEndPlate };
    public static readonly TCSConnection[] AISC_MomentGroup = { TCSConnection.cscWelded, TCSConnection.cscEndPlate, TCSConnection.cscFlangePlate, TCSConnection.cscBeamSplice };
    public static readonly TCSConnection[] AISC_ShearGroup = { TCSConnection.cscFinPlate, TCSConnection.cscWebEndPlate };
    public static readonly TCSConnection[] AISC_TubeGroup = { TCSConnection.cscTubeWelded };
    public static readonly TCSConnection[] IS800_MomentGroup = { TCSConnection.cscWelded, TCSConnection.cscEndPlate };
    public static readonly TCSConnection[] IS800_ShearGroup = { TCSConnection.cscFinPlate };
  }
}
