/*
 * Notifying wrapper for a physical model: a Guid ID and aliased name plus typed collections of
 * materials, sections, geometry and connection parts, each pairing a wrapper type with its
 * data-layer type. Equality compares only the wrapped data object, not the wrapper collections.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Physical.Connections;
using GalreTia.MVVM.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical
{
	using UBSM = GalreTia.UBSM;

	/// <summary>
	/// Each collection is an ObservableNotifyCollection of a wrapper and its data counterpart;
	/// section wrappers come from this namespace, bars, plates and footings from Geometry, and
	/// bolts, nuts, washers and connections from Connections.
	/// </summary>
	public class Model : NotifyObject<UBSM.Physical.Model>, IEquatable<Model>
	{
		public bool Equals(Model other)
		{
			// A null argument throws here, since other.Data is read without a check.
			return Data.Equals(other.Data);
		}
		
		//Name:
		public AliasedString Name { get; private set; }
		
		//IDD:
		public Guid ID {
			// The setter notifies even when the new Guid equals the old one.
			get { return _data.ID; }
			set { _data.ID=value; OnPropertyChanged("ID"); }
		}
		
		//Material List:
		public ObservableNotifyCollection<Material, UBSM.Physical.Material> Materials { get; private set; }
		
		//Parametric Sections:
		public ObservableNotifyCollection<ParametricSection, UBSM.Physical.ParametricSection> ParametricSections { get; private set; }
		
		//Custom Sections:
		public ObservableNotifyCollection<CustomSection, UBSM.Physical.CustomSection> CustomSections { get; private set; }
		
		//Variable Sections:
		public ObservableNotifyCollection<VariableSection, UBSM.Physical.VariableSection> VariableSections { get; private set; }
		
		//Plate Sections:
		public ObservableNotifyCollection<PlateSection, UBSM.Physical.PlateSection> PlateSections { get; private set; }
		
		//Bars:
		public ObservableNotifyCollection<Bar, UBSM.Physical.Geometry.Bar> Bars { get; private set; }
		
		//PolyBars:
		public ObservableNotifyCollection<PolyBar, UBSM.Physical.Geometry.PolyBar> PolyBars { get; private set; }
		
		//Plates:
		public ObservableNotifyCollection<Plate, UBSM.Physical.Geometry.Plate> Plates { get; private set; }
		
		//Pad Footings:
		public ObservableNotifyCollection<PadFooting, UBSM.Physical.Geometry.PadFooting> PadFootings { get; private set; }
		
		//Connections:
		public ObservableNotifyCollection<Connection, UBSM.Physical.Connections.Connection> Connections { get; private set; }
		
		//Bolts:
		public ObservableNotifyCollection<Bolt, UBSM.Physical.Connections.Bolt> Bolts { get; private set; }
		
		//Nuts:
		public ObservableNotifyCollection<Nut, UBSM.Physical.Connections.Nut> Nuts { get; private set; }
		
		//Washers:
		public ObservableNotifyCollection<Washer, UBSM.Physical.Connections.Washer> Washers { get; private set; }
		
		//Anchor Bolts:
		public ObservableNotifyCollection<AnchorBolt, UBSM.Physical.Connections.AnchorBolt> AnchorBolts { get; private set; }
	}
}
