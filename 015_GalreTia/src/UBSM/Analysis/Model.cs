using System;
using System.Collections.Generic;

using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.Analysis.Mesh;
using GalreTia.UBSM.Analysis.Results;
using GalreTia.UBSM.Analysis.Fire;
using GalreTia.UBSM.Analysis.Loads;
using GalreTia.UBSM.General;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis
    {
    /// <summary>
    /// A UBSM Analysis File. A UBSM Analysis file is a file with an XML heading,
    /// containing information on the version, build. It has an opening node 
    /// that opens the UBSIF tag and has a Type attribute, signifying the type
    /// of the object in it. The possible types are Unit, Settings, Model and
    /// Results. When the node is closed, it is closed with the UBSIF string,
    /// without any _starting_indicator.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class Model : ICloneable, IEquatable<Model>, IEquatableContent<Model>,
                         IEquatableContent, IHasheable
        {
        #region Content

        /// <summary>
        /// The Aliased Name of this model.
        /// </summary>
        public AliasedString Name;

        /// <summary>
        /// The ID of this model.
        /// </summary>
        [IsNotContent]
        public Guid ID;

        /// <summary>
        /// The functions present in this model.
        /// </summary>
        public List<Function> Functions;

        /// <summary>
        /// The Soil Profiles in this model.
        /// </summary>
        public List<SoilProfile> SoilProfiles;

        /// <summary>
        /// Material Properties used in this model.
        /// </summary>
        public List<MaterialProperties> MaterialProperties;

        /// <summary>
        /// Section Properties used in this model.
        /// </summary>
        public List<SectionProperties> SectionProperties;

        /// <summary>
        /// The points in this model.
        /// </summary>
        public List<Point> Points;

        /// <summary>
        /// The Bars in this model.
        /// </summary>
        public List<Bar> Bars;

        /// <summary>
        /// The Plates in this model.
        /// </summary>
        public List<Plate> Plates;

        /// <summary>
        /// The BarGroups in this model.
        /// </summary>
        public List<BarGroup> BarGroups;

        /// <summary>
        /// The PlateGroups in this model.
        /// </summary>
        public List<PlateGroup> PlateGroups;

        /// <summary>
        /// The loads in this model.
        /// </summary>
        public ModelLoads Loads;

        /// <summary>
        /// The Geometry Meshes for this model.
        /// </summary>
        public List<GeometryMesh> GeometryMeshes;

        /// <summary>
        /// The Section Meshes for this model.
        /// </summary>
        public List<SectionMesh> SectionMeshes;

        /// <summary>
        /// ResultSets associated with this model.
        /// </summary>
        public List<ResultSet> Results;

        /// <summary>
        /// Connection Verifications associated with this model.
        /// </summary>
        public List<ItemVerification> ConnectionsVerification;

        /// <summary>
        /// The mesh settings used for this model.
        /// </summary>
        public List<Mesh.Settings> MeshSettings;

        /// <summary>
        /// Analysis settings used for this model.
        /// </summary>
        public Settings AnalysisSettings;

        /// <summary>
        /// Fire settings used for this model.
        /// </summary>
        public Fire.Settings FireSettings;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Model()
            {
            // add required objects.
            Name = new AliasedString();
            // Every collection and settings object is created non-null, because Clone, Equals and
            // the content checks call members on Name, Loads, AnalysisSettings and FireSettings
            // without null checks.
            Functions = new List<Function>();
            SoilProfiles = new List<SoilProfile>();
            MaterialProperties = new List<MaterialProperties>();
            SectionProperties = new List<SectionProperties>();
            Points = new List<Point>();
            Bars = new List<Bar>();
            Plates = new List<Plate>();
            BarGroups = new List<BarGroup>();
            PlateGroups = new List<PlateGroup>();
            Loads = new ModelLoads();
            GeometryMeshes = new List<GeometryMesh>();
            SectionMeshes = new List<SectionMesh>();
            Results = new List<ResultSet>();
            ConnectionsVerification = new List<ItemVerification>();
            MeshSettings = new List<Mesh.Settings>();
            AnalysisSettings = new Settings();
            FireSettings = new Fire.Settings();
            }

        #endregion

        #region Implementations

        /// <summary>
        /// Do a deep clone of the item.
        /// </summary>
        /// <returns>
        /// The clone.
        /// </returns>
        public object Clone()
            {
            // The constructor's allocations are overwritten by the clones below, so the copy
            // shares no mutable object with this model.
            var item = new Model();

            // Name, Loads, AnalysisSettings and FireSettings must be non-null here, or their Clone
            // calls throw.
            item.Name = (AliasedString)Name.Clone();
            // Guid is a value type, so the clone keeps the same ID. A clone therefore passes
            // Equals, which compares ID.
            item.ID = ID;
            // Every list goes through InternalTools.CloneList, so editing a list on the clone does
            // not touch the original.
            item.Functions = InternalTools.CloneList(Functions);
            item.SoilProfiles = InternalTools.CloneList(SoilProfiles);
            item.MaterialProperties = InternalTools.CloneList(MaterialProperties);
            item.SectionProperties = InternalTools.CloneList(SectionProperties);
            item.Points = InternalTools.CloneList(Points);
            item.Bars = InternalTools.CloneList(Bars);
            item.Plates = InternalTools.CloneList(Plates);
            item.BarGroups = InternalTools.CloneList(BarGroups);
            item.PlateGroups = InternalTools.CloneList(PlateGroups);
            item.Loads = (ModelLoads)Loads.Clone();
            item.GeometryMeshes = InternalTools.CloneList(GeometryMeshes);
            item.SectionMeshes = InternalTools.CloneList(SectionMeshes);
            item.Results = InternalTools.CloneList(Results);
            item.ConnectionsVerification = InternalTools.
                                               CloneList(ConnectionsVerification);
            item.MeshSettings = InternalTools.CloneList(MeshSettings);
            item.AnalysisSettings = (Settings)AnalysisSettings.Clone();
            item.FireSettings = (Fire.Settings)FireSettings.Clone();

            return item;
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        public bool Equals(Model other)
            {
            // A null argument is never equal, and this check keeps the member access below from
            // throwing.
            if (other == null) return false;


            if (!Name.Equals(other.Name)) return false;
            // Equals includes the ID, even though ID is marked [IsNotContent]. Two models with
            // identical content but different IDs are not Equal, yet they can pass
            // HasEqualContent.
            if (ID != other.ID) return false;
            // Every list comparison passes true, unlike the content checks below, which pass
            // false.
            if (!InternalTools.AreEqual(Functions, other.Functions, true)) return false;
            if (!InternalTools.AreEqual(SoilProfiles, other.SoilProfiles, true)) return false;
            if (!InternalTools.AreEqual(MaterialProperties,
                                        other.MaterialProperties, true)) return false;
            if (!InternalTools.AreEqual(SectionProperties,
                                        other.SectionProperties, true)) return false;
            if (!InternalTools.AreEqual(Points, other.Points, true)) return false;
            if (!InternalTools.AreEqual(Bars, other.Bars, true)) return false;
            if (!InternalTools.AreEqual(Plates, other.Plates, true)) return false;
            if (!InternalTools.AreEqual(BarGroups, other.BarGroups, true)) return false;
            if (!InternalTools.AreEqual(PlateGroups, other.PlateGroups, true)) return false;
            // Loads, AnalysisSettings and FireSettings are single objects, so they are compared
            // with their own Equals rather than through InternalTools.
            if (!Loads.Equals(other.Loads)) return false;
            if (!InternalTools.AreEqual(GeometryMeshes, other.GeometryMeshes, true)) return false;
            if (!InternalTools.AreEqual(SectionMeshes, other.SectionMeshes, true)) return false;
            if (!InternalTools.AreEqual(Results, other.Results, true)) return false;
            if (!InternalTools.AreEqual(ConnectionsVerification,
                                        other.ConnectionsVerification, true)) return false;
            if (!InternalTools.AreEqual(MeshSettings, other.MeshSettings, true)) return false;
            if (!AnalysisSettings.Equals(other.AnalysisSettings)) return false;
            if (!FireSettings.Equals(other.FireSettings)) return false;

            // Only reached when every field matches; the first mismatch returns false immediately.
            return true;
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        public override bool Equals(object other)
            {
            // if the other object is not a model, it can't be equal.
            if (!(other is Model)) return false;

            // check with the verified equality function.
            return Equals((Model)other);
            }

        /// <summary>
        /// Calculate a value based on all contents in this item that is not 
        /// changable into any other object. The hashing function used is 
        /// CRC32, which has adequate speed but 1-2% colission chance. The value
        /// does not depend on autoincrementing objects and is therefore 
        /// garanteed to be equal for 2 objects in 2 different instances of the
        /// program.
        /// </summary>
        /// <remarks>
        /// When implementing this item, please make sure to implement the 
        /// function in all future classes that derive from this class. NEVER
        /// use the GetHashCode function in content-based calcultions.
        /// </remarks>
        public int GetStaticHashCode()
            {
            // The seed 67 and the multiplier 65929 are shared by all three hash methods of Model.
            // Worked number: 65929 * 67 = 4417243 before the Name hash is added.
            uint hash = 67;

            hash = 65929 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)Name,
                       Hashfunction.CRC32);

            // The static hash includes ID, so two models that differ only in ID get different
            // static hashes. GetContentHashCode leaves ID out.
            hash = 65929 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)ID,
                       Hashfunction.CRC32);

            // Each list is folded into its own sub-hash seeded with 47, so null and empty lists
            // contribute the same value. A list with one element e gives 3118873 + e.
            uint subHash = 47;
            // The fold depends on element order, so the same items in a different order give a
            // different hash.
            if (Functions != null)
                for (int i = 0; i < Functions.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)Functions[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SoilProfiles != null)
                for (int i = 0; i < SoilProfiles.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)SoilProfiles[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (MaterialProperties != null)
                for (int i = 0; i < MaterialProperties.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)MaterialProperties[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SectionProperties != null)
                for (int i = 0; i < SectionProperties.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)SectionProperties[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Points != null)
                for (int i = 0; i < Points.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)Points[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Bars != null)
                for (int i = 0; i < Bars.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)Bars[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Plates != null)
                for (int i = 0; i < Plates.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)Plates[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (BarGroups != null)
                for (int i = 0; i < BarGroups.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)BarGroups[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (PlateGroups != null)
                for (int i = 0; i < PlateGroups.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)PlateGroups[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            // Loads is hashed as one object, between PlateGroups and GeometryMeshes; this position
            // is part of the value.
            hash = 65929 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)Loads,
                       Hashfunction.CRC32);

            subHash = 47;
            if (GeometryMeshes != null)
                for (int i = 0; i < GeometryMeshes.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)GeometryMeshes[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SectionMeshes != null)
                for (int i = 0; i < SectionMeshes.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)SectionMeshes[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Results != null)
                for (int i = 0; i < Results.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)Results[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (ConnectionsVerification != null)
                for (int i = 0; i < ConnectionsVerification.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)ConnectionsVerification[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (MeshSettings != null)
                for (int i = 0; i < MeshSettings.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)MeshSettings[i],
                                      Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            hash = 65929 * hash +
                   (uint)ExternalTools.
                       GetStaticHashCode((object)AnalysisSettings,
                           Hashfunction.CRC32);
            hash = 65929 * hash +
                   (uint)ExternalTools.
                       GetStaticHashCode((object)FireSettings,
                           Hashfunction.CRC32);

            // The sequence of steps fixes the value. Adding, removing or reordering a field
            // changes every model's hash, so values stored from earlier runs no longer match.
            return (int)hash;
            }

        /// <summary>
        /// Computes the hash code for this item, including all the contents 
        /// it has when created, and is suppossed to have during the entire 
        /// lifespan of the item.
        /// </summary>
        /// <returns>
        /// A hash of the model.
        /// </returns>
        /// <remarks>
        /// When implementing this item, please make sure to implement the 
        /// function in all future classes that derive from this class. NEVER
        /// use the GetHashCode function in content-based calcultions.
        /// </remarks>
        public override int GetHashCode()
            {
            // The hash depends on mutable fields, so a model must not be changed while it is a key
            // in a hashed collection.
            return GetStaticHashCode();
            }

        /// <summary>
        /// Calculate a value based on all contents in this item that is not 
        /// changable into any other object. The hashing function used is 
        /// CRC32, which has adequate speed but 1-2% colission chance. The value
        /// does not depend on autoincrementing objects and is therefore 
        /// garanteed to be equal for 2 objects in 2 different instances of the
        /// program.
        /// </summary>
        /// <remarks>
        /// When implementing this item, please make sure to implement the 
        /// function in all future classes that derive from this class. NEVER
        /// use the GetHashCode function in content-based calcultions.
        /// </remarks>
        public int GetContentHashCode()
            {
            // The seed and multiplier match GetStaticHashCode, but ID is skipped, so the content
            // hash differs from the static hash even for identical fields.
            uint hash = 67;

            // Name must be non-null, or this throws.
            hash = 65929 * hash +
                   (uint)Name.GetContentHashCode();

            // Elements in Functions through SectionProperties must be non-null here, because
            // GetContentHashCode is called on each one directly.
            uint subHash = 47;
            if (Functions != null)
                for (int i = 0; i < Functions.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)Functions[i].GetContentHashCode();
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SoilProfiles != null)
                for (int i = 0; i < SoilProfiles.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)SoilProfiles[i].GetContentHashCode();
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (MaterialProperties != null)
                for (int i = 0; i < MaterialProperties.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)MaterialProperties[i].GetContentHashCode();
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SectionProperties != null)
                for (int i = 0; i < SectionProperties.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)SectionProperties[i].GetContentHashCode();
            hash = 65929 * hash + subHash;

            // From Points onward, the elements are hashed with their static hash instead of a
            // content hash, so any ID-like fields those elements include take part in this value.
            subHash = 47;
            if (Points != null)
                for (int i = 0; i < Points.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)Points[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Bars != null)
                for (int i = 0; i < Bars.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)Bars[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Plates != null)
                for (int i = 0; i < Plates.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)Plates[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (BarGroups != null)
                for (int i = 0; i < BarGroups.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)BarGroups[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (PlateGroups != null)
                for (int i = 0; i < PlateGroups.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)PlateGroups[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            // Loads, AnalysisSettings and FireSettings enter through their static hash here as
            // well.
            hash = 65929 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)Loads,
                        Hashfunction.CRC32);

            subHash = 47;
            if (GeometryMeshes != null)
                for (int i = 0; i < GeometryMeshes.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)GeometryMeshes[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SectionMeshes != null)
                for (int i = 0; i < SectionMeshes.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)SectionMeshes[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Results != null)
                for (int i = 0; i < Results.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)Results[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (ConnectionsVerification != null)
                for (int i = 0; i < ConnectionsVerification.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)ConnectionsVerification[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (MeshSettings != null)
                for (int i = 0; i < MeshSettings.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)MeshSettings[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            hash = 65929 * hash +
                   (uint)ExternalTools.
                       GetStaticHashCode((object)AnalysisSettings,
                       Hashfunction.CRC32);
            hash = 65929 * hash +
                   (uint)ExternalTools.
                       GetStaticHashCode((object)FireSettings,
                       Hashfunction.CRC32);

            // Same layout as GetStaticHashCode without the ID step; keep both in step when adding
            // fields.
            return (int)hash;
            }

        /// <summary>
        /// Calculate a value based on all contents in this item that is not 
        /// changable into any other object. The hashing function used is 
        /// CRC32, which has adequate speed but 1-2% colission chance. The value
        /// does not depend on autoincrementing objects and is therefore 
        /// garanteed to be equal for 2 objects in 2 different instances of the
        /// program.
        /// </summary>
        /// <remarks>
        /// When implementing this item, please make sure to implement the 
        /// function in all future classes that derive from this class. NEVER
        /// use the GetHashCode function in content-based calcultions.
        /// </remarks>
        public int GetCriticalContentHashCode()
            {
            // This differs from GetContentHashCode only in the calls on Name and the first four
            // lists, which use their critical-content hash.
            uint hash = 67;

            // Name must be non-null, or this throws.
            hash = 65929 * hash +
                   (uint)Name.GetCriticalContentHashCode();

            // Elements of Functions, SoilProfiles, MaterialProperties and SectionProperties must
            // be non-null, because each is called directly.
            uint subHash = 47;
            if (Functions != null)
                for (int i = 0; i < Functions.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)Functions[i].GetCriticalContentHashCode();
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SoilProfiles != null)
                for (int i = 0; i < SoilProfiles.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)SoilProfiles[i].GetCriticalContentHashCode();
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (MaterialProperties != null)
                for (int i = 0; i < MaterialProperties.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)MaterialProperties[i].GetCriticalContentHashCode();
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SectionProperties != null)
                for (int i = 0; i < SectionProperties.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)SectionProperties[i].GetCriticalContentHashCode();
            hash = 65929 * hash + subHash;

            // The remaining fields are hashed exactly as in GetContentHashCode, so for these
            // fields the two methods give the same contribution.
            subHash = 47;
            if (Points != null)
                for (int i = 0; i < Points.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)Points[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Bars != null)
                for (int i = 0; i < Bars.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)Bars[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Plates != null)
                for (int i = 0; i < Plates.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)Plates[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (BarGroups != null)
                for (int i = 0; i < BarGroups.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)BarGroups[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (PlateGroups != null)
                for (int i = 0; i < PlateGroups.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)PlateGroups[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            hash = 65929 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)Loads,
                        Hashfunction.CRC32);

            subHash = 47;
            if (GeometryMeshes != null)
                for (int i = 0; i < GeometryMeshes.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)GeometryMeshes[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (SectionMeshes != null)
                for (int i = 0; i < SectionMeshes.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)SectionMeshes[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (Results != null)
                for (int i = 0; i < Results.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)Results[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (ConnectionsVerification != null)
                for (int i = 0; i < ConnectionsVerification.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)ConnectionsVerification[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            subHash = 47;
            if (MeshSettings != null)
                for (int i = 0; i < MeshSettings.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                              GetStaticHashCode((object)MeshSettings[i],
                              Hashfunction.CRC32);
            hash = 65929 * hash + subHash;

            hash = 65929 * hash +
                   (uint)ExternalTools.
                       GetStaticHashCode((object)AnalysisSettings,
                       Hashfunction.CRC32);
            hash = 65929 * hash +
                   (uint)ExternalTools.
                       GetStaticHashCode((object)FireSettings,
                       Hashfunction.CRC32);

            // ID is left out, as in GetContentHashCode.
            return (int)hash;
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        public bool HasEqualContent(object other)
            {
            // A null argument never has equal content.
            if (other == null) return false;

            // The type must match exactly. An instance of a class derived from Model skips the
            // content comparison and falls to Equals, which also compares ID.
            if (other.GetType() == typeof(Model))
                return HasEqualContent((Model)other);

            // Any other type is handled by Equals(object), which returns false for non-Model
            // objects.
            return Equals(other);
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        public bool HasEqualCriticalContent(object other)
            {
            // A null argument never has equal critical content.
            if (other == null) return false;

            // The same exact-type rule as HasEqualContent(object) applies: derived types fall back
            // to Equals, which compares ID.
            if (other.GetType() == typeof(Model))
                return HasEqualCriticalContent((Model)other);

            return Equals(other);
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        public bool HasEqualContent(Model other)
            {
            // A null argument never has equal content; the member access below would throw without
            // this check.
            if (other == null) return false;


            // ID is not compared here, so models with the same content but different IDs count as
            // equal.
            if (!Name.HasEqualContent(other.Name)) return false;
            // Every list comparison here passes false, where Equals passes true.
            if (!InternalTools.AreEqualContent(Functions, other.Functions,
                                               false)) return false;
            if (!InternalTools.AreEqualContent(SoilProfiles, other.SoilProfiles,
                                                false)) return false;
            if (!InternalTools.AreEqualContent(MaterialProperties,
                                                other.MaterialProperties,
                                                false)) return false;
            if (!InternalTools.AreEqualContent(SectionProperties,
                                               other.SectionProperties,
                                                false)) return false;
            if (!InternalTools.AreEqualContent(Points, other.Points, false))
                return false;
            if (!InternalTools.AreEqualContent(Bars, other.Bars, false)) return false;
            if (!InternalTools.AreEqualContent(Plates, other.Plates, false))
                return false;
            if (!InternalTools.AreEqualContent(BarGroups, other.BarGroups, false))
                return false;
            if (!InternalTools.AreEqualContent(PlateGroups, other.PlateGroups,
                                                false)) return false;
            // Loads, AnalysisSettings and FireSettings use plain Equals, not a content comparison.
            if (!Loads.Equals(other.Loads)) return false;
            if (!InternalTools.AreEqualContent(GeometryMeshes, other.GeometryMeshes,
                                               false)) return false;
            if (!InternalTools.AreEqualContent(SectionMeshes, other.SectionMeshes,
                                               false)) return false;
            if (!InternalTools.AreEqualContent(Results, other.Results, false))
                return false;
            if (!InternalTools.AreEqualContent(ConnectionsVerification,
                                                other.ConnectionsVerification,
                                                false)) return false;
            if (!InternalTools.AreEqualContent(MeshSettings, other.MeshSettings,
                                               false)) return false;
            if (!AnalysisSettings.Equals(other.AnalysisSettings)) return false;
            if (!FireSettings.Equals(other.FireSettings)) return false;

            // Reached only when every compared field matches.
            return true;
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        public bool HasEqualCriticalContent(Model other)
            {
            // A null argument never has equal critical content.
            if (other == null) return false;


            // Only this Name check differs from HasEqualContent(Model); the list and settings
            // comparisons are the same calls.
            if (!Name.HasEqualCriticalContent(other.Name)) return false;
            if (!InternalTools.AreEqualContent(Functions, other.Functions,
                                               false)) return false;
            if (!InternalTools.AreEqualContent(SoilProfiles, other.SoilProfiles,
                                                false)) return false;
            if (!InternalTools.AreEqualContent(MaterialProperties,
                                                other.MaterialProperties,
                                                false)) return false;
            if (!InternalTools.AreEqualContent(SectionProperties,
                                               other.SectionProperties,
                                                false)) return false;
            if (!InternalTools.AreEqualContent(Points, other.Points, false))
                return false;
            if (!InternalTools.AreEqualContent(Bars, other.Bars, false)) return false;
            if (!InternalTools.AreEqualContent(Plates, other.Plates, false))
                return false;
            if (!InternalTools.AreEqualContent(BarGroups, other.BarGroups, false))
                return false;
            if (!InternalTools.AreEqualContent(PlateGroups, other.PlateGroups,
                                                false)) return false;
            // Loads, AnalysisSettings and FireSettings again use plain Equals.
            if (!Loads.Equals(other.Loads)) return false;
            if (!InternalTools.AreEqualContent(GeometryMeshes, other.GeometryMeshes,
                                               false)) return false;
            if (!InternalTools.AreEqualContent(SectionMeshes, other.SectionMeshes,
                                               false)) return false;
            if (!InternalTools.AreEqualContent(Results, other.Results, false))
                return false;
            if (!InternalTools.AreEqualContent(ConnectionsVerification,
                                                other.ConnectionsVerification,
                                                false)) return false;
            if (!InternalTools.AreEqualContent(MeshSettings, other.MeshSettings,
                                               false)) return false;
            if (!AnalysisSettings.Equals(other.AnalysisSettings)) return false;
            if (!FireSettings.Equals(other.FireSettings)) return false;

            return true;
            }

        #endregion
        }
    }
