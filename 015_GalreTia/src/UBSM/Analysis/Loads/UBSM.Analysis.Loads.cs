using System.IO;
using GalreTia.UBSM.Math;
using System;
using System.Data.SqlClient;
namespace GalreTia.UBSM.Analysis.Loads
{
	/// <summary>
	/// Surface load applied to the geometry given by ReferenceType and ReferenceID. Clone, Equals
	/// and GetStaticHashCode each cover the same nine fields, so a field added here has to be added
	/// to all three.
	/// </summary>
	[Serializable]
	public class SurfaceLoad : ICloneable, System.IEquatable<SurfaceLoad>, IHasheable
	{
		///<summary>The type of element corresponding to the <see cref="ReferenceID"/>.</summary>
		public GeometryReferenceType ReferenceType;

		///<summary>The identifier of the corresponding geometry.</summary>
		///<remarks>Zero corresponds to the whole model, whilst a negative number corresponds to the identifier of a selection set (the absolute value should be used). The corresponding geometry type is determined by <see cref="ReferenceType"/>.</remarks>
		public int ReferenceID;

		///<summary>The first reference point.</summary>
		public GalreTia.UBSM.Math.Vector2 P1;

		///<summary>The force at the first reference point.</summary>
		///<remarks>Should be expressed in the local coordinate system of the corresponding geometry.</remarks>
		public GalreTia.UBSM.Math.Vector3 F1;

		///<summary>The second reference point.</summary>
		///<remarks>Only used in a trapezoidal surface load.</remarks>
		public GalreTia.UBSM.Math.Vector2 P2;

		///<summary>The force at the second reference point.</summary>
		///<remarks>Should be expressed in the local coordinate system of the corresponding geometry. Only used in a trapezoidal surface load.</remarks>
		public GalreTia.UBSM.Math.Vector3 F2;

		///<summary>The third reference point.</summary>
		///<remarks>Only used in a 3-corner surface load.</remarks>
		public GalreTia.UBSM.Math.Vector2 P3;

		///<summary>The force at the third reference point.</summary>
		///<remarks>Should be expressed in the local coordinate system of the corresponding geometry. Only used in a 3-corner surface load.</remarks>
		public GalreTia.UBSM.Math.Vector3 F3;

		///<summary>The type of surface load, determining which references points are used and how the results are calculated.</summary>
		public SurfaceLoadType LoadType;

        private void Initialize()
        {
			// int.MinValue marks a load not yet tied to any geometry. It is neither zero (whole
			// model) nor a usable selection-set id, since Math.Abs(int.MinValue) throws
			// OverflowException.
			this.ReferenceID = int.MinValue;
			this.ReferenceType = GeometryReferenceType.Plate;
			this.LoadType = SurfaceLoadType.GlobalCS;
        }


        ///<summary>Creates a new SurfaceLoad.</summary>
		public SurfaceLoad()
		{
			this.P1 = new GalreTia.UBSM.Math.Vector2();
			this.F1 = new GalreTia.UBSM.Math.Vector3();
			this.P2 = new GalreTia.UBSM.Math.Vector2();
			this.F2 = new GalreTia.UBSM.Math.Vector3();
			this.P3 = new GalreTia.UBSM.Math.Vector2();
			this.F3 = new GalreTia.UBSM.Math.Vector3();
			// Runs after the vectors exist and sets only the scalar defaults.
			Initialize();
        }



		public object Clone()
		{
			SurfaceLoad copy = new SurfaceLoad();
			copy.ReferenceType = this.ReferenceType;
			copy.ReferenceID = this.ReferenceID;
			// Vectors are cloned, not assigned, so the copy shares no point or force object with
			// the source.
			copy.P1 = (GalreTia.UBSM.Math.Vector2)this.P1.Clone();
			copy.F1 = (GalreTia.UBSM.Math.Vector3)this.F1.Clone();
			copy.P2 = (GalreTia.UBSM.Math.Vector2)this.P2.Clone();
			copy.F2 = (GalreTia.UBSM.Math.Vector3)this.F2.Clone();
			copy.P3 = (GalreTia.UBSM.Math.Vector2)this.P3.Clone();
			copy.F3 = (GalreTia.UBSM.Math.Vector3)this.F3.Clone();
			copy.LoadType = this.LoadType;
			return copy;
		}//Clone

        /// <summary>
        /// Two loads are equal only when all three point/force pairs match, including the pairs
        /// that LoadType leaves unused.
        /// </summary>
        public bool Equals(SurfaceLoad? other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.ReferenceType != other.ReferenceType)
            {
                return false;
            }

            if (this.ReferenceID != other.ReferenceID)
            {
                return false;
            }

			if (this.P1.Equals(other.P1) == false)
			{
				return false;
			}

			if (this.F1.Equals(other.F1) == false)
			{
				return false;
			}

			if (this.P2.Equals(other.P2) == false)
			{
				return false;
			}

			if (this.F2.Equals(other.F2) == false)
			{
				return false;
			}

			if (this.P3.Equals(other.P3) == false)
			{
				return false;
			}

			if (this.F3.Equals(other.F3) == false)
			{
				return false;
			}

			if (this.LoadType != other.LoadType)
			{
				return false;
			}

			return true;
        }

        public override bool Equals(object? other)
        {
			if (other is not SurfaceLoad)
			{
				return false;
			}

			return Equals((SurfaceLoad)(other));
		}

		public int GetStaticHashCode()
		{
			uint result = 47;
			uint prime = 65447;
			// Fields fold in a fixed order, so reordering these lines changes every stored hash.
			// The product wraps modulo 2^32; the first step is 65447 × 47 = 3,076,009 plus the
			// ReferenceType hash.
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.ReferenceType, Hashfunction.CRC32));
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.ReferenceID, Hashfunction.CRC32));
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.P1, Hashfunction.CRC32));
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.F1, Hashfunction.CRC32));
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.P2, Hashfunction.CRC32));
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.F2, Hashfunction.CRC32));
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.P3, Hashfunction.CRC32));
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.F3, Hashfunction.CRC32));
			result = (uint)((prime * result) + ExternalTools.GetStaticHashCode(this.LoadType, Hashfunction.CRC32));
			return (int)result;
		}

		public override int GetHashCode()	=> GetStaticHashCode();
    }//SurfaceLoad
}//namespace
