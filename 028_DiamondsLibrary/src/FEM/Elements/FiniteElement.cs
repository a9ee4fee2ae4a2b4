using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;
using Declarations2.Math;
using DiamondsLibrary.Geometry;
using DiamondsLibrary.Materials;

namespace DiamondsLibrary.FEM.Elements
{
    /// <summary>This class gives access to the ID and material and can give the stiffness matrix.</summary>
    [Serializable]
    public abstract class FiniteElement : ICloneable
    {
        /// <summary>
        /// The large value to substitute for infinite stiffness.
        /// </summary>
        public const double INFINITE = 1e13;

        /// <summary>
        /// The numerically zero value (used to exclude very small elements).
        /// </summary>
        public const double ZERO = 1e-6;

        /// <summary>
        /// The element's reference number for the results.
        /// </summary>
        public int ID;

        /// <summary>
        /// Gets or sets the geometry parents.
        /// </summary>
        public List<GeometryElement> GeometryParents;

        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        public Material Material;

        /// <summary>
        /// The coordinate systems (x, y and z) of this element.
        /// </summary>
        public CoordinateSystem LocalCS;

        ///<summary>
        /// Calculates the elastic stiffness matrix, in local coordinates
        /// (coordinates are the unknown displacements).
        ///</summary> 
        public abstract DenseMatrix LocalStiffness();

        ///<summary>
        /// Calculates the mass matrix, in local coordinates
        /// (using 3rd order translational accelerations, and rotations).
        /// </summary>
        public abstract DenseMatrix LocalMass();

        /// <summary>
        ///<see cref="System.ICloneable.Clone"/>
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// Initializes a new instance of the <see cref="FiniteElement"/> class.
        /// </summary>
        public FiniteElement()
        {
            GeometryParents = new List<GeometryElement>();
        }

        /// <summary>
        /// Removes any duplicate elements from the geometry parents list.
        /// </summary>
        public void Purify()
        {
            // Pairs are compared with ==. The first occurrence is kept and later ones are removed,
            // so the relative order of the remaining parents is preserved.
            if (this.GeometryParents.Count > 1)
            {
                for (int i = 0; i < this.GeometryParents.Count; i++)
                {
                    for (int j = i + 1; j < this.GeometryParents.Count; j++)
                    {
                        if (this.GeometryParents[i] == this.GeometryParents[j])
                        {
                            this.GeometryParents.RemoveAt(j);
                            // Stepping back re-examines the item that shifted into slot j after
                            // RemoveAt; without this, back-to-back duplicates would be skipped.
                            j--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the transform matrix for this element's coordinate system from global to elements.
        /// </summary>
        /// <returns></returns>
        public DenseMatrix CoordinateSystemMatrix()
        {
            // The rows are the local axes in global components. For orthonormal axes, T times a
            // global vector gives its local x, y and z components.
            DenseMatrix T = new DenseMatrix(3);
            T[0, 0] = LocalCS.AxisX.X;
            T[0, 1] = LocalCS.AxisX.Y;
            T[0, 2] = LocalCS.AxisX.Z;
            T[1, 0] = LocalCS.AxisY.X;
            T[1, 1] = LocalCS.AxisY.Y;
            T[1, 2] = LocalCS.AxisY.Z;
            T[2, 0] = LocalCS.AxisZ.X;
            T[2, 1] = LocalCS.AxisZ.Y;
            T[2, 2] = LocalCS.AxisZ.Z;
            return T;
        }
    }
}
