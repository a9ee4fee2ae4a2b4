/*
 * Wraps the display data of one model element for binding. ReferenceID, Visibility and LayerID
 * write through _data and raise a change named after the property on every set, even when the
 * value is the same. The two colours and the extension data are sub-wrappers with private setters.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Visualisation
{
   public class ElementInformation : NotifyObject<GalreTia.UBSM.Visualisation.ElementInformation>, 
   IEquatable<MVVM.UBSM.Visualisation.ElementInformation>
   {
      /// <summary>
      /// Equality compares the wrapped values. The argument must not be null, because other.Data is
      /// read without a check.
      /// </summary>
      public bool Equals(MVVM.UBSM.Visualisation.ElementInformation other)
      {
         return Data.Equals(other.Data);
      }//end method

      public int ReferenceID
      {
         get { return _data.ReferenceID; }
         set
         {
            _data.ReferenceID = value;
            OnPropertyChanged("ReferenceID");
         }//end set
      }//end property
      public Color SelectedColor { get; private set; }
      public Color Color { get; private set; }
      public GalreTia.MVVM.UBSM.General.KeyValues ExtensionData { get; private set; }
      public GalreTia.UBSM.Visualisation.Visibility Visibility
      {
         get { return _data.Visibility; }
         set
         {
            _data.Visibility = value;
            OnPropertyChanged("Visibility");
         }//end set
      }//end property
      public int LayerID
      {
         get { return _data.LayerID; }
         set
         {
            _data.LayerID= value;
            OnPropertyChanged("LayerID");
         }//end set
      }//end property
   }//end class
}//end namespace
