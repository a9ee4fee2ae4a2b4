using System;
using System.Collections.Generic;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Math
{
	/// <summary>
	/// A mathematical curve defined by straight lines between a the
	/// given datapoints on the x/y-plane.<br />
	/// Each point in <see cref="DataPoints"/> specifies the corner of a
	/// straight line. So there will always be one line lass than there
	/// are datapoints.<br />
	/// The <see cref="MultiLinear"/> will only be correct if the
	/// x-values are strictly increasing.<br />
	/// Please note that the data will be incorrect if
	/// <see cref="DataPoints"/> does not contain at least two (2) datapoints.
	/// At all times the points in the Datapoints-list must be sorted
	/// incrementally in x value.
	/// </summary>
	[Serializable]
	[CheckEqualContent]
	public class MultiLinear : ICloneable, IEquatable<MultiLinear>, IEquatableContent<MultiLinear>, IEquatableContent, IHasheable
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of a <see cref="MultiLinear"/>.
		/// </summary>
		public MultiLinear()
		{
			Name = new GalreTia.UBSM.General.AliasedString();
			DataPoints = new List<Vector2>();
		}
		#endregion // Constructors

		#region Object overloads

		/// <summary>
		/// Returns a cloned copy of this MultiLinear.
		/// </summary>
		public object Clone() {
			MultiLinear clone = new MultiLinear();
			clone.Name = (AliasedString)Name.Clone();
			// Name and the point list both go through clone calls instead of being assigned
			// directly.
			clone.DataPoints = InternalTools.CloneList<Vector2>(DataPoints);
			return clone;
		}
		#endregion // Object overloads

		#region IEquatable<MultiLinear> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="MultiLinear"/> is equal to the current <see
		/// cref="MultiLinear"/>.
		/// </summary>
		public bool Equals(MultiLinear other) {
			if (other == null) { return false; }
			if (!Name.Equals(other.Name)) { return false; }
			// Name must be non-null, because Name.Equals is called on it. This passes true to
			// AreEqual, while the content checks pass false to AreEqualContent.
			if (!InternalTools.AreEqual(DataPoints, other.DataPoints, true)) { return false; }
			return true;
		}
		#endregion

		#region Object overloads

		/// <summary>
		/// Determines whether the specified <see
		/// cref="Object"/> is equal to the current <see
		/// cref="Object"/>.
		/// </summary>
		public override bool Equals(object other) {
			if (!(other is MultiLinear)) { return false; }
			return Equals((MultiLinear)other);
		}
		#endregion

		#region IHasheable Members

		/// <summary>
		/// Returns a 32-bit signed hash code based on the value of each of
		/// the fields of the <see cref="MultiLinear"/>. Different instances
		/// of this class will always have the same hash code if they have
		/// the same field values.
		/// </summary>
		public int GetStaticHashCode() {
			// Name is folded in first. The whole point list is then folded in as one sub-hash,
			// seeded with 47 and using multiplier 66359. Point order matters, and a null list and
			// an empty list both contribute 47. Nothing here checks the point count or that x
			// increases.
			uint result = 73;
			result = 66107*result + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
			uint tmpDataPointsHashCode = 47;
			if (DataPoints != null) {
				for (int i = 0; i < DataPoints.Count; i++) {
					tmpDataPointsHashCode = 66359*tmpDataPointsHashCode + (uint)ExternalTools.GetStaticHashCode(DataPoints[i], Hashfunction.CRC32);
				}
			}
			result = 66107*result + tmpDataPointsHashCode;
			return (int)result;
		}
		#endregion

		#region Object overloads

		/// <summary>
		/// Returns a 32-bit signed hash code of the object. Different
		/// instances of this class will always have the same hash code if
		/// they have the same field values. The returned hash code is the
		/// same as the value of the return value of
		/// <see cref="GetStaticHashCode()"/>.
		/// </summary>
		public override int GetHashCode() {
			return GetStaticHashCode();
		}
		#endregion

		#region IEquatableContent<MultiLinear> Members



		#region IEquatableContent Members

		/// <summary>
		/// Returns a 32-bit signed hash code of those values that goes to
		/// make up the content of that this <see cref="MultiLinear"/>.
		/// The returned hash code is the same as the value of the current
		/// <see cref="GetStaticHashCode()"/> minus those values that does
		/// not go to make up the content.
		/// </summary>
		public int GetContentHashCode() {
			// The layout is the same as GetStaticHashCode, except that Name contributes its
			// content hash instead of its static hash. The point list is hashed the same way in
			// both.
			uint result = 73;
			result = 66107*result + (uint)Name.GetContentHashCode();
			uint tmpDataPointsHashCode = 47;
			if (DataPoints != null) {
				for (int i = 0; i < DataPoints.Count; i++) {
					tmpDataPointsHashCode = 66359*tmpDataPointsHashCode + (uint)ExternalTools.GetStaticHashCode(DataPoints[i], Hashfunction.CRC32);
				}
			}
			result = 66107*result + tmpDataPointsHashCode;
			return (int)result;
		}



		/// <summary>
		/// Returns a 32-bit signed hash code of those values that goes to
		/// make up the critical content of this <see
		/// cref="MultiLinear"/>. The returned hash code is the same as
		/// the value of the return value of <see
		/// cref="GetStaticHashCode()"/> minus those values that are not
		/// considered critical.
		/// </summary>
		public int GetCriticalContentHashCode() {
			// Name carries IsNotCriticalContent and is left out, so only the points count. With no
			// points the result is 66107*73 + 47 = 4825858.
			uint result = 73;
			uint tmpDataPointsHashCode = 47;
			if (DataPoints != null) {
				for (int i = 0; i < DataPoints.Count; i++) {
					tmpDataPointsHashCode = 66359*tmpDataPointsHashCode + (uint)ExternalTools.GetStaticHashCode(DataPoints[i], Hashfunction.CRC32);
				}
			}
			result = 66107*result + tmpDataPointsHashCode;
			return (int)result;
		}



		/// <summary>
		/// Determines whether the specified <see cref="Object"/> has the same content as
		/// this instance of <see cref="MultiLinear"/>. If the specified
		/// <see cref="Object"/>'s runtime Type is of a different Type
		/// that <see cref="MultiLinear"/>
		/// or a subclass of <see cref="MultiLinear"/>,
		/// the default <see cref="Object.Equals(object)"/>
		/// will be called to determine equality between the object and
		/// this instance. Otherwise only the content will be taken
		/// into account when determining equality.
		/// </summary>
		/// <param name="other">
		/// The value to compare with the current instance.
		/// </param>
		public bool HasEqualContent(object other) {
			// The exact-type check sends subclass instances to Equals(object), so for them every
			// field counts, not only content. Null is never equal.
			if (other == null) { return false; }
			if (other.GetType() == typeof(MultiLinear)) { return HasEqualContent((MultiLinear)other); }
			return Equals(other);
		}



		/// <summary>
		/// Determines whether the specified <see cref="Object"/> has the same
		/// critical content as this instance of <see cref="MultiLinear"/>. If the specified
		/// <see cref="Object"/>'s runtime Type is of a different Type
		/// that <see cref="MultiLinear"/>
		/// or a subclass of <see cref="MultiLinear"/>,
		/// the default <see cref="Object.Equals(object)"/>
		/// will be called to determine equality between the object and
		/// this instance. Otherwise only the critical content will
		/// be taken into account when determining equality.
		/// </summary>
		/// <param name="other">
		/// The value to compare with the current instance.
		/// </param>
		public bool HasEqualCriticalContent(object other) {
			// The exact-type check sends subclass instances to Equals(object), so for them Name is
			// compared too.
			if (other == null) { return false; }
			if (other.GetType() == typeof(MultiLinear)) { return HasEqualCriticalContent((MultiLinear)other); }
			return Equals(other);
		}
		#endregion // IEquatableContent Members

		#region IEquatableContent<MultiLinear> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="Object"/> has the same content as this <see
		/// cref="MultiLinear"/>.
		/// </summary>
		public bool HasEqualContent(MultiLinear other) {
			if (other == null) { return false; }
			// Name must be non-null here.
			if (!Name.HasEqualContent(other.Name)) { return false; }
			if (!InternalTools.AreEqualContent(DataPoints, other.DataPoints, false)) { return false; }
			return true;
		}



		/// <summary>
		/// Determines whether the specified <see
		/// cref="Object"/> has the same critical content as this <see
		/// cref="MultiLinear"/>.
		/// </summary>
		public bool HasEqualCriticalContent(MultiLinear other) {
			if (other == null) { return false; }
			// Name is skipped, in step with its IsNotCriticalContent mark and with
			// GetCriticalContentHashCode.
			if (!InternalTools.AreEqualContent(DataPoints, other.DataPoints, false)) { return false; }
			return true;
		}
		#endregion // IEquatableContent<MultiLinear> Members
		#endregion

		#region Fields

		/// <summary>
		/// A human readable name for the MultiLinear.
		/// </summary>
		[IsNotCriticalContent()]
		public AliasedString Name;



		/// <summary>
		/// All datapoints of the curve. Each point is the corner of a
		/// straight line. There will always be one less straight line
		/// than there are datapoints. Element zero (0) is the first
		/// point.
		/// </summary>
		public List<Vector2> DataPoints;
		#endregion // Fields
	}
}
