/*
 * Wraps a GalreTia.UBSM.Visualisation.AnalysisVisualisation for binding. ModelID writes through
 * _data and then raises a change named after the property. Points, bars and plates are exposed as
 * observable collections of ElementInformation wrappers with private setters.
 */
using System;
using GalreTia.UBSM.Visualisation;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Visualisation
{
   public class AnalysisVisualisation : NotifyObject<GalreTia.UBSM.Visualisation.AnalysisVisualisation>,
   IEquatable<MVVM.UBSM.Visualisation.AnalysisVisualisation>
   {
      /// <summary>
      /// Two wrappers are equal when their wrapped values are. other must be non-null, because
      /// other.Data is read without a check.
      /// </summary>
      public bool Equals(MVVM.UBSM.Visualisation.AnalysisVisualisation other)
      {
         return Data.Equals(other.Data);
      }//end method

      public Guid ModelID
      {
         get { return _data.ModelID; }
         set
         {
            _data.ModelID = value;
            OnPropertyChanged("ModelID");
         }//end set
      }//end property

      public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Points 
      { get; private set; }
      public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Bars
      { get; private set; }
      public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Plates
      { get; private set; }
   }//end class
}//end namespace
