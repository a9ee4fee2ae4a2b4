using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.General;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Holds an element type, a list of IDs and a key-value set of mesh options. The KeyVal
    /// constants name entries in MeshSettings. Their string values are the stored keys, so editing
    /// one stops existing entries from matching.
    /// </summary>
    [Serializable]
    public class Settings : ICloneable, IEquatable<Settings>, IHasheable
    {
        /// <summary>
        /// Settings KeyValue list keywords
        /// </summary>
        public static class KeyVal
        {
            /// <summary>
            /// Bar Division
            /// </summary>
            public const string BarDivision = "BarDivision";
            /// <summary>
            /// Minimum Bar Size
            /// </summary>
            public const string MinimumLineSize = "MinimumLineSize";
            /// <summary>
            /// Maximum Triangle Size
            /// </summary>
            public const string MaximumTriangleSize = "MaximumTriangleSize";
            /// <summary>
            /// Minimum Triangle Size
            /// </summary>
            public const string MinimumTriangleSize = "MinimumTriangleSize";
            /// <summary>
            /// Subdivide Triangles
            /// </summary>
            public const string SubDivideTriangles = "SubDivideTriangles";
            /// <summary>
            /// Minimum Triangle Refinement
            /// </summary>
            public const string MinimumTriangleSizeRefinementFactor = "MinimumTriangleSizeRefinementFactor";
            /// <summary>
            /// Minimum Edge Division
            /// </summary>
            public const string MinimumEdgeDivision = "MinimumEdgeDivision";
            /// <summary>
            /// Mesh Division in the X dimension
            /// </summary>
            public const string MeshDivisionX = "MeshDivisionX";
            /// <summary>
            /// Mesh Division in the Z dimension
            /// </summary>
            public const string MeshDivisionZ = "MeshDivisionZ";
            /// <summary>
            /// Force the generation of Delaunay mesh
            /// </summary>
            public const string ForceDelaunay = "ForceDelaunay";
            /// <summary>
            /// Force an even mesh division
            /// </summary>
            public const string ForceEvenDivisions = "ForceEvenDivisions";
        }

        public AnalysisElementType ElementType;
        public List<int> IDs;
        public KeyValues MeshSettings;

        void Initialize()
        {
            // Undefined until a caller sets it. Clone copies whatever type the source holds.
            ElementType = AnalysisElementType.Undefined;
        }

        /// <summary>
        /// Constructs a new instance of the Settings class.
        /// Initializes all values to the default settings.
        /// </summary>
        public Settings()
        {
            IDs = new List<int>();
            MeshSettings = new KeyValues();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the Settings class
        /// </summary>
        /// <returns>A copy of the current Settings</returns>
        public object Clone()
        {
            var s = new Settings();
            s.ElementType = this.ElementType;
            s.IDs = InternalTools.CloneList(IDs);
            s.MeshSettings = (KeyValues)this.MeshSettings.Clone();
            return s;
        }

        /// <summary>
        /// ElementType must match exactly. IDs are compared through AreEqual and MeshSettings
        /// through its own Equals.
        /// </summary>
        public bool Equals(Settings other)
        {
            if (other == null)
                return false;
            if (this.ElementType != other.ElementType)
                return false;
            if (!InternalTools.AreEqual(IDs, other.IDs, true))
                return false;
            if (!this.MeshSettings.Equals(other.MeshSettings))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is Settings))
                return false;
            return Equals((Settings)other);
        }

        public int GetStaticHashCode()
        {
            // Fold order is ElementType, then the ID list as one value, then MeshSettings, with
            // seed 83 and multiplier 65731. Moving the MeshSettings step ahead of the list changes
            // every stored hash.
            uint hash = 83;
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(ElementType, Hashfunction.CRC32);
            // A null IDs list hashes like an empty one: the loop is skipped and 47 is folded in.
            uint hash0 = 47;
            if (IDs != null)
            {
                for (int i = 0; i < IDs.Count; i++)
                {
                    hash0 = 66359 * hash0 + (uint)ExternalTools.GetStaticHashCode(IDs[i], Hashfunction.CRC32);
                }
            }
            hash = 65731 * hash + hash0;
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(MeshSettings, Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
