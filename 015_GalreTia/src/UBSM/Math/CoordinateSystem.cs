/*
 * Holds three axis vectors X, Y and Z, which the constructor sets to the unit axes (1,0,0),
 * (0,1,0) and (0,0,1). It supports a deep copy, equality checked axis by axis, and a hash built
 * from the three axes in order.
 */
using System;

namespace GalreTia.UBSM.Math
{
	[Serializable]
	public class CoordinateSystem : ICloneable, IEquatable<CoordinateSystem>, IHasheable
  {
	   public Vector3 X;
	   public Vector3 Y;
	   public Vector3 Z;
    
	   public CoordinateSystem() {
	  	   X = new Vector3();
	  	   Y = new Vector3();
	  	   Z = new Vector3();
	  	   
	  	   // Initialize replaces the three vectors just created with new unit-axis vectors, so the
	  	   // earlier allocations go unused.
	  	   Initialize();
	   }
    
		#region ICloneable members
		/// <summary>
		/// Overwrites the new instance's unit axes with clones of this instance's X, Y and Z.
		/// </summary>
		public object Clone() {
			CoordinateSystem clone = new CoordinateSystem();
	
			clone.X = (Vector3)this.X.Clone();
			clone.Y = (Vector3)this.Y.Clone();
			clone.Z = (Vector3)this.Z.Clone();

			return clone;
		}
		#endregion
	
		#region IEquatable<CoordinateSystem> members
		public bool Equals(CoordinateSystem other) {
			if ( other == null ) return false;
	
		  if ( !(X.Equals(other.X)) ) return false;
		  if ( !(Y.Equals(other.Y)) ) return false;
		  if ( !(Z.Equals(other.Z)) ) return false;

			return true;
		}
	
		public override bool Equals(object other) {
			if ( !(other is CoordinateSystem) ) return false;
		
			return Equals((CoordinateSystem)other);
		}
		
		/// <summary>
		/// Starts at 59 and folds X, Y and Z in that order as hash = 65447 * hash + axisHash,
		/// wrapping in uint, so the position of each axis feeds into the result.
		/// </summary>
		public int GetStaticHashCode() {
			// Hashcode V2
			// Initialise variables:
			const uint HashInit = 59;
			const uint HashPrime = 65447;

			uint hash = HashInit;

			// Calculate hash:
			hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(X, Hashfunction.CRC32);
			hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Y, Hashfunction.CRC32);
			hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Z, Hashfunction.CRC32);

			return (int)hash;
		}
	
		public override int GetHashCode() {
			return GetStaticHashCode();
		}

		#endregion
    private void Initialize(){
    	this.X = new Vector3() {
    		X = 1,
    		Y = 0,
    		Z = 0,
    	};
    	this.Y = new Vector3() {
    		X = 0,
    		Y = 1,
    		Z = 0,
    	};
    	this.Z = new Vector3() {
    		X = 0,
    		Y = 0,
    		Z = 1,
    	};    	
    }
		
  }
}
