namespace GalreTia.UBSM.Analysis.Geometry
{
	using System;
	using System.Collections.Generic;

	using GalreTia.UBSM.General;
	using GalreTia.UBSM.Math;



	/// <summary>A structural node.</summary>
	[Serializable]
	public class Point : ICloneable, IEquatable<Point>, IHasheable
	{
		/// <summary>Identifier.</summary>
		public int ID;

		/// <summary>Name.</summary>
		public AliasedString Name;

		/// <summary>Location.</summary>
		public Vector3 Location;

		/// <summary>Local coordinate system.</summary>
		public CoordinateSystem LocalCS;

		/// <summary>Boolean indicating if the node is supported in the direction of the local coordinate system.</summary>
		public bool IsSupportedAlongLocalCS;

		/// <summary>Boundary condition for X-translation.</summary>
		public BoundaryCondition Tx;
		/// <summary>Boundary condition for Y-translation.</summary>
		public BoundaryCondition Ty;
		/// <summary>Boundary condition for Z-translation.</summary>
		public BoundaryCondition Tz;
		/// <summary>Boundary condition for X-rotation.</summary>
		public BoundaryCondition Rx;
		/// <summary>Boundary condition for Y-rotation.</summary>
		public BoundaryCondition Ry;
		/// <summary>Boundary condition for Z-rotation.</summary>
		public BoundaryCondition Rz;

		/// <summary>Optional additional parameters input by the user (not critical for the calculation).</summary>
		[IsNotCriticalContent]
		public KeyValues AdditionalParameters;

		/// <summary>
		/// Must run only after the six BoundaryCondition objects exist, since it writes into them.
		/// Translations get PointDisplacement and rotations get PointRotation; other element types
		/// use Line or Surface kinds instead.
		/// </summary>
		void Initialize()
		{
			this.Tx.BoundaryConditionType = BoundaryConditionType.PointDisplacement;
			this.Ty.BoundaryConditionType = BoundaryConditionType.PointDisplacement;
			this.Tz.BoundaryConditionType = BoundaryConditionType.PointDisplacement;
			this.Rx.BoundaryConditionType = BoundaryConditionType.PointRotation;
			this.Ry.BoundaryConditionType = BoundaryConditionType.PointRotation;
			this.Rz.BoundaryConditionType = BoundaryConditionType.PointRotation;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalreTia.UBSM.Analysis.Geometry.Point"/> class.
		/// </summary>
		public Point()
		{
			this.Name = new AliasedString();
			this.Location = new Vector3();
			this.LocalCS = new CoordinateSystem();
			this.Tx = new BoundaryCondition();
			this.Ty = new BoundaryCondition();
			this.Tz = new BoundaryCondition();
			this.Rx = new BoundaryCondition();
			this.Ry = new BoundaryCondition();
			this.Rz = new BoundaryCondition();
			this.AdditionalParameters = new KeyValues();

			// Initialize comes last because it dereferences the boundary conditions created above.
			// Moving it earlier would throw a NullReferenceException.
			this.Initialize();
		}


		#region IClonable Members

		/// <summary>Creates an exact deep copy of the current instance.</summary>
		/// <returns>A deep copy of the current instance.</returns>
		public object Clone()
		{
			// The new instance has already run Initialize, but every boundary condition is then
			// replaced by a clone. The copy therefore keeps the source's condition types, not the
			// defaults.
			Point p = new Point();
			p.ID = this.ID;
			p.Name = (AliasedString)this.Name.Clone();
			p.Location = (Vector3)this.Location.Clone();
			p.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
			p.IsSupportedAlongLocalCS = this.IsSupportedAlongLocalCS;
			p.Tx = (BoundaryCondition)this.Tx.Clone();
			p.Ty = (BoundaryCondition)this.Ty.Clone();
			p.Tz = (BoundaryCondition)this.Tz.Clone();
			p.Rx = (BoundaryCondition)this.Rx.Clone();
			p.Ry = (BoundaryCondition)this.Ry.Clone();
			p.Rz = (BoundaryCondition)this.Rz.Clone();
			// Every reference field is cloned, so editing the copy never changes the source.
			p.AdditionalParameters = (KeyValues)this.AdditionalParameters.Clone();

			return p;
		}

		#endregion


		#region IEquatable<Point> Members

		/// <summary>Determines if this instance is equal to the specified object of the same type.</summary>
		/// <param name="other">The object to compare with this instance.</param>
		/// <returns>True if equal; false otherwise.</returns>
		public bool Equals(Point other)
		{
			// Fields are compared in the same order as they are hashed. A field added to one
			// method must also be added to the other, or equal objects could hash differently.
			if (other == null) { return false; }

			if (this.ID                       != other.ID                      ) { return false; }
			if (!this.Name.Equals(other.Name)                                  ) { return false; }
			if (!this.Location.Equals(other.Location)                          ) { return false; }
			if (!this.LocalCS.Equals(other.LocalCS)                            ) { return false; }
			if (this.IsSupportedAlongLocalCS  != other.IsSupportedAlongLocalCS ) { return false; }
			if (!this.Tx.Equals(other.Tx)                                      ) { return false; }
			if (!this.Ty.Equals(other.Ty)                                      ) { return false; }
			if (!this.Tz.Equals(other.Tz)                                      ) { return false; }
			if (!this.Rx.Equals(other.Rx)                                      ) { return false; }
			if (!this.Ry.Equals(other.Ry)                                      ) { return false; }
			if (!this.Rz.Equals(other.Rz)                                      ) { return false; }
			if (!this.AdditionalParameters.Equals(other.AdditionalParameters)  ) { return false; }

			return true;
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(Object other)
		{
			// The `is` test is false for null and for other types, so both return false without
			// reaching the typed overload.
			if (!(other is Point)) { return false; }
			return this.Equals((Point)other);
		}

		#endregion


		#region IHasheable Members

		/// <summary>Calculates a hashcode specific for this type.</summary>
		/// <returns>A hashcode that is specific for this type.</returns>
		public Int32 GetStaticHashCode()
		{
			// Overflow must wrap modulo 2^32 rather than throw. Removing `unchecked` would fail in
			// a checked build as soon as the product grows.
			unchecked
			{
				// Each step multiplies by 65111 and adds the next field's hash, so field order
				// changes the result. The first step gives 65111 * 149 = 9,701,539 plus the hash
				// of ID.
				UInt32 result = 149;
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.ID                    ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Name                  ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Location              ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.LocalCS               ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.IsSupportedAlongLocalCS), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Tx                    ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Ty                    ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Tz                    ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Rx                    ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Ry                    ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Rz                    ), Hashfunction.CRC32);
				result = (65111 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.AdditionalParameters  ), Hashfunction.CRC32);

				// The cast reinterprets the wrapped 32-bit pattern, so the result may be negative.
				return (Int32)result;
			}
		}

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="System.Object.GetHashCode"/> is suitable
		/// for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override Int32 GetHashCode()
		{
			// The value comes from the mutable public fields. Changing a field after the object is
			// placed in a hash set or used as a dictionary key makes it unfindable there.
			return this.GetStaticHashCode();
		}
		#endregion
	}



	/// <summary>Object containing the support conditions of a bar end.</summary>
	[Serializable]
	public class BarEndConnectivity : ICloneable, IEquatable<BarEndConnectivity>, IHasheable
	{
		/// <summary>Boundary condition for X-force.</summary>
		public BoundaryCondition Nx;
		/// <summary>Boundary condition for Y-force.</summary>
		public BoundaryCondition Vy;
		/// <summary>Boundary condition for Z-force.</summary>
		public BoundaryCondition Vz;
		/// <summary>Boundary condition for X-moment.</summary>
		public BoundaryCondition Mx;
		/// <summary>Boundary condition for Y-moment.</summary>
		public BoundaryCondition My;
		/// <summary>Boundary condition for Z-moment.</summary>
		public BoundaryCondition Mz;

		/// <summary>
		/// Ends of bars reuse the point condition kinds: forces Nx, Vy, Vz take PointDisplacement
		/// and moments take PointRotation.
		/// </summary>
		void Initialize()
		{
			this.Nx.BoundaryConditionType = BoundaryConditionType.PointDisplacement;
			this.Vy.BoundaryConditionType = BoundaryConditionType.PointDisplacement;
			this.Vz.BoundaryConditionType = BoundaryConditionType.PointDisplacement;
			this.Mx.BoundaryConditionType = BoundaryConditionType.PointRotation;
			this.My.BoundaryConditionType = BoundaryConditionType.PointRotation;
			this.Mz.BoundaryConditionType = BoundaryConditionType.PointRotation;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalreTia.UBSM.Analysis.Geometry.BarEndConnectivity"/> class.
		/// </summary>
		public BarEndConnectivity()
		{
			this.Nx = new BoundaryCondition();
			this.Vy = new BoundaryCondition();
			this.Vz = new BoundaryCondition();
			this.Mx = new BoundaryCondition();
			this.My = new BoundaryCondition();
			this.Mz = new BoundaryCondition();

			// Initialize must follow the allocations above because it writes into the new objects.
			this.Initialize();
		}

		#region IClonable Members

		/// <summary>Creates an exact deep copy of the current instance.</summary>
		/// <returns>A deep copy of the current instance.</returns>
		public object Clone()
		{
			// The constructor's default types are overwritten by the cloned conditions.
			BarEndConnectivity bec = new BarEndConnectivity();
			bec.Nx = (BoundaryCondition)this.Nx.Clone();
			bec.Vy = (BoundaryCondition)this.Vy.Clone();
			bec.Vz = (BoundaryCondition)this.Vz.Clone();
			bec.Mx = (BoundaryCondition)this.Mx.Clone();
			bec.My = (BoundaryCondition)this.My.Clone();
			bec.Mz = (BoundaryCondition)this.Mz.Clone();

			return bec;
		}

		#endregion


		#region IEquatable<BarEndConnectivity> Members

		/// <summary>Determines if this instance is equal to the specified object of the same type.</summary>
		/// <param name="other">The object to compare with this instance.</param>
		/// <returns>True if equal; false otherwise.</returns>
		public bool Equals(BarEndConnectivity other)
		{
			// A null argument is unequal, not an error.
			if (other == null) { return false; }

			if (!this.Nx.Equals(other.Nx)) { return false; }
			if (!this.Vy.Equals(other.Vy)) { return false; }
			if (!this.Vz.Equals(other.Vz)) { return false; }
			if (!this.Mx.Equals(other.Mx)) { return false; }
			if (!this.My.Equals(other.My)) { return false; }
			if (!this.Mz.Equals(other.Mz)) { return false; }

			return true;
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(Object other)
		{
			if (!(other is BarEndConnectivity)) { return false; }
			return this.Equals((BarEndConnectivity)other);
		}

		#endregion


		#region IHasheable Members

		/// <summary>Calculates a hashcode specific for this type.</summary>
		/// <returns>A hashcode that is specific for this type.</returns>
		public Int32 GetStaticHashCode()
		{
			// Same wrapping scheme as Point, with seed 127 and multiplier 65609. The first step
			// gives 65609 * 127 = 8,332,343 plus the hash of Nx.
			unchecked
			{
				UInt32 result = 127;
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Nx), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Vy), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Vz), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Mx), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.My), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Mz), Hashfunction.CRC32);

				return (Int32)result;
			}
		}

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="System.Object.GetHashCode"/> is suitable
		/// for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override Int32 GetHashCode()
		{
			return this.GetStaticHashCode();
		}
		#endregion
	}


	/// <summary>End item for bars.</summary>
	[Serializable]
	public class BarEnd : ICloneable, IEquatable<BarEnd>, IHasheable
	{
		/// <summary>Unique ID of the point.</summary>
		/// <remarks>This variable is only used when writing input files for NBSC, it is overriden by PointReference in UBSF.</remarks>
		public Int32 PointID;

		/// <summary>Offset of the point in the global coordinate system.</summary>
		public Vector3 GlobalOffset;

		/// <summary>Offset of the point in the local coordinate system of the bar.</summary>
		/// <remarks>From this variable GalreTia.UBSC must be able to build an input file that can be used in a model library.</remarks>
		public Vector3 LocalOffset;

		/// <summary>Cardinal point with which a bar is associated with a point.</summary>
		/// <remarks>This variable is used to connect two sections at a node by aligning cardinal points instead of
		/// imposing node connectivity on the separate elements.</remarks>
		public BarCardinalPoint CardinalPoint;

		/// <summary>Object containing the support conditions of the the bar end.</summary>
		public BarEndConnectivity Connectivity;

		/// <summary>
		/// A new end defaults to the geometric centroid as its cardinal point.
		/// </summary>
		void Initialize()
		{
			this.CardinalPoint = BarCardinalPoint.GeometricCentroid;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalreTia.UBSM.Analysis.Geometry.BarEnd"/> class.
		/// </summary>
		public BarEnd()
		{
			this.GlobalOffset = new Vector3();
			this.LocalOffset = new Vector3();
			this.Connectivity = new BarEndConnectivity();

			// CardinalPoint is a value, so Initialize has no ordering need here, but it is kept
			// after the allocations.
			this.Initialize();
		}

		#region IClonable Members

		/// <summary>Creates an exact deep copy of the current instance.</summary>
		/// <returns>A deep copy of the current instance.</returns>
		public object Clone()
		{
			// PointID and CardinalPoint are plain values and are copied directly. The offsets and
			// connectivity are cloned so the two ends do not share objects.
			BarEnd be = new BarEnd();
			be.PointID = this.PointID;
			be.GlobalOffset = (Vector3)this.GlobalOffset.Clone();
			be.LocalOffset = (Vector3)this.LocalOffset.Clone();
			be.CardinalPoint = this.CardinalPoint;
			be.Connectivity = (BarEndConnectivity)this.Connectivity.Clone();

			return be;
		}

		#endregion


		#region IEquatable<BarEnd> Members

		/// <summary>Determines if this instance is equal to the specified object of the same type.</summary>
		/// <param name="other">The object to compare with this instance.</param>
		/// <returns>True if equal; false otherwise.</returns>
		public bool Equals(BarEnd other)
		{
			if (other == null) { return false; }

			// PointID takes part in equality and hashing even though its comment limits its use to
			// one output path.
			if (this.PointID                 != other.PointID                 ) { return false; }
			if (!this.GlobalOffset.Equals(other.GlobalOffset)                 ) { return false; }
			if (!this.LocalOffset.Equals(other.LocalOffset)                   ) { return false; }
			if (this.CardinalPoint           != other.CardinalPoint           ) { return false; }
			if (!this.Connectivity.Equals(other.Connectivity)                 ) { return false; }

			return true;
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(Object other)
		{
			if (!(other is BarEnd)) { return false; }
			return this.Equals((BarEnd)other);
		}

		#endregion


		#region IHasheable Members

		/// <summary>Calculates a hashcode specific for this type.</summary>
		/// <returns>A hashcode that is specific for this type.</returns>
		public Int32 GetStaticHashCode()
		{
			unchecked
			{
				// Seed 131, multiplier 65731. The first step gives 65731 * 131 = 8,610,761 plus
				// the hash of PointID.
				UInt32 result = 131;
				result = (65731 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.PointID       ), Hashfunction.CRC32);
				result = (65731 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.GlobalOffset  ), Hashfunction.CRC32);
				result = (65731 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.LocalOffset   ), Hashfunction.CRC32);
				// The enum is hashed through the same helper as every other field, so reordering
				// enum members would change stored hashes.
				result = (65731 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.CardinalPoint ), Hashfunction.CRC32);
				result = (65731 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Connectivity  ), Hashfunction.CRC32);

				return (Int32)result;
			}
		}

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="System.Object.GetHashCode"/> is suitable
		/// for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override Int32 GetHashCode()
		{
			return this.GetStaticHashCode();
		}
		#endregion
	}


	/// <summary>A line element.</summary>
	[Serializable]
	public class Bar : ICloneable, IEquatable<Bar>, IHasheable
	{
		/// <summary>Identifier.</summary>
		public int ID;

		/// <summary>Reference to a Construction model element.</summary>
		public int PhysicalID;

		/// <summary>Reference to the section that is used at this bar.</summary>
		public Guid SectionID;

		/// <summary>List used to map GUIDs of UBSM objects to GUIDs of materials in a UBS library.</summary>
		public List<GuidMapItem> MaterialOverrides;

		/// <summary>Name.</summary>
		public AliasedString Name;

		/// <summary>Cable/Compression/Tension/Structural element.</summary>
		/// <remarks>Default is BarType.StructuralElement, other types are used for simulations where cables, compression/tension bars are required.</remarks>
		public BarType BarType;

		/// <summary>Gets or sets a value indicating whether this geometrical entity is connected to a physical parent.</summary>
		public PhysicalParentType PhysicalParentType;

		/// <summary>Local coordinate system of the bar.</summary>
		public CoordinateSystem LocalCS;

		/// <summary>First bar end.</summary>
		public BarEnd Begin;

		/// <summary>Second bar end.</summary>
		public BarEnd End;

		/// <summary>Boolean indicating if the bar is supported in the direction of its local coordinate system.</summary>
		public bool IsSupportedAlongLocalCS;

		/// <summary>Angle by which the bar is supported with respect to its local coordinate system.</summary>
		/// <remarks>SupportAngle must always be in the range: -pi/2 &lt;= SupportAngle &lt; pi/2 to create a unique meaning.</remarks>
		public double SupportAngle;

		/// <summary>Defines wheter the section is mirrored around the local Z-Axis, thus influencing the local Y direction of the section.</summary>
		public bool SectionMirroredAroundZAxis;

		/// <summary>
		/// SupportType defaults to Unsupported in Initialize.
		/// </summary>
		public SupportType SupportType;

		/// <summary>Boundary condition for X-translation.</summary>
		public BoundaryCondition Tx;
		/// <summary>Boundary condition for Y-translation.</summary>
		public BoundaryCondition Ty;
		/// <summary>Boundary condition for Z-translation.</summary>
		public BoundaryCondition Tz;
		/// <summary>Boundary condition for X-rotation.</summary>
		public BoundaryCondition Rx;
		/// <summary>Boundary condition for Y-rotation.</summary>
		public BoundaryCondition Ry;
		/// <summary>Boundary condition for Z-rotation.</summary>
		public BoundaryCondition Rz;

		/// <summary>Object containing the soil interaction parameters.</summary>
		public SoilSupport Soil;

		/// <summary>Optional additional parameters input by the user (not critical for the calculation).</summary>
		[IsNotCriticalContent]
		public KeyValues AdditionalParameters;



		/// <summary>
		/// PhysicalID starts at -1 rather than 0. A bar built with the default constructor never
		/// matches an element whose ID is 0.
		/// </summary>
		void Initialize()
		{
			this.BarType = BarType.StructuralElement;
			this.PhysicalParentType = PhysicalParentType.None;
			this.PhysicalID = -1;
			this.IsSupportedAlongLocalCS = false;
			// SupportAngle 0 lies inside the required range -pi/2 <= angle < pi/2. Callers that
			// set it must keep it in that half-open range, since nothing here normalises it.
			this.SupportAngle = 0;
			this.SupportType = SupportType.Unsupported;
			// Bars take the Line condition kinds, unlike Point, which uses the Point kinds for the
			// same six fields.
			this.Tx.BoundaryConditionType = BoundaryConditionType.LineDisplacement;
			this.Ty.BoundaryConditionType = BoundaryConditionType.LineDisplacement;
			this.Tz.BoundaryConditionType = BoundaryConditionType.LineDisplacement;
			this.Rx.BoundaryConditionType = BoundaryConditionType.LineRotation;
			this.Ry.BoundaryConditionType = BoundaryConditionType.LineRotation;
			this.Rz.BoundaryConditionType = BoundaryConditionType.LineRotation;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalreTia.UBSM.Analysis.Geometry.Bar"/> class.
		/// </summary>
		public Bar()
		{
			this.MaterialOverrides = new List<GuidMapItem>();
			this.Name = new AliasedString();
			this.LocalCS = new CoordinateSystem();
			this.Begin = new BarEnd();
			this.End = new BarEnd();
			this.Tx = new BoundaryCondition();
			this.Ty = new BoundaryCondition();
			this.Tz = new BoundaryCondition();
			this.Rx = new BoundaryCondition();
			this.Ry = new BoundaryCondition();
			this.Rz = new BoundaryCondition();
			this.Soil = new SoilSupport();
			this.AdditionalParameters = new KeyValues();

			// Initialize must follow the allocations because it writes into the boundary
			// conditions.
			this.Initialize();
		}

		#region IClonable Members

		/// <summary>Creates an exact deep copy of the current instance.</summary>
		/// <returns>A deep copy of the current instance.</returns>
		public object Clone()
		{
			Bar b = new Bar();
			b.ID = this.ID;
			b.PhysicalID = this.PhysicalID;
			b.SectionID = this.SectionID;
			// The list is rebuilt through CloneList so the copy does not share the list or its
			// items with the source.
			b.MaterialOverrides = InternalTools.CloneList<GuidMapItem>(this.MaterialOverrides);
			b.Name = (AliasedString)this.Name.Clone();
			b.BarType = this.BarType;
			b.PhysicalParentType = this.PhysicalParentType;
			b.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
			// Begin and End are cloned separately, so the two ends never share an instance, even
			// in the copy.
			b.Begin = (BarEnd)this.Begin.Clone();
			b.End = (BarEnd)this.End.Clone();
			b.IsSupportedAlongLocalCS = this.IsSupportedAlongLocalCS;
			b.SupportAngle = this.SupportAngle;
			b.SectionMirroredAroundZAxis = this.SectionMirroredAroundZAxis;
			b.SupportType = this.SupportType;
			b.Tx = (BoundaryCondition)this.Tx.Clone();
			b.Ty = (BoundaryCondition)this.Ty.Clone();
			b.Tz = (BoundaryCondition)this.Tz.Clone();
			b.Rx = (BoundaryCondition)this.Rx.Clone();
			b.Ry = (BoundaryCondition)this.Ry.Clone();
			b.Rz = (BoundaryCondition)this.Rz.Clone();
			b.Soil = (SoilSupport)this.Soil.Clone();
			b.AdditionalParameters = (KeyValues)this.AdditionalParameters.Clone();

			return b;
		}

		#endregion


		#region IEquatable<Bar> Members

		/// <summary>Determines if this instance is equal to the specified object of the same type.</summary>
		/// <param name="other">The object to compare with this instance.</param>
		/// <returns>True if equal; false otherwise.</returns>
		public bool Equals(Bar other)
		{
			if (other == null) { return false; }

			if (this.ID                       != other.ID                                                               ) { return false; }
			if (this.PhysicalID               != other.PhysicalID                                                       ) { return false; }
			if (this.SectionID                != other.SectionID                                                        ) { return false; }
			// The list is compared through AreEqual with the third argument true, the same call
			// used for every list field in this file.
			if (!InternalTools.AreEqual(this.MaterialOverrides, other.MaterialOverrides, true)                          ) { return false; }
			if (!this.Name.Equals(other.Name)                                                                ) { return false; }
			if (this.BarType                  != other.BarType                                                          ) { return false; }
			if (this.PhysicalParentType       != other.PhysicalParentType                                               ) { return false; }
			if (!this.LocalCS.Equals(other.LocalCS)                                                          ) { return false; }
			if (!this.Begin.Equals(other.Begin)                                                              ) { return false; }
			if (!this.End.Equals(other.End)                                                                  ) { return false; }
			if (this.IsSupportedAlongLocalCS  != other.IsSupportedAlongLocalCS                                          ) { return false; }
			// The angle is compared with an absolute tolerance of 1e-09 radians rather than exact
			// equality, so angles that differ only by rounding count as equal.
			if (!InternalTools.CompareDouble(this.SupportAngle, other.SupportAngle, 1e-09)                              ) { return false; }
			if (this.SectionMirroredAroundZAxis != other.SectionMirroredAroundZAxis                                     ) { return false; }
			if (this.SupportType              != other.SupportType                                                      ) { return false; }
			if (!this.Tx.Equals(other.Tx)                                                                    ) { return false; }
			if (!this.Ty.Equals(other.Ty)                                                                    ) { return false; }
			if (!this.Tz.Equals(other.Tz)                                                                    ) { return false; }
			if (!this.Rx.Equals(other.Rx)                                                                    ) { return false; }
			if (!this.Ry.Equals(other.Ry)                                                                    ) { return false; }
			if (!this.Rz.Equals(other.Rz)                                                                    ) { return false; }
			if (!this.Soil.Equals(other.Soil)                                                                ) { return false; }
			if (!this.AdditionalParameters.Equals(other.AdditionalParameters)                                ) { return false; }

			return true;
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(Object other)
		{
			if (!(other is Bar)) { return false; }
			return this.Equals((Bar)other);
		}

		#endregion


		#region IHasheable Members

		/// <summary>Calculates a hashcode specific for this type.</summary>
		/// <returns>A hashcode that is specific for this type.</returns>
		public Int32 GetStaticHashCode()
		{
			unchecked
			{
				// Seed 151, multiplier 65269. The first step gives 65269 * 151 = 9,855,619 plus
				// the hash of ID.
				UInt32 result = 151;
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.ID                       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.PhysicalID               ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.SectionID                ), Hashfunction.CRC32);

				// The list is folded into its own accumulator, seeded 47 with multiplier 66359,
				// before being mixed in as a single value. A null list and an empty list both
				// contribute 47. A one-item list contributes 3,118,873 plus that item's hash, and
				// item order matters.
				UInt32 resultMaterialOverrides = 47;
				if (this.MaterialOverrides != null) { for (Int32 i = 0; i < this.MaterialOverrides.Count; i++) { resultMaterialOverrides = (66359 * resultMaterialOverrides) + (UInt32)ExternalTools.GetStaticHashCode((this.MaterialOverrides[i] ), Hashfunction.CRC32); } }
				result = (65269 * result) + resultMaterialOverrides;
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Name                       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.BarType                  ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.PhysicalParentType       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.LocalCS                  ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Begin                    ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.End                      ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.IsSupportedAlongLocalCS  ), Hashfunction.CRC32);
				// The angle is hashed from its invariant-culture "G" string. This keeps the hash
				// independent of the thread's current culture, whose decimal separator would
				// otherwise change the text.
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.SupportAngle.ToString("G", System.Globalization.CultureInfo.InvariantCulture) ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.SectionMirroredAroundZAxis), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.SupportType             ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Tx                       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Ty                       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Tz                       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Rx                       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Ry                       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Rz                       ), Hashfunction.CRC32);
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Soil                     ), Hashfunction.CRC32);
				// AdditionalParameters is marked as non-critical content but still takes part in
				// hashing and equality, so editing a user parameter changes both.
				result = (65269 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.AdditionalParameters     ), Hashfunction.CRC32);

				return (Int32)result;
			}
		}

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="System.Object.GetHashCode"/> is suitable
		/// for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override Int32 GetHashCode()
		{
			return this.GetStaticHashCode();
		}
		#endregion

		/// <summary>A static class containing values used as the key parameter for the Bar.AdditionalParameters dictionary.</summary>
		public static class KeyVal
		{
			/// <summary>Distance from the top of the section to the location of the reinforcement.</summary>
			public const string TopConcreteCover = "Top concretecover";

			/// <summary>Distance from the bottom of the section to the location of the reinforcement.</summary>
			public const string BottomConcreteCover = "Bottom concretecover";

			/// <summary>Distance from the left (-s) of the section to the location of the reinforcement.</summary>
			public const string LeftConcreteCover = "Left concretecover";

			/// <summary>Distance from the right (+s) of the section to the location of the reinforcement.</summary>
			public const string RightConcreteCover = "Right concretecover";

			/// <summary>On which sides should the reinforcement be definded (CSV list containing: left, right, top, bottom).</summary>
			public const string ReinforcedSides = "Reinforced sides";

			/// <summary>Reinforcement distribution in different zones (templates, ...).</summary>
			public const string ReinforcementDistribution = "Reinforcement distribution";

			/// <summary>Percentage of reinforcement to fill the top of the section (-z).</summary>
			public const string TopImposedReinforcementPercentage = "Top imposed reinforcement percentage";

			/// <summary>Percentage of reinforcement to fill the bottom of the section (+z).</summary>
			public const string BottomImposedReinforcementPercentage = "Bottom imposed reinforcement percentage";

			/// <summary>Percentage of reinforcement to fill the left of the section (-s).</summary>
			public const string LeftImposedReinforcementPercentage = "Left imposed reinforcement percentage";

			/// <summary>Percentage of reinforcement to fill the right of the section (+s).</summary>
			public const string RightImposedReinforcementPercentage = "Right imposed reinforcement percentage";

			/// <summary>Grain direction.</summary>
			public const string GrainDirection = "Grain direction";
		}
	}



	/// <summary>A plate element.</summary>
	[Serializable]
	public class Plate : ICloneable, IEquatable<Plate>, IHasheable
	{
		/// <summary>Identifier.</summary>
		public int ID;

		/// <summary>Reference to a Construction model element.</summary>
		public Int32 PhysicalID;

		/// <summary>Reference to the section that is used at this bar.</summary>
		public Guid SectionID;

		/// <summary>List used to map GUIDs of UBSM objects to GUIDs of materials in a UBS library.</summary>
		public List<GuidMapItem> MaterialOverrides;

		/// <summary>Gets or sets a value indicating whether this geometrical entity is connected to a physical parent.</summary>
		public PhysicalParentType PhysicalParentType;

		/// <summary>Name.</summary>
		public AliasedString Name;

		/// <summary>Local coordinate system of the plate.</summary>
		public CoordinateSystem LocalCS;

		/// <summary>List of Polygons of internal openings/holes.</summary>
		public List<Polygon> InternalOpenings;

		/// <summary>List of PlateEdges of the plate.</summary>
		public List<PlateEdge> Edges;

		/// <summary>Boolean indicating if the plate is supported in the direction of its local coordinate system.</summary>
		public bool IsSupportedAlongLocalCS;

		/// <summary>
		/// SupportType defaults to Unsupported in Initialize.
		/// </summary>
		public SupportType SupportType;

		/// <summary>Boundary condition for X-translation.</summary>
		public BoundaryCondition Tx;
		/// <summary>Boundary condition for Y-translation.</summary>
		public BoundaryCondition Ty;
		/// <summary>Boundary condition for Z-translation.</summary>
		public BoundaryCondition Tz;

		/// <summary>Object containing the soil interaction parameters.</summary>
		public SoilSupport Soil;

		/// <summary>Optional additional parameters input by the user (not critical for the calculation).</summary>
		[IsNotCriticalContent]
		public KeyValues AdditionalParameters;

		/// <summary>
		/// Plates carry translations only, all of the Surface kind. There are no rotation
		/// conditions to initialise.
		/// </summary>
		void Initialize()
		{
			this.PhysicalParentType = PhysicalParentType.None;
			// PhysicalID starts at -1, as for Bar, so a default plate never matches an element
			// whose ID is 0.
			this.PhysicalID = -1;
			this.IsSupportedAlongLocalCS = false;
			this.SupportType = SupportType.Unsupported;
			this.Tx.BoundaryConditionType = BoundaryConditionType.SurfaceDisplacement;
			this.Ty.BoundaryConditionType = BoundaryConditionType.SurfaceDisplacement;
			this.Tz.BoundaryConditionType = BoundaryConditionType.SurfaceDisplacement;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalreTia.UBSM.Analysis.Geometry.Plate"/> class.
		/// </summary>
		public Plate()
		{
			this.MaterialOverrides = new List<GuidMapItem>();
			this.Name = new AliasedString();
			this.LocalCS = new CoordinateSystem();
			this.InternalOpenings = new List<Polygon>();
			this.Edges = new List<PlateEdge>();
			this.Tx = new BoundaryCondition();
			this.Ty = new BoundaryCondition();
			this.Tz = new BoundaryCondition();
			this.Soil = new SoilSupport();
			this.AdditionalParameters = new KeyValues();

			// Initialize must follow the allocations because it writes into Tx, Ty and Tz.
			this.Initialize();
		}

		#region IClonable Members

		/// <summary>Creates an exact deep copy of the current instance.</summary>
		/// <returns>A deep copy of the current instance.</returns>
		public object Clone()
		{
			Plate p = new Plate();
			p.ID = this.ID;
			p.PhysicalID = this.PhysicalID;
			p.SectionID = this.SectionID;
			p.MaterialOverrides = InternalTools.CloneList<GuidMapItem>(this.MaterialOverrides);
			p.PhysicalParentType = this.PhysicalParentType;
			p.Name = (AliasedString)this.Name.Clone();
			p.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
			// Openings and edges are cloned item by item through CloneList, so polygons and edges
			// are not shared with the source.
			p.InternalOpenings = InternalTools.CloneList<Polygon>(this.InternalOpenings);
			p.Edges = InternalTools.CloneList<PlateEdge>(this.Edges);
			p.IsSupportedAlongLocalCS = this.IsSupportedAlongLocalCS;
			p.SupportType = this.SupportType;
			p.Tx = (BoundaryCondition)this.Tx.Clone();
			p.Ty = (BoundaryCondition)this.Ty.Clone();
			p.Tz = (BoundaryCondition)this.Tz.Clone();
			p.Soil = (SoilSupport)this.Soil.Clone();
			p.AdditionalParameters = (KeyValues)this.AdditionalParameters.Clone();

			return p;
		}

		#endregion


		#region IEquatable<Plate> Members

		/// <summary>Determines if this instance is equal to the specified object of the same type.</summary>
		/// <param name="other">The object to compare with this instance.</param>
		/// <returns>True if equal; false otherwise.</returns>
		public bool Equals(Plate other)
		{
			if (other == null) { return false; }

			if (this.ID                       != other.ID                                       ) { return false; }
			if (this.PhysicalID               != other.PhysicalID                               ) { return false; }
			if (this.SectionID                != other.SectionID                                ) { return false; }
			if (!InternalTools.AreEqual(this.MaterialOverrides, other.MaterialOverrides, true)  ) { return false; }
			if (this.PhysicalParentType       != other.PhysicalParentType                       ) { return false; }
			if (!this.Name.Equals(other.Name)                                                    ) { return false; }
			if (!this.LocalCS.Equals(other.LocalCS)                                              ) { return false; }
			// Openings and edges are compared through AreEqual with true, the same way as
			// MaterialOverrides.
			if (!InternalTools.AreEqual(this.InternalOpenings, other.InternalOpenings, true)    ) { return false; }
			if (!InternalTools.AreEqual(this.Edges, other.Edges, true)                          ) { return false; }
			if (this.IsSupportedAlongLocalCS  != other.IsSupportedAlongLocalCS                  ) { return false; }
			if (this.SupportType              != other.SupportType                              ) { return false; }
			if (!this.Tx.Equals(other.Tx)                                                        ) { return false; }
			if (!this.Ty.Equals(other.Ty)                                                        ) { return false; }
			if (!this.Tz.Equals(other.Tz)                                                        ) { return false; }
			if (!this.Soil.Equals(other.Soil)                                                    ) { return false; }
			if (!this.AdditionalParameters.Equals(other.AdditionalParameters)                    ) { return false; }

			return true;
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(Object other)
		{
			if (!(other is Plate)) { return false; }
			return this.Equals((Plate)other);
		}

		#endregion


		#region IHasheable Members

		/// <summary>Calculates a hashcode specific for this type.</summary>
		/// <returns>A hashcode that is specific for this type.</returns>
		public Int32 GetStaticHashCode()
		{
			unchecked
			{
				// Seed 163, multiplier 65609. The first step gives 65609 * 163 = 10,694,267 plus
				// the hash of ID.
				UInt32 result = 163;
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.ID                     ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.PhysicalID             ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.SectionID              ), Hashfunction.CRC32);

				// Each list gets its own accumulator seeded 47 with multiplier 66359. A null or
				// empty list contributes exactly 47, and reordering the items changes the value.
				UInt32 resultMaterialOverrides = 47;
				if (this.MaterialOverrides != null) { for (Int32 i = 0; i < this.MaterialOverrides.Count; i++) { resultMaterialOverrides = (66359 * resultMaterialOverrides) + (UInt32)ExternalTools.GetStaticHashCode((this.MaterialOverrides[i] ), Hashfunction.CRC32); } }
				result = (65609 * result) + resultMaterialOverrides;

				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.PhysicalParentType     ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Name                   ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.LocalCS                ), Hashfunction.CRC32);

				// Openings are hashed in list order, so the same polygons in a different order
				// give a different plate hash.
				UInt32 resultInternalOpenings = 47;
				if (this.InternalOpenings != null) { for (Int32 i = 0; i < this.InternalOpenings.Count; i++) { resultInternalOpenings = (66359 * resultInternalOpenings) + (UInt32)ExternalTools.GetStaticHashCode((this.InternalOpenings[i] ), Hashfunction.CRC32); } }
				result = (65609 * result) + resultInternalOpenings;

				UInt32 resultEdges = 47;
				// Edges are hashed in list order. Rotating the starting edge of a closed outline
				// changes the hash.
				if (this.Edges != null) { for (Int32 i = 0; i < this.Edges.Count; i++) { resultEdges = (66359 * resultEdges) + (UInt32)ExternalTools.GetStaticHashCode((this.Edges[i] ), Hashfunction.CRC32); } }
				result = (65609 * result) + resultEdges;

				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.IsSupportedAlongLocalCS), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.SupportType            ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Tx                     ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Ty                     ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Tz                     ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.Soil                   ), Hashfunction.CRC32);
				result = (65609 * result) + (UInt32)ExternalTools.GetStaticHashCode((this.AdditionalParameters   ), Hashfunction.CRC32);

				return (Int32)result;
			}
		}

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="System.Object.GetHashCode"/> is suitable
		/// for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override Int32 GetHashCode()
		{
			// The value depends on the mutable public fields, so the plate must not be changed
			// while it is stored as a key in a hashed collection.
			return this.GetStaticHashCode();
		}
		#endregion

		/// <summary>A static class containing values used as the key parameter for the Plate.AdditionalParameters dictionary.</summary>
		public static class KeyVal
		{
			/// <summary>Distance from the upper side of the reinforcement mesh to the bottom of the concrete skin in local X.</summary>
			public const string UpperCoverX = "Upper cover x";

			/// <summary>Distance from the upper side of the reinforcement mesh to the bottom of the concrete skin in local Z.</summary>
			public const string UpperCoverZ = "Upper cover z";

			/// <summary>Distance from the lower side of the reinforcement mesh to the bottom of the concrete skin in local X.</summary>
			public const string LowerCoverX = "Lower cover x";

			/// <summary>Distance from the lower side of the reinforcement mesh to the bottom of the concrete skin in local Z.</summary>
			public const string LowerCoverZ = "Lower cover z";
		}
	}
}
