/*
 * Maps section-property keys (the string constants below) to display labels, unit kinds, SI
 * conversion factors and storage types, and lists the known keys. GetDictionary builds a new
 * key-to-label Hashtable on each call, and GetName reads it, falling back to the key itself.
 * GetUnitType resolves a key through a chain of exact, case-sensitive comparisons, where IsKup and
 * IsKdown catch the composite keys that GetSheetingType builds. GetConversionFactor passes that
 * unit kind to TGalretiaParameters.SIConversionFactor. GetType chooses int, bool or double for a
 * key. No instance state is kept; the static constructor only forces Galretia.Units.Section's
 * class constructor to run first.
 */
using System;
using System.Text;
using System.Collections;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using StrUtils = Borland.Vcl.Units.StrUtils;

namespace Galretia
{
	[TUnitName("Galretia.Section")]
	public partial class ESectionProperties
	{
		#region Methods

		/// <summary>
		/// Builds the label table used by GetName, keyed by the constant values such as "I_y" and
		/// not by the constant names. A new Hashtable is made and filled on every call, so callers
		/// can change the returned table without affecting later calls, but each lookup repeats the
		/// whole build. Hashtable.Add throws ArgumentException on a repeated key, so any new entry
		/// needs a key value that no other entry uses. Only part of the keys from GetAllProperties
		/// have an entry here; GetName returns the others unchanged.
		/// </summary>
		[TMethod(MethodKind.ClassMethod)]
		internal static Hashtable GetDictionary(Borland.Delphi.TMetaclass Self)
		{
			Hashtable result;
			result = new Hashtable();
			// The SURFACE label comes from TBDTaalBox.GetString rather than from a literal, so it
			// is fetched again on each build and can differ between calls if that source changes.
			result.Add(SURFACE, ((TBDTaalBox.GetString(TBDTaalBox.eq.ra, 42))));
			result.Add(YS, "COG y");
			result.Add(ZS, "COG z");
			result.Add(SHEARCENTERY, "SC y");
			result.Add(SHEARCENTERZ, "SC z");
			// GreekChar returns a char, which ToString turns into a one-character string before
			// the axis letter is appended. For LAMBDAU the label is that lambda character followed
			// by "u".
			result.Add(LAMBDAU, Galretia.Units.GeneralTools.GreekChar(EGreekLetters.glLambda,false).ToString() + "u");
			result.Add(LAMBDAV, Galretia.Units.GeneralTools.GreekChar(EGreekLetters.glLambda,false).ToString() + "v");
			result.Add(SY, "Sy");
			result.Add(SZ, "Sz");
			result.Add(IY, "Iy");
			result.Add(IZ, "Iz");
			result.Add(IYZ, "Iyz");
			result.Add(RY, "iy");
			result.Add(RZ, "iz");
			result.Add(IT, "It");
			// Keys mapped to themselves (IW here, and AVY, AVZ, ENY, ENZ, VYRD, VZRD, FYA, AFL
			// below) show their raw key value as the label, the same text GetName would return
			// with no entry at all.
			result.Add(IW, IW);
			result.Add(WT, "Twm");
			result.Add(WYU, "Wel,y,t");
			result.Add(WYB, "Wel,y,b");
			result.Add(WZL, "Wel,z,l");
			result.Add(WZR, "Wel,z,r");
			result.Add(AVY, AVY);
			result.Add(AVZ, AVZ);
			result.Add(WPLY, "Wpl,y");
			result.Add(WPLZ, "Wpl,z");
			result.Add(WPLPSI, "Wpl,u");
			result.Add(WPLZETA, "Wpl,v");
			result.Add(ALPHA, Galretia.Units.GeneralTools.GreekChar(EGreekLetters.glAlpha,false).ToString());
			result.Add(IPSI, "Iu");
			result.Add(IZETA, "Iv");
			result.Add(WPSIU, "Wel,u,t");
			result.Add(WPSIB, "Wel,u,b");
			result.Add(WZETAU, "Wel,v,l");
			result.Add(WZETAB, "Wel,v,r");
			result.Add(ENY, ENY);
			result.Add(ENZ, ENZ);
			result.Add(ACEFFC, "Aeff,c");
			result.Add(VYRD, VYRD);
			result.Add(VZRD, VZRD);
			result.Add(FYA, FYA);
			result.Add(AFL, AFL);
			result.Add(IFL, "Iy,fl");
			result.Add(WFLLIP, "Wel,y,fl,tip");
			result.Add(WFLWEB, "Wel,y,fl,web");
			// The \' escape is a plain apostrophe inside a C# string, so the label reads Weff,y'
			// followed by ",t".
			result.Add(WEFFYU, "Weff,y\',t");
			result.Add(WEFFYB, "Weff,y\',b");
			result.Add(WEFFZU, "Weff,z\',t");
			result.Add(WEFFZB, "Weff,z\',b");
			result.Add(WEFFUU, "Weff,u\',t");
			result.Add(WEFFUB, "Weff,u\',b");
			result.Add(WEFFVL, "Weff,v\',t");
			result.Add(WEFFVR, "Weff,v\',b");
			return result;
		}

		#endregion

		#region Constants

		/// <summary>
		/// Every key is compared by its value with ordinal, case-sensitive string equality in
		/// GetUnitType and GetType, and hashed by value in GetDictionary. Changing a value
		/// therefore changes which stored strings are recognised, even when every reference goes
		/// through the constant name.
		/// </summary>
		public const string SURFACE = "Surface";
		public const string SY = "S_y";
		public const string SZ = "S_z";
		public const string IY = "I_y";
		public const string IZ = "I_z";
		public const string YS = "Y_s";
		public const string ZS = "Z_s";
		public const string IYZ = "I_yz";
		public const string ALPHA = "alpha";
		public const string WYU = "W_yu";
		public const string WYB = "W_yb";
		public const string WZL = "W_zl";
		public const string WZR = "W_zr";
		public const string RY = "r_y";
		public const string RZ = "r_z";
		public const string IPSI = "I_psi";
		public const string IZETA = "I_zeta";
		public const string WPLY = "W_ply";
		public const string WPLZ = "W_plz";
		public const string YPLYZ = "Y_plyz";
		public const string ZPLYZ = "Z_plyz";
		public const string AVZ = "Avz";
		public const string AVY = "Avy";
		public const string LAMBDAU = "lambdaU";
		public const string LAMBDAV = "lambdaV";
		public const string IT = "IT";
		public const string IW = "Iw";
		public const string WZETAU = "Wzetau";
		public const string WZETAB = "Wzetab";
		public const string WPSIU = "Wpsiu";
		public const string WPSIB = "Wpsib";
		public const string ZPLPSIZETA = "Zplpsizeta";
		public const string YPLPSIZETA = "Yplpsizeta";
		public const string WPLZETA = "Wplzeta";
		public const string WPLPSI = "Wplpsi";
		/// <summary>
		/// The six section-class keys are the only ones GetType stores as int.
		/// </summary>
		public const string SECTIONCLASSN = "SectionClassN";
		public const string SECTIONCLASSMY = "SectionClassMy";
		public const string SECTIONCLASSMZ = "SectionClassMz";
		public const string SECTIONCLASSNCALCULATIONTYPE = "SectionClassNCalculationType";
		public const string SECTIONCLASSMYCALCULATIONTYPE = "SectionClassMyCalculationType";
		public const string SECTIONCLASSMZCALCULATIONTYPE = "SectionClassMzCalculationType";
		public const string WT = "WT";
		public const string ACEFFC = "AceffC";
		public const string WEFFYU = "WeffYu";
		public const string WEFFYB = "WeffYb";
		public const string ENY = "eNy";
		public const string ALPHAY = "alphaY";
		public const string WEFFZU = "WeffZu";
		public const string WEFFZB = "WeffZb";
		public const string ENZ = "eNz";
		public const string ALPHAZ = "alphaZ";
		public const string FYA = "fya";
		public const string GPM = "Gpm";
		public const string IYE = "Iye";
		public const string IZE = "Ize";
		public const string VYRD = "VyRd";
		public const string VZRD = "VzRd";
		public const string AFL = "Afl";
		public const string IFL = "Ifl";
		public const string WFLWEB = "Wflweb";
		public const string WFLLIP = "Wfllip";
		public const string WEFFUU = "WeffUu";
		public const string WEFFUB = "WeffUb";
		public const string WEFFVL = "WeffVl";
		public const string WEFFVR = "WeffVr";
		public const string FYTHICKNESS = "Fy_Thickness";
		public const string SHEARCENTERY = "ShearCenterY";
		public const string SHEARCENTERZ = "ShearCenterZ";
		public const string ALPHALT = "alphaLT";
		public const string NU = "Nu";
		public const string MOX = "Mox";
		public const string MOY = "Moy";
		/// <summary>
		/// GetUnitType and GetAllProperties compare with and add the string literals "S", "C" and
		/// "W" rather than these char constants, so the literals and the chars have to be kept
		/// equal by hand.
		/// </summary>
		public const char S = 'S';
		public const char C = 'C';
		public const char W = 'W';
		public const string LP = "Lp";
		public const string PERIMETER = "Perimeter";
		public const string USERDEFINED = "UserDefined";
		/// <summary>
		/// KHUP and KHDOWN do not begin with "Kup_" or "Kdown_", so IsKup and IsKdown return false
		/// for them, and GetUnitType returns uNone for them through its final fallback.
		/// </summary>
		public const string KHUP = "Khup";
		public const string KHDOWN = "Khdown";
		/// <summary>
		/// GetSheetingType uses these values as prefixes. On their own they do not satisfy IsKup or
		/// IsKdown, which need the following underscore, so a bare "Kup" or "Kdown" also gets uNone
		/// from GetUnitType.
		/// </summary>
		public const string KUP = "Kup";
		public const string KDOWN = "Kdown";
		public const string CEMENTFIBER = "cementfiber";
		public const string TRAPEZOIDAL = "trapezoidal";
		public const string SANDWICH = "sandwich";
		public const string WEIGHT = "weight";
		/// <summary>
		/// As with S, C and W, GetUnitType and GetAllProperties use the literal "N" rather than
		/// this char.
		/// </summary>
		public const char N = 'N';
		public const string LINKEDUP = "LinkedUp";
		public const string COATINGTHICKNESS = "Coating_Thickness";
		public const string COATINGFORTYPE = "Coating_ForType";
		/// <summary>
		/// These six values match what GetSheetingType returns for the three named sheeting types.
		/// For example, KUP, then "_", then CEMENTFIBER gives "Kup_cementfiber", so a value built
		/// there equals a value listed here.
		/// </summary>
		public const string KUPCEMENTFIBER = "Kup_cementfiber";
		public const string KUPTRAPEZOIDAL = "Kup_trapezoidal";
		public const string KUPSANDWICH = "Kup_sandwich";
		public const string KDOWNCEMENTFIBER = "Kdown_cementfiber";
		public const string KDOWNTRAPEZOIDAL = "Kdown_trapezoidal";
		public const string KDOWNSANDWICH = "Kdown_sandwich";
		public const string SECTIONPROPERTIES = "SECTIONPROPERTIES";
		/// <summary>
		/// GetType stores this key as bool. GetAllProperties does not add it.
		/// </summary>
		public const string ISOVERLAY = "IsOverlay";

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the unit kind for a key by testing it against each known value in order and
		/// stopping at the first match. Comparisons use string ==, which is ordinal and
		/// case-sensitive, so "i_y" gets uNone while "I_y" gets uMomentOfInertial. Several keys
		/// share a kind, for example every section-modulus key gets uSectionModulusW. Any value
		/// that matches nothing, including the empty string, falls through to uNone, so an unknown
		/// key cannot be told apart from a dimensionless one.
		/// </summary>
		[TMethod(MethodKind.ClassMethod)]
		public static EUnitType GetUnitType(Borland.Delphi.TMetaclass Self, string value)
		{
			EUnitType result;
			// A null value gives false for every == test above the Kup/Kdown check. It then
			// reaches value.StartsWith inside IsKup, which throws NullReferenceException, so
			// callers need to pass a non-null key.
			if (value == SURFACE)
			{
				result = EUnitType.uSurfaceSection;
			}
			else
				if (value == SY)
				{
					result = EUnitType.uSectionModulusW;
				}
				else
					if (value == SZ)
					{
						result = EUnitType.uSectionModulusW;
					}
					else
						if (value == IY)
						{
							result = EUnitType.uMomentOfInertial;
						}
						else
							if (value == IZ)
							{
								result = EUnitType.uMomentOfInertial;
							}
							else
								if (value == YS)
								{
									result = EUnitType.uSectionDimension;
								}
								else
									if (value == ZS)
									{
										result = EUnitType.uSectionDimension;
									}
									else
										if (value == IYZ)
										{
											result = EUnitType.uMomentOfInertial;
										}
										else
											if (value == ALPHA)
											{
												result = EUnitType.uAngle;
											}
											else
												if (value == WYU)
												{
													result = EUnitType.uSectionModulusW;
												}
												else
													if (value == WYB)
													{
														result = EUnitType.uSectionModulusW;
													}
													else
														if (value == WZL)
														{
															result = EUnitType.uSectionModulusW;
														}
														else
															if (value == WZR)
															{
																result = EUnitType.uSectionModulusW;
															}
															else
																if (value == RY)
																{
																	result = EUnitType.uRadiusOfIntertial;
																}
																else
																	if (value == RZ)
																	{
																		result = EUnitType.uRadiusOfIntertial;
																	}
																	else
																		if (value == IPSI)
																		{
																			result = EUnitType.uMomentOfInertial;
																		}
																		else
																			if (value == IZETA)
																			{
																				result = EUnitType.uMomentOfInertial;
																			}
																			else
																				if (value == WPLY)
																				{
																					result = EUnitType.uSectionModulusW;
																				}
																				else
																					if (value == WPLZ)
																					{
																						result = EUnitType.uSectionModulusW;
																					}
																					else
																						if (value == AVZ)
																						{
																							result = EUnitType.uSurfaceSection;
																						}
																						else
																							if (value == AVY)
																							{
																								result = EUnitType.uSurfaceSection;
																							}
																							else
																								if (value == LAMBDAU)
																								{
																									result = EUnitType.uNone;
																								}
																								else
																									if (value == LAMBDAV)
																									{
																										result = EUnitType.uNone;
																									}
																									else
																										if (value == IT)
																										{
																											result = EUnitType.uTorsionConstantIT;
																										}
																										else
																											if (value == IW)
																											{
																												result = EUnitType.uWarpingConstantIW;
																											}
																											else
																												if (value == WZETAU)
																												{
																													result = EUnitType.uSectionModulusW;
																												}
																												else
																													if (value == WZETAB)
																													{
																														result = EUnitType.uSectionModulusW;
																													}
																													else
																														if (value == WPSIU)
																														{
																															result = EUnitType.uSectionModulusW;
																														}
																														else
																															if (value == WPSIB)
																															{
																																result = EUnitType.uSectionModulusW;
																															}
																															else
																																if (value == WPLZETA)
																																{
																																	result = EUnitType.uSectionModulusW;
																																}
																																else
																																	if (value == WPLPSI)
																																	{
																																		result = EUnitType.uSectionModulusW;
																																	}
																																	else
																																		if (value == WT)
																																		{
																																			result = EUnitType.uSectionModulusW;
																																		}
																																		else
																																			if (value == ACEFFC)
																																			{
																																				result = EUnitType.uSurfaceSection;
																																			}
																																			else
																																				if (value == WEFFYU)
																																				{
																																					result = EUnitType.uSectionModulusW;
																																				}
																																				else
																																					if (value == WEFFYB)
																																					{
																																						result = EUnitType.uSectionModulusW;
																																					}
																																					else
																																						if (value == ENY)
																																						{
																																							result = EUnitType.uSectionDimension;
																																						}
																																						else
																																							if (value == ALPHAY)
																																							{
																																								result = EUnitType.uNone;
																																							}
																																							else
																																								if (value == WEFFZU)
																																								{
																																									result = EUnitType.uSectionModulusW;
																																								}
																																								else
																																									if (value == WEFFZB)
																																									{
																																										result = EUnitType.uSectionModulusW;
																																									}
																																									else
																																										if (value == ENZ)
																																										{
																																											result = EUnitType.uSectionDimension;
																																										}
																																										else
																																											if (value == ALPHAZ)
																																											{
																																												result = EUnitType.uNone;
																																											}
																																											else
																																												if (value == FYA)
																																												{
																																													result = EUnitType.uStress;
																																												}
																																												else
																																													if (value == VYRD)
																																													{
																																														result = EUnitType.uConcentredLoad;
																																													}
																																													else
																																														if (value == VZRD)
																																														{
																																															result = EUnitType.uConcentredLoad;
																																														}
																																														else
																																															if (value == AFL)
																																															{
																																																result = EUnitType.uSurfaceSection;
																																															}
																																															else
																																																if (value == IFL)
																																																{
																																																	result = EUnitType.uMomentOfInertial;
																																																}
																																																else
																																																	if (value == WFLWEB)
																																																	{
																																																		result = EUnitType.uSectionModulusW;
																																																	}
																																																	else
																																																		if (value == WFLLIP)
																																																		{
																																																			result = EUnitType.uSectionModulusW;
																																																		}
																																																		else
																																																			if (value == WEFFUU)
																																																			{
																																																				result = EUnitType.uSectionModulusW;
																																																			}
																																																			else
																																																				if (value == WEFFUB)
																																																				{
																																																					result = EUnitType.uSectionModulusW;
																																																				}
																																																				else
																																																					if (value == WEFFVL)
																																																					{
																																																						result = EUnitType.uSectionModulusW;
																																																					}
																																																					else
																																																						if (value == WEFFVR)
																																																						{
																																																							result = EUnitType.uSectionModulusW;
																																																						}
																																																						else
																																																							if (value == FYTHICKNESS)
																																																							{
																																																								result = EUnitType.uSectionDimension;
																																																							}
																																																							else
																																																								if (value == SHEARCENTERY)
																																																								{
																																																									result = EUnitType.uSectionDimension;
																																																								}
																																																								else
																																																									if (value == SHEARCENTERZ)
																																																									{
																																																										result = EUnitType.uSectionDimension;
																																																									}
																																																									else
																																																										if (value == ALPHALT)
																																																										{
																																																											result = EUnitType.uNone;
																																																										}
																																																										else
																																																											if (value == IYE)
																																																											{
																																																												result = EUnitType.uMomentOfInertial;
																																																											}
																																																											else
																																																												if (value == IZE)
																																																												{
																																																													result = EUnitType.uMomentOfInertial;
																																																												}
																																																												else
																																																													if (value == MOX)
																																																													{
																																																														result = EUnitType.uSectionDimension;
																																																													}
																																																													else
																																																														if (value == MOY)
																																																														{
																																																															result = EUnitType.uSectionDimension;
																																																														}
																																																														else
																																																															if (value == "S")
																																																															{
																																																																result = EUnitType.uSectionDimension;
																																																															}
																																																															else
																																																																if (value == "C")
																																																																{
																																																																	result = EUnitType.uSectionDimension;
																																																																}
																																																																else
																																																																	if (value == "W")
																																																																	{
																																																																		result = EUnitType.uSectionDimension;
																																																																	}
																																																																	else
																																																																		if (value == LP)
																																																																		{
																																																																			result = EUnitType.uSectionDimension;
																																																																		}
																																																																		else
																																																																			if (value == PERIMETER)
																																																																			{
																																																																				result = EUnitType.uSectionDimension;
																																																																			}
																																																																			else
																																																																				if (value == WEIGHT)
																																																																				{
																																																																					result = EUnitType.uMass_Length;
																																																																				}
																																																																				else
																																																																					if (value == "N")
																																																																					{
																																																																						result = EUnitType.uSectionDimension;
																																																																					}
																																																																					else
																																																																						if (IsKup(Self, value) || IsKdown(Self, value))
																																																																						{
																																																																							result = EUnitType.uDistributedLoad;
																																																																						}
																																																																						else
																																																																							if (value == COATINGTHICKNESS)
																																																																							{
																																																																								result = EUnitType.uSectionDimension;
																																																																							}
																																																																							else
																																																																								if (value == COATINGFORTYPE)
																																																																								{
																																																																									// COATINGFORTYPE is given uNone explicitly, which is
																																																																									// the same result the fallback below gives.
																																																																									result = EUnitType.uNone;
																																																																								}
																																																																								else
																																																																								{
																																																																									// Reached by unknown keys and by listed keys that
																																																																									// have no branch, such as GPM, NU, YPLYZ, ZPLYZ,
																																																																									// USERDEFINED, LINKEDUP and the section-class keys.
																																																																									result = EUnitType.uNone;
																																																																								}
			return result;
		}

		[TMethod(MethodKind.ClassMethod)]
		public static double GetConversionFactor(Borland.Delphi.TMetaclass Self, string value)
		{
			double result;
			// The factor depends only on the unit kind from GetUnitType, so keys with the same
			// kind always get the same factor. An unknown key passes uNone, and whatever
			// SIConversionFactor returns for uNone is used.
			result = TGalretiaParameters.SIConversionFactor(GalreTia.TBasicUnits.et.re, GetUnitType(Self, value));
			return result;
		}

		[TMethod(MethodKind.ClassMethod)]
		public static Type GetType(Borland.Delphi.TMetaclass Self, string value)
		{
			Type result;
			// Exact, case-sensitive matches only: the six section-class keys are stored as int,
			// and the three flag keys below as bool.
			if (value == SECTIONCLASSN || value == SECTIONCLASSMY || value == SECTIONCLASSMZ || value == SECTIONCLASSNCALCULATIONTYPE || value == SECTIONCLASSMYCALCULATIONTYPE || value == SECTIONCLASSMZCALCULATIONTYPE)
			{
				result = typeof(int);
			}
			else if (value == USERDEFINED || value == LINKEDUP || value == ISOVERLAY)
			{
				result = typeof(bool);
			}
			else
			{
				// Every other string is treated as double, including unknown keys, empty or null
				// input and text-like keys such as COATINGFORTYPE. == tests on null are simply
				// false here, so null does not throw.
				result = typeof(double);
			}
			return result;
		}

		/// <summary>
		/// Builds a sheeting key from KUP or KDOWN plus an optional type suffix. Example:
		/// stTrapezoidal with up true gives "Kup" + "_trapezoidal" = "Kup_trapezoidal", which IsKup
		/// accepts and GetUnitType maps to uDistributedLoad.
		/// </summary>
		[TMethod(MethodKind.ClassMethod)]
		public static string GetSheetingType(Borland.Delphi.TMetaclass Self, ESheetingType value, bool up)
		{
			string result;
			switch (value)
			{
				case ESheetingType.stCementFiber:
					result = CEMENTFIBER;
					break;
				case ESheetingType.stTrapezoidal:
					result = TRAPEZOIDAL;
					break;
				case ESheetingType.stSandwich:
					result = SANDWICH;
					break;
				default:
					result = "";
					break;
			}
			// The underscore is added only when there is a suffix, so the empty default never
			// yields a key that ends in "_".
			result = StrUtils.IfThen(up, KUP, KDOWN) + StrUtils.IfThen(result == "", "", "_" + result);
			return result;
		}

		[TMethod(MethodKind.ClassMethod)]
		public static bool IsKup(Borland.Delphi.TMetaclass Self, string value)
		{
			bool result;
			// The test includes the underscore, so "Kup" and "Khup" are rejected while
			// "Kup_sandwich" is accepted. A null value throws NullReferenceException here.
			result = value.StartsWith("Kup_");
			return result;
		}

		[TMethod(MethodKind.ClassMethod)]
		public static bool IsKdown(Borland.Delphi.TMetaclass Self, string value)
		{
			bool result;
			// As in IsKup, the underscore is required: "Kdown_trapezoidal" passes, while "Kdown"
			// and "Khdown" fail. A null value throws NullReferenceException.
			result = value.StartsWith("Kdown_");
			return result;
		}

		/// <summary>
		/// Returns a new TStringList with the keys in the order added, and each call creates a new
		/// list for the caller. Self is a System.Type here, unlike the TMetaclass parameter on the
		/// other methods. The list holds keys that have no label in GetDictionary, so GetName
		/// returns those unchanged. It also holds KHUP and KHDOWN, for which GetUnitType returns
		/// uNone.
		/// </summary>
		[TMethod(MethodKind.ClassMethod)]
		public static TStringList GetAllProperties(System.Type Self)
		{
			TStringList result;
			result = new TStringList();
			result.Add(SURFACE);
			result.Add(SY);
			result.Add(SZ);
			result.Add(IY);
			result.Add(IZ);
			result.Add(YS);
			result.Add(ZS);
			result.Add(IYZ);
			result.Add(ALPHA);
			result.Add(WYU);
			result.Add(WYB);
			result.Add(WZL);
			result.Add(WZR);
			result.Add(RY);
			result.Add(RZ);
			result.Add(IPSI);
			result.Add(IZETA);
			result.Add(WPLY);
			result.Add(WPLZ);
			result.Add(YPLYZ);
			result.Add(ZPLYZ);
			result.Add(AVZ);
			result.Add(AVY);
			result.Add(LAMBDAU);
			result.Add(LAMBDAV);
			result.Add(IT);
			result.Add(IW);
			result.Add(WZETAU);
			result.Add(WZETAB);
			result.Add(WPSIU);
			result.Add(WPSIB);
			result.Add(ZPLPSIZETA);
			result.Add(YPLPSIZETA);
			result.Add(WPLZETA);
			result.Add(WPLPSI);
			result.Add(SECTIONCLASSN);
			result.Add(SECTIONCLASSMY);
			result.Add(SECTIONCLASSMZ);
			result.Add(SECTIONCLASSNCALCULATIONTYPE);
			result.Add(SECTIONCLASSMYCALCULATIONTYPE);
			result.Add(SECTIONCLASSMZCALCULATIONTYPE);
			result.Add(WT);
			result.Add(ACEFFC);
			result.Add(WEFFYU);
			result.Add(WEFFYB);
			result.Add(ENY);
			result.Add(ALPHAY);
			result.Add(WEFFZU);
			result.Add(WEFFZB);
			result.Add(ENZ);
			result.Add(ALPHAZ);
			result.Add(FYA);
			result.Add(GPM);
			result.Add(IYE);
			result.Add(IZE);
			result.Add(VYRD);
			result.Add(VZRD);
			result.Add(AFL);
			result.Add(IFL);
			result.Add(WFLWEB);
			result.Add(WFLLIP);
			result.Add(WEFFUU);
			result.Add(WEFFUB);
			result.Add(WEFFVL);
			result.Add(WEFFVR);
			result.Add(FYTHICKNESS);
			result.Add(SHEARCENTERY);
			result.Add(SHEARCENTERZ);
			result.Add(ALPHALT);
			result.Add(NU);
			result.Add(MOX);
			result.Add(MOY);
			// The literals are added so the list holds strings equal to the S, C and W char
			// constants, matching the literals that GetUnitType compares against.
			result.Add("S");
			result.Add("C");
			result.Add("W");
			result.Add(LP);
			result.Add(PERIMETER);
			result.Add(USERDEFINED);
			result.Add(KHUP);
			result.Add(KHDOWN);
			// These six entries are the same strings GetSheetingType builds for the three named
			// sheeting types in both directions.
			result.Add(KUPCEMENTFIBER);
			result.Add(KUPTRAPEZOIDAL);
			result.Add(KUPSANDWICH);
			result.Add(KDOWNCEMENTFIBER);
			result.Add(KDOWNTRAPEZOIDAL);
			result.Add(KDOWNSANDWICH);
			result.Add(WEIGHT);
			result.Add(LINKEDUP);
			result.Add("N");
			result.Add(COATINGTHICKNESS);
			result.Add(COATINGFORTYPE);
			return result;
		}

		[TMethod(MethodKind.ClassMethod)]
		public static string GetName(Borland.Delphi.TMetaclass Self, string p)
		{
			string result;
			Hashtable h;
			// GetDictionary rebuilds and refills the whole table here, so this method does the
			// full build on each call.
			h = GetDictionary(Self);
			// Hashtable compares string keys with string equality, which is case-sensitive.
			// Passing null to ContainsKey throws ArgumentNullException.
			if (h.ContainsKey(p))
			{
				// Every value in the table is a string, so the as-cast yields the label itself.
				// For example, "I_y" gives "Iy", and LAMBDAV gives the lambda character followed
				// by "v".
				result = ((h[p])) as string;
			}
			else
			{
				// A key with no label is returned unchanged. For example, "Gpm" gives "Gpm", and
				// an unknown string comes back as it was passed.
				result = p;
			}
			return result;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Forces the class constructor of Galretia.Units.Section to run before any static method
		/// here is used. Reading one of the constants does not trigger this, because the compiler
		/// inlines const values at the call site.
		/// </summary>
		static ESectionProperties()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
		}

		#endregion
	}
}
