/*
 * Notifying wrapper holding an aliased-string name and a collection of Vector2 wrappers as data
 * points; equality goes by the wrapped data alone.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Math
{
	using UBSM = GalreTia.UBSM;

	public class MultiLinear : NotifyObject<UBSM.Math.MultiLinear>, IEquatable<MultiLinear>
	{
		public bool Equals(MultiLinear other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public AliasedString Name { get; private set; }
		
		public ObservableNotifyCollection<Vector2, UBSM.Math.Vector2> DataPoints { get; private set; }
	}
}
