/*
 * Notifying wrapper for a material record: ID, aliased name, material type, version, last-changed
 * time, database status and read-only flag, all passing through to the wrapped data except the
 * name wrapper.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;
using D = GalreTia.UBSM.Physical;

namespace GalreTia.MVVM.UBSM.Physical
{
	/// <summary>
	/// The alias D names the data-layer namespace, so D.Material is the wrapped type.
	/// </summary>
	public class Material : NotifyObject<D.Material>, IEquatable<Material>
	{
		public bool Equals(Material other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public Guid ID {
			get { return _data.ID; }
			set { _data.ID=value; OnPropertyChanged("ID"); }
		}
		
		public AliasedString Name { get; private set; }
		
		public D.MaterialType MaterialType {
			get { return _data.MaterialType; }
			set { _data.MaterialType=value; OnPropertyChanged("MaterialType"); }
		}
		
		
		public int Version {
			get { return _data.Version; }
			set { _data.Version=value; OnPropertyChanged("Version"); }
		}

		public DateTime LastChanged {
			get { return _data.LastChanged; }
			set { _data.LastChanged=value; OnPropertyChanged("LastChanged"); }
		}

		public GalreTia.UBSM.General.DatabaseStatus Status {
			get { return _data.Status; }
			set { _data.Status=value; OnPropertyChanged("Status"); }
		}
		
		/// <summary>
		/// The flag is only stored and announced here; no setter in this class checks it.
		/// </summary>
		public bool ReadOnly {
			get { return _data.ReadOnly; }
			set { _data.ReadOnly=value; OnPropertyChanged("ReadOnly"); }	
		}
	}
}
