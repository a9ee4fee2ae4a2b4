/*
 * Holds a sample count and a list of crane load definitions, and supports copying, equality and a
 * hash over both. The constructor creates the empty list and then sets SampleCount to 0. Equals
 * and GetStaticHashCode check SampleCount first and the list second. GetHashCode forwards to
 * GetStaticHashCode.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Loads
{
    [Serializable]
    public class CraneLoadSettings : ICloneable, IEquatable<CraneLoadSettings>, IHasheable
    {
        public int SampleCount;
        public List<CraneLoad> LoadDefinition;

        void Initialize()
        {
            // A new settings object starts with a count of 0 and an empty definition list.
            SampleCount = 0;
        }

        /// <summary>
        /// Constructs a new instance of the CraneLoadSettings class.
        /// Initializes all values to the default settings.
        /// </summary>
        public CraneLoadSettings()
        {
            LoadDefinition = new List<CraneLoad>();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the CraneLoadSettings class
        /// </summary>
        /// <returns>A copy of the current CraneLoadSettings</returns>
        public object Clone()
        {
            var cl = new CraneLoadSettings();
            cl.SampleCount = this.SampleCount;
            // The new list comes from InternalTools.CloneList rather than from the default
            // instance's empty list.
            cl.LoadDefinition = InternalTools.CloneList(LoadDefinition);
            return cl;
        }

        public bool Equals(CraneLoadSettings other)
        {
            if (other == null)
                return false;
            if (this.SampleCount != other.SampleCount)
                return false;
            // Unequal counts return false before the list is compared.
            if (!InternalTools.AreEqual(LoadDefinition, other.LoadDefinition, true))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is CraneLoadSettings))
                return false;
            return Equals((CraneLoadSettings)other);
        }

        public int GetStaticHashCode()
        {
            uint hash = 97;
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(SampleCount, Hashfunction.CRC32);
            // Load definitions accumulate in their own hash from seed 47 with multiplier 66359; a
            // null or empty list adds 47 in the final mix.
            uint hash0 = 47;
            if (LoadDefinition != null)
            {
                for (int i = 0; i < LoadDefinition.Count; i++)
                {
                    hash0 = 66359 * hash0 + (uint)ExternalTools.GetStaticHashCode(LoadDefinition[i], Hashfunction.CRC32);
                }
            }
            hash = 65929 * hash + hash0;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
