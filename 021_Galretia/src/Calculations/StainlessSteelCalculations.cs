/*
 * Provides one static calculation that lowers a stiffness value E according to the stress level
 * SigmaEd relative to fy, with exponent n. The remaining members pass class and object queries to
 * TObjectHelper. The static constructor makes sure the StainlessSteel unit is set up before use.
 */
using System;
using GalreTia;

namespace GalreTia.Calculations
{
	[Borland.Delphi.TUnitNameAttribute("GalreTia.Calculations.StainlessSteel")]
	public partial class StainlessSteelCalculations
	{
		// STAINLESSSTEELCALCULATIONS METHODS
		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Double DetermineEs(StainlessSteelCalculationsClass Self, double E, double SigmaEd, double fy, int n)
		{
			double Result;
			// When |SigmaEd / fy| is at most 0.001, E is returned unchanged. This also avoids
			// dividing by a SigmaEd of zero. A zero fy makes the ratio infinite or NaN, which
			// throws OverflowException.
			if ((IsFinite(System.Math.Abs(SigmaEd / fy)) ? System.Math.Abs(SigmaEd / fy) : throw new System.OverflowException()) > 0.001)
			{
				// The result is the secant ratio σ/ε for ε = σ/E + 0.002·(σ/fy)^n. For example, E
				// = 200000, SigmaEd = 200, fy = 250 and n = 5 give 0.8⁵ = 0.32768, so the result
				// is 200000 / (1 + 2 · 0.32768) ≈ 120820.
				Result = IsFinite(
						    E /
						    (1 + 0.002 * E / SigmaEd *
						     Borland.Vcl.Units.Math.Power(SigmaEd / fy, (double) (n)))
					)
					? E /
					  (1 + 0.002 * E / SigmaEd *
					   Borland.Vcl.Units.Math.Power(SigmaEd / fy, (double) (n)))
					: throw new System.OverflowException();
			}
			else
			{
				Result = E;
			}
			return Result;
		}

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free((Borland.Delphi.TObject) this);
		}

		public Borland.Delphi.TMetaclass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType((Borland.Delphi.TObject) this);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.String ClassName(StainlessSteelCalculationsClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public bool ClassNameIs(StainlessSteelCalculationsClass Self, [System.Runtime.InteropServices.InAttribute()]
			System.String Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TMetaclass) Self, Name);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public Borland.Delphi.TMetaclass ClassParent(StainlessSteelCalculationsClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Type ClassInfo(StainlessSteelCalculationsClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public bool InheritsFrom(StainlessSteelCalculationsClass Self, [Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
			Borland.Delphi.TMetaclass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TMetaclass) Self, AClass);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Reflection.MemberInfo MethodAddress(StainlessSteelCalculationsClass Self, [System.Runtime.InteropServices.InAttribute()]
			System.String AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TMetaclass) Self, AName);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.String MethodName(StainlessSteelCalculationsClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TMetaclass) Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.InAttribute()]
			System.String AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress((Borland.Delphi.TObject) this, AName);
		}

		public void Dispatch( ref /* UNTYPED */ object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch((Borland.Delphi.TObject) this, ref Message);
		}

		private static bool IsFinite(double value)
		{
			return !double.IsNaN(value) && !double.IsInfinity(value);
		}

		/// <summary>
		/// Forces the StainlessSteel unit's class constructor to run before this type is first
		/// used.
		/// </summary>
		static StainlessSteelCalculations()
		{
			/* Run class constructors */
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Calculations.Units.StainlessSteel).TypeHandle);
		}

		public StainlessSteelCalculations  () {}
	}
}
