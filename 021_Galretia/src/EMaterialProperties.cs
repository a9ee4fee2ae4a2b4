/*
 * Names material properties by fixed string keys, builds the keys that carry a service class or a
 * load duration class, and maps a key to its unit type, SI conversion factor and value .NET type.
 * Each key builder takes a zero-based serviceClass and writes it one-based into the key.
 * GetConversionFactor runs GetUnitType and passes its result to
 * TGalretiaParameters.SIConversionFactor. GetUnitType and GetType recognise keys only by comparing
 * them with the constants declared here. The remaining members forward object queries to
 * TObjectHelper, and the static constructor runs Galretia.Units.Material's class constructor
 * before any member is used.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace Galretia
{
	[TUnitNameAttribute("Galretia.Material")]
	public partial class EMaterialProperties
	{
		/// <summary>
		/// These values are compared as text in GetUnitType and GetType, so editing a value changes
		/// which input strings those methods recognise and which unit or type they give back.
		/// </summary>
		public const string CUSTOMCAPACITYFUNCTION = "CustomCapacityFunction";
		public const string MATERIALPROPERTIES = "MATERIALPROPERTIES"; 
		public const string CUSTOMCAPACITYNAME = "CustomCapacityName"; 
		public const string CUSTOMCONDUCTIVITYFUNCTION = "CustomConductivityFunction"; 
		public const string CUSTOMCONDUCTIVITYNAME = "CustomConductivityName"; 
		public const string CAPACITYTYPE = "Capacitytype"; 
		public const string CONDUCTIVITYTYPE = "Conductivitytype"; 
         
		public const string EMISSIVITY = "Emissivity";
		public const string YOUNGMODULUS = "Young Modulus";
		public const string POISSONRATIO = "Poisson Ratio";
		public const string TRANSVERSALYOUNGMODULUS = "Transversal Young Modulus";
		public const string THERMALDILATATION = "Thermal Dilatation Coefficient";
		public const string DENSITY = "Density";
		/// <summary>
		/// ToString returns these two keys for the two steel parameter kinds it handles.
		/// </summary>
		public const string FYFUNCTION = "f_yFunction";
		public const string FUFUNCTION = "f_uFunction";
		public const string GAMMAM = "gamma_m";
		public const string FCK = "Fck";
		public const string FCT = "Fct";
		public const string GAMMAC = "Gamma_C";
		public const string TIMBERCLASS = "Timber Class";
		public const string FYCOMPRESSION = "f_y,compression";
		public const string FYMOMENT = "f_y,moment";
		public const string FYSHEAR = "f_y,shear";
		public const string FYTENSION = "f_y,tension";
		public const string FY90TENSION = "f_y90,tension";
		public const string FY90COMPRESSION = "f_y90,compression";
		/// <summary>
		/// GetKmod uses this as the prefix of every k_mod key it builds.
		/// </summary>
		public const string KMOD = "k_mod";
		public const string PERMANENT = "permanent";
		public const string LONGTERM = "longterm";
		public const string MEDIUMTERM = "mediumterm";
		public const string SHORTTERM = "shortterm";
		public const string INSTANTANEOUS = "instantaneous";
		public const string KDEF = "kdef";
		public const string GAMMAMOVERETAM = "gamma_m over eta_m";
		public const string ETAT = "eta_t";
		/// <summary>
		/// GetEtaWStrength and GetEtaWStiffness split these two values at their single comma and
		/// read pieces 0 and 1, so each value must keep exactly that one comma.
		/// </summary>
		public const string ETAWSTRENGTH = "eta_w,strength";
		public const string ETAWSTIFFNESS = "eta_w,stiffness";
		public const string PHI = "phi";
		public const string ETAMOD = "eta_mod";
		public const string FYKREINFLONG = "Fyk_reinf_long";
		public const string FYWKREINFTRANS = "Fywk_reinf_trans";
		public const string GAMMAS = "Gamma_S";
		public const string PHISTRESS = "Phi_stress";
		public const string PHIDEFORMATION = "Phi_deformation";
		public const string MINRATIOREINF = "MinRatio_reinf";
		public const string MAXRATIOREINF = "MaxRatio_reinf";
		public const string MAXRATIOFYKSLSRC = "MaxRatio_fyk_sls_rc";
		/// <summary>
		/// GetType returns bool for these four flag keys.
		/// </summary>
		public const string WITHLIMITATIONFORCOMPRESSIVESTRESSINRARECOMBINATION = "WithLimitationForCompressiveStressInRareCombination";
		public const string SIGMAMAXCOMPRESSIVESTRESSRC = "Sigma_max_compressive_stress_rc";
		public const string WITHLIMITATIONFORCOMPRESSIVESTRESSINRARECOMBINATIONAFTERCREEP = "WithLimitationForCompressiveStressInRareCombinationAfterCreep";
		public const string WITHLIMITATIONFORCOMPRESSIVESTRESSINQUASIPERMANENTCOMBINATION = "WithLimitationForCompressiveStressInQuasi_PermanentCombination";
		public const string SIGMAMAXCOMPRESSIVESTRESSQPC = "Sigma_max_compressive_stress_qpc";
		public const string WITHLIMITATIONFORCOMPRESSIVESTRESSINQUASIPERMANENTCOMBINATIONAFTERCREEP = "WithLimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep";
		public const string SHEARRESISTANCETAKENINTOACCOUNT = "ShearResistanceTakenIntoAccount";
		public const string PREJUDICIAL = "Prejudicial";
		public const double DEFAULTTHERMALDILATATION = 0.1;
		/// <summary>
		/// GetType compares keys with the literal "n", the same character as this constant, and
		/// types that key as int.
		/// </summary>
		public const char STAINLESSN = 'n';
		public const string MATSUBTYPE = "MaterialSubType";

		/// <summary>
		/// Maps sptFy to FYFUNCTION and sptFu to FUFUNCTION; any other enum value falls through the
		/// switch and returns the empty string it started with.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ToString(hd Self, Galretia.TSteelParameterType value)
		{
		  string  result = "";
		  switch (value) {
		    case Galretia.TSteelParameterType.sptFy: result = FYFUNCTION; break;
		    case Galretia.TSteelParameterType.sptFu: result = FUFUNCTION; break;
		  }
		  return result;
		}


		/// <summary>
		/// serviceClass is zero-based and is written one-based. For example, serviceClass 0 with
		/// PERMANENT gives "k_mod" + "1" + "," + "permanent" = "k_mod1,permanent".
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetKmod(hd Self, int serviceClass, string loadDurationClass)
		{
		  string  result = KMOD + SysUtils.IntToStr(serviceClass + 1) + "," + loadDurationClass;
		  return result;
		}


		/// <summary>
		/// The prefix here is a literal with a trailing underscore rather than KDEF, so
		/// serviceClass 2 gives "kdef_3".
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetKdef(hd Self, int serviceClass)
		{
		  string  result = "kdef_" + SysUtils.IntToStr(serviceClass + 1);
		  return result;
		}

		/// <summary>
		/// "eta_w,strength" splits into "eta_w" and "strength", and the one-based service class
		/// goes between them ahead of the comma. For example, serviceClass 0 gives
		/// "eta_w1,strength". The constant is split once for each piece.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetEtaWStrength(hd Self, int serviceClass)
		{
		  string  result = Galretia.Units.GeneralTools.SplitString(ETAWSTRENGTH, ',').get_Strings(0) + SysUtils.IntToStr(serviceClass + 1) + "," + Galretia.Units.GeneralTools.SplitString(ETAWSTRENGTH, ',').get_Strings(1);
		  return result;
		}


		/// <summary>
		/// Built the same way as GetEtaWStrength. For example, serviceClass 1 gives
		/// "eta_w2,stiffness".
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetEtaWStiffness(hd Self, int serviceClass)
		{
		  string  result = Galretia.Units.GeneralTools.SplitString(ETAWSTIFFNESS, ',').get_Strings(0) + SysUtils.IntToStr(serviceClass + 1) + "," + Galretia.Units.GeneralTools.SplitString(ETAWSTIFFNESS, ',').get_Strings(1);
		  return result;
		}


		/// <summary>
		/// Unlike the other builders, this one adds no comma or duration part, so serviceClass 0
		/// gives "phi1".
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetPhi(hd Self, int serviceClass)
		{
		  string  result = PHI + SysUtils.IntToStr(serviceClass + 1);
		  return result;
		}


		/// <summary>
		/// For example, serviceClass 1 with MEDIUMTERM gives "eta_mod2,mediumterm".
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetEtaMod(hd Self, int serviceClass, string loadDurationClass)
		{
		  string  result = ETAMOD + SysUtils.IntToStr(serviceClass + 1) + "," + loadDurationClass;
		  return result;
		}

		/// <summary>
		/// Checks the keys in order, and the first one for which the comparison helper returns zero
		/// decides the unit. The input gets uNone if no listed key matches. That includes
		/// Emissivity, Poisson Ratio, the gamma and k factors, and every key built by the
		/// service-class methods above.
		/// </summary>
		[TMethodAttribute(4u)]
		public static Galretia.EUnitType GetUnitType(hd Self, string value)
		{
		  Galretia.EUnitType  result = Galretia.EUnitType.uNone;
		  // Young Modulus and Transversal Young Modulus both map to uEModulus.
		  if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, YOUNGMODULUS) == 0) {
		    result = Galretia.EUnitType.uEModulus;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, TRANSVERSALYOUNGMODULUS) == 0) {
		    result = Galretia.EUnitType.uEModulus;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, THERMALDILATATION) == 0) {
		    result = Galretia.EUnitType.uThermicDilatationCoefficient;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, DENSITY) == 0) {
		    result = Galretia.EUnitType.uDensity;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FCK) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FCT) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FYCOMPRESSION) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FYMOMENT) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FYSHEAR) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FYTENSION) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FY90TENSION) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FY90COMPRESSION) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FYKREINFLONG) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, FYWKREINFTRANS) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, MINRATIOREINF) == 0) {
		    result = Galretia.EUnitType.uRatio;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, MAXRATIOREINF) == 0) {
		    result = Galretia.EUnitType.uRatio;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, MAXRATIOFYKSLSRC) == 0) {
		    result = Galretia.EUnitType.uRatio;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, SIGMAMAXCOMPRESSIVESTRESSRC) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, SIGMAMAXCOMPRESSIVESTRESSQPC) == 0) {
		    result = Galretia.EUnitType.uStress;
		  } else {
		    result = Galretia.EUnitType.uNone;
		  }
		  return result;
		}


		/// <summary>
		/// The factor depends only on the first argument and on GetUnitType's result. Every key
		/// that GetUnitType leaves at uNone therefore gets the factor SIConversionFactor returns
		/// for uNone.
		/// </summary>
		[TMethodAttribute(4u)]
		public static double GetConversionFactor(hd Self, string value)
		{
		  double  result = Galretia.TGalretiaParameters.SIConversionFactor(GalreTia.TBasicUnits.et.re, GetUnitType(Self, value));
		  return result;
		}


		/// <summary>
		/// Picks the value type in four tiers: bool for the limitation flags, int for Prejudicial,
		/// Timber Class and "n", string for the type, name and subtype keys, and double for
		/// everything else. An unknown or misspelled key is therefore typed double rather than
		/// rejected. The two custom function keys are not in the string list, so they are typed
		/// double too.
		/// </summary>
		[TMethodAttribute(4u)]
		public static Type GetType(hd Self, string value)
		{
		  Type  result = default(Type);
		  if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, WITHLIMITATIONFORCOMPRESSIVESTRESSINRARECOMBINATION) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, WITHLIMITATIONFORCOMPRESSIVESTRESSINRARECOMBINATIONAFTERCREEP) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, WITHLIMITATIONFORCOMPRESSIVESTRESSINQUASIPERMANENTCOMBINATION) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, WITHLIMITATIONFORCOMPRESSIVESTRESSINQUASIPERMANENTCOMBINATIONAFTERCREEP) == 0) {
		    result = typeof(bool);
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, PREJUDICIAL) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, TIMBERCLASS) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, "n") == 0) {
		    result = typeof(int);
		  } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, CAPACITYTYPE) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, CONDUCTIVITYTYPE) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, CUSTOMCAPACITYNAME) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, CUSTOMCONDUCTIVITYNAME) == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, MATSUBTYPE) == 0) {
		    result = typeof(string);
		  } else {
		    result = typeof(double);
		  }
		  return result;
		}

		/// <summary>
		/// Forwards to TObjectHelper.Free with this instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Returns the class of this instance as reported by TObjectHelper.
		/// </summary>
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// This and the following static queries take Self and pass it unchanged to the
		/// TObjectHelper method of the same name.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(hd Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		/// <summary>
		/// Name is passed through unchanged, and TObjectHelper decides how it is matched against
		/// the class name.
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(hd Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		public static TClass ClassParent(hd Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static Type ClassInfo(hd Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(hd Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		/// <summary>
		/// Returns a MemberInfo from TObjectHelper for the given name rather than a raw code
		/// address.
		/// </summary>
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(hd Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		/// <summary>
		/// Does the reverse of MethodAddress, turning a MemberInfo back into a name through
		/// TObjectHelper.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string MethodName(hd Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		/// <summary>
		/// FieldAddress and Dispatch are instance members and pass this rather than a Self
		/// argument.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by reference, so TObjectHelper.Dispatch can replace the caller's
		/// object.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static EMaterialProperties()
		{
			// This runs the class constructor of Galretia.Units.Material first, so that unit's
			// initialization has happened before any member here is used.
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
		}
	}
}
