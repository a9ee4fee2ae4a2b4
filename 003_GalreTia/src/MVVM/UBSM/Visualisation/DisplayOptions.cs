/*
 * Groups the display settings for a visualisation: the layers, the physical-model view and the
 * analysis-model views. Each is exposed as a wrapper, or an observable collection of wrappers,
 * around the matching GalreTia.UBSM.Visualisation type, with a private setter. Equality compares
 * the wrapped values.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Visualisation
{
   public class DisplayOptions : NotifyObject<GalreTia.UBSM.Visualisation.DisplayOptions>,
   IEquatable<MVVM.UBSM.Visualisation.DisplayOptions>
   {
      /// <summary>
      /// Expects a non-null other, since its Data is read without a check.
      /// </summary>
      public bool Equals(MVVM.UBSM.Visualisation.DisplayOptions other)
      {
         return Data.Equals(other.Data);
      }//end method

      public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Visualisation.Layer, GalreTia.UBSM.Visualisation.Layer> Layers 
      { get; private set; }
      public GalreTia.MVVM.UBSM.Visualisation.PhysicalVisualisation PhysicalModelInformation 
      { get; private set;}
      public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Visualisation.AnalysisVisualisation, GalreTia.UBSM.Visualisation.AnalysisVisualisation> AnalysisModelInformation 
      { get; private set; }
   }//end class
}//end namespace
