/*
 * Wraps a display layer for binding. ID, Locked and Hidden write through _data and then raise a
 * change with their own name on every set. The default colours and the name are exposed as
 * sub-wrappers with private setters.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Visualisation;

namespace GalreTia.MVVM.UBSM.Visualisation
{
   public class Layer : NotifyObject<GalreTia.UBSM.Visualisation.Layer>,
   IEquatable<MVVM.UBSM.Visualisation.Layer>
   {
      /// <summary>
      /// Two layers are equal when their wrapped values are equal. A null argument is not checked
      /// before other.Data is read.
      /// </summary>
      public bool Equals(MVVM.UBSM.Visualisation.Layer other)
      {
         return Data.Equals(other.Data);
      }//end method

      public int ID
      {
         get { return _data.ID; }
         set
         {
            _data.ID= value;
            OnPropertyChanged("ID");
         }//end set
      }//end property
      public bool Locked
      {
         get { return _data.Locked; }
         set
         {
            _data.Locked = value;
            OnPropertyChanged("Locked");
         }//end set
      }//end property
      public bool Hidden
      {
         get { return _data.Hidden; }
         set
         {
            _data.Hidden = value;
            OnPropertyChanged("Hidden");
         }//end set
      }//end property
      /// <summary>
      /// Read-only from outside; only this class can replace these wrapper instances.
      /// </summary>
      public Color DefaultSelectedColor { get; private set; }
      public Color DefaultColor { get; private set; }
      public MVVM.UBSM.General.AliasedString Name { get; private set; }
   }//end class
}//end namespace
