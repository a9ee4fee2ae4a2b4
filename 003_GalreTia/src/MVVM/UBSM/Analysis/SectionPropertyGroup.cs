/*
 * Wraps one group of section properties under a standard. It has the same shape as
 * MaterialPropertyGroup plus two parts: material overrides held as GUID map items, and an aliased
 * description. ID, standard and user-defined flag write through to the wrapped data with a
 * notification. Four collections split the entries into numeric, boolean, text and function kinds,
 * each entry with its own key.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;
using GWUtil = GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class SectionPropertyGroup : GW.NotifyObject<BD.SectionPropertyGroup>, IEquatable<SectionPropertyGroup>
  {
    public bool Equals(SectionPropertyGroup other)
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

    public GW.ObservableNotifyCollection<GWUtil.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides { get; private set; }

    public GWUtil.AliasedString Description { get; private set; }

    public Boolean UserDefined
    {
      get { return this._data.UserDefined; }
      set { this._data.UserDefined = value; this.OnPropertyChanged("UserDefined"); }
    }

    public GW.ObservableNotifyCollection<PropertyValue, GalreTia.UBSM.Analysis.PropertyValue> Values { get; private set; }

    public GW.ObservableNotifyCollection<PropertyFlag, GalreTia.UBSM.Analysis.PropertyFlag> Flags { get; private set; }

    public GW.ObservableNotifyCollection<PropertyText, GalreTia.UBSM.Analysis.PropertyText> Texts { get; private set; }

    public GW.ObservableNotifyCollection<PropertyFunction, GalreTia.UBSM.Analysis.PropertyFunction> Functions { get; private set; }
  }
}
