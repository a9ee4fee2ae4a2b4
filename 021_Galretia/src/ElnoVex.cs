/*
 * Defines 3D and 2D double vector value types with in-place and value-returning arithmetic, axis
 * and arbitrary-axis rotation, norms, dot and cross products and reflection, plus plain record
 * structs that group doubles, floats, ints, points, triangles, strings and float min/max pairs.
 * Results are passed through FloatCheck.Finite, which throws OverflowException on NaN or infinity,
 * so a bad value stops the computation instead of spreading. The mutators change the struct they
 * are called on, so calling them on a copy leaves the original unchanged, while the operators
 * always build a new value. Distance, Symmetry and Rotate are built from Subtract, the operators,
 * Norm2, InnerProduct and Rotation.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using GalreTia.Math.LinAlg;

namespace Galretia
{
        /// <summary>
        /// Validates floating results for the vector and min/max types: a finite value is returned
        /// unchanged and NaN or either infinity throws OverflowException. For example, 1.0/0 gives
        /// infinity and 0.0/0 gives NaN, and both end in the same exception.
        /// </summary>
        internal static class FloatCheck
        {
            public static double Finite(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw new OverflowException();
                }
                return value;
            }
            /// <summary>
            /// Float overload used by singleMinMax after narrowing to float, where a double that is
            /// finite but above float range (about 3.4e38) becomes infinity and is rejected here.
            /// </summary>
            public static float Finite(float value)
            {
                if (float.IsNaN(value) || float.IsInfinity(value))
                {
                    throw new OverflowException();
                }
                return value;
            }
        }

        #region Records
        /// <summary>
        /// Mutable 3D point or vector, copied on assignment and when passed by value.
        /// LayoutKind.Auto lets the runtime order fields freely, so the struct cannot be marshalled
        /// to unmanaged code by layout.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct doublexyz
        {
            public double x;
            public double y;
            public double z;
            public void Clear()
            {
                this.x = 0;
                this.y = 0;
                this.z = 0;
            }
            public void SetCoordinates(System.Double X, System.Double Y, System.Double Z)
            {
                this.x = X;
                this.y = Y;
                this.z = Z;
            }
            
            /// <summary>
            /// Adds Point component by component in place. If a later component throws, the earlier
            /// components have already been overwritten.
            /// </summary>
            public void Add(doublexyz Point)
            {
                // checked affects only integer arithmetic, so it has no effect on these doubles;
                // overflow to infinity is caught by FloatCheck.Finite instead.
                checked
                {
                    x = ((double)(FloatCheck.Finite(x + Point.x)));
                    y = ((double)(FloatCheck.Finite(y + Point.y)));
                    z = ((double)(FloatCheck.Finite(z + Point.z)));
                }
            }
            /// <summary>
            /// Adds Scalar times Vector in place, for example (1,0,0).Add((0,2,0), 3) gives
            /// (1,6,0).
            /// </summary>
            public void Add(doublexyz Vector, System.Double Scalar)
            {
                checked
                {
                    x = ((double)(FloatCheck.Finite(x + (Scalar * Vector.x))));
                    y = ((double)(FloatCheck.Finite(y + (Scalar * Vector.y))));
                    z = ((double)(FloatCheck.Finite(z + (Scalar * Vector.z))));
                }
            }
            
            public void Subtract(doublexyz Point)
            {
                checked
                {
                    x = ((double)(FloatCheck.Finite(x - Point.x)));
                    y = ((double)(FloatCheck.Finite(y - Point.y)));
                    z = ((double)(FloatCheck.Finite(z - Point.z)));
                }
            }
            /// <summary>
            /// Scales to unit length using Norm2, for example (3,4,0) becomes (0.6,0.8,0).
            /// </summary>
            public void Normalize()
            {
                System.Double Nrm = 0;
                checked
                {
                    Nrm = Norm2();
                    // A zero vector has norm 0 and is left unchanged, which avoids 0/0 producing
                    // NaN and the exception that would follow.
                    if ((Nrm > 0))
                    {
                        x = ((double)(FloatCheck.Finite(x / Nrm)));
                        y = ((double)(FloatCheck.Finite(y / Nrm)));
                        z = ((double)(FloatCheck.Finite(z / Nrm)));
                    }
                }
            }
            /// <summary>
            /// Multiplies each component by Scalar in place; despite the name, it returns no value
            /// and is not the inner product.
            /// </summary>
            public void ScalarProduct(System.Double Scalar)
            {
                checked
                {
                    x = ((double)(FloatCheck.Finite(Scalar * x)));
                    y = ((double)(FloatCheck.Finite(Scalar * y)));
                    z = ((double)(FloatCheck.Finite(Scalar * z)));
                }
            }
            /// <summary>
            /// Replaces this with Rotation's result, which reads all original components before any
            /// are written, so each new coordinate is computed from the old ones.
            /// </summary>
            public void Rotate(System.Double Angle, TAxisType Axis)
            {
                this = Rotation(Angle, Axis);
            }
            /// <summary>
            /// Returns a copy rotated by angle, in radians, about one coordinate axis; the
            /// component along that axis is copied unchanged. For example, (1,0,0) rotated by pi/2
            /// about Z gives approximately (0,1,0).
            /// </summary>
            public doublexyz Rotation(System.Double angle, TAxisType axis)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    switch (axis)
                    {
                        case TAxisType.atXAxis:
                            Result.x = x;
                            // Rotation about X mixes y and z: y' = y cos - z sin, z' = y sin + z
                            // cos.
                            Result.y = ((double)(FloatCheck.Finite(y * Borland.Delphi.Units.System.Cos(angle) - z * Borland.Delphi.Units.System.Sin(angle))));
                            Result.z = ((double)(FloatCheck.Finite(y * Borland.Delphi.Units.System.Sin(angle) + z * Borland.Delphi.Units.System.Cos(angle))));
                            break;
                        case TAxisType.atYAxis:
                            // Rotation about Y has the sine signs swapped relative to X and Z:
                            // (0,0,1) turned by pi/2 gives approximately (1,0,0).
                            Result.x = ((double)(FloatCheck.Finite(x * Borland.Delphi.Units.System.Cos(angle) + z * Borland.Delphi.Units.System.Sin(angle))));
                            Result.y = y;
                            Result.z = ((double)(FloatCheck.Finite(-x * Borland.Delphi.Units.System.Sin(angle) + z * Borland.Delphi.Units.System.Cos(angle))));
                            break;
                        case TAxisType.atZAxis:
                            // Rotation about Z mixes x and y the same way the 2D doublexy.Rotate
                            // does.
                            Result.x = ((double)(FloatCheck.Finite(x * Borland.Delphi.Units.System.Cos(angle) - y * Borland.Delphi.Units.System.Sin(angle))));
                            Result.y = ((double)(FloatCheck.Finite(x * Borland.Delphi.Units.System.Sin(angle) + y * Borland.Delphi.Units.System.Cos(angle))));
                            Result.z = z;
                            break;
                        // Any other axis value returns an unrotated copy rather than throwing.
                        default:
                            Result.x = x;
                            Result.y = y;
                            Result.z = z;
                            break;
                    }
                    return Result;
                }
            }
            /// <summary>
            /// In-place form of the arbitrary-axis Rotation; the axis parameter is a copy, so the
            /// caller's axis is not normalized.
            /// </summary>
            public void Rotate(System.Double Angle, doublexyz Axis)
            {
                this = Rotation(Angle, Axis);
            }
            /// <summary>
            /// Rotates about an axis through the origin in the direction of axis, following the
            /// right-hand rule: v cos + (k × v) sin + k (k·v)(1 − cos), where k is the unit axis.
            /// For example, axis (0,0,1), v = (1,0,0) and angle pi/2 give x = 0 and y = 1.
            /// </summary>
            public doublexyz Rotation(System.Double angle, doublexyz axis)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    // The formula needs a unit axis; normalizing here lets callers pass an axis of
                    // any non-zero length.
                    axis.Normalize();
                    // The bracket multiplied by the sine is the matching component of axis × this,
                    // and the first term projects onto the axis.
                    Result.x = ((double)(FloatCheck.Finite(axis.x * (axis.x * x + axis.y * y + axis.z * z) * (1 - Borland.Delphi.Units.System.Cos(angle)) + x * Borland.Delphi.Units.System.Cos(angle) + (-axis.z * y + axis.y * z) * Borland.Delphi.Units.System.Sin(angle))));
                    Result.y = ((double)(FloatCheck.Finite(axis.y * (axis.x * x + axis.y * y + axis.z * z) * (1 - Borland.Delphi.Units.System.Cos(angle)) + y * Borland.Delphi.Units.System.Cos(angle) + (axis.z * x - axis.x * z) * Borland.Delphi.Units.System.Sin(angle))));
                    Result.z = ((double)(FloatCheck.Finite(axis.z * (axis.x * x + axis.y * y + axis.z * z) * (1 - Borland.Delphi.Units.System.Cos(angle)) + z * Borland.Delphi.Units.System.Cos(angle) + (-axis.y * x + axis.x * y) * Borland.Delphi.Units.System.Sin(angle))));
                    return Result;
                }
            }
            /// <summary>
            /// Euclidean length, the square root of x² + y² + z². For example, (1,2,2) gives 3.
            /// </summary>
            public System.Double Norm2()
            {
                System.Double Result = 0;
                checked
                {
                    // The sum of squares is checked before Sqrt, so components around 1e200 throw
                    // instead of returning an infinite length.
                    Result = ((double)(Borland.Delphi.Units.System.Sqrt(FloatCheck.Finite(((double)(x * x) + (y * y)) + (z * z)))));
                    return Result;
                }
            }
            /// <summary>
            /// Euclidean distance between this point and Point.
            /// </summary>
            public System.Double Distance(doublexyz Point)
            {
                System.Double Result = 0;
                checked
                {
                    // Copying this first means Subtract changes only the local copy, and the
                    // caller's value stays intact.
                    doublexyz Vector = this;
                    Vector.Subtract(Point);
                    Result = Vector.Norm2();
                    return Result;
                }
            }
            /// <summary>
            /// Dot product. Only the total is checked, but an infinite term would make the total
            /// infinite or NaN, so it is still rejected.
            /// </summary>
            public System.Double InnerProduct(doublexyz Vector)
            {
                System.Double Result = 0;
                checked
                {
                    Result = FloatCheck.Finite((Vector.x * x + Vector.y * y) + Vector.z * z);
                    return Result;
                }
            }
            /// <summary>
            /// Right-handed cross product this × Vector, for example (1,0,0) × (0,1,0) = (0,0,1).
            /// The * operator between two vectors also uses it.
            /// </summary>
            public doublexyz CrossProduct(doublexyz Vector)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    doublexyz CProd = new doublexyz();
                    CProd.x = ((double)(FloatCheck.Finite(y * Vector.z - z * Vector.y)));
                    CProd.y = ((double)(FloatCheck.Finite(z * Vector.x - x * Vector.z)));
                    CProd.z = ((double)(FloatCheck.Finite(x * Vector.y - y * Vector.x)));
                    Result = CProd;
                    return Result;
                }
            }
            
            /// <summary>
            /// Reflects this point through the plane that passes through Point with normal Normal:
            /// result = Point + P − 2(P·Normal)Normal, where P = this − Point. The formula assumes
            /// Normal has unit length, and it is not normalized here.
            /// </summary>
            public doublexyz Symmetry(doublexyz Normal, doublexyz Point)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    doublexyz P = this - Point;
                    // Example: this (1,1,3), Point (0,0,1), Normal (0,0,1) gives P = (1,1,2), P·n
                    // = 2 and a result of (1,1,−1).
                    Result = Point + P - ((System.Double)(FloatCheck.Finite(2 * P.InnerProduct(Normal)))) * Normal;
                    return Result;
                }
            }
            
/// <summary>
/// Copies Vector3's X, Y and Z into x, y and z; no Finite check is applied to this conversion.
/// </summary>
public static implicit operator doublexyz (Vector3 v)
{
    doublexyz result;
    
    result.x = v.X;
    result.y = v.Y;
    result.z = v.Z;

    return result;
}
            /// <summary>
            /// Component-wise sum that returns a new value; neither operand changes.
            /// </summary>
            public static doublexyz operator +(doublexyz V1, doublexyz V2)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    doublexyz Sum = new doublexyz();
                    Sum.x = FloatCheck.Finite(V1.x + V2.x);
                    Sum.y = FloatCheck.Finite(V1.y + V2.y);
                    Sum.z = FloatCheck.Finite(V1.z + V2.z);
                    Result = Sum;
                    return Result;
                }
            }
            public static doublexyz operator -(doublexyz V1, doublexyz V2)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    doublexyz Sub = new doublexyz();
                    Sub.x = FloatCheck.Finite(V1.x - V2.x);
                    Sub.y = FloatCheck.Finite(V1.y - V2.y);
                    Sub.z = FloatCheck.Finite(V1.z - V2.z);
                    Result = Sub;
                    return Result;
                }
            }
            /// <summary>
            /// Negation cannot turn a finite value into a non-finite one, so this check only
            /// rejects operands that were already NaN or infinite.
            /// </summary>
            public static doublexyz operator -(doublexyz V1)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    doublexyz Sub = new doublexyz();
                    Sub.x = FloatCheck.Finite(-V1.x);
                    Sub.y = FloatCheck.Finite(-V1.y);
                    Sub.z = FloatCheck.Finite(-V1.z);
                    Result = Sub;
                    return Result;
                }
            }
            /// <summary>
            /// Vector times vector is the cross product, not the component-wise or dot product, so
            /// the order matters: V1 * V2 equals −(V2 * V1).
            /// </summary>
            public static doublexyz operator *(doublexyz V1, doublexyz V2)
            {
                doublexyz Result = new doublexyz();
                Result = V1.CrossProduct(V2);
                return Result;
            }
            /// <summary>
            /// Scalar on the left; the next operator gives the same result with the scalar on the
            /// right.
            /// </summary>
            public static doublexyz operator *(System.Double Scalar, doublexyz V2)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    doublexyz P = new doublexyz();
                    P.x = ((double)(FloatCheck.Finite(Scalar * V2.x)));
                    P.y = ((double)(FloatCheck.Finite(Scalar * V2.y)));
                    P.z = ((double)(FloatCheck.Finite(Scalar * V2.z)));
                    Result = P;
                    return Result;
                }
            }
            public static doublexyz operator *(doublexyz V2, System.Double Scalar)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    doublexyz P = new doublexyz();
                    P.x = ((double)(FloatCheck.Finite(Scalar * V2.x)));
                    P.y = ((double)(FloatCheck.Finite(Scalar * V2.y)));
                    P.z = ((double)(FloatCheck.Finite(Scalar * V2.z)));
                    Result = P;
                    return Result;
                }
            }
            /// <summary>
            /// Divides each component by a. Unlike Normalize, there is no zero guard, so a = 0
            /// gives infinity or NaN and then OverflowException.
            /// </summary>
            public static doublexyz operator /(doublexyz V, System.Double a)
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    doublexyz P = new doublexyz();
                    P.x = ((double)(FloatCheck.Finite(V.x / a)));
                    P.y = ((double)(FloatCheck.Finite(V.y / a)));
                    P.z = ((double)(FloatCheck.Finite(V.z / a)));
                    Result = P;
                    return Result;
                }
            }
            /// <summary>
            /// Sets the fields directly before calling SetCoordinates, because a struct constructor
            /// must fully assign this before it can call an instance method; the call then writes
            /// the same values again.
            /// </summary>
            public doublexyz(double X, double Y, double Z)
            {
                this.x = X;
                this.y = Y;
                this.z = Z;
                SetCoordinates(X, Y, Z);
            }
        }
        /// <summary>
        /// Mutable 2D counterpart of doublexyz with the same Finite checks and copy semantics;
        /// rotation is only in place and about the origin.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct doublexy
        {
            public double x;
            public double y;
            public void Clear()
            {
                this.x = 0;
                this.y = 0;
            }
            /// <summary>
            /// Overwrites both coordinates without any Finite check.
            /// </summary>
            public void SetCoordinates(System.Double X, System.Double Y)
            {
                this.x = X;
                this.y = Y;
            }
            public void Add(doublexy Point)
            {
                checked
                {
                    x = ((double)(FloatCheck.Finite(x + Point.x)));
                    y = ((double)(FloatCheck.Finite(y + Point.y)));
                }
            }
            public void Add(doublexy Vector, System.Double Scalar)
            {
                checked
                {
                    x = ((double)(FloatCheck.Finite(x + (Scalar * Vector.x))));
                    y = ((double)(FloatCheck.Finite(y + (Scalar * Vector.y))));
                }
            }
            /// <summary>
            /// Subtracts Point in place; Distance calls it on a copy.
            /// </summary>
            public void Subtract(doublexy Point)
            {
                checked
                {
                    x = ((double)(FloatCheck.Finite(x - Point.x)));
                    y = ((double)(FloatCheck.Finite(y - Point.y)));
                }
            }
            /// <summary>
            /// Scales to unit length, for example (3,4) becomes (0.6,0.8).
            /// </summary>
            public void Normalize()
            {
                System.Double Nrm = 0;
                checked
                {
                    Nrm = Norm2();
                    // A zero vector is left as is rather than divided by its zero norm.
                    if ((Nrm > 0))
                    {
                        x = ((double)(FloatCheck.Finite(x / Nrm)));
                        y = ((double)(FloatCheck.Finite(y / Nrm)));
                    }
                }
            }
            /// <summary>
            /// Scales both components in place by Scalar.
            /// </summary>
            public void ScalarProduct(System.Double Scalar)
            {
                checked
                {
                    x = ((double)(FloatCheck.Finite(Scalar * x)));
                    y = ((double)(FloatCheck.Finite(Scalar * y)));
                }
            }
            /// <summary>
            /// Rotates counterclockwise by Angle radians about the origin, for example (1,0) turned
            /// by pi/2 gives approximately (0,1).
            /// </summary>
            public void Rotate(System.Double Angle)
            {
                doublexy Result = new doublexy();
                checked
                {
                    // Both results are built in Result before this is assigned, so y' uses the
                    // original x rather than the new one.
                    Result.x = ((double)(FloatCheck.Finite(x * Borland.Delphi.Units.System.Cos(Angle) - y * Borland.Delphi.Units.System.Sin(Angle))));
                    Result.y = ((double)(FloatCheck.Finite(x * Borland.Delphi.Units.System.Sin(Angle) + y * Borland.Delphi.Units.System.Cos(Angle))));
                    this = Result;
                }
            }
            /// <summary>
            /// Euclidean length, the square root of x² + y², with the sum of squares checked before
            /// Sqrt; for example, (3,4) gives 5.
            /// </summary>
            public System.Double Norm2()
            {
                System.Double Result = 0;
                checked
                {
                    Result = ((double)(Borland.Delphi.Units.System.Sqrt(FloatCheck.Finite((double)(x * x) + (y * y)))));
                    return Result;
                }
            }
            /// <summary>
            /// Works on a copy of this, so the caller's point is not changed by Subtract.
            /// </summary>
            public System.Double Distance(doublexy Point)
            {
                System.Double Result = 0;
                checked
                {
                    doublexy Vector = this;
                    Vector.Subtract(Point);
                    Result = Vector.Norm2();
                    return Result;
                }
            }
            /// <summary>
            /// Dot product; an infinite term makes the total infinite or NaN, so the single check
            /// on the total still catches it.
            /// </summary>
            public System.Double InnerProduct(doublexy Vector)
            {
                System.Double Result = 0;
                checked
                {
                    Result = FloatCheck.Finite(Vector.x * x + Vector.y * y);
                    return Result;
                }
            }
            /// <summary>
            /// Embeds the point in 3D on the plane z = 0, copying x and y unchanged.
            /// </summary>
            public doublexyz ToR3()
            {
                doublexyz Result = new doublexyz();
                checked
                {
                    Result.x = x;
                    Result.y = y;
                    Result.z = 0;
                    return Result;
                }
            }
            public static doublexy operator +(doublexy V1, doublexy V2)
            {
                doublexy Result = new doublexy();
                checked
                {
                    doublexy Sum = new doublexy();
                    Sum.x = FloatCheck.Finite(V1.x + V2.x);
                    Sum.y = FloatCheck.Finite(V1.y + V2.y);
                    Result = Sum;
                    return Result;
                }
            }
            public static doublexy operator -(doublexy V1, doublexy V2)
            {
                doublexy Result = new doublexy();
                checked
                {
                    doublexy Sub = new doublexy();
                    Sub.x = FloatCheck.Finite(V1.x - V2.x);
                    Sub.y = FloatCheck.Finite(V1.y - V2.y);
                    Result = Sub;
                    return Result;
                }
            }
            public static doublexy operator -(doublexy V1)
            {
                doublexy Result = new doublexy();
                checked
                {
                    doublexy Sub = new doublexy();
                    Sub.x = FloatCheck.Finite(-V1.x);
                    Sub.y = FloatCheck.Finite(-V1.y);
                    Result = Sub;
                    return Result;
                }
            }
            public static doublexy operator *(System.Double Scalar, doublexy V2)
            {
                doublexy Result = new doublexy();
                checked
                {
                    doublexy P = new doublexy();
                    P.x = ((double)(FloatCheck.Finite(Scalar * V2.x)));
                    P.y = ((double)(FloatCheck.Finite(Scalar * V2.y)));
                    Result = P;
                    return Result;
                }
            }
            /// <summary>
            /// Divides by a with no zero guard; dividing by 0 throws through FloatCheck.
            /// </summary>
            public static doublexy operator /(doublexy V, System.Double a)
            {
                doublexy Result = new doublexy();
                checked
                {
                    doublexy P = new doublexy();
                    P.x = ((double)(FloatCheck.Finite(V.x / a)));
                    P.y = ((double)(FloatCheck.Finite(V.y / a)));
                    Result = P;
                    return Result;
                }
            }
            /// <summary>
            /// Assigns the fields before calling SetCoordinates, as a struct constructor requires
            /// before an instance method call.
            /// </summary>
            public doublexy(double X, double Y)
            {
                this.x = X;
                this.y = Y;
                SetCoordinates(X, Y);
            }
        }
        #region  unit GalreTia.DefinitionType

        /// <summary>
        /// Four doubles with no methods; nothing relates x2 and y2 to x and y.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct doublexy2
        {
            public double x;
            public double y;
            public double x2;
            public double y2;
        }


        /// <summary>
        /// Plain pair of doubles; nothing enforces ValMin &lt;= ValMax.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct doubleMinMax
        {
            public double ValMin;
            public double ValMax;
        }


        /// <summary>
        /// Six doubles grouped in min/max pairs, with no methods or ordering enforced.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct doubleComplexResult
        {
            public double ValMin1;
            public double ValMax1;
            public double ValMin2;
            public double ValMax2;
            public double AngleMin;
            public double AngleMax;
        }
        

        /// <summary>
        /// Float pair whose operators act on ValMin and ValMax independently without swapping them.
        /// Scaling by a negative number therefore gives ValMin &gt; ValMax; for example, −1 * (1,2)
        /// gives (−1,−2).
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct singleMinMax
        {
            public float ValMin;
            public float ValMax;

            /// <summary>
            /// A float sum beyond float range, for example 3e38f + 3e38f, becomes infinity and
            /// throws.
            /// </summary>
            public static singleMinMax operator +(singleMinMax V1, singleMinMax V2)
            {
                singleMinMax Result = new singleMinMax();

                checked
                {
                    Result.ValMin =
                        FloatCheck.Finite((float)(FloatCheck.Finite((float)(V1.ValMin + V2.ValMin))));
                    (Result.ValMax) =
                        FloatCheck.Finite((float)(FloatCheck.Finite((float)(V1.ValMax + V2.ValMax))));
                }

                return Result;
            }
            
            /// <summary>
            /// Subtracts ValMin from ValMin and ValMax from ValMax, not the crossed bounds; (5,9) −
            /// (1,2) gives (4,7).
            /// </summary>
            public static singleMinMax operator -(singleMinMax V1, singleMinMax V2)
            {
                singleMinMax Result = new singleMinMax();

                checked
                {
                    Result.ValMin =
                        FloatCheck.Finite((float)(FloatCheck.Finite((float)(V1.ValMin - V2.ValMin))));
                    (Result.ValMax) =
                        FloatCheck.Finite((float)(FloatCheck.Finite((float)(V1.ValMax - V2.ValMax))));
                }

                return Result;
            }
            
            /// <summary>
            /// Widens to double, negates, then narrows back to float before the float check.
            /// </summary>
            public static singleMinMax operator -(singleMinMax V1)
            {
                singleMinMax Result = new singleMinMax();

                checked
                {
                    Result.ValMin =
                        FloatCheck.Finite((float)(FloatCheck.Finite(-((double)(V1.ValMin)))));
                    (Result.ValMax) =
                        FloatCheck.Finite((float)(FloatCheck.Finite(-((double)(V1.ValMax)))));
                }

                return Result;
            }
            
            /// <summary>
            /// The product is checked in double and then again after narrowing, so 1e10 * 1e30f
            /// passes the first check but becomes infinity as a float and throws.
            /// </summary>
            public static singleMinMax operator *(double Scalar, singleMinMax V2)
            {
                singleMinMax Result = new singleMinMax();

                checked
                {
                    Result.ValMin =
                        FloatCheck.Finite((float)(FloatCheck.Finite(Scalar * ((double)(V2.ValMin)))));
                    (Result.ValMax) =
                        FloatCheck.Finite((float)(FloatCheck.Finite(Scalar * ((double)(V2.ValMax)))));
                }

                return Result;
            }
            
            /// <summary>
            /// Dividing by 0 gives infinity or NaN in double, and the first check throws; a tiny
            /// divisor can also overflow only after narrowing to float.
            /// </summary>
            public static singleMinMax operator /(singleMinMax V, double a)
            {
                singleMinMax Result = new singleMinMax();

                checked
                {
                    Result.ValMin =
                        FloatCheck.Finite((float)(FloatCheck.Finite(((double)(V.ValMin)) / a)));
                    (Result.ValMax) =
                        FloatCheck.Finite((float)(FloatCheck.Finite(((double)(V.ValMax)) / a)));
                }

                return Result;
            }
        }


        /// <summary>
        /// Float version of doubleComplexResult; no methods or ordering are enforced.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct singleMinMaxComplexResult
        {
            public float ValMin1;
            public float ValMax1;
            public float ValMin2;
            public float ValMax2;
            public float AngleMin;
            public float AngleMax;
        }
        

        /// <summary>
        /// Three float arrays that are null by default; nothing here requires them to have matching
        /// lengths.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct singleComplexResult
        {
            public float[] Val1;
            public float[] Val2;
            public float[] Angle;
        }


        /// <summary>
        /// Two singleMinMax values; their operators can be used on each member separately.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct SupInfResult
        {
            public singleMinMax Sup;
            public singleMinMax Inf;
        }
        

        /// <summary>
        /// Plain int pair with default zeroes.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct Integer2
        {
            public int int1;
            public int int2;
        }


        /// <summary>
        /// Plain int triple with default zeroes.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct Integer3
        {
            public int int1;
            public int int2;
            public int int3;
        }
        

        /// <summary>
        /// Plain groups of two to five doubles (this and the following structs), with no methods.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T2Double
        {
            public double Val1;
            public double Val2;
        }
        

        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T3Double
        {
            public double Val1;
            public double Val2;
            public double Val3;
        }
        

        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T4Double
        {
            public double Val1;
            public double Val2;
            public double Val3;
            public double Val4;
        }
        

        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T5Double
        {
            public double Val1;
            public double Val2;
            public double Val3;
            public double Val4;
            public double Val5;
        }
        

        /// <summary>
        /// Three 3D vertices in field order; no orientation or degeneracy is checked.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct TTriangle
        {
            public doublexyz S1;
            public doublexyz S2;
            public doublexyz S3;
        }
        

        /// <summary>
        /// 2D counterpart of TTriangle, with no checks on its vertices.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct TTriangle2D
        {
            public doublexy S1;
            public doublexy S2;
            public doublexy S3;
        }
        

        /// <summary>
        /// Groups of two or three 3D points with no relation enforced between them.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T2DoubleXYZ
        {
            public doublexyz P1;
            public doublexyz P2;
        }
        

        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T3DoubleXYZ
        {
            public doublexyz P1;
            public doublexyz P2;
            public doublexyz P3;
        }
        

        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T2DoubleXY
        {
            public doublexy P1;
            public doublexy P2;
        }

        /// <summary>
        /// Unlike the neighbouring records, this struct has no Serializable attribute, so runtime
        /// binary serialization of it, or of a serializable type that holds it, throws
        /// SerializationException.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T4DoubleXY
        {
            public doublexy P1;
            public doublexy P2;
            public doublexy P3;
            public doublexy P4;
        }
        

        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct T5DoubleXY
        {
            public doublexy P1;
            public doublexy P2;
            public doublexy P3;
            public doublexy P4;
            public doublexy P5;
        }


        /// <summary>
        /// Wraps a string array that is null until assigned.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct ArrayOfStrings
        {
            public string[] List;
        }
        

        /// <summary>
        /// Record whose coData array is null by default; nothing here ties coType to the contents
        /// or length of coData.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct TNewCombinatie
        {
            public string nm;
            public int coType;
            public double[] coData;
            public bool ReedsBerekend;
        }
        

        /// <summary>
        /// Four int parts with default value equality; no ordering or comparison is defined.
        /// </summary>
        [Serializable()]
        [StructLayout(LayoutKind.Auto)]
        [TUnitName("Galretia.DefinitionType")]
        public struct TVersionNumber
        {
            public int num1;
            public int num2;
            public int num3;
            public int num4;
        }
        #endregion

        #endregion
}
