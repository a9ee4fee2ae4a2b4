/*
 * Box aligned to three axes given by the caller that encloses a set of global points. The
 * constructor projects the points into the axes' frame and takes an axis-aligned BoundingBox
 * there. It then maps that box's min, max and center back to global coordinates. The eight corners
 * are built by stepping from the min and max points along local Y and Z, so the back and front
 * faces lie apart along local X. ApplyLocalOffsets grows the box on every side and rebuilds the
 * corners, and GetPlane turns three corners of a face into a plane.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    public class OrientedBoundingBox3D
    {
        private readonly Vector3 _localX;
        private readonly Vector3 _localY;
        private readonly Vector3 _localZ;

        public Vector3 Size { get; private set; }
        public Vector3 Center { get; private set; }

        public Vector3 BackSideBottomLeftPoint { get; private set; }

        public Vector3 BackSideBottomRightPoint { get; private set; }

        public Vector3 BackSideTopLeftPoint { get; private set; }

        public Vector3 BackSideTopRightPoint { get; private set; }

        public Vector3 FrontSideBottomLeftPoint { get; private set; }

        public Vector3 FrontSideBottomRightPoint { get; private set; }

        public Vector3 FrontSideTopLeftPoint { get; private set; }

        public Vector3 FrontSideTopRightPoint { get; private set; }
        
        public OrientedBoundingBox3D(Vector3 localX, Vector3 localY, Vector3 localZ, List<Vector3> pointsInGlobal)
        {
            _localX = localX.Clone() as Vector3;
            _localY = localY.Clone() as Vector3;
            _localZ = localZ.Clone() as Vector3;

            // Each transformed point holds its dot products with the three axes, so the box
            // computed next is axis-aligned in the local frame.
            List<Vector3> transformedPoints = Transform(pointsInGlobal, true);
            var preRes = new BoundingBox<Vector3>(transformedPoints);
            var finalPoints = new List<Vector3>() { preRes.MinValues, preRes.MaxValues, preRes.Center };

            var points = Transform(finalPoints, false);
            // Size stays in local terms: its X, Y and Z are the extents along the local axes.
            Size = preRes.Size;
            var minPoint = points[0];
            var maxPoint = points[1];
            Center = points[2];
            SetCornerPoints(minPoint, maxPoint);
        }

        private void SetCornerPoints(Vector3 minPoint, Vector3 maxPoint)
        {
            // Only Size.Y and Size.Z are used; the X extent is implied by the gap between the min
            // and max points.
            var fyV = Size.Y*_localY;
            var fzV = Size.Z*_localZ;
            BackSideBottomLeftPoint = minPoint;
            BackSideBottomRightPoint = minPoint + fyV;
            BackSideTopLeftPoint = minPoint + fzV;
            BackSideTopRightPoint = minPoint + fyV + fzV;
            // The front corners step back from the max point. With orthonormal axes they equal the
            // back corners shifted by Size.X along local X.
            FrontSideBottomLeftPoint = maxPoint - fzV - fyV;
            FrontSideBottomRightPoint = maxPoint - fzV;
            FrontSideTopLeftPoint = maxPoint - fyV;
            FrontSideTopRightPoint = maxPoint;
        }

        public void ApplyLocalOffsets(double xOffset, double yOffset, double zOffset)
        {
            // Each face moves outward by its offset, so each extent grows by twice that offset.
            // Example: Size (2,2,2) with offsets of 1 becomes (4,4,4), and the center does not
            // move.
            Size.X += 2.0 * xOffset;
            Size.Y += 2.0 * yOffset;
            Size.Z += 2.0 * zOffset;
            // The min point moves back along all three axes and the max point moves forward, then
            // the corners are rebuilt from the enlarged Size.
            var offsetVector = xOffset * _localX + yOffset * _localY + zOffset * _localZ;
            var minPoint = BackSideBottomLeftPoint - offsetVector;
            var maxPoint = FrontSideTopRightPoint + offsetVector;
            SetCornerPoints(minPoint, maxPoint);
        }

        public Plane GetPlane(OrientedBoundingBoxSide side)
        {
            Vector3 p1;
            Vector3 p2;
            Vector3 p3;
            // Each case picks three corners of the requested face. Their order sets which way the
            // normal from the cross product below points.
            switch(side)
            {
                case OrientedBoundingBoxSide.Top:
                    p1 = BackSideTopLeftPoint;
                    p2 = BackSideTopRightPoint;
                    p3 = FrontSideTopRightPoint;
                    break;
                case OrientedBoundingBoxSide.Left:
                    p1 = BackSideBottomLeftPoint;
                    p2 = BackSideTopLeftPoint;
                    p3 = FrontSideBottomLeftPoint;
                    break;
                case OrientedBoundingBoxSide.Bottom:
                    p1 = BackSideBottomRightPoint;
                    p2 = BackSideBottomLeftPoint;
                    p3 = FrontSideBottomRightPoint;
                    break;
                case OrientedBoundingBoxSide.Front:
                    p1 = FrontSideBottomRightPoint;
                    p2 = FrontSideBottomLeftPoint;
                    p3 = FrontSideTopLeftPoint;
                    break;
                case OrientedBoundingBoxSide.Back:
                    p1 = BackSideTopRightPoint;
                    p2 = BackSideTopLeftPoint;
                    p3 = BackSideBottomLeftPoint;
                    break;
                default:    //OrientedBoundingBoxSide.Right
                    p1 = BackSideTopRightPoint;
                    p2 = BackSideBottomRightPoint;
                    p3 = FrontSideTopRightPoint;
                    break;
            }

            var origin = p1.Clone() as Vector3;
            var x = p2 - p1;
            var y = p3 - p1;
            // The normal is y cross x, built from the edges p3-p1 and p2-p1, then scaled to unit
            // length.
            var normal = y.CrossProduct(x);
            normal.Normalize();

            return new Plane(origin, normal);
        }

        private List<Vector3> Transform(List<Vector3> input, bool fromGlobalToLocal)
        {
            var res = new List<Vector3>(input.Count);
            // Empty input returns an empty list without building the matrix.
            if (input.Count > 0)
            {
                
                var transfMatrix = new DenseMatrix(3);
                for (int i = 0; i < 3; i++)
                {
                    // The rows are the axes, so each result component is the point's dot product
                    // with one axis.
                    if(fromGlobalToLocal)
                    {
                        transfMatrix[0, i] = _localX[i];
                        transfMatrix[1, i] = _localY[i];
                        transfMatrix[2, i] = _localZ[i];
                    }
                    else
                    {
                        // The columns are the axes, so the result is the sum of the local
                        // coordinates times their axes. For orthonormal axes this undoes the
                        // global-to-local direction.
                        transfMatrix[i, 0] = _localX[i];
                        transfMatrix[i, 1] = _localY[i];
                        transfMatrix[i, 2] = _localZ[i];
                    }
                }
                input.ForEach(
                    p =>
                    {
                        // The product's first three components are copied into a new Vector3 for
                        // the result list.
                        var d = transfMatrix*p;
                        res.Add(new Vector3(d[0], d[1], d[2]));
                    });
            }
            return res;
        }
    }
}
