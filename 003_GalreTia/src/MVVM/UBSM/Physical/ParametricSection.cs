/*
 * Notifying wrapper for a parametric section: identity and section type, a material reference by
 * Guid, production method, measurements, geometry instruction strings and record fields all map
 * onto the wrapped data. Setters write first, then raise a notice named after the property.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Physical
{
	using UBSM = GalreTia.UBSM;

	public class ParametricSection : NotifyObject<UBSM.Physical.ParametricSection>, IEquatable<ParametricSection>
	{
		public bool Equals(ParametricSection other)
		{
			return Data.Equals(other.Data);
		}


		//==========================
		//SECTION INDENTIFIER:

		//IDD:
		public Guid ID
		{
			get { return _data.ID; }
			set { _data.ID=value; OnPropertyChanged("ID"); }
		}
		
		//Name:
		public AliasedString Name { get; private set; }

		//Section Type:
		public UBSM.Physical.ParametricSectionType SectionType {
			get { return _data.SectionType; }
			set { _data.SectionType=value; OnPropertyChanged("SectionType"); }
		}
		//==========================
		
		public Guid MaterialID {
			// Only the material's Guid is kept, not a Material wrapper; nothing here checks that
			// it matches a known material.
			get { return _data.MaterialID; }
			set { _data.MaterialID=value; OnPropertyChanged("MaterialID"); }
		}
		
		public UBSM.Physical.ProductionMethodType ProductionMethod {
			get { return _data.ProductionMethod; }
			set { _data.ProductionMethod=value; OnPropertyChanged("ProductionMethod"); }
		}

		public ObservableNotifyCollection<Measurement, UBSM.Physical.Measurement> Measurements { get; private set; }
		/// <summary>
		/// Plain string data are paired with the stringDataObject wrapper, matching the
		/// wrapper/data pairing of the other collections.
		/// </summary>
		public ObservableNotifyCollection<stringDataObject, string> UserDefinedGeometryInstructions { get; private set; }
			
		public int Version {
			get { return _data.Version; }
			set { _data.Version=value; OnPropertyChanged("Version"); }
		}
		
		public DateTime LastChanged {
			get { return _data.LastChanged; }
			set { _data.LastChanged=value; OnPropertyChanged("LastChanged"); }
		}
		
		public UBSM.General.DatabaseStatus Status {
			get { return _data.Status; }
			set { _data.Status=value; OnPropertyChanged("Status"); }
		}	
		
		/// <summary>
		/// The flag is stored and announced only; no setter here consults it.
		/// </summary>
		public bool ReadOnly {
			get { return _data.ReadOnly; }
			set { _data.ReadOnly=value; OnPropertyChanged("ReadOnly"); }
		}
	}
}
