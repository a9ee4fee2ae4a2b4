/*
 * Wraps a grout filling record so that its shape, a SimplePlate view model, and its key-value
 * information can be bound; unlike most wrappers here, it has no ID.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class Grout : NotifyObject<GalreTia.UBSM.Physical.Connections.Grout>,IEquatable<Grout>
    {

        /// <summary>
        /// The wrapper has no key of its own, so equality falls to the record.
        /// </summary>
        public bool Equals(Grout other)
        {
            return Data.Equals(other.Data);
        }
		public GalreTia.MVVM.UBSM.Physical.Geometry.SimplePlate Geometry
		{
			get;
			private set;
		}
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}

    }
}
