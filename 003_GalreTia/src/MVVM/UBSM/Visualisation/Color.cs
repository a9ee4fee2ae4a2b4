using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Visualisation
{
   /// <summary>
   /// Wraps the model Color, with each channel stored as an int.
   /// </summary>
   public class Color : NotifyObject<GalreTia.UBSM.Visualisation.Color>, 
      IEquatable<MVVM.UBSM.Visualisation.Color>
   {
      public bool Equals(MVVM.UBSM.Visualisation.Color other)
      {
         // A null other throws NullReferenceException.
         return Data.Equals(other.Data);
      }//end method

      public int R
      {
         get { return _data.R; }
         // No range check or clamping is done, and each channel setter notifies even when the
         // value is unchanged.
         set
         {
            _data.R = value;
            OnPropertyChanged("R");
         }//end set
      }//end property
      public int G
      {
         get { return _data.G; }
         set
         {
            _data.G = value;
            OnPropertyChanged("G");
         }//end set
      }//end property
      public int B
      {
         get { return _data.B; }
         set
         {
            _data.B = value;
            OnPropertyChanged("B");
         }//end set
      }//end property
      public int Alpha
      {
         get { return _data.Alpha; }
         set
         {
            _data.Alpha = value;
            OnPropertyChanged("Alpha");
         }//end set
      }//end property
   }//end class
}//end namespace
