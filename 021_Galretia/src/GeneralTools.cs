/*
 * THitRecord compares a stored Point with test points or line segments. A test sets Hit and copies
 * Point into LastHit when the distance is at most d, and Hit then stays set until Reset is called,
 * so several tests can be run in a row. TBDPropertyTranslator gives its base class a fixed
 * language-box selector. TTranslator turns gateway ErrorType values into strings from that same
 * box. The two holder structs each keep a static theme flag that starts false.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia;

namespace Galretia
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
	public struct THitRecord
	{
		/// <summary>
		/// This field is written only by the test methods and by Reset. Because THitRecord is a
		/// struct, a test called on a copy does not change the original.
		/// </summary>
		private bool _Hit;

		public /* TPOINT */ Borland.Vcl.TPoint Point;

		public /* TPOINT */ Borland.Vcl.TPoint LastHit;

		public bool Hit
		{
			get
			{
				bool Result = _Hit;
				return Result;
			}
		}

		// HIT RECORD METHODS
		public void TestPoint(/* TPOINT */ Borland.Vcl.TPoint PA, [System.Runtime.InteropServices.DefaultParameterValue(4)]
			int d)
		{
			// Squared distances are compared with d·d so that no square root is needed. For
			// example, a Point of (0,0) and PA of (3,4) give 25, which misses with d = 4 and hits
			// with d = 5.
			if ((
				IsFinite(System.Math.Pow(PA.X - Point.X, 2) + System.Math.Pow(PA.Y - Point.Y, 2))
					? (System.Math.Pow(PA.X - Point.X, 2) + System.Math.Pow(PA.Y - Point.Y, 2))
					: throw new System.OverflowException()) <= d * d)
			{
				_Hit = true;
				LastHit = Point;
			}
		}

		public void TestSegment (/* TPOINT */  Borland.Vcl.TPoint PA, /* TPOINT */  Borland.Vcl.TPoint PB, [System.Runtime.InteropServices.DefaultParameterValue(4)]
			int d)
		{
			/* TPOINT */  Borland.Vcl.TPoint v = new Borland.Vcl.TPoint();
			/* TPOINT */  Borland.Vcl.TPoint w = new Borland.Vcl.TPoint();
			double l = 0;
			double r = 0;
			v.X = PB.X - PA.X;
			v.Y = PB.Y - PA.Y;
			// l is the segment length. It decides between the midpoint test and the perpendicular
			// test.
			l = Borland.Delphi.Units.System.Sqrt((double) (v.X * v.X + v.Y * v.Y));
			// Segments no longer than 2·d, including zero-length ones, are tested only by distance
			// to their midpoint. This keeps the division by l below from seeing zero.
			if (l <= 2 * d)
			{
				if ((
					IsFinite(
							System.Math.Pow(
								IsFinite(Point.X - 0.5 * (PA.X + PB.X))
									? Point.X - 0.5 * (PA.X + PB.X)
									: throw new System.OverflowException(), 2) +
							System.Math.Pow(
								IsFinite(Point.Y - 0.5 * (PA.Y + PB.Y))
									? Point.Y - 0.5 * (PA.Y + PB.Y)
									: throw new System.OverflowException(), 2))
						? (System.Math.Pow(
							       IsFinite(Point.X - 0.5 * (PA.X + PB.X))
								       ? Point.X - 0.5 * (PA.X + PB.X)
								       : throw new System.OverflowException(), 2) +
						   System.Math.Pow(
							       IsFinite(Point.Y - 0.5 * (PA.Y + PB.Y))
								       ? Point.Y - 0.5 * (PA.Y + PB.Y)
								       : throw new System.OverflowException(), 2))
						: throw new System.OverflowException()) <= d * d)
				{
					_Hit = true;
					LastHit = Point;
				}
			}
			else
			{
				w.X = Point.X - PA.X;
				w.Y = Point.Y - PA.Y;
				// r is the position of the foot of the perpendicular from Point, where 0 means PA
				// and 1 means PB. Points whose foot lies past either end never hit in this branch.
				r = IsFinite((w.X * v.X + w.Y * v.Y) / (l * l))
					? (w.X * v.X + w.Y * v.Y) / (l * l)
					: throw new System.OverflowException();
				// |w × v| / l is the perpendicular distance to the line. For example, PA (0,0), PB
				// (10,0), Point (5,3) and d = 4 give r = 0.5 and a distance of 3, which is a hit.
				if (r >= 0 &&
				    r <= 1 &&
				    (IsFinite(System.Math.Abs(w.Y * v.X - w.X * v.Y) / l)
					    ? System.Math.Abs(w.Y * v.X - w.X * v.Y) / l
					    : throw new System.OverflowException()) <= d)
				{
					_Hit = true;
					LastHit = Point;
				}
			}
		}

		/// <summary>
		/// Only the flag is cleared. LastHit keeps its value from the last hit.
		/// </summary>
		public void Reset()
		{
			_Hit = false;
		}

		private static bool IsFinite(double value)
		{
			return !double.IsNaN(value) && !double.IsInfinity(value);
		}

		static THitRecord()
		{
			/* Run class constructors */
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
	public class TBDPropertyTranslator : GalreTia.TClassPropertyTranslator
	{
		/// <summary>
		/// Every instance uses the same TBDTaalBox.eq.ra selector, so callers choose only the
		/// property name.
		/// </summary>
		public TBDPropertyTranslator (System.String propname) :
			base(propname, TBDTaalBox.eq.ra)
		{
		}

		static TBDPropertyTranslator()
		{
			/* Run class constructors */
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
	public partial class TTranslator
	{
		[Borland.Delphi.TMethodAttribute((uint) (4u))]		
		static public System.String ToString(TTranslatorClass Self, GalreTia.Gateway.Client.Services.ErrorType value)
		{
			System.String Result = default;
			switch ((GalreTia.Gateway.Client.Services.ErrorType) value)
			{
				case GalreTia.Gateway.Client.Services.ErrorType.Success:
				{
					Result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 43);
					break;
				}

				case GalreTia.Gateway.Client.Services.ErrorType.Warning:
				{
					Result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 44);
					break;
				}

				case GalreTia.Gateway.Client.Services.ErrorType.Error:
				{
					Result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 45);
					break;
				}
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
		static public System.String ClassName(TTranslatorClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public bool ClassNameIs(TTranslatorClass Self, 
			[System.Runtime.InteropServices.InAttribute()]
			System.String Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TMetaclass) Self, Name);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public Borland.Delphi.TMetaclass ClassParent(TTranslatorClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Type ClassInfo(TTranslatorClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public bool InheritsFrom(TTranslatorClass Self, 
			[Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
			Borland.Delphi.TMetaclass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TMetaclass) Self, AClass);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Reflection.MemberInfo MethodAddress(TTranslatorClass Self, 
			[System.Runtime.InteropServices.InAttribute()]
			System.String AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TMetaclass) Self, AName);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.String MethodName(TTranslatorClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TMetaclass) Self, ACode);
		}

		public object FieldAddress(
			[System.Runtime.InteropServices.InAttribute()]
			System.String AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress((Borland.Delphi.TObject) this, AName);
		}

		public void Dispatch( ref /* UNTYPED */ object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch((Borland.Delphi.TObject) this, ref Message);
		}

		static TTranslator()
		{
			/* Run class constructors */
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
		}

		public TTranslator() {}
	}
}

namespace Borland.Vcl.UxThemeAvailable.Vcl
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 1)]
	internal struct ThemeLibraryAvailableHolder
	{
		/// <summary>
		/// The flag starts false. It is assigned after the UxTheme unit's class constructor has
		/// run.
		/// </summary>
		internal static bool ThemeLibraryAvailable;

		static ThemeLibraryAvailableHolder()
		{
			/* Run class constructors */
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.UxTheme).TypeHandle);
			ThemeLibraryAvailable = false;
		}
	}
}

namespace Borland.Vcl.UxThemeChecked.Vcl
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 1)]
	internal struct ThemeLibraryCheckedHolder
	{
		/// <summary>
		/// This flag is also set to false, after the UxTheme class constructor has been forced to
		/// run.
		/// </summary>
		internal static bool ThemeLibraryChecked;

		static ThemeLibraryCheckedHolder()
		{
			/* Run class constructors */
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.UxTheme).TypeHandle);
			ThemeLibraryChecked = false;
		}
	}
}
