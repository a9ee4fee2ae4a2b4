/*
 * Models a section's property set: a standard, material override mappings, a description, a
 * user-defined flag, and four lists of value, flag, text and function entries. The constructor
 * makes Description and every list non-null. Clone builds a new instance field by field. Equality
 * works at three levels: Equals and GetHashCode compare everything except ID and keep list order;
 * HasEqualContent and GetContentHashCode also drop MaterialOverrides and ignore order; the
 * critical variants also drop Description. The attribute on each field mirrors which of these
 * levels reads it.
 */
namespace GalreTia.UBSM.Analysis
{
    using System;
    using System.Collections.Generic;
    using GalreTia.UBSM.General;

    /// <summary>
    /// Equality and hashing are written out by hand, field by field. A new field must be added to
    /// Clone, Equals and GetStaticHashCode, and also to the content methods if it counts as
    /// content.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class SectionPropertyGroup : ICloneable, IEquatable<SectionPropertyGroup>, IEquatableContent<SectionPropertyGroup>, IEquatableContent, IHasheable
    {
        /// <summary>
        /// Not read by Equals or by any hash method, so two groups that differ only in ID are equal
        /// and hash alike. Clone does carry it over.
        /// </summary>
        [IsNotContent]
        [IsForDatabase()]
        public int ID;

        public Standards Standard;
        /// <summary>
        /// Compared by Equals and hashed by GetStaticHashCode, but left out of both content
        /// comparisons and both content hashes.
        /// </summary>
        [IsNotContent]
        public List<GuidMapItem> MaterialOverrides;
        /// <summary>
        /// Part of ordinary content, but skipped by HasEqualCriticalContent and
        /// GetCriticalContentHashCode.
        /// </summary>
        [IsNotCriticalContent]
        public AliasedString Description;
        public bool UserDefined;
        /// <summary>
        /// The content methods treat these four lists as unordered: content hashes add up the entry
        /// hashes. Equals and GetStaticHashCode, by contrast, are order-sensitive.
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
        /// Sets the enum default. ID and UserDefined keep the language defaults of zero and false.
        /// </summary>
        private void Initialize()
        {
            Standard = Standards.NotSpecified;
        }

        /// <summary>
        /// Equals, Clone and the content methods call Description's members without a null check,
        /// so it must stay non-null even though the field is public. The hash methods do null-check
        /// each list and treat a null list like an empty one.
        /// </summary>
        public SectionPropertyGroup()
        {
            MaterialOverrides = new List<GuidMapItem>();
            Description = new AliasedString();
            Values = new List<PropertyValue>();
            Flags = new List<PropertyFlag>();
            Texts = new List<PropertyText>();
            Functions = new List<PropertyFunction>();
            Initialize();
        }

        /// <summary>
        /// Starts from a freshly constructed instance, so Initialize's default is overwritten
        /// straight away. Each list goes through InternalTools.CloneList and Description through
        /// its own Clone, instead of having the references assigned. Every field, including ID, is
        /// carried over.
        /// </summary>
        public object Clone()
        {
            SectionPropertyGroup clone = new SectionPropertyGroup();
            clone.ID = this.ID;
            clone.Standard = this.Standard;
            clone.MaterialOverrides = InternalTools.CloneList<GalreTia.UBSM.General.GuidMapItem>(this.MaterialOverrides);
            clone.Description = (AliasedString)this.Description.Clone();
            clone.UserDefined = this.UserDefined;
            clone.Values = InternalTools.CloneList<PropertyValue>(this.Values);
            clone.Flags = InternalTools.CloneList<PropertyFlag>(this.Flags);
            clone.Texts = InternalTools.CloneList<PropertyText>(this.Texts);
            clone.Functions = InternalTools.CloneList<PropertyFunction>(this.Functions);
            return clone;
        }

        #region Equality

        /// <summary>
        /// Value equality over every field except ID, checked in declaration order and returning
        /// false at the first mismatch. The lists go through InternalTools.AreEqual with true as
        /// the third argument, while the content methods pass false to AreEqualContent.
        /// </summary>
        public bool Equals(SectionPropertyGroup other)
        {
            if (other == null) { return false; }
            if (this.Standard != other.Standard) { return false; }
            if (!InternalTools.AreEqual<GuidMapItem>(this.MaterialOverrides, other.MaterialOverrides, true)) { return false; }
            if (!this.Description.Equals(other.Description)) { return false; }
            if (this.UserDefined != other.UserDefined) { return false; }
            if (!InternalTools.AreEqual<PropertyValue>(this.Values, other.Values, true)) { return false; }
            if (!InternalTools.AreEqual<PropertyFlag>(this.Flags, other.Flags, true)) { return false; }
            if (!InternalTools.AreEqual<PropertyText>(this.Texts, other.Texts, true)) { return false; }
            if (!InternalTools.AreEqual<PropertyFunction>(this.Functions, other.Functions, true)) { return false; }
            return true;
        }
        /// <summary>
        /// The is test returns false for null and for unrelated types, and it lets derived
        /// instances through to the typed overload.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is SectionPropertyGroup)) { return false; }
            return Equals((SectionPropertyGroup)other);
        }
        /// <summary>
        /// Builds an order-sensitive hash. Starting from 79, each field's hash h is folded in as hc
        /// = hc * 65929 + h, with uint wrap-around allowed by unchecked. Each list gets its own
        /// sub-hash, seeded at 47 and multiplied by 66359 before every entry. For entry hashes a
        /// then b this gives (47*66359 + a)*66359 + b, while b then a gives (47*66359 + b)*66359 +
        /// a, so reordering a list changes the result. A null list and an empty list both
        /// contribute 47. ID is left out, matching Equals.
        /// </summary>
        public int GetStaticHashCode()
        {
			unchecked {
				uint hc = 79;
				hc *= 65929; hc += (uint)ExternalTools.GetStaticHashCode((object)this.Standard, Hashfunction.CRC32);
				uint tempHash = 47;
				if (this.MaterialOverrides != null) { for (int i = 0; i < this.MaterialOverrides.Count; i++) { tempHash *= 66359; tempHash += (uint)ExternalTools.GetStaticHashCode((object)this.MaterialOverrides[i], Hashfunction.CRC32); } }
				hc *= 65929; hc += tempHash;
				hc *= 65929; hc += (uint)ExternalTools.GetStaticHashCode((object)this.Description, Hashfunction.CRC32);
				hc *= 65929; hc += (uint)ExternalTools.GetStaticHashCode((object)this.UserDefined, Hashfunction.CRC32);
				tempHash = 47;
				if (this.Values != null) { for (int i = 0; i < this.Values.Count; i++) { tempHash *= 66359; tempHash += (uint)ExternalTools.GetStaticHashCode((object)this.Values[i], Hashfunction.CRC32); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Flags != null) { for (int i = 0; i < this.Flags.Count; i++) { tempHash *= 66359; tempHash += (uint)ExternalTools.GetStaticHashCode((object)this.Flags[i], Hashfunction.CRC32); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Texts != null) { for (int i = 0; i < this.Texts.Count; i++) { tempHash *= 66359; tempHash += (uint)ExternalTools.GetStaticHashCode((object)this.Texts[i], Hashfunction.CRC32); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Functions != null) { for (int i = 0; i < this.Functions.Count; i++) { tempHash *= 66359; tempHash += (uint)ExternalTools.GetStaticHashCode((object)this.Functions[i], Hashfunction.CRC32); } }
				hc *= 65929; hc += tempHash;
				// The cast reinterprets the wrapped uint bits as a signed value, so results with
				// the top bit set come out negative.
				return (int)hc;
			}
        }
        /// <summary>
        /// Delegates to GetStaticHashCode, which leaves out ID just as Equals does, so equal groups
        /// get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        /// <summary>
        /// String constants grouped under KeyVal. No member of this class reads them.
        /// </summary>
        public static class KeyVal
        {
			#region Keys
			public const string Surface = "Surface";
			public const string Sy = "S_y";
			public const string Sz = "S_z";
			public const string Iy = "I_y";
			public const string Iz = "I_z";
			public const string Ys = "Y_s";
			public const string Zs = "Z_s";
			public const string Iyz = "I_yz";
			public const string alpha = "alpha";
			public const string Wyu = "W_yu";
			public const string Wyb = "W_yb";
			public const string Wzl = "W_zl";
			public const string Wzr = "W_zr";
			public const string ry = "r_y";
			public const string rz = "r_z";
			public const string Ipsi = "I_psi";
			public const string Izeta = "I_zeta";
			public const string Wply = "W_ply";
			public const string Wplz = "W_plz";
			public const string Yplyz = "Y_plyz";
			public const string Zplyz = "Z_plyz";
			public const string Avz = "Avz";
			public const string Avy = "Avy";
			public const string lambdaU = "lambdaU";
			public const string lambdaV = "lambdaV";
			public const string IT = "IT";
			public const string Iw = "Iw";
			public const string Wzetau = "Wzetau";
			public const string Wzetab = "Wzetab";
			public const string Wpsiu = "Wpsiu";
			public const string Wpsib = "Wpsib";
			public const string Zplpsizeta = "Zplpsizeta";
			public const string Yplpsizeta = "Yplpsizeta";
			public const string Wplzeta = "Wplzeta";
			public const string Wplpsi = "Wplpsi";
			public const string SectionClassN = "SectionClassN";
			public const string SectionClassMy = "SectionClassMy";
			public const string SectionClassMz = "SectionClassMz";
			public const string SectionClassNCalculationType = "SectionClassNCalculationType";
			public const string SectionClassMyCalculationType = "SectionClassMyCalculationType";
			public const string SectionClassMzCalculationType = "SectionClassMzCalculationType";
			public const string WT = "WT";
			public const string AceffC = "AceffC";
			public const string WeffYu = "WeffYu";
			public const string WeffYb = "WeffYb";
			public const string eNy = "eNy";
			public const string alphaY = "alphaY";
			public const string WeffZu = "WeffZu";
			public const string WeffZb = "WeffZb";
			public const string eNz = "eNz";
			public const string alphaZ = "alphaZ";
			public const string fya = "fya";
			public const string fyb = "fyb";
			public const string Gpm = "Gpm";
			public const string Iye = "Iye";
			public const string Ize = "Ize";
			public const string VyRd = "VyRd";
			public const string VzRd = "VzRd";
			public const string Afl = "Afl";
			public const string Ifl = "Ifl";
			public const string Wflweb = "Wflweb";
			public const string Wfllip = "Wfllip";
			public const string Khup = "Khup";
			public const string Khdown = "Khdown";
			public const string KupCementfiber = "Kup_cementfiber";
			public const string KupTrapezoidal = "Kup_trapezoidal";
			public const string Kupsandwich = "Kup_sandwich";
			public const string KdownCementfiber = "Kdown_cementfiber";
			public const string KdownTrapezoidal = "Kdown_trapezoidal";
			public const string KdownSandwich = "Kdown_sandwich";
			public const string WeffUu = "WeffUu";
			public const string WeffUb = "WeffUb";
			public const string WeffVl = "WeffVl";
			public const string WeffVr = "WeffVr";
			public const string FyThickness = "Fy_Thickness";
			public const string ShearCenterY = "ShearCenterY";
			public const string ShearCenterZ = "ShearCenterZ";
			public const string alphaLT = "alphaLT";
			public const string Nu = "Nu";
			public const string Mox = "Mox";
			public const string Moy = "Moy";
			public const string S = "S";
			public const string C = "C";
			public const string W = "W";
			public const string Lp = "Lp";
			public const string Perimeter = "Perimeter";
			public const string CoatingThickness = "Coating_Thickness";
			public const string CoatingType = "Coating_Type";
			public const string HasBendingStiffness = "HasBendingStiffness";
			public const string HasCustomStiffnessMatrix = "HasCustomStiffnessMatrix";
			public const string CrackCalculationWithReducedHeight = "CrackCalculationWithReducedHeight";
			public const string TorsionFactor = "TorsionFactor";
			public const string K11 = "K11";
			public const string K12 = "K12";
			public const string K22 = "K22";
			public const string K33 = "K33";
			public const string K44 = "K44";
			public const string K45 = "K45";
			public const string K55 = "K55";
			public const string K66 = "K66";
			#endregion
		}
        #endregion




        #region IEquatableContent<SectionPropertyGroup> Members

        /// <summary>
        /// Unordered hash over the fields that count as content. ID and MaterialOverrides are
        /// skipped, and Description contributes its own content hash. Each list adds its entries'
        /// content hashes onto 47 with no multiplier, so a then b and b then a both give 47 + a +
        /// b, which matches the order-free HasEqualContent. Duplicates simply accumulate: two
        /// entries with hash a give 47 + 2a.
        /// </summary>
        public int GetContentHashCode()
        {
			unchecked {
				uint hc = 79;
				hc *= 65929; hc += (uint)ExternalTools.GetStaticHashCode((object)this.Standard, Hashfunction.CRC32);
				// Unlike the list fields, Description is used here without a null check.
				hc *= 65929; hc += (uint)this.Description.GetContentHashCode();
				hc *= 65929; hc += (uint)ExternalTools.GetStaticHashCode((object)this.UserDefined, Hashfunction.CRC32);
				uint tempHash = 47;
				if (this.Values != null) { for (int i = 0; i < this.Values.Count; i++) { tempHash += (uint)this.Values[i].GetContentHashCode(); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Flags != null) { for (int i = 0; i < this.Flags.Count; i++) { tempHash += (uint)this.Flags[i].GetContentHashCode(); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Texts != null) { for (int i = 0; i < this.Texts.Count; i++) { tempHash += (uint)this.Texts[i].GetContentHashCode(); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Functions != null) { for (int i = 0; i < this.Functions.Count; i++) { tempHash += (uint)this.Functions[i].GetContentHashCode(); } }
				hc *= 65929; hc += tempHash;
				return (int)hc;
			}
        }

        /// <summary>
        /// Same shape as GetContentHashCode, but it uses the entries' critical hashes and leaves
        /// out Description. Groups that differ only in description, material overrides or ID
        /// therefore hash alike.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
			unchecked {
				uint hc = 79;
				hc *= 65929; hc += (uint)ExternalTools.GetStaticHashCode((object)this.Standard, Hashfunction.CRC32);
				hc *= 65929; hc += (uint)ExternalTools.GetStaticHashCode((object)this.UserDefined, Hashfunction.CRC32);
				uint tempHash = 47;
				if (this.Values != null) { for (int i = 0; i < this.Values.Count; i++) { tempHash += (uint)this.Values[i].GetCriticalContentHashCode(); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Flags != null) { for (int i = 0; i < this.Flags.Count; i++) { tempHash += (uint)this.Flags[i].GetCriticalContentHashCode(); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Texts != null) { for (int i = 0; i < this.Texts.Count; i++) { tempHash += (uint)this.Texts[i].GetCriticalContentHashCode(); } }
				hc *= 65929; hc += tempHash;
				tempHash = 47;
				if (this.Functions != null) { for (int i = 0; i < this.Functions.Count; i++) { tempHash += (uint)this.Functions[i].GetCriticalContentHashCode(); } }
				hc *= 65929; hc += tempHash;
				return (int)hc;
			}
        }

        /// <summary>
        /// Null gives false. Any runtime type other than exactly SectionPropertyGroup, including a
        /// derived class, falls back to Equals(object). A derived instance is therefore compared by
        /// full value equality, with list order and MaterialOverrides counted, rather than by
        /// content.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() != typeof(SectionPropertyGroup)) { return this.Equals(other); }
            return HasEqualContent((SectionPropertyGroup)other);
        }

        /// <summary>
        /// Uses the same null and exact-type dispatch as HasEqualContent(object), ending in the
        /// typed HasEqualCriticalContent when the types match exactly.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() != typeof(SectionPropertyGroup)) { return this.Equals(other); }
            return HasEqualCriticalContent((SectionPropertyGroup)other);
        }

        /// <summary>
        /// Checks the same fields that GetContentHashCode hashes, skipping ID and
        /// MaterialOverrides. Groups equal here therefore get equal content hashes, as long as the
        /// entry types follow the same rule. The lists go through InternalTools.AreEqualContent
        /// with false as the third argument.
        /// </summary>
        public bool HasEqualContent(SectionPropertyGroup other)
        {
            if (other == null) { return false; }
            if (this.Standard != other.Standard) { return false; }
            if (!this.Description.HasEqualContent(other.Description)) { return false; }
            if (this.UserDefined != other.UserDefined) { return false; }
            if (!InternalTools.AreEqualContent<PropertyValue>(this.Values, other.Values, false)) { return false; }
            if (!InternalTools.AreEqualContent<PropertyFlag>(this.Flags, other.Flags, false)) { return false; }
            if (!InternalTools.AreEqualContent<PropertyText>(this.Texts, other.Texts, false)) { return false; }
            if (!InternalTools.AreEqualContent<PropertyFunction>(this.Functions, other.Functions, false)) { return false; }
            return true;
        }

        /// <summary>
        /// Same checks as HasEqualContent but without the Description comparison, pairing it with
        /// GetCriticalContentHashCode.
        /// </summary>
        public bool HasEqualCriticalContent(SectionPropertyGroup other)
        {
            if (other == null) { return false; }
            if (this.Standard != other.Standard) { return false; }
            if (this.UserDefined != other.UserDefined) { return false; }
            if (!InternalTools.AreEqualContent<PropertyValue>(this.Values, other.Values, false)) { return false; }
            if (!InternalTools.AreEqualContent<PropertyFlag>(this.Flags, other.Flags, false)) { return false; }
            if (!InternalTools.AreEqualContent<PropertyText>(this.Texts, other.Texts, false)) { return false; }
            if (!InternalTools.AreEqualContent<PropertyFunction>(this.Functions, other.Functions, false)) { return false; }
            return true;
        }

        #endregion
    }
}
