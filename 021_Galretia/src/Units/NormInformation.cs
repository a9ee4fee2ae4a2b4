/*
 * Translates between the Standards enumeration and the forms other code shows or stores: display
 * strings, numeric norm and annex codes per material, lists of material types, and groups of
 * national variants under a base code. GetParent is the hub: it folds a national-annex value onto
 * its base code, and Group, Annexes, the fallback of GetMaterialTypes, the snParent name and the
 * reverse GetStandard all key off its answer. The two numeric GetStandard overloads are
 * near-inverse tables, so a code added to one has to be mirrored in the other. The wind and snow
 * helpers are standalone lookups from integer codes to labels. Nothing holds state and every
 * member is static.
 */
using System;
using System.Collections;

namespace Galretia.Units
{
	/// <summary>
	/// Static lookup helpers only; there are no fields besides constants, so calls have no order
	/// dependency and can be made from anywhere.
	/// </summary>
	public sealed class NormInformation
	{
		#region constants
		/// <summary>
		/// Public byte counts for concrete, steel and timber codes. They are fixed literals, not
		/// derived from the switch tables below, so adding a norm code to those tables does not
		/// change them.
		/// </summary>
		public const byte NumberOfConcreteCode = 14;
		public const byte NumberOfSteelCode = 12;
		public const byte NumberOfTimberCode = 2;
		/// <summary>
		/// Two distinct byte flag values, 1 for cLRFD and 2 for cASD; no method in this class
		/// branches on them.
		/// </summary>
		public const byte cLRFD = 1;
		public const byte cASD = 2;

		/// <summary>
		/// Upper bound of the ordinal scan in Annexes: the loop stops when the enum value reaches
		/// 236, so members at or above that ordinal are never collected.
		/// </summary>
		private const int StandardCount = 236;
		#endregion

		#region functions
		/// <summary>
		/// Splits s into groups of standards that share the same GetParent result, keeping groups
		/// in first-seen order and dropping repeats inside a group. Example: [LT_EN1992, EN1993,
		/// EN1992, LT_EN1992] gives two groups, {LT_EN1992, EN1992} and {EN1993}, because LT_EN1992
		/// and EN1992 both have parent EN1992 and the second LT_EN1992 is already present. Unless
		/// keepOrder is true each group is then sorted with StandardSort; the order of the groups
		/// themselves is never sorted.
		/// </summary>
		public static GalreTia.UBSM.General.Standards[][] Group(GalreTia.UBSM.General.Standards[] s, bool keepOrder = false)
		{
			GalreTia.UBSM.General.Standards[][] result = null;
			// A null or empty array skips both loops and the method returns null, not an empty
			// array, so callers must check for null.
			int count = s != null ? s.Length : 0;
			for (int k = 0; k < count; k++)
			{
				// The parent is the grouping key; it is computed once per input element and
				// compared against each group's first member.
				GalreTia.UBSM.General.Standards parent = GetParent(s[k]);
				int j = 0;
				bool found = false;
				// Linear scan over existing groups. Reading the parent from element 0 is enough
				// because every element of a group was placed there under the same parent.
				while (j < (result != null ? result.Length : 0) && ! found)
				{
					if ((result[j] != null ? result[j].Length : 0) > 0)
					{
						found = GetParent(result[j][0]) == parent;
					}
					j += 1;
				}
				// The loop advanced j once more after setting found, so it is stepped back to
				// point at the matching group.
				if (found)
				{
					j -= 1;
				}
				else
				{
					// No group matched: a new slot is appended and left null, and the append below
					// creates its array in this same pass, so no empty group is left behind.
					Array.Resize(ref result, (result != null ? result.Length : 0) + 1);
					j = result.Length - 1;
				}
				int i = 0;
				found = false;
				// Duplicate check inside the chosen group by enum equality; a standard already
				// present is not added twice.
				while (i < (result[j] != null ? result[j].Length : 0) && ! found)
				{
					found = result[j][i] == s[k];
					i += 1;
				}
				if (! found)
				{
					// Array.Resize on a null array allocates one of the requested length, so this
					// line both creates a new group and grows an existing one by one slot.
					Array.Resize(ref result[j], (result[j] != null ? result[j].Length : 0) + 1);
					result[j][result[j].Length - 1] = s[k];
				}
			}
			// Sorting happens per group only after all inputs are placed; with keepOrder each
			// group stays in input order.
			if (! keepOrder)
			{
				for (int k = 0; k < (result != null ? result.Length : 0); k++)
				{
					Array.Sort(result[k], new StandardSort());
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the enumeration identifier read through TypInfo.GetEnumName. The compact and
		/// fallback display names are built by rewriting this text, so renaming an enum member
		/// changes what users see.
		/// </summary>
		public static string GetName(GalreTia.UBSM.General.Standards standard)
		{
			var result = Borland.Vcl.Units.TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)standard);
			return result;
		}

		/// <summary>
		/// Builds the display string chosen by nameType; forStainless only affects EN1993-based
		/// names. Whenever a branch leaves tmpResult empty, including an unlisted nameType or a
		/// parent with no case under snParent, the end of the method returns the identifier of
		/// standard with underscores turned into spaces.
		/// </summary>
		public static string GetName(GalreTia.UBSM.General.Standards standard, EStandardName nameType, bool forStainless = false)
		{
			string tmpResult = "";
			switch (nameType)
			{
				// Complete name is the compact name followed by the annex tag in parentheses.
				// Example with forStainless false: RO_EN1993 gives compact "RO EN 1993-1-1" and
				// annex "RO", hence "RO EN 1993-1-1 (RO)"; EN1992 gives compact "EN1992" and annex
				// "--", hence "EN1992 (--)".
				case EStandardName.snComplete:
					{
					var v = GetName(standard, EStandardName.snCompact, forStainless);
					var w = GetName(standard, EStandardName.snAnnex);
					// A single dash is the annex value of standards outside the annex table, so
					// they show the compact name alone, e.g. BAEL91 gives just "BAEL91".
					if (w == "-")
					{
						tmpResult = v;
					}
					else
					{
						tmpResult = v + " (" + w + ")";
					}
					break;
					}
				// Family title looked up through GetParent, so any variant GetParent folds onto
				// EN1992 reports "Eurocode 2 : EN 1992-1-1" rather than its own name.
				case EStandardName.snParent:
					switch (GetParent(standard))
					{
						case GalreTia.UBSM.General.Standards.NoStandard:
							tmpResult = "Default";
							break;
						case GalreTia.UBSM.General.Standards.NBN_B15:
							tmpResult = "NBN B15-002";
							break;
						case GalreTia.UBSM.General.Standards.NEN6720:
							tmpResult = "NEN 6720";
							break;
						case GalreTia.UBSM.General.Standards.DIN1045:
							tmpResult = "DIN 1045";
							break;
						case GalreTia.UBSM.General.Standards.DIN1045E:
							tmpResult = "DIN 1045 E";
							break;
						case GalreTia.UBSM.General.Standards.BAEL91:
							tmpResult = "BAEL91";
							break;
						case GalreTia.UBSM.General.Standards.BS8110:
							tmpResult = "BS 8110";
							break;
						case GalreTia.UBSM.General.Standards.EHE99:
							tmpResult = "EHE-99";
							break;
						case GalreTia.UBSM.General.Standards.EHE08:
							tmpResult = "EHE-08";
							break;
						case GalreTia.UBSM.General.Standards.ACI318:
							tmpResult = "ACI 318";
							break;
						case GalreTia.UBSM.General.Standards.IS456:
							tmpResult = "IS 456";
							break;
						case GalreTia.UBSM.General.Standards.AISC:
							tmpResult = "AISC";
							break;
						case GalreTia.UBSM.General.Standards.SI1225:
							tmpResult = "SI 1225";
							break;
						case GalreTia.UBSM.General.Standards.IS800:
							tmpResult = "IS800";
							break;
						case GalreTia.UBSM.General.Standards.EAE:
							tmpResult = "EAE";
							break;
						case GalreTia.UBSM.General.Standards.NSR10:
							tmpResult = "NSR-10";
							break;
						case GalreTia.UBSM.General.Standards.CTE:
							tmpResult = "CTE";
							break;
						case GalreTia.UBSM.General.Standards.NBN_EN40:
							tmpResult = "NBN EN 40-3-3";
							break;
						case GalreTia.UBSM.General.Standards.EN1992:
							tmpResult = "Eurocode 2 : EN 1992-1-1";
							break;
						case GalreTia.UBSM.General.Standards.ENV1992:
							tmpResult = "Eurocode2 : ENV 1992-1-1";
							break;
						case GalreTia.UBSM.General.Standards.NEN_ENV1992:
							tmpResult = "NEN-ENV 1992-1-1 + NAD";
							break;
						case GalreTia.UBSM.General.Standards.EN1993:
							// The EN1993 family title is the only one here that depends on
							// forStainless: part 1-4 when true, parts 1-1/3 otherwise.
							if (forStainless)
							{
								tmpResult = "Eurocode 3 : EN 1993-1-4";
							}
							else
							{
								tmpResult = "Eurocode 3 : EN 1993-1-1/3";
							}
							break;
						case GalreTia.UBSM.General.Standards.NEN6770:
							tmpResult = "NEN 6770 - NEN 6771";
							break;
						case GalreTia.UBSM.General.Standards.ENV1993:
							tmpResult = "Eurocode 3 : ENV 1993-1-1";
							break;
						case GalreTia.UBSM.General.Standards.EN1995:
							tmpResult = "Eurocode 5 : EN 1995-1-1";
							break;
						case GalreTia.UBSM.General.Standards.CM66:
							tmpResult = "CM66";
							break;
						case GalreTia.UBSM.General.Standards.BS5950:
							tmpResult = "BS 5950-1:2000";
							break;
						case GalreTia.UBSM.General.Standards.CE21:
							tmpResult = "CE21";
							break;
						// A parent without a case, such as EN1990, leaves tmpResult empty; the
						// fallback then shows the identifier of the value passed in, not of its
						// parent.
						default:
							break;
					}
					break;
				case EStandardName.snAnnex:
					// Starts at a single dash meaning no annex; base Eurocode parts get "--" and
					// listed national variants their country tag. snComplete depends on this exact
					// single dash to leave out the parentheses.
					tmpResult = "-";
					switch (standard)
					{
						case GalreTia.UBSM.General.Standards.EN1992:
							tmpResult = "--";
							break;
						case GalreTia.UBSM.General.Standards.GB_EN1992:
							tmpResult = "GB";
							break;
						case GalreTia.UBSM.General.Standards.DE_EN1992:
							tmpResult = "DE";
							break;
						case GalreTia.UBSM.General.Standards.BE_EN1992:
							tmpResult = "BE";
							break;
						case GalreTia.UBSM.General.Standards.NL_EN1992:
							tmpResult = "NL";
							break;
						case GalreTia.UBSM.General.Standards.FR_EN1992:
							tmpResult = "FR";
							break;
						case GalreTia.UBSM.General.Standards.ES_EN1992:
							tmpResult = "ES";
							break;
						case GalreTia.UBSM.General.Standards.LT_EN1992:
							tmpResult = "LT";
							break;
						case GalreTia.UBSM.General.Standards.LU_EN1992:
							tmpResult = "LU";
							break;
						case GalreTia.UBSM.General.Standards.NO_EN1992:
							tmpResult = "NO";
							break;
						case GalreTia.UBSM.General.Standards.PL_EN1992:
							tmpResult = "PL";
							break;
						case GalreTia.UBSM.General.Standards.RO_EN1992:
							tmpResult = "RO";
							break;
						case GalreTia.UBSM.General.Standards.RS_EN1992:
							tmpResult = "RS";
							break;
						case GalreTia.UBSM.General.Standards.BA_EN1992:
							tmpResult = "BA";
							break;
						case GalreTia.UBSM.General.Standards.HR_EN1992:
							tmpResult = "HR";
							break;
						case GalreTia.UBSM.General.Standards.ME_EN1992:
							tmpResult = "ME";
							break;
						case GalreTia.UBSM.General.Standards.EN1993:
							tmpResult = "--";
							break;
						case GalreTia.UBSM.General.Standards.GB_EN1993:
							tmpResult = "GB";
							break;
						case GalreTia.UBSM.General.Standards.DE_EN1993:
							tmpResult = "DE";
							break;
						case GalreTia.UBSM.General.Standards.BE_EN1993:
							tmpResult = "BE";
							break;
						case GalreTia.UBSM.General.Standards.NL_EN1993:
							tmpResult = "NL";
							break;
						case GalreTia.UBSM.General.Standards.LT_EN1993:
							tmpResult = "LT";
							break;
						case GalreTia.UBSM.General.Standards.LU_EN1993:
							tmpResult = "LU";
							break;
						case GalreTia.UBSM.General.Standards.FR_EN1993:
							tmpResult = "FR";
							break;
						case GalreTia.UBSM.General.Standards.PL_EN1993:
							tmpResult = "PL";
							break;
						case GalreTia.UBSM.General.Standards.NO_EN1993:
							tmpResult = "NO";
							break;
						case GalreTia.UBSM.General.Standards.ES_EN1993:
							tmpResult = "ES";
							break;
						case GalreTia.UBSM.General.Standards.RO_EN1993:
							tmpResult = "RO";
							break;
						case GalreTia.UBSM.General.Standards.RS_EN1993:
							tmpResult = "RS";
							break;
						case GalreTia.UBSM.General.Standards.BA_EN1993:
							tmpResult = "BA";
							break;
						case GalreTia.UBSM.General.Standards.HR_EN1993:
							tmpResult = "HR";
							break;
						case GalreTia.UBSM.General.Standards.ME_EN1993:
							tmpResult = "ME";
							break;
						case GalreTia.UBSM.General.Standards.EN1995:
							tmpResult = "--";
							break;
						case GalreTia.UBSM.General.Standards.BE_EN1995:
							tmpResult = "BE";
							break;
						case GalreTia.UBSM.General.Standards.NL_EN1995:
							tmpResult = "NL";
							break;
						case GalreTia.UBSM.General.Standards.LT_EN1995:
							tmpResult = "LT";
							break;
						case GalreTia.UBSM.General.Standards.RO_EN1995:
							tmpResult = "RO";
							break;
						case GalreTia.UBSM.General.Standards.RS_EN1995:
							tmpResult = "RS";
							break;
						case GalreTia.UBSM.General.Standards.BA_EN1995:
							tmpResult = "BA";
							break;
						case GalreTia.UBSM.General.Standards.LU_EN1995:
							tmpResult = "LU";
							break;
						case GalreTia.UBSM.General.Standards.GB_EN1995:
							tmpResult = "GB";
							break;
						case GalreTia.UBSM.General.Standards.DK_EN1995:
							tmpResult = "DK";
							break;
						case GalreTia.UBSM.General.Standards.NO_EN1995:
							tmpResult = "NO";
							break;
						case GalreTia.UBSM.General.Standards.FR_EN1995:
							tmpResult = "FR";
							break;
						case GalreTia.UBSM.General.Standards.HR_EN1995:
							tmpResult = "HR";
							break;
						case GalreTia.UBSM.General.Standards.ME_EN1995:
							tmpResult = "ME";
							break;
						// The one non-Eurocode value with an annex tag, so its complete name
						// carries "(Additif 80)" after the compact name.
						case GalreTia.UBSM.General.Standards.CM66_Additif80:
							tmpResult = "Additif 80";
							break;
					}
				break;
				case EStandardName.snCompact:
				{
					// EndsWith also catches national variants: DE_EN1993 becomes "DE EN 1993-1-4"
					// for stainless and "DE EN 1993-1-1" otherwise, after the number is expanded
					// and the underscore turned into a space.
					if (GetName(standard).EndsWith("EN1993"))
					{
						if (forStainless)
						{
							tmpResult = GetName(standard).Replace("EN1993", "EN 1993-1-4").Replace('_', ' ');
						}
						else
						{
							tmpResult = GetName(standard).Replace("EN1993", "EN 1993-1-1").Replace('_', ' ');
						}
					}
					else if (GetName(standard) == "ENV1993")
					{
						// Needs its own test because "ENV1993" does not end with "EN1993", so the
						// branch above does not see it.
						tmpResult = "ENV 1993-1-1";
					}
					else if (GetName(standard) == "AISC")
					{
						// AISC is shown with its method suffix, giving "AISC - LRFD".
						tmpResult = GetName(standard).Replace("AISC", "AISC - LRFD").Replace('_', ' ');
					}
					else if (GetName(standard) == "NSR10")
					{
						// NSR10 gets a hyphen, giving "NSR-10".
						tmpResult = GetName(standard).Replace("NSR10", "NSR-10").Replace('_', ' ');
					}
					else if (GetName(standard).EndsWith("EN1995"))
					{
						// Timber variants expand like steel, e.g. NL_EN1995 gives "NL EN
						// 1995-1-1".
						tmpResult = GetName(standard).Replace("EN1995", "EN 1995-1-1").Replace('_', ' ');
					}
					else
					{
						// All other identifiers only have underscores replaced, e.g.
						// CM66_Additif80 gives "CM66 Additif80".
						tmpResult = GetName(standard).Replace('_', ' ');
					}
					break;
				}
			}
			// Empty means no branch produced a name; the identifier with spaces for underscores is
			// the last resort, so the method never returns an empty string.
			if (tmpResult.Equals(""))
			{
				tmpResult = GetName(standard).Replace('_', ' ');
			}
			return tmpResult;
		}

		/// <summary>
		/// Lists the MaterialType values a standard applies to, in a newly created ArrayList.
		/// Listed values map directly; any other value takes the list of its GetParent result, and
		/// a value that is its own parent and is not listed yields an empty list.
		/// </summary>
		public static ArrayList GetMaterialTypes(GalreTia.UBSM.General.Standards value)
		{
			var r = new ArrayList();
			// The switch is split by enum ordinal at ENV1992: values ordered before it are tested
			// against the first table, ENV1992 and later against the second, so a case only
			// matches on the side of the split where its value lies.
			if (value < GalreTia.UBSM.General.Standards.ENV1992)
			{
				switch (value)
				{
					case GalreTia.UBSM.General.Standards.NBN_B15:
					case GalreTia.UBSM.General.Standards.NEN6720:
					case GalreTia.UBSM.General.Standards.DIN1045:
					case GalreTia.UBSM.General.Standards.DIN1045E:
					case GalreTia.UBSM.General.Standards.BAEL91:
					case GalreTia.UBSM.General.Standards.BS8110:
					case GalreTia.UBSM.General.Standards.EHE99:
					case GalreTia.UBSM.General.Standards.EHE08:
					case GalreTia.UBSM.General.Standards.ACI318:
					case GalreTia.UBSM.General.Standards.IS456:
					case GalreTia.UBSM.General.Standards.EN1992:
					case GalreTia.UBSM.General.Standards.GB_EN1992:
					case GalreTia.UBSM.General.Standards.DE_EN1992:
					case GalreTia.UBSM.General.Standards.BE_EN1992:
					case GalreTia.UBSM.General.Standards.NL_EN1992:
					case GalreTia.UBSM.General.Standards.FR_EN1992:
					case GalreTia.UBSM.General.Standards.ES_EN1992:
					case GalreTia.UBSM.General.Standards.LU_EN1992:
						{
							r.Add(GalreTia.UBSM.Physical.MaterialType.Concrete);
							break;
						}

					case GalreTia.UBSM.General.Standards.AISC:
					case GalreTia.UBSM.General.Standards.SI1225:
					case GalreTia.UBSM.General.Standards.IS800:
					case GalreTia.UBSM.General.Standards.EAE:
					case GalreTia.UBSM.General.Standards.NSR10:
					case GalreTia.UBSM.General.Standards.CTE:
					case GalreTia.UBSM.General.Standards.NBN_EN40:
						{
							r.Add(GalreTia.UBSM.Physical.MaterialType.Steel);
							break;
						}

					// Unlisted value: recurse on its parent so a national variant inherits its
					// base standard's materials. Recursion only happens when the parent differs;
					// otherwise the empty list is returned.
					default:
						{
							GalreTia.UBSM.General.Standards p = GetParent(value);
							if (p != value)
							{
								r = GetMaterialTypes(p);
							}
							break;
						}
				}
			}
			else
			{
				switch (value)
				{
					case GalreTia.UBSM.General.Standards.ENV1992:
					case GalreTia.UBSM.General.Standards.NEN_ENV1992:
					case GalreTia.UBSM.General.Standards.SIConcrete:
					case GalreTia.UBSM.General.Standards.LT_EN1992:
					case GalreTia.UBSM.General.Standards.RO_EN1992:
					case GalreTia.UBSM.General.Standards.BA_EN1992:
					case GalreTia.UBSM.General.Standards.RS_EN1992:
					case GalreTia.UBSM.General.Standards.ME_EN1992:
					case GalreTia.UBSM.General.Standards.HR_EN1992:
						{
							r.Add(GalreTia.UBSM.Physical.MaterialType.Concrete);
							break;
						}

					case GalreTia.UBSM.General.Standards.EN1993:
					case GalreTia.UBSM.General.Standards.BE_EN1993:
					case GalreTia.UBSM.General.Standards.RO_EN1993:
					case GalreTia.UBSM.General.Standards.BA_EN1993:
					case GalreTia.UBSM.General.Standards.RS_EN1993:
					case GalreTia.UBSM.General.Standards.ME_EN1993:
					case GalreTia.UBSM.General.Standards.HR_EN1993:
						{
							r.Add(GalreTia.UBSM.Physical.MaterialType.Steel);
							// EN1993 and these variants cover stainless steel as well as steel,
							// matching the StainlessSteel branch of GetStandard, which maps back
							// to the same EN1993 values.
							r.Add(GalreTia.UBSM.Physical.MaterialType.StainlessSteel);
							break;
						}

					// CE21 is the one value listed here with both steel and concrete, and
					// GetStandard accepts norm 15 for it under both materials.
					case GalreTia.UBSM.General.Standards.CE21:
						{
							r.Add(GalreTia.UBSM.Physical.MaterialType.Steel);
							r.Add(GalreTia.UBSM.Physical.MaterialType.Concrete);
							break;
						}

					case GalreTia.UBSM.General.Standards.GB_EN1993:
					case GalreTia.UBSM.General.Standards.DE_EN1993:
					case GalreTia.UBSM.General.Standards.NEN6770:
					case GalreTia.UBSM.General.Standards.NL_EN1993:
					case GalreTia.UBSM.General.Standards.LU_EN1993:
					case GalreTia.UBSM.General.Standards.FR_EN1993:
					case GalreTia.UBSM.General.Standards.ES_EN1993:
					case GalreTia.UBSM.General.Standards.PL_EN1993:
					case GalreTia.UBSM.General.Standards.ENV1993:
					case GalreTia.UBSM.General.Standards.CM66:
					case GalreTia.UBSM.General.Standards.CM66_Additif80:
					case GalreTia.UBSM.General.Standards.CE68:
					case GalreTia.UBSM.General.Standards.BS5950:
					case GalreTia.UBSM.General.Standards.LT_EN1993:
						{
							r.Add(GalreTia.UBSM.Physical.MaterialType.Steel);
							break;
						}

					case GalreTia.UBSM.General.Standards.EN1995:
					case GalreTia.UBSM.General.Standards.GB_EN1995:
					case GalreTia.UBSM.General.Standards.DE_EN1995:
					case GalreTia.UBSM.General.Standards.BE_EN1995:
					case GalreTia.UBSM.General.Standards.NL_EN1995:
					case GalreTia.UBSM.General.Standards.FR_EN1995:
					case GalreTia.UBSM.General.Standards.ES_EN1995:
					case GalreTia.UBSM.General.Standards.NO_EN1995:
					case GalreTia.UBSM.General.Standards.ES5:
					case GalreTia.UBSM.General.Standards.LT_EN1995:
					case GalreTia.UBSM.General.Standards.DK_EN1995:
					case GalreTia.UBSM.General.Standards.RO_EN1995:
					case GalreTia.UBSM.General.Standards.LU_EN1995:
					case GalreTia.UBSM.General.Standards.BA_EN1995:
					case GalreTia.UBSM.General.Standards.RS_EN1995:
					case GalreTia.UBSM.General.Standards.ME_EN1995:
					case GalreTia.UBSM.General.Standards.HR_EN1995:
						{
							r.Add(GalreTia.UBSM.Physical.MaterialType.Timber);
							break;
						}

					// Same parent fallback as in the first table, for values ordered at or after
					// ENV1992.
					default:
						{
							GalreTia.UBSM.General.Standards p = GetParent(value);
							if (p != value)
							{
								r = GetMaterialTypes(p);
							}
							break;
						}
				}
			}
			return r;
		}

		/// <summary>
		/// Parses an identifier with Enum.Parse, case-sensitively; an unknown name raises
		/// ArgumentException and null raises ArgumentNullException. Numeric text is accepted as
		/// well and cast to the enum even if no member has that value.
		/// </summary>
		public static GalreTia.UBSM.General.Standards GetStandard(string value)
		{
			var result = (GalreTia.UBSM.General.Standards)Enum.Parse(typeof(GalreTia.UBSM.General.Standards), value);
			return result;
		}

		/// <summary>
		/// Maps the numeric norm and annex codes of one material to a Standards value. norm
		/// numbering restarts per material, so the same norm means different standards for concrete
		/// and steel, and annex only matters where a family has national variants. Any pair missing
		/// from the tables ends in NotImplementedException, as does a material type without a
		/// branch.
		/// </summary>
		public static GalreTia.UBSM.General.Standards GetStandard(int norm, int annex, GalreTia.UBSM.Physical.MaterialType materialType)
		{
			// NoStandard doubles as the not-found marker checked at the end, so this method never
			// returns NoStandard.
			GalreTia.UBSM.General.Standards result = GalreTia.UBSM.General.Standards.NoStandard;
			switch (materialType)
			{
				case GalreTia.UBSM.Physical.MaterialType.Concrete:
					switch (norm)
					{
						case 1: // Eurocode
							result = GalreTia.UBSM.General.Standards.ENV1992;
							break;
						case 2: // BAEL
							result = GalreTia.UBSM.General.Standards.BAEL91;
							break;
						case 3: // DIN1045E
							result = GalreTia.UBSM.General.Standards.DIN1045E;
							break;
						case 4: // NBN B15
							result = GalreTia.UBSM.General.Standards.NBN_B15;
							break;
						case 5:
							result = GalreTia.UBSM.General.Standards.NEN_ENV1992;
							break;
						case 6:
							result = GalreTia.UBSM.General.Standards.ACI318;
							break;
						case 7: // DIN1045
							result = GalreTia.UBSM.General.Standards.DIN1045;
							break;
						case 8:
							result = GalreTia.UBSM.General.Standards.BS8110;
							break;
						case 9:
							result = GalreTia.UBSM.General.Standards.NEN6720;
							break;
						// Concrete norm 10 is the EN1992 family with annex codes 0 to 13; any
						// other annex matches nothing and throws below.
						case 10:
							switch (annex)
							{
								case 0:
									result = GalreTia.UBSM.General.Standards.EN1992;
									break;
								case 1:
									result = GalreTia.UBSM.General.Standards.BE_EN1992;
									break;
								case 2:
									result = GalreTia.UBSM.General.Standards.NL_EN1992;
									break;
								case 3:
									result = GalreTia.UBSM.General.Standards.FR_EN1992;
									break;
								case 4:
									result = GalreTia.UBSM.General.Standards.GB_EN1992;
									break;
								case 5:
									result = GalreTia.UBSM.General.Standards.LU_EN1992;
									break;
								case 6:
									result = GalreTia.UBSM.General.Standards.DE_EN1992;
									break;
								case 7:
									result = GalreTia.UBSM.General.Standards.LT_EN1992;
									break;
								case 8:
									result = GalreTia.UBSM.General.Standards.ES_EN1992;
									break;
								case 9:
									result = GalreTia.UBSM.General.Standards.RO_EN1992;
									break;
								case 10:
									result = GalreTia.UBSM.General.Standards.RS_EN1992;
									break;
								case 11:
									result = GalreTia.UBSM.General.Standards.BA_EN1992;
									break;
								case 12:
									result = GalreTia.UBSM.General.Standards.HR_EN1992;
									break;
								case 13:
									result = GalreTia.UBSM.General.Standards.ME_EN1992;
									break;
							}
							break;
						case 11:
							result = GalreTia.UBSM.General.Standards.EHE99;
							break;
						case 12:
							result = GalreTia.UBSM.General.Standards.IS456;
							break;
						case 13:
							result = GalreTia.UBSM.General.Standards.EHE08;
							break;
						case 14:
							result = GalreTia.UBSM.General.Standards.SIConcrete;
							break;
						case 15:
							result = GalreTia.UBSM.General.Standards.CE21;
							break;
					}
					break;
				case GalreTia.UBSM.Physical.MaterialType.Steel:
					switch (norm)
					{
						case 1:
							result = GalreTia.UBSM.General.Standards.ENV1993;
							break;
						case 2:
							// Several annex codes share a target: 0, 1 and 2 give EN1993, 6 and 7
							// give DE_EN1993, 10 and 11 give GB_EN1993. The reverse GetStandard
							// lists only one code per target, e.g. annex 6 for DE_EN1993 and 0 for
							// EN1993.
							switch (annex)
							{
								case 0:
								case 1:
								case 2:
									result = GalreTia.UBSM.General.Standards.EN1993;
									break;
								case 3:
									result = GalreTia.UBSM.General.Standards.BE_EN1993;
									break;
								case 4:
									result = GalreTia.UBSM.General.Standards.ES_EN1993;
									break;
								case 5:
									result = GalreTia.UBSM.General.Standards.NL_EN1993;
									break;
								case 6:
								case 7:
									result = GalreTia.UBSM.General.Standards.DE_EN1993;
									break;
								case 8:
									result = GalreTia.UBSM.General.Standards.LU_EN1993;
									break;
								case 9:
									result = GalreTia.UBSM.General.Standards.FR_EN1993;
									break;
								case 10:
								case 11:
									result = GalreTia.UBSM.General.Standards.GB_EN1993;
									break;
								case 12:
									result = GalreTia.UBSM.General.Standards.LT_EN1993;
									break;
								case 13:
									result = GalreTia.UBSM.General.Standards.RO_EN1993;
									break;
								case 14:
									result = GalreTia.UBSM.General.Standards.RS_EN1993;
									break;
								case 15:
									result = GalreTia.UBSM.General.Standards.BA_EN1993;
									break;
								case 16:
									result = GalreTia.UBSM.General.Standards.HR_EN1993;
									break;
								case 17:
									result = GalreTia.UBSM.General.Standards.ME_EN1993;
									break;
							}
							break;
						case 3:
							result = GalreTia.UBSM.General.Standards.IS800;
							break;
						case 4:
							result = GalreTia.UBSM.General.Standards.CTE;
							break;
						case 5:
							result = GalreTia.UBSM.General.Standards.NEN6770;
							break;
						case 6:
							result = GalreTia.UBSM.General.Standards.AISC;
							break;
						case 7:
							result = GalreTia.UBSM.General.Standards.EAE;
							break;
						case 8:
							result = GalreTia.UBSM.General.Standards.NBN_EN40;
							break;
						case 9:
							result = GalreTia.UBSM.General.Standards.NSR10;
							break;
						case 10:
							result = GalreTia.UBSM.General.Standards.SI1225;
							break;
						// Steel norm 11: annex 1 selects CM66_Additif80 and every other annex
						// gives plain CM66, so this norm never throws on its annex.
						case 11:
							if (annex == 1)
							{
								result = GalreTia.UBSM.General.Standards.CM66_Additif80;
							}
							else
							{
								result = GalreTia.UBSM.General.Standards.CM66;
							}
							break;
						case 12:
							result = GalreTia.UBSM.General.Standards.CE68;
							break;
						case 15:
							result = GalreTia.UBSM.General.Standards.CE21;
							break;
					}
					break;
				case GalreTia.UBSM.Physical.MaterialType.Timber:
					switch (norm)
					{
						case 1:
							switch (annex)
							{
								case 0:
									result = GalreTia.UBSM.General.Standards.EN1995;
									break;
								case 1:
									result = GalreTia.UBSM.General.Standards.NL_EN1995;
									break;
								case 2:
									result = GalreTia.UBSM.General.Standards.BE_EN1995;
									break;
								case 3:
									result = GalreTia.UBSM.General.Standards.LT_EN1995;
									break;
								case 4:
									result = GalreTia.UBSM.General.Standards.RO_EN1995;
									break;
								case 5:
									result = GalreTia.UBSM.General.Standards.RS_EN1995;
									break;
								case 6:
									result = GalreTia.UBSM.General.Standards.BA_EN1995;
									break;
								case 7:
									result = GalreTia.UBSM.General.Standards.LU_EN1995;
									break;
								case 8:
									result = GalreTia.UBSM.General.Standards.GB_EN1995;
									break;
								case 9:
									result = GalreTia.UBSM.General.Standards.DK_EN1995;
									break;
								case 10:
									result = GalreTia.UBSM.General.Standards.NO_EN1995;
									break;
								case 11:
									result = GalreTia.UBSM.General.Standards.FR_EN1995;
									break;
								case 12:
									result = GalreTia.UBSM.General.Standards.HR_EN1995;
									break;
								case 13:
									result = GalreTia.UBSM.General.Standards.ME_EN1995;
									break;
							}
							break;
						case 2:
							result = GalreTia.UBSM.General.Standards.ES5;
							break;
					}
					break;
				// Stainless steel accepts only norm 2 and reuses the steel annex numbering for the
				// listed codes; annex codes 4 to 12 are not mapped here and throw below.
				case GalreTia.UBSM.Physical.MaterialType.StainlessSteel:
					if (norm == 2)
					{
						switch (annex)
						{
							case 0:
							case 1:
							case 2:
								result = GalreTia.UBSM.General.Standards.EN1993;
								break;
							case 3:
								result = GalreTia.UBSM.General.Standards.BE_EN1993;
								break;
							case 13:
								result = GalreTia.UBSM.General.Standards.RO_EN1993;
								break;
							case 14:
								result = GalreTia.UBSM.General.Standards.RS_EN1993;
								break;
							case 15:
								result = GalreTia.UBSM.General.Standards.BA_EN1993;
								break;
							case 16:
								result = GalreTia.UBSM.General.Standards.HR_EN1993;
								break;
							case 17:
								result = GalreTia.UBSM.General.Standards.ME_EN1993;
								break;
						}
					}
					break;
				// An unlisted material type throws at once, before any norm or annex is looked at.
				default:
					throw new NotImplementedException("The current materialType was not implemented");
			}
			// Reached for any norm and annex pair that no table matched, including annex values
			// outside a family's range; the message reports both codes.
			if (result == GalreTia.UBSM.General.Standards.NoStandard)
			{
				throw new NotImplementedException("Standard " + Borland.Vcl.Units.SysUtils.IntToStr(norm) + ", annex " + Borland.Vcl.Units.SysUtils.IntToStr(annex) + " not found");
			}
			return result;
		}

		/// <summary>
		/// Reverse of the numeric lookup: norm comes from the standard's parent, annex from the
		/// standard itself, and materialTypes is replaced by GetMaterialTypes(standard). A parent
		/// without a norm code gives norm -1 and, unless the annex table lists the standard, annex
		/// -1 too.
		/// </summary>
		public static void GetStandard(GalreTia.UBSM.General.Standards standard, ref int norm, ref int annex, ref ArrayList materialTypes)
		{
			// Both outputs start at 0, so a listed parent with no annex entry, such as EN1993
			// itself, reports annex 0, matching forward annex 0.
			norm = 0;
			annex = 0;
			materialTypes = GetMaterialTypes(standard);
			// norm numbers repeat across materials, e.g. EN1992 and SI1225 both give 10 and
			// ENV1992 and ENV1993 both give 1, so callers read materialTypes to know which forward
			// table the number belongs to.
			switch (GetParent(standard))
			{
				case GalreTia.UBSM.General.Standards.ENV1992:
					norm = 1;
					break;
				case GalreTia.UBSM.General.Standards.BAEL91:
					norm = 2;
					break;
				case GalreTia.UBSM.General.Standards.DIN1045E:
					norm = 3;
					break;
				case GalreTia.UBSM.General.Standards.NBN_B15:
					norm = 4;
					break;
				case GalreTia.UBSM.General.Standards.NEN_ENV1992:
					norm = 5;
					break;
				case GalreTia.UBSM.General.Standards.ACI318:
					norm = 6;
					break;
				case GalreTia.UBSM.General.Standards.DIN1045:
					norm = 7;
					break;
				case GalreTia.UBSM.General.Standards.BS8110:
					norm = 8;
					break;
				case GalreTia.UBSM.General.Standards.NEN6720:
					norm = 9;
					break;
				case GalreTia.UBSM.General.Standards.SI1225:
					norm = 10;
					break;
				case GalreTia.UBSM.General.Standards.EHE99:
					norm = 11;
					break;
				case GalreTia.UBSM.General.Standards.IS456:
					norm = 12;
					break;
				case GalreTia.UBSM.General.Standards.EHE08:
					norm = 13;
					break;
				case GalreTia.UBSM.General.Standards.SIConcrete:
					norm = 14;
					break;
				case GalreTia.UBSM.General.Standards.CE21:
					norm = 15;
					break;
				case GalreTia.UBSM.General.Standards.ENV1993:
					norm = 1;
					break;
				case GalreTia.UBSM.General.Standards.EN1993:
					norm = 2;
					break;
				case GalreTia.UBSM.General.Standards.IS800:
					norm = 3;
					break;
				case GalreTia.UBSM.General.Standards.CTE:
					norm = 4;
					break;
				case GalreTia.UBSM.General.Standards.NEN6770:
					norm = 5;
					break;
				case GalreTia.UBSM.General.Standards.AISC:
					norm = 6;
					break;
				case GalreTia.UBSM.General.Standards.EAE:
					norm = 7;
					break;
				case GalreTia.UBSM.General.Standards.NBN_EN40:
					norm = 8;
					break;
				case GalreTia.UBSM.General.Standards.NSR10:
					norm = 9;
					break;
				case GalreTia.UBSM.General.Standards.EN1992:
					norm = 10;
					break;
				case GalreTia.UBSM.General.Standards.CM66:
					norm = 11;
					break;
				case GalreTia.UBSM.General.Standards.CE68:
					norm = 12;
					break;
				case GalreTia.UBSM.General.Standards.EN1995:
					norm = 1;
					break;
				case GalreTia.UBSM.General.Standards.ES5:
					norm = 2;
					break;
				// -1 for both outputs marks a standard without a numeric code, e.g. EN1990, whose
				// parent is itself and has no case here.
				default:
					norm = -1;
					annex = -1;
					break;
			}
			// Annex codes sit in two switches split by enum ordinal at LU_EN1995; a listed case
			// only takes effect on the side of the split where its value lies, so a new variant
			// has to go into the matching half.
			if (standard >= GalreTia.UBSM.General.Standards.LU_EN1995)
			{
				switch (standard)
				{
					case GalreTia.UBSM.General.Standards.RS_EN1992:
						annex = 10;
						break;
					case GalreTia.UBSM.General.Standards.BA_EN1992:
						annex = 11;
						break;
					case GalreTia.UBSM.General.Standards.HR_EN1992:
						annex = 12;
						break;
					case GalreTia.UBSM.General.Standards.ME_EN1992:
						annex = 13;
						break;
					case GalreTia.UBSM.General.Standards.RS_EN1993:
						annex = 14;
						break;
					case GalreTia.UBSM.General.Standards.BA_EN1993:
						annex = 15;
						break;
					case GalreTia.UBSM.General.Standards.HR_EN1993:
						annex = 16;
						break;
					case GalreTia.UBSM.General.Standards.ME_EN1993:
						annex = 17;
						break;
					case GalreTia.UBSM.General.Standards.RS_EN1995:
						annex = 5;
						break;
					case GalreTia.UBSM.General.Standards.BA_EN1995:
						annex = 6;
						break;
					case GalreTia.UBSM.General.Standards.LU_EN1995:
						annex = 7;
						break;
					case GalreTia.UBSM.General.Standards.HR_EN1995:
						annex = 12;
						break;
					case GalreTia.UBSM.General.Standards.ME_EN1995:
						annex = 13;
						break;
				}
			}
			else
			{
				switch (standard)
				{
					case GalreTia.UBSM.General.Standards.BE_EN1992:
						annex = 1;
						break;
					case GalreTia.UBSM.General.Standards.NL_EN1992:
						annex = 2;
						break;
					case GalreTia.UBSM.General.Standards.FR_EN1992:
						annex = 3;
						break;
					case GalreTia.UBSM.General.Standards.GB_EN1992:
						annex = 4;
						break;
					case GalreTia.UBSM.General.Standards.LU_EN1992:
						annex = 5;
						break;
					case GalreTia.UBSM.General.Standards.DE_EN1992:
						annex = 6;
						break;
					case GalreTia.UBSM.General.Standards.LT_EN1992:
						annex = 7;
						break;
					case GalreTia.UBSM.General.Standards.ES_EN1992:
						annex = 8;
						break;
					case GalreTia.UBSM.General.Standards.RO_EN1992:
						annex = 9;
						break;
					// Steel annex numbers follow the forward table: BE 3, ES 4, NL 5, DE 6, LU 8,
					// FR 9, GB 10, LT 12, RO 13. Codes 1, 2, 7 and 11 are aliases there and are
					// never produced here.
					case GalreTia.UBSM.General.Standards.BE_EN1993:
						annex = 3;
						break;
					case GalreTia.UBSM.General.Standards.ES_EN1993:
						annex = 4;
						break;
					case GalreTia.UBSM.General.Standards.NL_EN1993:
						annex = 5;
						break;
					case GalreTia.UBSM.General.Standards.DE_EN1993:
						annex = 6;
						break;
					case GalreTia.UBSM.General.Standards.LT_EN1993:
						annex = 12;
						break;
					case GalreTia.UBSM.General.Standards.LU_EN1993:
						annex = 8;
						break;
					case GalreTia.UBSM.General.Standards.FR_EN1993:
						annex = 9;
						break;
					case GalreTia.UBSM.General.Standards.GB_EN1993:
						annex = 10;
						break;
					case GalreTia.UBSM.General.Standards.RO_EN1993:
						annex = 13;
						break;
					// Annex 1 under norm 11 is the code the forward steel table reads back as
					// CM66_Additif80.
					case GalreTia.UBSM.General.Standards.CM66_Additif80:
						annex = 1;
						break;
					case GalreTia.UBSM.General.Standards.NL_EN1995:
						annex = 1;
						break;
					case GalreTia.UBSM.General.Standards.BE_EN1995:
						annex = 2;
						break;
					case GalreTia.UBSM.General.Standards.LT_EN1995:
						annex = 3;
						break;
					case GalreTia.UBSM.General.Standards.RO_EN1995:
						annex = 4;
						break;
					case GalreTia.UBSM.General.Standards.GB_EN1995:
						annex = 8;
						break;
					case GalreTia.UBSM.General.Standards.DK_EN1995:
						annex = 9;
						break;
					case GalreTia.UBSM.General.Standards.NO_EN1995:
						annex = 10;
						break;
					case GalreTia.UBSM.General.Standards.FR_EN1995:
						annex = 11;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Folds a national variant onto its base Eurocode part, EN1990 to EN1999, and
		/// CM66_Additif80 onto CM66; any other value is its own parent. Membership is decided
		/// partly by ordinal ranges, such as GB_EN1992 through PL_EN1992, and partly by single
		/// listed values, so inserting new enum members inside a range gives them that range's
		/// parent.
		/// </summary>
		public static GalreTia.UBSM.General.Standards GetParent(GalreTia.UBSM.General.Standards value)
		{
			GalreTia.UBSM.General.Standards tmpResult;
			// The && pairs bind tighter than ||, so each line reads as one range test or one
			// single-value test.
			if (value >= GalreTia.UBSM.General.Standards.GB_EN1990 && value <= GalreTia.UBSM.General.Standards.FR_EN1990 || value == GalreTia.UBSM.General.Standards.LU_EN1990)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1990;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1991 && value <= GalreTia.UBSM.General.Standards.FR_EN1991 || value >= GalreTia.UBSM.General.Standards.LU_EN1991 && value <= GalreTia.UBSM.General.Standards.PL_EN1991)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1991;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1992 && value <= GalreTia.UBSM.General.Standards.PL_EN1992
				|| value == GalreTia.UBSM.General.Standards.LT_EN1992
				|| value == GalreTia.UBSM.General.Standards.RO_EN1992
				|| value == GalreTia.UBSM.General.Standards.BA_EN1992
				|| value == GalreTia.UBSM.General.Standards.RS_EN1992
				|| value == GalreTia.UBSM.General.Standards.ME_EN1992
				|| value == GalreTia.UBSM.General.Standards.HR_EN1992)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1992;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1993 && value <= GalreTia.UBSM.General.Standards.BE_EN1993
				|| value >= GalreTia.UBSM.General.Standards.NL_EN1993 && value <= GalreTia.UBSM.General.Standards.PL_EN1993
				|| value == GalreTia.UBSM.General.Standards.LT_EN1993
				|| value == GalreTia.UBSM.General.Standards.RO_EN1993
				|| value == GalreTia.UBSM.General.Standards.BA_EN1993
				|| value == GalreTia.UBSM.General.Standards.RS_EN1993
				|| value == GalreTia.UBSM.General.Standards.ME_EN1993
				|| value == GalreTia.UBSM.General.Standards.HR_EN1993)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1993;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1994 && value <= GalreTia.UBSM.General.Standards.ES_EN1994)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1994;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1995 && value <= GalreTia.UBSM.General.Standards.NO_EN1995
				|| value == GalreTia.UBSM.General.Standards.LT_EN1995
				|| value == GalreTia.UBSM.General.Standards.DK_EN1995
				|| value == GalreTia.UBSM.General.Standards.RO_EN1995
				|| value == GalreTia.UBSM.General.Standards.LU_EN1995
				|| value == GalreTia.UBSM.General.Standards.BA_EN1995
				|| value == GalreTia.UBSM.General.Standards.RS_EN1995
				|| value == GalreTia.UBSM.General.Standards.ME_EN1995
				|| value == GalreTia.UBSM.General.Standards.HR_EN1995)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1995;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1996 && value <= GalreTia.UBSM.General.Standards.ES_EN1996)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1996;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1997 && value <= GalreTia.UBSM.General.Standards.ES_EN1997)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1997;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1998 && value <= GalreTia.UBSM.General.Standards.ES_EN1998)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1998;
			}
			else if (value >= GalreTia.UBSM.General.Standards.GB_EN1999 && value <= GalreTia.UBSM.General.Standards.ES_EN1999)
			{
				tmpResult = GalreTia.UBSM.General.Standards.EN1999;
			}
			else if (value == GalreTia.UBSM.General.Standards.CM66_Additif80)
			{
				// CM66_Additif80 is the only non-Eurocode variant; folding it onto CM66 lets the
				// reverse GetStandard find norm 11 for it.
				tmpResult = GalreTia.UBSM.General.Standards.CM66;
			}
			else
			{
				// Anything unmatched, including the base parts themselves, comes back unchanged;
				// code in this class tests value != GetParent(value) to tell a variant from a
				// base.
				tmpResult = value;
			}
			return tmpResult;
		}

		/// <summary>
		/// Returns an ArrayList of every value below StandardCount that shares value's parent and
		/// differs from that parent, which includes value itself. A base or standalone standard is
		/// its own parent and yields an empty list, so listing EN1992's variants means passing one
		/// of them, e.g. LT_EN1992.
		/// </summary>
		public static ArrayList Annexes(GalreTia.UBSM.General.Standards value)
		{
			GalreTia.UBSM.General.Standards j, f, k;
			var r = new ArrayList();
			k = GetParent(value);
			// Equality means value is a base or standalone code; the scan is skipped and the empty
			// list returned.
			if (k != value)
			{
				j = GalreTia.UBSM.General.Standards.NoStandard;
				// Walks ordinals upward from NoStandard by enum arithmetic until StandardCount is
				// reached.
				do
				{
					f = GetParent(j);
					// Values that are their own parent are skipped, so the base part itself is
					// never added even when it lies inside a variant range.
					if (f != j)
					{
						if (f == k)
						{
							r.Add(j);
						}
					}
					j += 1;
				}
				while (j != (GalreTia.UBSM.General.Standards)StandardCount);
			}
			return r;
		}


		// Wind
		public static string GetWindNormName(int norm)
		{
			// Wind load norm label for codes 1 to 9; any other code returns the empty string,
			// which the NAD overload passes on unchanged.
			string result = "";
			switch (norm)
			{
				case 1:
					result = "ENV 1991-2-4";
					break;
				case 2:
					result = "EN 1991-1-4";
					break;
				case 3:
					result = "SE-AE";
					break;
				case 4:
					result = "NEN 6702";
					break;
				case 5:
					result = "NBN EN 40-3-1";
					break;
				case 6:
					result = "ASCE 7-10";
					break;
				case 7:
					result = "NSR-10";
					break;
				case 8:
					result = "SI 414";
					break;
				case 9:
					result = "SIA 261";
					break;
			}
			return result;
		}

		/// <summary>
		/// Appends the annex tag only for norm 2: (2, 1) gives "EN 1991-1-4 - BE" and (2, 0) gives
		/// "EN 1991-1-4 - --". An unknown NAD gives an empty tag and the norm name is returned
		/// alone.
		/// </summary>
		public static string GetWindNormName(int norm, int NAD)
		{
			string result = GetWindNormName(norm);
			if (norm == 2)
			{
				string n = GetWindNADName(NAD);
				if (n != "")
				{
					result = result + " - " + n;
				}
			}
			return result;
		}

		/// <summary>
		/// Wind annex tags: 0 is "--", 1 to 13 are country tags and anything else is empty. Codes
		/// 12 and 13 are ME and HR here but HR and ME in GetSnowNADName, so merging the two tables
		/// would change results.
		/// </summary>
		public static string GetWindNADName(int NAD)
		{
			string result = "";
			switch (NAD)
			{
				case 0:
					result = "--";
					break;
				case 1:
					result = "BE";
					break;
				case 2:
					result = "NL";
					break;
				case 3:
					result = "LU";
					break;
				case 4:
					result = "FR";
					break;
				case 5:
					result = "GB";
					break;
				case 6:
					result = "PL";
					break;
				case 7:
					result = "NO";
					break;
				case 8:
					result = "LT";
					break;
				case 9:
					result = "RO";
					break;
				case 10:
					result = "RS";
					break;
				case 11:
					result = "BA";
					break;
				case 12:
					result = "ME";
					break;
				case 13:
					result = "HR";
					break;
			}
			return result;
		}


		// Snow
		public static string GetSnowNormName(int norm)
		{
			// Snow load norm label for codes 1 to 5; any other code returns the empty string.
			string result = "";
			switch (norm)
			{
				case 1:
					result = "ENV 1991-2-3";
					break;
				case 2:
					result = "EN 1991-1-3";
					break;
				case 3:
					result = "SE-AE";
					break;
				case 4:
					result = "NEN 6702";
					break;
				case 5:
					result = "SI 412";
					break;
			}
			return result;
		}

		/// <summary>
		/// Same composition as the wind overload: only norm 2 gets " - " and the tag, e.g. (2, 5)
		/// gives "EN 1991-1-3 - GB", and an empty tag leaves the name unchanged.
		/// </summary>
		public static string GetSnowNormName(int norm, int NAD)
		{
			string result = GetSnowNormName(norm);
			if (norm == 2)
			{
				string n = GetSnowNADName(NAD);
				if (n != "")
				{
					result = result + " - " + n;
				}
			}
			return result;
		}

		/// <summary>
		/// Snow annex tags: 0 is "--", 1 to 13 are country tags and anything else is empty; 12 is
		/// HR and 13 is ME, the reverse of the wind table.
		/// </summary>
		public static string GetSnowNADName(int NAD)
		{
			string result = "";
			switch (NAD)
			{
				case 0:
					result = "--";
					break;
				case 1:
					result = "BE";
					break;
				case 2:
					result = "NL";
					break;
				case 3:
					result = "LU";
					break;
				case 4:
					result = "FR";
					break;
				case 5:
					result = "GB";
					break;
				case 6:
					result = "PL";
					break;
				case 7:
					result = "NO";
					break;
				case 8:
					result = "LT";
					break;
				case 9:
					result = "RO";
					break;
				case 10:
					result = "RS";
					break;
				case 11:
					result = "BA";
					break;
				case 12:
					result = "HR";
					break;
				case 13:
					result = "ME";
					break;
			}
			return result;
		}
		#endregion
	}
}
