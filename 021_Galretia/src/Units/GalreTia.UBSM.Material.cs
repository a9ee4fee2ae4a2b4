using System;
using System.Collections;

using GalreTia.Units;
using GalreTia.MVVM.Units;
using GalreTia.UBSM.Units;
using Language.Units;
namespace Galretia.Units {
	/// <summary>
	/// This unit contains functionalities regarding materials.
	/// </summary>
	public sealed class Material {
		/// <summary><c>MaterialVersion</c> is the version number belonging to a <c>.ubm</c> file.</summary>
		public const byte MaterialVersion = 5;
		/// <summary><c>ReadMaterialLibraryWithNativeXML</c> is a boolean that determines if <c>.ubl</c> files are read with the native XML reader.</summary>
		public const bool ReadMaterialLibraryWithNativeXML = false;
		/// <summary><c>WriteMaterialLibraryWithNativeXML</c> is a boolean that determines if <c>.ubl</c> files are written with the native XML reader.</summary>
		public const bool WriteMaterialLibraryWithNativeXML = true;
		/// <summary><c>NumberOfStrengthTypes</c> is the number of different material strength types available in <c>GalreTia</c>.</summary>
		public const byte NumberOfStrengthTypes = 2;
		/*public*/
		/// <summary><c>GetMaterialTypeName</c> returns the name of the material type.</summary>
		/// <param name="materialType">The material type.</param>
		/// <param name="language">The language used.</param>
		/// <param name="default_">the default answer.</param>
		public static string GetMaterialTypeName(GalreTia.UBSM.Physical.MaterialType materialType, int language, [System.Runtime.InteropServices.DefaultParameterValue("")] string default_) {
			// The language is global state, so it is switched temporarily and restored after the
			// lookup.
			int previous_language = TBDTaalBox.Language;
			TBDTaalBox.Language = language;
			string result = "";
			switch (materialType) {
				case GalreTia.UBSM.Physical.MaterialType.Timber:
					result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 4);
					break;
				case GalreTia.UBSM.Physical.MaterialType.Steel:
					result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 5);
					break;
				case GalreTia.UBSM.Physical.MaterialType.Aluminium:
					result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 6);
					break;
				case GalreTia.UBSM.Physical.MaterialType.StainlessSteel:
					result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 7);
					break;
				case GalreTia.UBSM.Physical.MaterialType.Concrete:
					result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 221);
					break;
				// Unknown material types return the caller's default text instead of throwing.
				default:
					result = default_;
					break;
			}
			// This restore is skipped if GetString throws, which leaves the caller's language
			// changed.
			TBDTaalBox.Language = previous_language;
			return result;
		}
		/// <summary></summary>
		public static string GetStrengthTypeSymbol(TSteelParameterType st) {
			string result = "";
			switch (st) {
				case TSteelParameterType.sptFy:
					result = "fy";
					break;
				case TSteelParameterType.sptFu:
					result = "fu";
					break;
				default:
					// Values other than fy and fu are rejected, and the message includes their
					// numeric value.
					throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 112)+Borland.Vcl.Units.SysUtils.IntToStr((sbyte)(st))+TBDTaalBox.GetString(TBDTaalBox.eq.ra, 113));
			}
			return result;
		}
		/// <summary></summary>
		public static string GetStrengthTypeSymbol(int st) {
			// The integer is cast without a range check, so out-of-range values reach the
			// exception above.
			string result=Units.Material.GetStrengthTypeSymbol((TSteelParameterType)(st));
			return result;
		}
		/// <summary></summary>
		public static string GetStrengthTypeName(TSteelParameterType st, int language) {
			int previous_language = TBDTaalBox.Language;
			TBDTaalBox.Language = language;
			string result = "";
			// Unlike GetStrengthTypeSymbol, an unknown type here returns an empty string instead
			// of throwing.
			switch (st) {
				case TSteelParameterType.sptFy:
					result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 10);
					break;
				case TSteelParameterType.sptFu:
					result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 11);
					break;
			}
			TBDTaalBox.Language = previous_language;
			return result;
		}
		/// <summary></summary>
		public static string GetStrengthTypeName(int st, int language) {
			string result=Units.Material.GetStrengthTypeName((TSteelParameterType)(st), language);
			return result;
		}
		/// <summary></summary>
		public static int GetStrengthTypeIndex(string name) {
			int result = 0;
			// The comparison is exact and case-sensitive, so "Fy" or " fy" throws.
			if (name == "fy") {
				result = (byte)TSteelParameterType.sptFy;
			} else if (name == "fu") {
				result = (byte)TSteelParameterType.sptFu;
			} else {
				throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 112)+name+TBDTaalBox.GetString(TBDTaalBox.eq.ra, 113));
			}
			return result;
		}
		/// <summary></summary>
		public static bool InLimits(double value, double ll, double ul) {
			bool result=false;
			// A zero lower limit is inclusive within 1e-06, while any other lower limit is
			// exclusive. For example, value 0 with limits 0 to 5 passes, but value 1 with limits 1
			// to 5 fails.
			if (ll == 0.0) {
				result = (!GeneralTools.IsGreaterThan(ll, value, 1e-06) && !GeneralTools.IsGreaterThan(value, ul, 1e-06));
			} else {
				result = GeneralTools.IsGreaterThan(value, ll, 1e-06) && (!GeneralTools.IsGreaterThan(value, ul, 1e-06));
			}
			return result;
		}
		/// <summary>Compares two materials using the given standard</summary>
		internal static bool CompareStandard(TMaterial m1, TMaterial m2, GalreTia.UBSM.General.Standards standard) {
			// If neither material has the standard, they count as equal for it.
			bool result = true;
			// both properties exist
			if (m1.Exists(standard) && m2.Exists(standard)) {
				// get index for material 1
				int idx1 = m1.IndexOf(standard, false, false);
				// get index for material 2
				int idx2 = m2.IndexOf(standard, false, false);
				// compare
				result = m1.data.Properties.PropertyGroups[idx1].Equals(m2.data.Properties.PropertyGroups[idx2]);
				// exactly one property exists
			} else if (m1.Exists(standard) ^ m2.Exists(standard)) {
				// not comparable
				result = false;
			}
			return result;
		} //CompareStandard
		/// <summary>Compares two materials using the given standards</summary>
		internal static bool CompareStandards(TMaterial m1, TMaterial m2, ArrayList standardList) {
			bool result=true;
			// The loop stops at the first standard that differs. An empty list gives true.
			for (int x = 0; (x < standardList.Count) & result; x++) {
				result = Units.Material.CompareStandard(m1, m2, (GalreTia.UBSM.General.Standards)(standardList[x]));
			}
			return result;
		}
		/// <summary>Compares two materials </summary>
		internal static bool CompareParents(TMaterial m1, TMaterial m2) {
			GalreTia.UBSM.General.Standards a, p;
			int x;
			ArrayList standardList;
			bool result = true;
			standardList = new ArrayList();
			// Only root standards, whose parent is themselves, are collected from each material.
			// Duplicates are skipped.
			for (x = 0; x <= m1.data.Properties.PropertyGroups.Count - 1; x++) {
				a = m1.data.Properties.PropertyGroups[x].Standard;
				p = NormInformation.GetParent(a);
				if (a == p) {
					if (!standardList.Contains(a)) {
						standardList.Add(a);
					}
				}
			}
			// Standards that only m2 has are also included, so the Exists check in CompareStandard
			// sees a one-sided difference and the materials compare unequal.
			for (x = 0; x <= m2.data.Properties.PropertyGroups.Count - 1; x++) {
				a = m2.data.Properties.PropertyGroups[x].Standard;
				p = NormInformation.GetParent(a);
				if (a == p) {
					if (!standardList.Contains(a)) {
						standardList.Add(a);
					}
				}
			}
			result = Units.Material.CompareStandards(m1, m2, standardList);
			return result;
		}
	}
}
