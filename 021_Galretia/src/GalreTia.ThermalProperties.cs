/*
 * Describes a two-axis chart as a name and a unit type for each axis. TAxisXY keeps these in four
 * fields. The getters, the setters, the indexer and get_Units/set_Units all pass through a switch
 * on TAxisType. TAxisThermal fixes the X axis as temperature and picks the Y axis from a thermal
 * property.
 */
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using Borland.Vcl;
using Galretia;

namespace GalreTia
{
  public class TAxisXY : IAxisProperties
  {
    /// <summary>
    /// Read and changed only through the axis switches below. Each axis has its own name and unit.
    /// </summary>
    internal string nameX, nameY;
    internal EUnitType unitX, unitY;

    public TAxisXY(string nameX, string nameY, EUnitType unitX, EUnitType unitY)
    {
      this.nameX = nameX;
      this.nameY = nameY;

      this.unitX = unitX;
      this.unitY = unitY;
    }

    public string GetName(TAxisType axis)
    {
      switch (axis)
      {
        case TAxisType.atXAxis: return nameX;
        case TAxisType.atYAxis: return nameY;
        // Any axis other than X or Y gives an empty name. GetUnits gives uNone in the same case.
        default: return "";
      }
    }

    /// <summary>
    /// Values for any axis other than X or Y are ignored without an error, and SetUnits does the
    /// same.
    /// </summary>
    public void SetName(TAxisType axis, [System.Runtime.InteropServices.In] string Value)
    {
      switch (axis)
      {
        case TAxisType.atXAxis: nameX = Value; break;
        case TAxisType.atYAxis: nameY = Value; break;
      }
    }

    /// <summary>
    /// Browsable(false) hides the indexer from property grids. IndexerName makes its metadata name
    /// "Name" instead of "Item".
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.Runtime.CompilerServices.IndexerName("Name")]
    public string this[TAxisType axis]
    {
      get { return GetName(axis); }
      [param: System.Runtime.InteropServices.In]
      set { SetName(axis, value); }
    }

    public EUnitType GetUnits(TAxisType axis)
    {
      switch (axis)
      {
        case TAxisType.atXAxis: return unitX;
        case TAxisType.atYAxis: return unitY;
        default: return EUnitType.uNone;
      }
    }

    public void SetUnits(TAxisType axis, [System.Runtime.InteropServices.In] EUnitType Value)
    {
      switch (axis)
      {
        case TAxisType.atXAxis: unitX = Value; break;
        case TAxisType.atYAxis: unitY = Value; break;
      }
    }

    /// <summary>
    /// Forwards to GetUnits, so the switch in GetUnits decides the result.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public EUnitType get_Units(TAxisType axis)
    {
      return GetUnits(axis);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Units(TAxisType axis, [System.Runtime.InteropServices.In] EUnitType Value)
    {
      SetUnits(axis, Value);
    }
  }

  /// <summary>
  /// Only tpCapacity gives "Capacity" with uThermalCapacity. Any other EThermalProperties value
  /// gives "Conductivity" with uThermalConductivity.
  /// </summary>
  public class TAxisThermal : TAxisXY
  {
    /// <summary>Temperature against the thermal property (capacity or conductivity).</summary>
    public TAxisThermal(EThermalProperties property)
      : base("Temperature", property == EThermalProperties.tpCapacity ? "Capacity" : "Conductivity", EUnitType.uTemperature,
             property == EThermalProperties.tpCapacity ? EUnitType.uThermalCapacity : EUnitType.uThermalConductivity)
    {
    }
  }
}
