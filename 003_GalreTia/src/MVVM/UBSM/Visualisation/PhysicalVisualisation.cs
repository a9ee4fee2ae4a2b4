/*
 * Wraps the physical model's visualisation for binding. Bars, poly-bars, plates and footings each
 * appear as an observable collection of ElementInformation wrappers over the matching model
 * records, with private setters. Equality compares the wrapped values.
 */
using System;
using GalreTia.UBSM.Visualisation;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Visualisation
{
   public class PhysicalVisualisation : NotifyObject<GalreTia.UBSM.Visualisation.PhysicalVisualisation>,
   IEquatable<MVVM.UBSM.Visualisation.PhysicalVisualisation>
   {
      /// <summary>
      /// Expects a non-null argument, since other.Data is read without a check.
      /// </summary>
      public bool Equals(MVVM.UBSM.Visualisation.PhysicalVisualisation other)
      {
         return Data.Equals(other.Data);
      }//end method

      public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Bars
      { get; private set; }
      public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> PolyBars
      { get; private set; }
      public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Plates
      { get; private set; }
      public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Footings
      { get; private set; }
   }//end class
}//end namespace
