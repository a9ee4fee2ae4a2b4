/*
 * Top-level notifying wrapper for a structure: a Guid ID and aliased name, one physical model, a
 * collection of analysis models, and display options.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.Analysis;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Physical;
using GalreTia.MVVM.UBSM.Visualisation;

namespace GalreTia.MVVM.UBSM
{
	using UBSM = GalreTia.UBSM;

	public class Structure : NotifyObject<UBSM.Structure>, IEquatable<Structure>
	{
		public bool Equals(Structure other)
		{
			return Data.Equals(other.Data);
		}
		
		//Name:
		public AliasedString Name { get; private set; }

		//ID:
		public Guid ID {
			get { return _data.ID; }
			set { _data.ID=value; OnPropertyChanged("ID"); }
		}
		
		//Attributes:
		public MVVM.UBSM.Physical.Model PhysicalModel { get; private set; }
		/// <summary>
		/// The qualified names keep the Physical and Analysis Model types apart, since both are
		/// called Model.
		/// </summary>
		public ObservableNotifyCollection<MVVM.UBSM.Analysis.Model, UBSM.Analysis.Model> AnalysisModels { get; private set; }
		public DisplayOptions Visualisation { get; private set; }
	}
}
