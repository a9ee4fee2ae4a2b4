/*
 * Describes one static load case: ID, Name, a disabled flag, its type and type description, a
 * parameter list, a sub load case list, and crane, wind and snow settings. The constructor fills
 * every reference member with a new empty object, and Initialize sets the flag and type defaults.
 * Clone, Equals and GetStaticHashCode cover the same eleven members in the same order, so a new
 * member must be added to all three.
 */
using GalreTia.UBSM.Math;
using GalreTia.UBSM.General;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Loads
{
    #region Classes
    [Serializable]
    public class StaticLoadCase : ICloneable, IEquatable<StaticLoadCase>, IHasheable
    {
        #region Fields
        /// <summary>
        /// Not set by the constructor, so a new case has ID 0. It takes part in equality and the
        /// hash like every other field.
        /// </summary>
        public int ID;

        public bool Disabled;

        public AliasedString Name;

        public bool AllSubLoadCasesTogether;
        public LoadCaseType LoadCaseType;
        public string LoadCaseTypeDescription;
        public List<LoadCaseParameters> Parameters;
        public List<StaticSubLoadCase> SubLoadCases;

        public CraneLoadSettings CraneLoadSettings;
        public WindLoadSettings WindLoadSettings;
        public SnowLoadSettings SnowLoadSettings;

        #endregion

        #region Methods
        private void Initialize()
        {
            this.Disabled = false;
            this.AllSubLoadCasesTogether = false;
            // C# allows any int in an enum, so Int32.MinValue is stored even if LoadCaseType has
            // no member with that value. Equals and the hash compare it like any other value.
            this.LoadCaseType = (LoadCaseType)Int32.MinValue;
            this.LoadCaseTypeDescription = String.Empty;
        }

        public StaticLoadCase()
        {
            this.Name = new AliasedString();

            this.Parameters = new List<LoadCaseParameters>();
            this.SubLoadCases = new List<StaticSubLoadCase>();

            this.CraneLoadSettings = new CraneLoadSettings();
            this.WindLoadSettings = new WindLoadSettings();
            this.SnowLoadSettings = new SnowLoadSettings();

            this.Initialize();
        }

        public object Clone()
        {
            StaticLoadCase clone = new StaticLoadCase();

            clone.ID = this.ID;

            clone.Disabled = this.Disabled;

            clone.Name = (AliasedString)this.Name.Clone();

            clone.AllSubLoadCasesTogether = this.AllSubLoadCasesTogether;
            clone.LoadCaseType = this.LoadCaseType;
            clone.LoadCaseTypeDescription = this.LoadCaseTypeDescription;
            // Both lists are copied through InternalTools.CloneList, so the clone receives the
            // lists that helper returns rather than this instance's list objects.
            clone.Parameters = InternalTools.CloneList(this.Parameters);
            clone.SubLoadCases = InternalTools.CloneList(this.SubLoadCases);
            clone.CraneLoadSettings = (CraneLoadSettings)this.CraneLoadSettings.Clone();
            clone.WindLoadSettings = (WindLoadSettings)this.WindLoadSettings.Clone();
            clone.SnowLoadSettings = (SnowLoadSettings)this.SnowLoadSettings.Clone();

            return clone;
        }

        public bool Equals(StaticLoadCase other)
        {
            if (other == null) return false;

            if (this.ID != other.ID)
                return false;

            if (this.Disabled != other.Disabled)
                return false;
            if (!this.Name.Equals(other.Name))
                return false;

            if (this.AllSubLoadCasesTogether != other.AllSubLoadCasesTogether)
                return false;
            if (this.LoadCaseType != other.LoadCaseType)
                return false;
            // String != compares content, so a null description and an empty one are unequal.
            if (this.LoadCaseTypeDescription != other.LoadCaseTypeDescription)
                return false;
            if (!InternalTools.AreEqual(this.Parameters, other.Parameters, true))
                return false;
            if (!InternalTools.AreEqual(this.SubLoadCases, other.SubLoadCases, true))
                return false;

            if (!this.CraneLoadSettings.Equals(other.CraneLoadSettings))
                return false;
            if (!this.WindLoadSettings.Equals(other.WindLoadSettings))
                return false;
            if (!this.SnowLoadSettings.Equals(other.SnowLoadSettings))
                return false;

            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is StaticLoadCase))
                return false;
            return this.Equals((StaticLoadCase)other);
        }

        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 107;
                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.ID);

                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.Disabled);
                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.Name);

                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.AllSubLoadCasesTogether);
                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.LoadCaseType);

                // A null description skips this step while an empty one adds its hash, so the two
                // hash differently, just as Equals treats them as different.
                if (this.LoadCaseTypeDescription != null)
                    hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.LoadCaseTypeDescription);

                // Each list gets its own hash, seeded at 47 with multiplier 66359, and is folded
                // in as one value. Element order matters, and a null list and an empty one both
                // contribute 47. A single element with hash h gives 3118873 plus h.
                uint loadParametersHash = 47;
                if (this.Parameters != null)
                    for (int i = 0; i < this.Parameters.Count; i++)
                            loadParametersHash = (uint)66359 * loadParametersHash + (uint)ExternalTools.GetStaticHashCode(this.Parameters[i]);
                hash = (uint)65269 * hash + loadParametersHash;

                uint staticSubLoadCasesHash = 47;
                if (this.SubLoadCases != null)
                    for (int i = 0; i < this.SubLoadCases.Count; i++)
                        staticSubLoadCasesHash = (uint)66359 * staticSubLoadCasesHash +
                                                 (uint)ExternalTools.GetStaticHashCode(this.SubLoadCases[i]);
                hash = (uint)65269 * hash + staticSubLoadCasesHash;

                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.CraneLoadSettings);
                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.WindLoadSettings);
                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.SnowLoadSettings);

                return (int)hash;
            }
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        #endregion
    }
    #endregion
}
