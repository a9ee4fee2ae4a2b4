/*
 * Holds one internal static read-only string, EMPTY, set to two dashes.
 */
using System;
using global::GalreTia.UBSM.General;
using global::GalreTia.UBSM.Units;
using global::Borland.Vcl;
namespace Frm_ThermalProperties.Units
{
  public sealed class Frm_ThermalProperties
  {
    #region constants
    static internal readonly global::System.String EMPTY = "--";
    
    #endregion constants
  }
}
