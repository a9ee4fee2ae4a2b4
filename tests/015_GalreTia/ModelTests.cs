/*
 * Checks the value semantics of the UBSM model objects. Clone copies deeply, Equals and
 * HasEqualContent compare by value, and the content and critical content hashes follow those
 * comparisons. Static hashes come out the same on every run. NewStructure fixes the IDs and names
 * it sets, so its static hash can be pinned. SaltedString and the key list in the analysis
 * settings are tested beside them.
 */
using System;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical;
using Xunit;

namespace Tests.GalreTiaUBSM
{
    public class ModelTests
    {
        /// <summary>
        /// The Guids are fixed rather than new, so the structure, and with it the pinned static
        /// hash, is the same every run.
        /// </summary>
        static Structure NewStructure()
        {
            var s = new Structure { ID = new Guid("6f1c1f2e-3a4b-4c5d-8e9f-0a1b2c3d4e5f") };
            s.Name.Default = "Hall";
            var m = new Material { ID = new Guid("11111111-2222-3333-4444-555555555555"), MaterialType = MaterialType.Steel };
            m.Name.Default = "S235";
            s.PhysicalModel.Materials.Add(m);
            s.PhysicalModel.ParametricSections.Add(new ParametricSection { MaterialID = m.ID });
            return s;
        }

        [Fact]
        public void CloneKeepsContentAndStaticHashAndAChangeShowsInBoth()
        {
            var s = NewStructure();
            var clone = (Structure)s.Clone();
            Assert.True(clone.HasEqualContent(s));
            // The clone also counts as Equal to the original.
            Assert.True(clone.Equals(s));
            Assert.Equal(s.GetStaticHashCode(), clone.GetStaticHashCode());
            Assert.Equal(s.GetContentHashCode(), clone.GetContentHashCode());

            // Changing the clone's material leaves the original's intact, so Clone copied the
            // items of the material list; all three comparisons now see the difference.
            clone.PhysicalModel.Materials[0].MaterialType = MaterialType.Concrete;
            Assert.False(clone.HasEqualContent(s));
            Assert.NotEqual(s.GetStaticHashCode(), clone.GetStaticHashCode());
            Assert.NotEqual(s.GetContentHashCode(), clone.GetContentHashCode());
        }

        [Fact]
        public void StaticHashesAreTheSameInEveryRun()
        {
            // Pinned values: a hash that changes between runs or builds breaks stored hashes.
            Assert.Equal(-1334143571, ExternalTools.GetStaticHashCode("abc", Hashfunction.CRC32));
            // Two separately built vectors with the same values hash alike, so the hash comes from
            // the values, not from the reference.
            Assert.Equal(new Vector2 { X = 1.5, Y = -2 }.GetStaticHashCode(), new Vector2 { X = 1.5, Y = -2 }.GetStaticHashCode());
            Assert.Equal(762209983, NewStructure().GetStaticHashCode());
        }

        [Fact]
        public void StaticHashCodeByEachHashFunction()
        {
            // First four digest bytes of the UTF-16 text, read as a little-endian integer.
            Assert.Equal(-1334143571, ExternalTools.GetStaticHashCode("abc", Hashfunction.CRC32));
            Assert.Equal(-814541618, ExternalTools.GetStaticHashCode("abc", Hashfunction.MD5));
            Assert.Equal(452199583, ExternalTools.GetStaticHashCode("abc", Hashfunction.SHA1));
            Assert.Equal(6, ExternalTools.GetStaticHashCode("abc", Hashfunction.SERIALIZATION));
            Assert.Equal(0, ExternalTools.GetStaticHashCode("", Hashfunction.MD5));
            // Enums hash by name; an IHasheable hands in its own hash.
            Assert.Equal(ExternalTools.GetStaticHashCode("Steel"), ExternalTools.GetStaticHashCode(MaterialType.Steel));
            var v = new Vector3 { X = 1, Y = 2, Z = 3 };
            Assert.Equal(v.GetStaticHashCode(), ExternalTools.GetStaticHashCode(v, Hashfunction.MD5));
        }

        [Fact]
        public void SaltedStringHashesAndVerifiesAPassword()
        {
            // GetHash without a salt makes one. The stored string carries both hash and salt,
            // since ReadHash recovers a 16-byte salt from it.
            string stored = SaltedString.ConvertByteArrayToString(SaltedString.GetHash("secret"));
            SaltedString.ReadHash(stored, out byte[] hash, out byte[] salt);
            Assert.Equal(16, salt.Length);
            byte[] again = SaltedString.GetHash("secret", salt);
            // Hashing the same password with the recovered salt rebuilds the whole stored byte
            // array.
            Assert.Equal(SaltedString.ConvertStringToByteArray(stored), again);
            // The hash is case-sensitive: Secret gives a different result from secret.
            Assert.NotEqual(SaltedString.ConvertStringToByteArray(stored), SaltedString.GetHash("Secret", salt));
        }

        [Fact]
        public void JointLimitsInTheGeneralSettingsKeepAKeyEach()
        {
            // An avoid-plasticity limit stored earlier stays under its key, beside the Sj limit.
            var settings = new GalreTia.UBSM.Analysis.Settings();
            settings.General.DoubleValues.Add(new KeyDoubleValue { Key = "PlasticityLimit", Value = 0.9 });
            settings.General.DoubleValues.Add(new KeyDoubleValue { Key = GalreTia.UBSM.Analysis.Settings.KeyVal.JointBehaviourSjLimit, Value = 0.5 });
            // Single fails unless exactly one entry has the key, so each constant must name its
            // own entry.
            double Read(string key) => Assert.Single(settings.General.DoubleValues.FindAll(v => v.Key == key)).Value;
            // The avoid-plasticity constant reads the entry stored as PlasticityLimit, so the
            // constant must equal that text.
            Assert.Equal(0.9, Read(GalreTia.UBSM.Analysis.Settings.KeyVal.JointBehaviourAvoidPlasticityLimit));
            Assert.Equal(0.5, Read(GalreTia.UBSM.Analysis.Settings.KeyVal.JointBehaviourSjLimit));
        }

        [Fact]
        public void RegionsWhoseTagsDifferOnlyInNameHaveTheSameCriticalContent()
        {
            // A tag's name is no critical content, so it counts for the content only.
            var a = new PointRegion { Radius = 5 };
            a.Tags.Add(new Tag());
            var b = (PointRegion)a.Clone();
            b.Tags[0].Name.Default = "Edge";
            // The changed tag name breaks content equality but not critical content equality.
            Assert.False(a.HasEqualContent(b));
            Assert.True(a.HasEqualCriticalContent(b));
            Assert.Equal(a.GetCriticalContentHashCode(), b.GetCriticalContentHashCode());
        }

        [Fact]
        public void SectionPartsWhoseAnglesAreEqualWithinTheToleranceHashAlike()
        {
            // The same quarter turn in radians, once stored rounded to 12 decimals.
            var a = new CustomSectionPart { SectionID = Guid.NewGuid(), Angle = System.Math.PI / 4 };
            var b = (CustomSectionPart)a.Clone();
            // Rounding changes the angle by less than 1e-12, yet equality and all three hashes
            // still agree.
            b.Angle = System.Math.Round(b.Angle, 12);
            Assert.True(a.Equals(b) && a.HasEqualContent(b) && a.HasEqualCriticalContent(b));
            Assert.Equal(a.GetStaticHashCode(), b.GetStaticHashCode());
            Assert.Equal(a.GetContentHashCode(), b.GetContentHashCode());
            Assert.Equal(a.GetCriticalContentHashCode(), b.GetCriticalContentHashCode());
            // The HashSet finds b only if both its hash and its Equals match a.
            Assert.Contains(b, new System.Collections.Generic.HashSet<CustomSectionPart> { a });
        }

        [Fact]
        public void ContentEqualityIgnoresOrderWhereTheModelSaysSo()
        {
            var a = new CorrespondingPoint();
            a.EndPoints.Add(new Vector2 { X = 1 });
            a.EndPoints.Add(new Vector2 { Y = 1 });
            var b = (CorrespondingPoint)a.Clone();
            // Reversing keeps the same two points in the other order: Equals sees the order, while
            // HasEqualContent and the content hash do not.
            b.EndPoints.Reverse();
            Assert.False(a.Equals(b));
            Assert.True(a.HasEqualContent(b));
            Assert.Equal(a.GetContentHashCode(), b.GetContentHashCode());
            // A changed value still breaks content equality, so only order is ignored; a stays
            // untouched because Clone copied the points.
            b.EndPoints[0].X = 2;
            Assert.False(a.HasEqualContent(b));
        }
    }
}
