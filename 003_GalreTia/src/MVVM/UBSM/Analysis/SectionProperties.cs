/*
 * Wraps the analysis properties of one cross-section. The integer ID and the section GUID write
 * through to the wrapped data with a change notification, and the details sit in a collection of
 * SectionPropertyGroup wrappers.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class SectionProperties : GW.NotifyObject<BD.SectionProperties>, IEquatable<SectionProperties>
  {
    public bool Equals(SectionProperties other)
    {
      return this.Data.Equals(other.Data);
    }

    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public Guid SectionID
    {
      get { return this._data.SectionID; }
      set { this._data.SectionID = value; this.OnPropertyChanged("SectionID"); }
    }

    public GW.ObservableNotifyCollection<SectionPropertyGroup, GalreTia.UBSM.Analysis.SectionPropertyGroup> PropertyGroups { get; private set; }
  }
}
