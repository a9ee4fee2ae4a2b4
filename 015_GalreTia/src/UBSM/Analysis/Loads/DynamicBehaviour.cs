/*
 * Describes how a load behaves dynamically: a behaviour type, support-acceleration parameters, a
 * function type string and a list of key/double parameters. It supports copying, equality and a
 * hash over these fields. The constructor creates the nested settings and the empty list, and
 * Initialize sets the type to DynamicLoad and FunctionType to an empty string. GetStaticHashCode
 * skips FunctionType when it is null, and GetHashCode returns that value.
 */
using GalreTia.UBSM.General;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Loads
{
    [Serializable]
    public class DynamicBehaviour : ICloneable, IEquatable<DynamicBehaviour>, IHasheable
    {
        public DynamicBehaviourType BehaviourType;
        public SupportAccelerationParameters SupportAccelerationSettings;
        public string FunctionType;
        public List<KeyDoubleValue> Parameters;

        void Initialize()
        {
            BehaviourType = DynamicBehaviourType.DynamicLoad;
            // An empty string, not null, is the default, so a fresh instance contributes a
            // FunctionType term to its hash.
            FunctionType = string.Empty;
        }

        /// <summary>
        /// Constructs a new instance of the DynamicBehaviour class.
        /// Initializes all values to the default settings.
        /// </summary>
        public DynamicBehaviour()
        {
            SupportAccelerationSettings = new SupportAccelerationParameters();
            Parameters = new List<KeyDoubleValue>();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the DynamicBehaviour class
        /// </summary>
        /// <returns>A copy of the current DynamicBehaviour</returns>
        public object Clone()
        {
            var db = new DynamicBehaviour();
            db.BehaviourType = this.BehaviourType;
            // The nested settings are cloned, while FunctionType is a string and is assigned
            // directly.
            db.SupportAccelerationSettings = (SupportAccelerationParameters)this.SupportAccelerationSettings.Clone();
            db.FunctionType = this.FunctionType;
            db.Parameters = InternalTools.CloneList(Parameters);
            return db;
        }

        public bool Equals(DynamicBehaviour other)
        {
            if (other == null)
                return false;
            if (this.BehaviourType != other.BehaviourType)
                return false;
            if (!this.SupportAccelerationSettings.Equals(other.SupportAccelerationSettings))
                return false;
            // String != compares by value; null and an empty string count as different here.
            if (this.FunctionType != other.FunctionType)
                return false;
            if (!InternalTools.AreEqual(Parameters, other.Parameters, true))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is DynamicBehaviour))
                return false;
            return Equals((DynamicBehaviour)other);
        }

        public int GetStaticHashCode()
        {
            uint hash = 127;
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(BehaviourType, Hashfunction.CRC32);
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(SupportAccelerationSettings, Hashfunction.CRC32);
            // When FunctionType is null this mixing step is skipped entirely, so the hash has one
            // fewer multiply-add term.
            if (FunctionType != null)
                hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(FunctionType, Hashfunction.CRC32);
            // Parameters are folded from seed 47 with multiplier 66359 and then mixed in as one
            // term.
            uint hash0 = 47;
            if (Parameters != null)
            {
                for (int i = 0; i < Parameters.Count; i++)
                {
                    hash0 = 66359 * hash0 + (uint)ExternalTools.GetStaticHashCode(Parameters[i], Hashfunction.CRC32);
                }
            }
            hash = 65731 * hash + hash0;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
