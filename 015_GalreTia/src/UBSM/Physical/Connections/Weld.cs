/*
 * Records one weld: its name and electrode type, the 3D polyline path it follows, the main and
 * secondary parts it joins by ID and part type, whether it runs all around, the welding site and
 * process, the preparation and weld type, and a key/value bag. The constructor creates the
 * reference members and sets the defaults, and Clone copies every field into a new instance.
 * Equals checks the fields in declaration order and stops at the first mismatch. GetHashCode
 * returns GetStaticHashCode, which folds the same fields with wrapping unsigned arithmetic.
 */
using System;
using System.Data.SqlTypes;

using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.UBSM.Physical.Connections
{
    [Serializable]
    public class Weld
        : ICloneable, IEquatable<Weld>, IHasheable
    {
        public int ID;
        public AliasedString Name;
        public string ElectrodeType;
        public System.Collections.Generic.List<PolylineVertex> Path3D;
        public int MainPartID;
        public PartType MainPartType;
        public int SecPartID;
        public PartType SecPartType;
        public bool AroundWeld;
        public AssemblySite WeldingSite;
        public WeldProcess WeldProcess;
        public PreparationType PreparationType;
        public WeldType WeldType;
        public KeyValues Information;

        #region Constructors, Initializers, Cloners

        /// <summary>
        /// Name, Path3D and Information are created here, and Initialize sets ElectrodeType to the
        /// empty string, so a new weld has no null reference field.
        /// </summary>
        public Weld()
        {
            Name = new AliasedString();
            Path3D = new System.Collections.Generic.List<PolylineVertex>();
            Information = new KeyValues();
            Initialize();
        }

        /// <summary>
        /// Builds on a new instance and overwrites every field; the path goes through
        /// InternalTools.CloneList and the reference members through their own Clone.
        /// </summary>
        public object Clone()
        {
            Weld result = new Weld();

            result.ID = ID;
            result.Name = (AliasedString)Name.Clone();
            // Strings are immutable, so copying the reference is enough.
            result.ElectrodeType = ElectrodeType;
            result.Path3D = InternalTools.CloneList(Path3D);
            result.MainPartID = MainPartID;
            result.MainPartType = MainPartType;
            result.SecPartID = SecPartID;
            result.SecPartType = SecPartType;
            result.AroundWeld = AroundWeld;
            result.WeldingSite = WeldingSite;
            result.WeldProcess = WeldProcess;
            result.PreparationType = PreparationType;
            result.WeldType = WeldType;
            result.Information = (KeyValues)Information.Clone();

            return result;
        }

        #endregion Constructors, Initializers, Cloners

        #region Comparers

        /// <summary>
        /// ElectrodeType is compared by ordinal string value, so null and the empty string count as
        /// different, and "E" and "e" also differ.
        /// </summary>
        public bool Equals(Weld other)
        {
            if ((object)other == null)
                return false;
            if (ID != other.ID)
                return false;
            if (!Name.Equals(other.Name))
                return false;
            if (ElectrodeType != other.ElectrodeType)
                return false;
            if (!InternalTools.AreEqual(Path3D, other.Path3D, true))
                return false;
            if (MainPartID != other.MainPartID)
                return false;
            if (MainPartType != other.MainPartType)
                return false;
            if (SecPartID != other.SecPartID)
                return false;
            if (SecPartType != other.SecPartType)
                return false;
            if (AroundWeld != other.AroundWeld)
                return false;
            if (WeldingSite != other.WeldingSite)
                return false;
            if (WeldProcess != other.WeldProcess)
                return false;
            if (PreparationType != other.PreparationType)
                return false;
            if (WeldType != other.WeldType)
                return false;
            if (!Information.Equals(other.Information))
                return false;

            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is Weld))
                return false;

            return Equals((Weld)other);
        }

        #endregion Comparers

        #region HashCode

        public int GetStaticHashCode()
        {
            unchecked
            {
                // Seed 53 and multiplier 65447, wrapping on overflow; the first step gives 53 ×
                // 65447 = 3,468,691 plus the hash of ID.
                uint hash = 53;
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
                // A null ElectrodeType skips this step entirely, so the remaining fields are
                // folded onto a hash that has had one multiplication fewer.
                if (ElectrodeType != null)
                    hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ElectrodeType, Hashfunction.CRC32);
                {
                    // The vertex sum starts at 47 and steps by 66359, so vertex order changes it;
                    // a null or empty path leaves it at 47.
                    uint hashSum = 47;
                    if (Path3D != null)
                        for (int i = 0; i < Path3D.Count; i++)
                            hashSum = 66359 * hashSum + (uint)ExternalTools.GetStaticHashCode(Path3D[i], Hashfunction.CRC32);
                    hash = 65447 * hash + hashSum;
                }
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(MainPartID, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(MainPartType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(SecPartID, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(SecPartType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(AroundWeld, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(WeldingSite, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(WeldProcess, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(PreparationType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(WeldType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }
        public override int GetHashCode() { return GetStaticHashCode(); }

        #endregion HashCode

        #region Initializers

        /// <summary>
        /// Defaults for a new weld: not all around, made in the workshop, no preparation,
        /// WeldProcess.SMAW, a fillet weld and an empty electrode type.
        /// </summary>
        private void Initialize()
        {
            AroundWeld = false;
            WeldingSite = AssemblySite.Workshop;
            PreparationType = PreparationType.NoPreparation;
            WeldProcess = WeldProcess.SMAW;
            WeldType = WeldType.FilletWeld;
            ElectrodeType = string.Empty;
        }

        #endregion Initializers

        /// <summary>
        /// Each constant's value is the same text as its name.
        /// </summary>
        public static class KeyVal
        {
            public const string EffectiveThroat = "EffectiveThroat";
            public const string SecPartThickness = "SecPartThickness";
            public const string Size = "Size";
            public const string Length = "Length";
            public const string RootOpening = "RootOpening";
            public const string Angle = "Angle";
        }
    }
}
