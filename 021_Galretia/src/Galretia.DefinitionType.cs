/*
 * Defines small value structs for a colour triple and an integer triple, plus bsDouble, which
 * wraps a double. Every bsDouble arithmetic operator throws OverflowException when the result is
 * NaN or infinite. The equality and ordering operators treat values whose difference is within the
 * shared static precision as equal. Conversions from double and int are implicit and unchecked.
 * Conversion to int rounds.
 */
using Borland.Delphi;
using System;
using static System.Math;
using System.Runtime.InteropServices;

namespace Galretia
{
    [TUnitName("Galretia.DefinitionType")]
    [Serializable]
    public struct rgb
    {
        
        public byte r;
        public byte g;
        public byte b;
        
    }
    [TUnitName("Galretia.DefinitionType")]
    [Serializable]
    public struct integerxyz
    {
        
        public int x;
        public int y;
        public int z;
        
    }
    [TUnitName("Galretia.DefinitionType")]
    [Serializable]
    public struct bsDouble
    {
        public double value;
        /// <summary>
        /// Shared by all bsDouble values. Its default of 0 makes the comparisons exact until it is
        /// set.
        /// </summary>
        public static double precision;
        
        private static double CheckFinite(double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d))
            {
                throw new OverflowException();
            }
            return d;
        }
        public static bsDouble operator +(bsDouble a, bsDouble b)
        {
            bsDouble _;
            _.value = CheckFinite(a.value + b.value);
            return _;
        }
        public static bsDouble operator -(bsDouble a, bsDouble b)
        {
            bsDouble _;
            _.value = CheckFinite(a.value - b.value);
            return _;
        }
        public static bsDouble operator *(bsDouble a, bsDouble b)
        {
            bsDouble _;
            _.value = CheckFinite(a.value * b.value);
            return _;
        }
        public static bsDouble operator /(bsDouble a, bsDouble b)
        {
            bsDouble _;
            // Division by zero gives infinity, or NaN for 0/0, so it surfaces here as
            // OverflowException.
            _.value = CheckFinite(a.value / b.value);
            return _;
        }
        public static bsDouble operator -(bsDouble a)
        {
            bsDouble _;
            _.value = CheckFinite(-a.value);
            return _;
        }
        public static int op_Trunc(bsDouble a)
        {
            int _ = (int)Borland.Delphi.Units.System.__nc995c433d07adee8dfab3c3e(a.value);
           
            return _;
        }
        public static int op_Round(bsDouble a)
        {
            // Math.Round rounds midpoints to even, so 2.5 gives 2 and 3.5 gives 4. NaN or values
            // beyond the long range throw OverflowException.
            int _ = (int)checked((long)System.Math.Round(a.value));
            
            return _;
        }
        public static implicit operator bsDouble(double a)
        {
            bsDouble _;
            // No finiteness check here, so NaN or infinity can be stored and only fails at the
            // next arithmetic operation.
            _.value = a;
            
            return _;
        }
        public static implicit operator bsDouble(int a)
        {
            bsDouble _;
            _.value = a;
            
            return _;
        }
        public static implicit operator double(bsDouble a)
        {
            double _ = a.value;
            
            return _;
        }
        public static explicit operator int(bsDouble a)
        {
            int _ = (int)checked((long)System.Math.Round(a.value));
            
            return _;
        }
        public static bool operator ==(bsDouble a, bsDouble b)
        {
            bool _;
            // With precision 0.001, the values 1.0 and 1.0005 compare equal. This tolerance is not
            // transitive across chains of close values.
            if (CheckFinite(Abs(CheckFinite(a.value - b.value))) <= precision)
            {
                _ = true;
            }
            else
            {
                _ = false;
            }
            return _;
        }
        public static bool operator !=(bsDouble a, bsDouble b)
        {
            bool _ = !(a == b);
            
            return _;
        }
        public static bool operator >(bsDouble a, bsDouble b)
        {
            bool _;
            // a must exceed b by more than precision, so whenever == holds, > is false. With
            // precision 0.001, 1.0005 > 1.0 is false.
            if (a.value > CheckFinite(b.value + precision))
            {
                _ = true;
            }
            else
            {
                _ = false;
            }
            return _;
        }
        public static bool operator >=(bsDouble a, bsDouble b)
        {
            bool _ = (a > b || (a == b)) ? true : false;
            
            return _;
        }
        
        public static bool operator <(bsDouble a, bsDouble b)
        {
            bool _;
            // Mirrors >: a must fall below b by more than precision.
            if (a.value < CheckFinite(b.value - precision))
            {
                _ = true;
            }
            else
            {
                _ = false;
            }
            return _;
        }
        public static bool operator <=(bsDouble a, bsDouble b)
        {
            bool _ = (a < b || (a == b)) ? true : false;
            
            return _;
        }
        
        /// <summary>
        /// Uses a relative tolerance of 1e-12 times the larger magnitude and ignores precision. For
        /// 1e6 against 1e6 + 1e-7, the tolerance is 1e-6, so they match. Two zeros give 0 &gt; 0,
        /// which is false, so they also match.
        /// </summary>
        public static bool CompareRelativeReal(bsDouble a, bsDouble b)
        {
            bool _ = true;
            double RP = 0.000000000001;
            if (CheckFinite(System.Math.Abs(CheckFinite(a.value - b.value))) > CheckFinite(RP * System.Math.Max(CheckFinite(System.Math.Abs(a.value)), CheckFinite(System.Math.Abs(b.value)))))
            {
                _ = false;
            }
            return _;
        }
    }



}
