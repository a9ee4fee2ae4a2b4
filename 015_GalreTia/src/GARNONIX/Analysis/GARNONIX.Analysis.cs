/*
 * Defines serializable material-data types that nest into a tree. MaterialProperties holds
 * MaterialPropertyGroup entries, and each group holds lists of values, flags, texts and
 * PropertyFunction point lists. Function, a separate type, pairs an interpolation mode and two
 * quantities with a MultiLinear point set. Each type offers three comparison levels, each with its
 * own hash: Equals with GetHashCode, HasEqualContent with GetContentHashCode, and
 * HasEqualCriticalContent with GetCriticalContentHashCode. Parents compare and hash their children
 * by calling the children's own methods, so a change to one level's comparison has to be matched
 * in that level's hash.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Analysis
{
    /// <summary>
    /// Holds a MultiLinear point set together with an interpolation mode and the quantities for X
    /// and Y. Every comparison and every hash covers these four fields and leaves out ID.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class Function : ICloneable, IEquatable<Function>, IEquatableContent<Function>, IEquatableContent, IHasheable
    {
        /// <summary>
        /// Database key. It is skipped by Equals, by all three hashes and by both content checks,
        /// so two records with identical data compare equal.
        /// </summary>
        [IsNotContent]
        [IsForDatabase]
        public int ID;
        /// <summary>
        /// Initialize does not set this field, so a new Function starts at the enum's default
        /// value. PropertyFunction, by contrast, sets Interpolation.Unknown explicitly.
        /// </summary>
        public Interpolation InterpolationMethod;
        public Quantity QuantityX;
        public Quantity QuantityY;
        /// <summary>
        /// The constructor creates this point set. Clone, Equals and the content checks and content
        /// hashes call methods on it, so it must not be set to null.
        /// </summary>
        public MultiLinear Points;

        /// <summary>
        /// Sets both quantities to Scalar. The constructor creates Points first and then calls this
        /// method.
        /// </summary>
        private void Initialize()
        {
            QuantityX = Quantity.Scalar;
            QuantityY = Quantity.Scalar;
        }

        public Function()
        {
            Points = new MultiLinear();
            Initialize();
        }

        /// <summary>
        /// Creates an independent copy
        /// </summary>
        public object Clone()
        {
            // The new instance's constructor builds a fresh MultiLinear and sets defaults, and
            // every one of those fields is overwritten below.
            Function copy = new Function();

            // The ID is copied too, so the clone keeps the database key of the source.
            copy.ID = this.ID;
            copy.InterpolationMethod = this.InterpolationMethod;
            copy.QuantityX = this.QuantityX;
            copy.QuantityY = this.QuantityY;
            // The clone gets the result of Points.Clone instead of the same reference, so the two
            // Functions do not share one MultiLinear object.
            copy.Points = (MultiLinear)this.Points.Clone();

            return copy;
        }

        /// <summary>
        /// Checks interpolation, both quantities and then the point set, and returns false at the
        /// first mismatch. A null argument is unequal, and ID is never compared.
        /// </summary>
        public bool Equals(Function other)
        {
            if (other == null) return false;

            if (this.InterpolationMethod != other.InterpolationMethod) return false;
            if (this.QuantityX != other.QuantityX) return false;
            if (this.QuantityY != other.QuantityY) return false;
            if (!this.Points.Equals(other.Points)) return false;

            return !false;
        }

        /// <summary>
        /// Null and any object that is not a Function are unequal. Everything else goes to the
        /// typed overload.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is Function)) return false;
            return this.Equals((Function)other);
        }

        /// <summary>
        /// Chains the four compared fields in a fixed order. Each step multiplies the running value
        /// by 66107 and adds that field's CRC32-based hash, wrapping modulo 2^32. For example, the
        /// first step gives 71 * 66107 = 4693597 plus the interpolation hash. ID is left out, as in
        /// Equals, so equal Functions get equal hashes.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hashCode = 71;
                hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(InterpolationMethod, Hashfunction.CRC32);
                hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(QuantityX, Hashfunction.CRC32);
                hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(QuantityY, Hashfunction.CRC32);
                hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(Points, Hashfunction.CRC32);

                return (int)hashCode;
            }
        }

        /// <summary>
        /// Returns the static hash, so GetHashCode covers exactly the fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }

        /// <summary>
        /// Uses the same seed, factor and field order as the static hash. The difference is that
        /// the point set contributes its own content hash, which keeps this hash in step with
        /// HasEqualContent.
        /// </summary>
        public int GetContentHashCode()
        {
            uint hashCode = 71;
            hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(this.InterpolationMethod, Hashfunction.CRC32);
            hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(this.QuantityX, Hashfunction.CRC32);
            hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(this.QuantityY, Hashfunction.CRC32);

            hashCode = hashCode * 66107 + (uint)this.Points.GetContentHashCode();

            return (int)hashCode;
        }

        /// <summary>
        /// Differs from the content hash only in using the point set's critical content hash, in
        /// line with HasEqualCriticalContent.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            uint hashCode = 71;
            hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(this.InterpolationMethod, Hashfunction.CRC32);
            hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(this.QuantityX, Hashfunction.CRC32);
            hashCode = hashCode * 66107 + (uint)ExternalTools.GetStaticHashCode(this.QuantityY, Hashfunction.CRC32);

            hashCode = hashCode * 66107 + (uint)this.Points.GetCriticalContentHashCode();

            return (int)hashCode;
        }

        /// <summary>
        /// Only an exact Function type goes to the typed content check. A derived instance or any
        /// other object falls back to Equals(object), which accepts nothing but Function instances.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(Function))
                return this.HasEqualContent((Function)other);
            return this.Equals(other);
        }

        /// <summary>
        /// Dispatches the same way as HasEqualContent(object), but at the critical level.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(Function))
                return this.HasEqualCriticalContent((Function)other);
            return this.Equals(other);
        }

        /// <summary>
        /// Checks the same fields as Equals, but compares the point set by its content rules
        /// instead of by Equals.
        /// </summary>
        public bool HasEqualContent(Function other)
        {
            if (other == null) return false;

            if (this.InterpolationMethod != other.InterpolationMethod) return false;
            if (this.QuantityX != other.QuantityX) return false;
            if (this.QuantityY != other.QuantityY) return false;
            if (!this.Points.HasEqualContent(other.Points)) return false;

            return true;
        }

        /// <summary>
        /// Same structure as HasEqualContent, with the point set compared at its critical level.
        /// </summary>
        public bool HasEqualCriticalContent(Function other)
        {
            if (other == null) return false;

            if (this.InterpolationMethod != other.InterpolationMethod) return false;
            if (this.QuantityX != other.QuantityX) return false;
            if (this.QuantityY != other.QuantityY) return false;
            if (!this.Points.HasEqualCriticalContent(other.Points)) return false;

            return true;
        }
    }

    /// <summary>
    /// Holds a keyed list of 2D points with an interpolation mode. Every comparison and every hash
    /// treats the point list as ordered.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class PropertyFunction : ICloneable, IEquatable<PropertyFunction>, IEquatableContent<PropertyFunction>, IEquatableContent, IHasheable
    {
        /// <summary>
        /// Database key, excluded from every comparison and every hash.
        /// </summary>
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        public Interpolation InterpolationMethod;
        /// <summary>
        /// Names the property this point list belongs to, and MatKeys gathers some of these names.
        /// A new instance gets an empty string, and the static hash skips this field when it is
        /// null.
        /// </summary>
        public string Key;
        /// <summary>
        /// Point order matters to Equals, to all three hashes and to both content checks.
        /// </summary>
        public List<Vector2> Points;

        // Names are defined here to avoid broken links everytime a rename is needed.
        public static class MatKeys
        {
            public const string fuFunction = "f_uFunction";
            public const string fyFunction = "f_yFunction";
            public const string CustomConductivityFunction = "CustomConductivityFunction";
            public const string CustomCapacityFunction = "CustomCapacityFunction";
        }

        /// <summary>
        /// Gives a fresh instance an empty Key and Interpolation.Unknown. The constructor creates
        /// the point list before calling this.
        /// </summary>
        private void Initialize()
        {
            Key = string.Empty;
            InterpolationMethod = Interpolation.Unknown;
        }
        public PropertyFunction()
        {
            Points = new List<Vector2>();
            Initialize();
        }

        /// <summary>
        /// Creates an independent copy
        /// </summary>
        public object Clone()
        {
            PropertyFunction copy = new PropertyFunction();

            copy.ID = this.ID;
            copy.InterpolationMethod = this.InterpolationMethod;
            copy.Key = this.Key;
            // The list is rebuilt through CloneList instead of being assigned, so the copy does
            // not share this List instance.
            copy.Points = InternalTools.CloneList(this.Points);

            return copy;
        }

        public bool Equals(PropertyFunction other)
        {
            if (other == null) return false;

            if (this.InterpolationMethod != other.InterpolationMethod) return false;
            // Keys are compared with the string operator, so two null keys are equal, and null is
            // not equal to an empty string.
            if (this.Key != other.Key) return false;
            // Points are compared in order (true), as in the content comparisons.
            if (!InternalTools.AreEqual(this.Points, other.Points, true)) return false;

            return !false;
        }

        public override bool Equals(object other)
        {
            if (!(other is PropertyFunction)) return false;
            return this.Equals((PropertyFunction)other);
        }

        /// <summary>
        /// Starts at 191 and chains the interpolation and then Key with factor 65269. The points go
        /// into a separate value h2, seeded with 47 and chained with 66359. For points p then q, h2
        /// = (47 * 66359 + p) * 66359 + q = (3118873 + p) * 66359 + q, so swapping the two points
        /// changes the result. An empty or null list leaves h2 at 47.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                UInt32 hashCode = 191;
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(InterpolationMethod, Hashfunction.CRC32);
                // A null Key adds no chaining step here, while both content hashes always add a
                // step for Key.
                if (Key != null) hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);

                uint h2 = 47;
                if (Points != null) for (int i = 0; i < Points.Count; i++)
                        h2 = h2 * 66359 + (uint)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32);
                hashCode = hashCode * 65269 + h2;

                return (int)hashCode;
            }
        }

        /// <summary>
        /// Returns the static hash, so equal instances under Equals share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }

        /// <summary>
        /// Same seeds, factors and ordered point chain as the static hash, except that Key is
        /// hashed unconditionally. Ordered chaining matches the ordered point comparison in
        /// HasEqualContent.
        /// </summary>
        public int GetContentHashCode()
        {
            unchecked
            {
                UInt32 hashCode = 191;
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(this.InterpolationMethod, Hashfunction.CRC32);
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(this.Key, Hashfunction.CRC32);

                uint arrayContent = 47;
                if (Points != null) for (int i = 0; i < Points.Count; i++) arrayContent = arrayContent * 66359 + (uint)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32);

                hashCode = hashCode * 65269 + arrayContent;

                return (int)hashCode;
            }
        }

        /// <summary>
        /// Computes exactly the same value as GetContentHashCode, because this type has no separate
        /// critical fields.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                UInt32 hashCode = 191;
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(this.InterpolationMethod, Hashfunction.CRC32);
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(this.Key, Hashfunction.CRC32);

                uint arrayContent = 47;
                if (Points != null) for (int i = 0; i < Points.Count; i++) arrayContent = arrayContent * 66359 + (uint)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32);

                hashCode = hashCode * 65269 + arrayContent;

                return (int)hashCode;
            }
        }

        /// <summary>
        /// An exact PropertyFunction goes to the typed content check. Anything else falls back to
        /// Equals(object).
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(PropertyFunction))
                return this.HasEqualContent((PropertyFunction)other);
            return this.Equals(other);
        }

        /// <summary>
        /// Same dispatch as HasEqualContent(object), at the critical level.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(PropertyFunction))
                return this.HasEqualCriticalContent((PropertyFunction)other);
            return this.Equals(other);
        }

        public bool HasEqualContent(PropertyFunction other)
        {
            if (other == null) return false;

            if (this.InterpolationMethod != other.InterpolationMethod) return false;
            if (this.Key != other.Key) return false;
            // Content comparison passes true for the point list, since the content hash chains
            // points in order. Keep the two in step when changing either one.
            if (!InternalTools.AreEqualContent(this.Points, other.Points, true)) return false;

            return true;
        }

        /// <summary>
        /// Performs the same checks as HasEqualContent, which matches the identical critical hash.
        /// </summary>
        public bool HasEqualCriticalContent(PropertyFunction other)
        {
            if (other == null) return false;

            if (this.InterpolationMethod != other.InterpolationMethod) return false;
            if (this.Key != other.Key) return false;
            if (!InternalTools.AreEqualContent(this.Points, other.Points, true)) return false;

            return true;
        }
    }

    /// <summary>
    /// Root of a material's data: two flags plus a list of property groups, tied to a material
    /// GUID. Equals and the static hash include that GUID, but the content level does not.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class MaterialProperties : ICloneable, IEquatable<MaterialProperties>, IEquatableContent<MaterialProperties>, IEquatableContent, IHasheable
    {
        /// <summary>
        /// Database key, excluded from every comparison and every hash.
        /// </summary>
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        /// <summary>
        /// Included in Equals and the static hash, but left out of both content checks and both
        /// content hashes. Two materials with different GUIDs but identical properties therefore
        /// have equal content.
        /// </summary>
        [IsNotContent]
        public Guid MaterialID;
        public bool IsFireCoating;
        public bool IsStructural;

        /// <summary>
        /// Equals and the static hash treat this list as ordered. The content checks pass false for
        /// the order flag, and the content hashes sum the group hashes so that order does not
        /// affect them.
        /// </summary>
        [IgnoreOrderForContent]
        public List<MaterialPropertyGroup> PropertyGroups;

        /// <summary>
        /// Defaults for a new material: not a fire coating, and structural.
        /// </summary>
        private void Initialize()
        {
            IsFireCoating = false;
            IsStructural = true;
        }
        public MaterialProperties()
        {
            PropertyGroups = new List<MaterialPropertyGroup>();
            Initialize();

        }

        /// <summary>
        /// Creates an independent copy
        /// </summary>
        public object Clone()
        {
            MaterialProperties copy = new MaterialProperties();

            copy.ID = this.ID;
            copy.MaterialID = this.MaterialID;
            copy.IsFireCoating = this.IsFireCoating;
            copy.IsStructural = this.IsStructural;
            // The group list is rebuilt through CloneList instead of being shared with the source.
            copy.PropertyGroups = InternalTools.CloneList(this.PropertyGroups);

            return copy;
        }

        /// <summary>
        /// Compares MaterialID, both flags and the group list in order, with ID skipped. Two
        /// identical groups in swapped positions make the materials unequal here, although their
        /// content is still equal.
        /// </summary>
        public bool Equals(MaterialProperties other)
        {
            if (other == null) return false;

            if (this.MaterialID != other.MaterialID) return false;
            if (this.IsFireCoating != other.IsFireCoating) return false;
            if (this.IsStructural != other.IsStructural) return false;
            if (!InternalTools.AreEqual(this.PropertyGroups, other.PropertyGroups, true)) return false;

            return !false;
        }

        public override bool Equals(object other)
        {
            if (!(other is MaterialProperties)) return false;
            return this.Equals((MaterialProperties)other);
        }

        /// <summary>
        /// Seed 61 and factor 65609 chain MaterialID and the two flags. The groups are then chained
        /// in order through h2 (seed 47, factor 66359), with each group hashed through
        /// ExternalTools. An empty or null list leaves h2 at 47.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hashCode = 61;
                hashCode = hashCode * 65609 + (uint)ExternalTools.GetStaticHashCode(MaterialID, Hashfunction.CRC32);
                hashCode = hashCode * 65609 + (uint)ExternalTools.GetStaticHashCode(IsFireCoating, Hashfunction.CRC32);
                hashCode = hashCode * 65609 + (uint)ExternalTools.GetStaticHashCode(IsStructural, Hashfunction.CRC32);

                uint h2 = 47;
                if (PropertyGroups != null) for (int i = 0; i < PropertyGroups.Count; i++)
                        h2 = h2 * 66359 + (uint)ExternalTools.GetStaticHashCode(PropertyGroups[i], Hashfunction.CRC32);
                hashCode = hashCode * 65609 + h2;

                return (int)hashCode;
            }
        }

        /// <summary>
        /// Returns the static hash, which matches the fields and list order used by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }

        /// <summary>
        /// MaterialID is left out here, as it is in HasEqualContent.
        /// </summary>
        public int GetContentHashCode()
        {
            unchecked
            {
                uint hashCode = 61;
                hashCode = hashCode * 65609 + (uint)ExternalTools.GetStaticHashCode(this.IsFireCoating, Hashfunction.CRC32);
                hashCode = hashCode * 65609 + (uint)ExternalTools.GetStaticHashCode(this.IsStructural, Hashfunction.CRC32);

                // Groups are added rather than chained, so order cannot change the result. Groups
                // hashing to a and b give 47 + a + b in either order, which matches the unordered
                // content comparison.
                uint ArrayContent = 47;
                if (this.PropertyGroups != null) for (int i = 0; i < this.PropertyGroups.Count; i++)
                        ArrayContent += (uint)this.PropertyGroups[i].GetContentHashCode();

                hashCode = hashCode * 65609 + ArrayContent;
                return (int)hashCode;
            }
        }

        /// <summary>
        /// Same layout as the content hash, but each group contributes its critical content hash,
        /// still summed so that order does not count.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                uint hashCode = 61;
                hashCode = hashCode * 65609 + (uint)ExternalTools.GetStaticHashCode(this.IsFireCoating, Hashfunction.CRC32);
                hashCode = hashCode * 65609 + (uint)ExternalTools.GetStaticHashCode(this.IsStructural, Hashfunction.CRC32);

                uint ArrayContent = 47;
                if (this.PropertyGroups != null) for (int i = 0; i < this.PropertyGroups.Count; i++)
                        ArrayContent += (uint)this.PropertyGroups[i].GetCriticalContentHashCode();

                hashCode = hashCode * 65609 + ArrayContent;

                return (int)hashCode;
            }
        }

        /// <summary>
        /// An exact MaterialProperties goes to the typed content check. Anything else falls back to
        /// Equals(object).
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(MaterialProperties))
                return this.HasEqualContent((MaterialProperties)other);
            return this.Equals(other);
        }

        /// <summary>
        /// Same dispatch as HasEqualContent(object), at the critical level.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(MaterialProperties))
                return this.HasEqualCriticalContent((MaterialProperties)other);
            return this.Equals(other);
        }

        /// <summary>
        /// Compares the two flags and the groups, leaving out MaterialID. Passing false for the
        /// order flag lets the groups appear in any order, which the summed content hash mirrors.
        /// </summary>
        public bool HasEqualContent(MaterialProperties other)
        {
            if (other == null) return false;

            if (this.IsFireCoating != other.IsFireCoating) return false;
            if (this.IsStructural != other.IsStructural) return false;
            if (!InternalTools.AreEqualContent(this.PropertyGroups, other.PropertyGroups, false)) return false;

            return true;
        }

        /// <summary>
        /// Same checks as HasEqualContent, which pairs with the summed critical hash.
        /// </summary>
        public bool HasEqualCriticalContent(MaterialProperties other)
        {
            if (other == null) return false;

            if (this.IsFireCoating != other.IsFireCoating) return false;
            if (this.IsStructural != other.IsStructural) return false;
            if (!InternalTools.AreEqualContent(this.PropertyGroups, other.PropertyGroups, false)) return false;

            return true;
        }
    }

    /// <summary>
    /// A set of material properties under one standard, stored as four lists by kind. Equals treats
    /// the lists as ordered, while the content level ignores their order.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class MaterialPropertyGroup : ICloneable, IEquatable<MaterialPropertyGroup>, IEquatableContent<MaterialPropertyGroup>, IEquatableContent, IHasheable
    {
        /// <summary>
        /// Database key, excluded from every comparison and every hash.
        /// </summary>
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        /// <summary>
        /// Initialize sets this to Standards.NotSpecified for a new group.
        /// </summary>
        public Standards Standard;
        /// <summary>
        /// Part of every comparison and every hash. It is not set in Initialize, so it starts
        /// false.
        /// </summary>
        public bool UserDefined;

        /// <summary>
        /// Equals and the static hash treat these four lists as ordered. Content checks pass false
        /// for the order flag, and content hashes sum the element hashes.
        /// </summary>
        [IgnoreOrderForContent]
        public List<PropertyValue> Values;
        [IgnoreOrderForContent]
        public List<PropertyFlag> Flags;
        [IgnoreOrderForContent]
        public List<PropertyText> Texts;
        [IgnoreOrderForContent]
        public List<PropertyFunction> Functions;

        /// <summary>
        /// Constant key strings for group entries. A constant's name does not always match its text
        /// exactly (Gamma_m0 holds "gamma_m0", for example), so refer to the constant instead of
        /// retyping the string.
        /// </summary>
        public static class KeyVal
        {
            public const string YoungModulus = "Young Modulus", TransversalYoungModulus = "Transversal Young Modulus", PoissonRatio = "Poisson Ratio", Density = "Density", ThermalDilatationCoefficient = "Thermal Dilatation Coefficient", Emissivity = "Emissivity", Fck = "Fck", Fct = "Fct", Fcc = "Fcc", FykReinfLong = "Fyk_reinf_long", FywkReinfTrans = "Fywk_reinf_trans", PhiStress = "Phi_stress", PhiDeformation = "Phi_deformation", MinRatioReinf = "MinRatio_reinf", MaxRatioReinf = "MaxRatio_reinf", MaxRatioFykSlsRc = "MaxRatio_fyk_sls_rc", SigmaMaxCompressiveStressRc = "Sigma_max_compressive_stress_rc", SigmaMaxCompressiveStressQpc = "Sigma_max_compressive_stress_qpc", ShearResistanceTakenIntoAccount = "ShearResistanceTakenIntoAccount", EccAdditionalBuckling = "Ecc_additional_buckling", Prejudicial = "Prejudicial", WithLimitationForCompressiveStressInRareCombination = "WithLimitationForCompressiveStressInRareCombination", WithLimitationForCompressiveStressInRareCombinationAfterCreep = "WithLimitationForCompressiveStressInRareCombinationAfterCreep", WithLimitationForCompressiveStressInQuasiPermanentCombination = "WithLimitationForCompressiveStressInQuasi_PermanentCombination", WithLimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = "WithLimitationForCompressiveStressInQuasiPermanentCombinationAfterCreep", WithVerificationOfBucklingForAdditionalExcentricity = "WithVerificationOfBucklingForAdditionalExcentricity", TimberClass = "Timber Class", FyTension = "f_y,tension", FyCompression = "f_y,compression", Fy90Tension = "f_y90,tension", Fy90Compression = "f_y90,compression", FyMoment = "f_y,moment", FyShear = "f_y,shear", Kmod1Permanent = "k_mod1,permanent", Kmod2Permanent = "k_mod2,permanent", Kmod3Permanent = "k_mod3,permanent", Kmod1LongTerm = "k_mod1,longterm", Kmod2LongTerm = "k_mod2,longterm", Kmod3LongTerm = "k_mod3,longterm", Kmod1MediumTerm = "k_mod1,mediumterm", Kmod2MediumTerm = "k_mod2,mediumterm", Kmod3MediumTerm = "k_mod3,mediumterm", Kmod1ShortTerm = "k_mod1,shortterm", Kmod2ShortTerm = "k_mod2,shortterm", Kmod3ShortTerm = "k_mod3,shortterm", Kmod1Instantaneous = "k_mod1,instantaneous", Kmod2Instantaneous = "k_mod2,instantaneous", Kmod3Instantaneous = "k_mod3,instantaneous", Kdef1 = "kdef_1", Kdef2 = "kdef_2", Kdef3 = "kdef_3", Gamma_C = "Gamma_C", Gamma_S = "Gamma_S", Gamma_m0 = "gamma_m0", Gamma_m1 = "gamma_m1", Gamma_m2 = "gamma_m2", Gamma_m3 = "gamma_m3", Gamma_m4 = "gamma_m4", Gamma_m5 = "gamma_m5", Gamma_m6 = "gamma_m6", Gamma_m7 = "gamma_m7", Gamma_m = "gamma_m", Gamma_m_Over_Eta_m = "gamma_m over eta_m", Eta_t = "eta_t", Eta_w1strength = "eta_w1,strength", Eta_w2strength = "eta_w2,strength", Eta_w3strength = "eta_w3,strength", Eta_w1stiffness = "eta_w1,stiffness", Eta_w2stiffness = "eta_w2,stiffness", Eta_w3stiffness = "eta_w3,stiffness", Phi1 = "phi1", Phi2 = "phi2", Phi3 = "phi3", Eta_mod1Permanent = "eta_mod1,permanent", Eta_mod2Permanent = "eta_mod2,permanent", Eta_mod3Permanent = "eta_mod3,permanent", Eta_mod1LongTerm = "eta_mod1,longterm", Eta_mod2LongTerm = "eta_mod2,longterm", Eta_mod3LongTerm = "eta_mod3,longterm", Eta_mod1MediumTerm = "eta_mod1,mediumterm", Eta_mod2MediumTerm = "eta_mod2,mediumterm", Eta_mod3MediumTerm = "eta_mod3,mediumterm", Eta_mod1ShortTerm = "eta_mod1,shortterm", Eta_mod2ShortTerm = "eta_mod2,shortterm", Eta_mod3ShortTerm = "eta_mod3,shortterm", Eta_mod1Instantaneous = "eta_mod1,instantaneous", Eta_mod2Instantaneous = "eta_mod2,instantaneous", Eta_mod3Instantaneous = "eta_mod3,instantaneous", n = "n", Capacitytype = "Capacitytype", CapacitytypeSteel = "hcSteel", CapacitytypeCustom = "hcCustom", CapacityTypeCustomThicknessDependent = "hcCustomThickness", CapacitytypeStainlessSteel = "hcStainlessSteel", Conductivitytype = "Conductivitytype", ConductivitytypeSteel = "tcSteel", ConductivitytypeConcreteMean = "tcConcrete_Mean", ConductivitytypeNone = "tcNone", ConductivitytypeCustom = "tcCustom", ConductivitytypeStainlessSteel = "tcStainlessSteel", MaterialSubType = "MaterialSubType", MaterialSubTypeFerritic = "ferritic", MaterialSubTypeAustenitic = "austenitic", MaterialSubTypeDuplex = "duplex", 
            AlphaCc = "alpha_cc",EtaCc = "eta_cc",KTc = "k_tc",KTt = "k_tt", SigmaMaxCompressiveRcNormal = "sigma_max_compressive_stress_rc_normal", 
            SigmaMaxCompressiveRcSevere = "sigma_max_compressive_stress_rc_severe", GammaCNormal = "Gamma_C_normal", GammaCAccidental = "Gamma_C_accidental", 
            GammaCFire = "Gamma_C_fire", GammaCSeismic = "Gamma_C_seismic", GammaVNormal = "Gamma_V_normal", GammaVAccidental = "Gamma_V_accidental", 
            GammaVFire = "Gamma_V_fire", GammaVSeismic = "Gamma_V_seismic", GammaCE = "Gamma_CE";
            
            /// <summary>
            /// A second declaration of key constants, used the same way as those above.
            /// </summary>
            public const string Fyk = "fyk", EpsUk = "eps_uk", GammaSNormal = "Gamma_S_Normal", GammaSAccidental = "Gamma_S_Accidental", 
            GammaSFire = "Gamma_S_Fire", GammaSSeismic = "Gamma_S_Seismic", Fr1k = "fr1k", Fr3k = "fr3k", EpsFtu = "eps_ftu",EpsC2 = "eps_c2", EpsCu = "eps_cu",
            CfDur = "cfdur", KO = "kO", KG = "kG", Lcs = "lcs", GammaSfNormal = "Gamma_SF_Normal", GammaSfAccidental = "Gamma_SF_Accidental", GammaSfFire = "Gamma_SF_Fire", GammaSfSeismic = "Gamma_SF_Seismic";
        }

        private void Initialize()
        {
            Standard = Standards.NotSpecified;
        }

        /// <summary>
        /// All four lists start empty before Initialize sets the standard, so Clone and the
        /// comparisons have lists to work on.
        /// </summary>
        public MaterialPropertyGroup()
        {
            Values = new List<PropertyValue>();
            Flags = new List<PropertyFlag>();
            Texts = new List<PropertyText>();
            Functions = new List<PropertyFunction>();
            Initialize();
        }

        /// <summary>
        /// Creates an independent copy
        /// </summary>
        public object Clone()
        {
            // Scalar fields are copied directly, and each of the four lists is rebuilt through
            // CloneList instead of being shared.
            MaterialPropertyGroup copy = new MaterialPropertyGroup();

            copy.ID = this.ID;
            copy.Standard = this.Standard;
            copy.UserDefined = this.UserDefined;

            copy.Values = InternalTools.CloneList(this.Values);
            copy.Flags = InternalTools.CloneList(this.Flags);
            copy.Texts = InternalTools.CloneList(this.Texts);
            copy.Functions = InternalTools.CloneList(this.Functions);

            return copy;
        }

        /// <summary>
        /// Compares the standard, the user flag and then each list in order, with ID skipped.
        /// Moving an entry within a list makes the groups unequal here.
        /// </summary>
        public bool Equals(MaterialPropertyGroup other)
        {
            if (other == null) return false;

            if (this.Standard != other.Standard) return false;
            if (this.UserDefined != other.UserDefined) return false;

            if (!InternalTools.AreEqual(this.Values, other.Values, true)) return false;
            if (!InternalTools.AreEqual(this.Flags, other.Flags, true)) return false;
            if (!InternalTools.AreEqual(this.Texts, other.Texts, true)) return false;
            if (!InternalTools.AreEqual(this.Functions, other.Functions, true)) return false;

            return !false;
        }

        public override bool Equals(object other)
        {
            if (!(other is MaterialPropertyGroup)) return false;
            return this.Equals((MaterialPropertyGroup)other);
        }

        /// <summary>
        /// Each list gets its own value, seeded with 47 and chained in order with 66359, which is
        /// then folded into the main chain with factor 65447. The lists are folded in a fixed
        /// order: values, flags, texts, functions. Each empty or null list contributes 47, so a new
        /// group hashes as 53, then Standard, then UserDefined, then four steps that each add 47.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hashCode = 53;
                hashCode = hashCode * 65447 + (uint)ExternalTools.GetStaticHashCode(Standard, Hashfunction.CRC32);
                hashCode = hashCode * 65447 + (uint)ExternalTools.GetStaticHashCode(UserDefined, Hashfunction.CRC32);

                uint h2 = 47;
                if (Values != null) for (int i = 0; i < Values.Count; i++)
                        h2 = h2 * 66359 + (uint)ExternalTools.GetStaticHashCode(Values[i], Hashfunction.CRC32);
                hashCode = hashCode * 65447 + h2;

                uint h3 = 47;
                if (Flags != null) for (int i = 0; i < Flags.Count; i++)
                        h3 = h3 * 66359 + (uint)ExternalTools.GetStaticHashCode(Flags[i], Hashfunction.CRC32);
                hashCode = hashCode * 65447 + h3;

                uint h4 = 47;
                if (Texts != null) for (int i = 0; i < Texts.Count; i++)
                        h4 = h4 * 66359 + (uint)ExternalTools.GetStaticHashCode(Texts[i], Hashfunction.CRC32);
                hashCode = hashCode * 65447 + h4;

                uint h5 = 47;
                if (Functions != null) for (int i = 0; i < Functions.Count; i++)
                        h5 = h5 * 66359 + (uint)ExternalTools.GetStaticHashCode(Functions[i], Hashfunction.CRC32);
                hashCode = hashCode * 65447 + h5;

                return (int)hashCode;
            }
        }

        /// <summary>
        /// Returns the static hash, which follows the same fields and list order as Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }

        /// <summary>
        /// Same seed, factor and list order as the static hash, but each list's elements are summed
        /// from their own content hashes instead of being chained. Reordering entries within a list
        /// therefore leaves the result unchanged, which matches the unordered content checks.
        /// </summary>
        public int GetContentHashCode()
        {
            unchecked
            {
                uint hashCode = 53;
                hashCode = hashCode * 65447 + (uint)ExternalTools.GetStaticHashCode(this.Standard, Hashfunction.CRC32);
                hashCode = hashCode * 65447 + (uint)ExternalTools.GetStaticHashCode(this.UserDefined, Hashfunction.CRC32);

                uint v = 47;
                // The elements' methods are called directly, so none of the lists may contain null
                // entries.
                if (this.Values != null) for (int i = 0; i < this.Values.Count; i++) v += (uint)this.Values[i].GetContentHashCode();
                hashCode = hashCode * 65447 + v;

                uint f = 47;
                if (this.Flags != null) for (int i = 0; i < this.Flags.Count; i++) f += (uint)this.Flags[i].GetContentHashCode();
                hashCode = hashCode * 65447 + f;

                uint t = 47;
                if (this.Texts != null) for (int i = 0; i < this.Texts.Count; i++) t += (uint)this.Texts[i].GetContentHashCode();
                hashCode = hashCode * 65447 + t;

                uint f2 = 47;
                if (this.Functions != null) for (int i = 0; i < this.Functions.Count; i++) f2 += (uint)this.Functions[i].GetContentHashCode();
                hashCode = hashCode * 65447 + f2;

                return (int)hashCode;
            }
        }

        /// <summary>
        /// Same as the content hash, except that each element contributes its critical content
        /// hash.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                uint hashCode = 53;
                hashCode = hashCode * 65447 + (uint)ExternalTools.GetStaticHashCode(this.Standard, Hashfunction.CRC32);
                hashCode = hashCode * 65447 + (uint)ExternalTools.GetStaticHashCode(this.UserDefined, Hashfunction.CRC32);

                uint v = 47;
                if (this.Values != null) for (int i = 0; i < this.Values.Count; i++) v += (uint)this.Values[i].GetCriticalContentHashCode();
                hashCode = hashCode * 65447 + v;

                uint f = 47;
                if (this.Flags != null) for (int i = 0; i < this.Flags.Count; i++) f += (uint)this.Flags[i].GetCriticalContentHashCode();
                hashCode = hashCode * 65447 + f;

                uint t = 47;
                if (this.Texts != null) for (int i = 0; i < this.Texts.Count; i++) t += (uint)this.Texts[i].GetCriticalContentHashCode();
                hashCode = hashCode * 65447 + t;

                uint f2 = 47;
                if (this.Functions != null) for (int i = 0; i < this.Functions.Count; i++) f2 += (uint)this.Functions[i].GetCriticalContentHashCode();
                hashCode = hashCode * 65447 + f2;

                return (int)hashCode;
            }
        }

        /// <summary>
        /// An exact MaterialPropertyGroup goes to the typed content check. Anything else falls back
        /// to Equals(object).
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(MaterialPropertyGroup))
                return this.HasEqualContent((MaterialPropertyGroup)other);
            return this.Equals(other);
        }

        /// <summary>
        /// Same dispatch as HasEqualContent(object), at the critical level.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(MaterialPropertyGroup))
                return this.HasEqualCriticalContent((MaterialPropertyGroup)other);
            return this.Equals(other);
        }

        /// <summary>
        /// Compares the standard and the user flag, then the four lists with the order flag off, so
        /// entries may appear in any order within a list. Any change here must be matched in the
        /// summed content hash.
        /// </summary>
        public bool HasEqualContent(MaterialPropertyGroup other)
        {
            if (other == null) return false;

            if (this.Standard != other.Standard) return false;
            if (this.UserDefined != other.UserDefined) return false;

            if (!InternalTools.AreEqualContent(this.Values, other.Values, false)) return false;
            if (!InternalTools.AreEqualContent(this.Flags, other.Flags, false)) return false;
            if (!InternalTools.AreEqualContent(this.Texts, other.Texts, false)) return false;
            if (!InternalTools.AreEqualContent(this.Functions, other.Functions, false)) return false;

            return true;
        }

        /// <summary>
        /// Same checks as HasEqualContent. Element-level differences between content and critical
        /// content are left to each list's element type.
        /// </summary>
        public bool HasEqualCriticalContent(MaterialPropertyGroup other)
        {
            if (other == null) return false;

            if (this.Standard != other.Standard) return false;
            if (this.UserDefined != other.UserDefined) return false;

            if (!InternalTools.AreEqualContent(this.Values, other.Values, false)) return false;
            if (!InternalTools.AreEqualContent(this.Flags, other.Flags, false)) return false;
            if (!InternalTools.AreEqualContent(this.Texts, other.Texts, false)) return false;
            if (!InternalTools.AreEqualContent(this.Functions, other.Functions, false)) return false;

            return true;
        }
    }
}
