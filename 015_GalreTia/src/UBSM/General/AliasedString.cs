using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using GalreTia.UBSM;

namespace GalreTia.UBSM.General {

  /// <summary>
  /// Represents a name that can be outputted based on the current language of the computer
  /// </summary>
  [Serializable]
  [CheckEqualContent]
  public class AliasedString : ICloneable, IEquatable<AliasedString>, IHasheable, IEquatableContent<AliasedString>, IEquatableContent {
    /// <summary>
    /// Gets or sets the default value for when no alias for the current locale was found
    /// </summary>
    public string Default;
    
    /// <summary>
    /// Gets or sets the aliases.
    /// </summary>
    /// <value>The aliases.</value>
    [IgnoreOrderForContent]
    public List<KeyStringValue> Aliases;

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Initialize() {
    	Default = String.Empty;
    }

    /// <summary>
    /// Converts this instance to a string using the default output when no match if found
    /// </summary>
    public override string ToString() {
        // Aliases must be non-null; with no aliases Default is returned without reading the
        // culture.
        if (Aliases.Count > 0) {
            // Reads the calling thread's UI culture, so the same instance can print differently on
            // different threads.
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            string localeCode = ci.Name;
            string languageCode = ci.TwoLetterISOLanguageName;

            for (int i = 0; i < Aliases.Count; i++) {
                var alias = Aliases[i];
                // Each alias is tried against the full locale name and then the two-letter
                // language, ignoring case; the first alias matching either wins. With culture
                // "de-CH" and aliases ["de", "de-CH"], "de" matches first by language and its
                // value is returned.
                if (string.Compare(localeCode, alias.Key, true) == 0) return alias.Value;
                if (string.Compare(languageCode, alias.Key, true) == 0) return alias.Value;
            }

            // No alias matched the locale or the language.
            return this.Default;
        }
        else {
            return this.Default;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AliasedString" /> class.
    /// </summary>
    public AliasedString() {
    	Aliases = new List<KeyStringValue>();
    	
    	Initialize();
    }

    #region ICloneable members

    /// <summary>
    /// Returns a deep copy of this instance.
    /// </summary>
    public object Clone() {
      AliasedString clone = new AliasedString();

      clone.Default = this.Default;
      clone.Aliases = InternalTools.CloneList<KeyStringValue>(this.Aliases);

      return clone;
    }
    #endregion

    #region IEquatable<AliasedString> members

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    public bool Equals(AliasedString other) {
      if ( other == null ) return false;

      if ( !(Default == other.Default) ) return false;

      if ( !(InternalTools.AreEqual(Aliases, other.Aliases, true)) ) return false;

      return true;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    public override bool Equals(object other) {
      if ( !(other is AliasedString) ) return false;
    
      return Equals((AliasedString)other);
    }
    #endregion

    #region IHasheable members

    /// <summary>
    /// Returns a Hashfunction that is not instance-dependant (static function)
    /// </summary>
    public int GetStaticHashCode() {
      // Hashcode V2
      // Initialise variables:
      const uint HashInit = 151;
      const uint HashPrime = 65929;

      uint hash = HashInit;

      // Calculate hash:
      if ( Default != null ) hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Default, Hashfunction.CRC32);
      {
        const uint SubHashInit = 47;
        const uint SubHashPrime = 66359;
        uint subHash = SubHashInit;
        if (Aliases != null) {
          // Aliases fold in list order, so reordering them changes this hash and Equals-based
          // lookups.
          for ( int i = 0; i < Aliases.Count; i++ ) {
            subHash = SubHashPrime * subHash + (uint)ExternalTools.GetStaticHashCode(Aliases[i], Hashfunction.CRC32);
          }
        }
        hash = HashPrime * hash + subHash;
      }

      return (int)hash;
    }

    /// <summary>
    /// Returns a Hashfunction that is not instance-dependant (static function)
    /// </summary>
    public override int GetHashCode() {
      return GetStaticHashCode();
    }
    #endregion

    #region IEquatableContent<AliasedString> members

	  /// <summary>
		/// Returns a HashCode based on wether the content of this is equal to others
	  /// </summary>
		public int GetContentHashCode() {
			// Hashcode V2
			// Initialise variables:
			const uint HashInit = 151;
			const uint HashPrime = 65929;

			uint hash = HashInit;

			// Calculate hash:
			hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Default, Hashfunction.CRC32);
			{
				const uint SubHashInit = 47;
				uint subHash = SubHashInit;
				if (Aliases != null) {
					for (int i = 0; i < Aliases.Count; i++) {
						// Alias hashes are summed rather than chained, so order does not matter;
						// hashes 5 and 9 give 47 + 5 + 9 = 61 in either order.
						subHash += (uint)ExternalTools.GetStaticHashCode(Aliases[i], Hashfunction.CRC32);
					}
				}
				hash = HashPrime * hash + subHash;
			}

			return (int)hash;
		}
		
		/// <summary>
		/// Returns a HashCode based on if the content of this is critically equal to others
		/// </summary>
		public int GetCriticalContentHashCode() {
			// Hashcode V2
			// Initialise variables:
			const uint HashInit = 151;
			// Same computation as GetContentHashCode, so content and critical content hashes are
			// always equal for an AliasedString.
			const uint HashPrime = 65929;

			uint hash = HashInit;

			// Calculate hash:
			hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Default, Hashfunction.CRC32);
			{
				const uint SubHashInit = 47;
				uint subHash = SubHashInit;
				if (Aliases != null) {
					for (int i = 0; i < Aliases.Count; i++) {
						subHash += (uint)ExternalTools.GetStaticHashCode(Aliases[i], Hashfunction.CRC32);
					}
				}
				hash = HashPrime * hash + subHash;
			}

			return (int)hash;
		}

		/// <summary>
		/// Determines whether the content of this instance is equal to the other one or not.
		/// </summary>
		public bool HasEqualContent (object other) {
			if ( other == null ) return false;
			// Only an exact AliasedString type takes the content path; anything else goes to
			// Equals.
			if ( other.GetType() == typeof(AliasedString) ) return HasEqualContent((AliasedString)other);
			
			return Equals(other);
		}

		/// <summary>
		/// Determines whether the critical content of this instance is equal to the other one or not.
		/// </summary>
		public bool HasEqualCriticalContent (object other) {
			if ( other == null ) return false;
			if ( other.GetType() == typeof(AliasedString) ) return HasEqualCriticalContent((AliasedString)other);
			
			return Equals(other);
		}

		/// <summary>
		/// Determines whether the content of this instance is equal to the other one or not.
		/// </summary>
		public bool HasEqualContent (AliasedString other) {
			if ( other == null ) return false;

		  if ( !(Default == other.Default) ) return false;

		  // Aliases compare through AreEqualContent with false as the third argument, where Equals
		  // passes true.
		  if ( !(InternalTools.AreEqualContent(Aliases, other.Aliases, false)) ) return false;
			
			return true;
		}
		
		/// <summary>
		/// Determines whether the critical content of this instance is equal to the other one or not.
		/// </summary>
		public bool HasEqualCriticalContent (AliasedString other) {
			if ( other == null ) return false;

		  if ( !(Default == other.Default) ) return false;

		  // Same checks as HasEqualContent, so critical and plain content equality always agree
		  // here.
		  if ( !(InternalTools.AreEqualContent(Aliases, other.Aliases, false)) ) return false;
			
			return true;
		}
		#endregion
  }
}
