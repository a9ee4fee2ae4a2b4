/*
 * Wraps one group of material properties under a standard. ID, standard and user-defined flag
 * write through to the wrapped data with a notification. The entries are split by kind into four
 * collections, holding numeric, boolean, text and function entries, and each entry carries its own
 * string key.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class MaterialPropertyGroup : GW.NotifyObject<BD.MaterialPropertyGroup>, IEquatable<MaterialPropertyGroup>
  {
    public bool Equals(MaterialPropertyGroup other)
    {
      return this.Data.Equals(other.Data);
    }

    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public GalreTia.UBSM.General.Standards Standard
    {
      get { return this._data.Standard; }
      set { this._data.Standard = value; this.OnPropertyChanged("Standard"); }
    }

    public Boolean UserDefined
    {
      get { return this._data.UserDefined; }
      set { this._data.UserDefined = value; this.OnPropertyChanged("UserDefined"); }
    }

    /// <summary>
    /// Keys live on each entry, and nothing here prevents the same key from appearing in more than
    /// one collection.
    /// </summary>
    public GW.ObservableNotifyCollection<PropertyValue, GalreTia.UBSM.Analysis.PropertyValue> Values { get; private set; }

    public GW.ObservableNotifyCollection<PropertyFlag, GalreTia.UBSM.Analysis.PropertyFlag> Flags { get; private set; }

    public GW.ObservableNotifyCollection<PropertyText, GalreTia.UBSM.Analysis.PropertyText> Texts { get; private set; }

    public GW.ObservableNotifyCollection<PropertyFunction, GalreTia.UBSM.Analysis.PropertyFunction> Functions { get; private set; }
  }
}
