using System.ComponentModel;
using System.Collections;
using GalreTia.Gateway.Client;
using System;
using System.Collections.Generic;
using System.Reflection;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Math;

namespace Galretia
{
    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    [Serializable]
    public class ArrayOfIntegerClass : System.IDisposable
    {
        protected internal bool Disposed_;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ArrayOfIntegerClass()
        {

        }

        /// <summary>
        /// Dispose only records that it has run and releases nothing. Every call after the first
        /// returns at once. Disposed_ is protected internal so that overrides can check it.
        /// </summary>
        public virtual void Dispose()
        {
            if (Disposed_) return;
            Disposed_ = true; // This call of Dispose has not been done before (for this instance, that is)
        }

        public int[] List = default(int[]);

        /// <summary>
        /// Each call allocates an array one element longer and copies the old contents. Appending n
        /// values therefore copies n(n-1)/2 elements in all, for example 499,500 for 1000 appends.
        /// Anyone holding the previous List array keeps the old, shorter one.
        /// </summary>
        public void Add(int Value)
        {
            // List stays null until the first Add, so readers must treat null as empty. In that
            // case count is 0 and the new array has a single slot.
            int count = (List != null ? List.Length : 0);
            int[] newList = new int[count + 1];
            if (List != null)
                System.Array.Copy(List, newList, count);
            List = newList;
            // count is the index of the last slot in the new array, so the value lands after all
            // the copied ones.
            List[count] = Value;
        }

        /// <summary>
        /// For a dynamic instantiation, destroy and release memory.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Standard function, part of all classes.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Return the name of the class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string ClassName(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Return true if the name of the class is the same as the given name.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool ClassNameIs(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary>
        /// Return the parent class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>
        /// Return class metadata.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Type ClassInfo(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Return true if the class inherits from the given class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool InheritsFrom(Borland.Delphi.__na21253d601aa31a4612b438b Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Return the metadata for the given method, if such a method exists.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Reflection.MemberInfo MethodAddress(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary>
        /// Return the name of a method.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string MethodName(Borland.Delphi.__na21253d601aa31a4612b438b Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Return the address of a field.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Dispatch calls on the appropriate event handler.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    [Serializable]
    public class ArrayOfDoubleClass : System.IDisposable
    {
        protected internal bool Disposed_;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ArrayOfDoubleClass()
        {

        }

        /// <summary>
        /// Only marks the instance as disposed. Repeat calls return immediately.
        /// </summary>
        public virtual void Dispose()
        {
            if (Disposed_) return;
            Disposed_ = true; // This call of Dispose has not been done before (for this instance, that is)
        }

        public double[] List = default(double[]);

        /// <summary>
        /// Same growth rule as ArrayOfIntegerClass.Add: a new array one longer on every call, with
        /// a null List treated as empty.
        /// </summary>
        public void Add(double Value)
        {
            int count = (List != null ? List.Length : 0);
            double[] newList = new double[count + 1];
            if (List != null)
                System.Array.Copy(List, newList, count);
            List = newList;
            List[count] = Value;
        }

        /// <summary>
        /// For a dynamic instantiation, destroy and release memory.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Standard function, part of all classes.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Return the name of the class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string ClassName(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Return true if the name of the class is the same as the given name.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool ClassNameIs(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary>
        /// Return the parent class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>
        /// Return class metadata.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Type ClassInfo(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Return true if the class inherits from the given class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool InheritsFrom(Borland.Delphi.__na21253d601aa31a4612b438b Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Return the metadata for the given method, if such a method exists.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Reflection.MemberInfo MethodAddress(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary>
        /// Return the name of a method.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string MethodName(Borland.Delphi.__na21253d601aa31a4612b438b Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Return the address of a field.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Dispatch calls on the appropriate event handler.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    [Serializable]
    public struct TBasisR3
    {
        public Galretia.doublexyz U;
        public Galretia.doublexyz V;
        public Galretia.doublexyz W;

        /// <summary>
        /// Because this is a struct, calling this on a copy changes only that copy. No check is
        /// made that the three vectors are independent or of unit length.
        /// </summary>
        public void SetBasisVectors(Galretia.doublexyz U, Galretia.doublexyz V, Galretia.doublexyz W)
        {
            this.U = U;
            this.V = V;
            this.W = W;
        }
    }

    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    [Serializable]
    public struct TBasisR2
    {
        public Galretia.doublexy U;
        public Galretia.doublexy V;

        /// <summary>
        /// Called on a copy, this changes only the copy, and no check is made on the two vectors.
        /// </summary>
        public void SetBasisVectors(Galretia.doublexy U, Galretia.doublexy V)
        {
            this.U = U;
            this.V = V;
        }
    }

    /// <summary>
    /// Converts values between program and user units. A derived class supplies the integer
    /// category for each EUnitType and the conversions for each category.
    /// </summary>
    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    [Serializable]
    public abstract class TGalretiaParameters
    {
        /// <summary>
        /// Categorie is the integer produced by UnitTypeToCategory. The EUnitType overloads below
        /// rely on that mapping.
        /// </summary>
        public abstract double BDGetProgramUnit(int Categorie, double Value);

        public abstract string BDGetUserUnit(int Categorie, double Value, [System.Runtime.InteropServices.DefaultParameterValue(false)] [System.Runtime.InteropServices.OptionalAttribute()] bool WithAllDecimals);

        public abstract string BDGetUnits(int Categorie, [System.Runtime.InteropServices.DefaultParameterValue(false)] [System.Runtime.InteropServices.OptionalAttribute()] bool ForRTF);

        /// <summary>
        /// Only forwards after mapping unitType through the derived class's UnitTypeToCategory, so
        /// the category numbering is defined there.
        /// </summary>
        public double BDGetProgramUnit(EUnitType unitType, double Value)
        {
            double result = default(double);
            result = BDGetProgramUnit(UnitTypeToCategory(unitType), Value);
            return result;
        }

        /// <summary>
        /// Same forwarding as BDGetProgramUnit. withAllDecimals defaults to false.
        /// </summary>
        public string BDGetUserUnit(EUnitType unitType, double Value, [System.Runtime.InteropServices.DefaultParameterValue(false)] [System.Runtime.InteropServices.OptionalAttribute()] bool withAllDecimals)
        {
            string result = "";
            result = BDGetUserUnit(UnitTypeToCategory(unitType), Value, withAllDecimals);
            return result;
        }

        /// <summary>
        /// Same forwarding. ForRTF defaults to false.
        /// </summary>
        public string BDGetUnits(EUnitType unitType, [System.Runtime.InteropServices.DefaultParameterValue(false)] [System.Runtime.InteropServices.OptionalAttribute()] bool ForRTF)
        {
            string result = "";
            result = BDGetUnits(UnitTypeToCategory(unitType), ForRTF);
            return result;
        }

        public abstract int UnitTypeToCategory(EUnitType value);

        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static double SIConversionFactor(Borland.Delphi.TMetaclass Self, [System.Runtime.InteropServices.In] EUnitType value)
        {
            double result = default(double);
            switch (value)
            {
                case EUnitType.uConcentredLoad: result = 1000.0; break;
                case EUnitType.uEModulus: result = 1e-06; break;
                case EUnitType.uMomentOfInertial: result = 1e+12; break;
                case EUnitType.uRadiusOfIntertial: result = 1000.0; break;
                case EUnitType.uSectionDimension: result = 1000.0; break;
                case EUnitType.uSectionModulusW: result = 1e+09; break;
                case EUnitType.uStress: result = 1e-06; break;
                case EUnitType.uSurface: result = 1e+06; break;
                case EUnitType.uSurfaceSection: result = 1e+06; break;
                case EUnitType.uTorsionConstantIT: result = 1e+12; break;
                case EUnitType.uWarpingConstantIW: result = 1e+18; break;
                // Any unit type not listed, including members added to EUnitType later, gets 1.0,
                // which leaves a value unchanged whether the factor is used to multiply or to
                // divide.
                default: result = 1.0; break;
            }
            return result;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TGalretiaParameters()
        {

        }

        /// <summary>
        /// For a dynamic instantiation, destroy and release memory.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Standard function, part of all classes.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Return the name of the class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string ClassName(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Return true if the name of the class is the same as the given name.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool ClassNameIs(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary>
        /// Return the parent class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>
        /// Return class metadata.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Type ClassInfo(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Return true if the class inherits from the given class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool InheritsFrom(Borland.Delphi.__na21253d601aa31a4612b438b Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Return the metadata for the given method, if such a method exists.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Reflection.MemberInfo MethodAddress(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary>
        /// Return the name of a method.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string MethodName(Borland.Delphi.__na21253d601aa31a4612b438b Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Return the address of a field.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Dispatch calls on the appropriate event handler.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TIndexedString
    {
        public System.Guid ID;
        public string value;
    }

    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct RConflict
    {
        public TStringList description;
        public object conflict;
        public ConflictSolution solution;
        public bool @readonly;
    }

    /// <summary>
    /// Identifies an outdated item by its ID together with its itemType. Both are needed for two
    /// items to match.
    /// </summary>
    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    public class TLegacyItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TLegacyItem(System.Guid ID, string itemType)
        {
            this.ID = ID;
            this.itemType = itemType;
        }

        public System.Guid ID = default(System.Guid);
        public string itemType = "";

        /// <summary>
        /// This declares a new virtual method rather than overriding object.Equals, so it runs only
        /// when called through a TLegacyItem reference, as LegacyItemFound does. Two items are
        /// equal only when both ID and itemType match. Any Value that is not a TLegacyItem,
        /// including null, gives false.
        /// </summary>
        public virtual bool Equals([System.Runtime.InteropServices.In] object Value)
        {
            bool result = default(bool);
            if (Value is TLegacyItem)
            {
                result = ID == (Value as Galretia.TLegacyItem).ID;
                // The itemType comparison only counts when the IDs already match, and the helper
                // must return 0 for the strings to count as equal.
                result = (result && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(itemType, (Value as Galretia.TLegacyItem).itemType) == 0));
            }
            else
                result = false;
            return result;
        }

        /// <summary>
        /// For a dynamic instantiation, destroy and release memory.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Standard function, part of all classes.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Return the name of the class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string ClassName(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Return true if the name of the class is the same as the given name.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool ClassNameIs(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary>
        /// Return the parent class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>
        /// Return class metadata.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Type ClassInfo(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Return true if the class inherits from the given class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool InheritsFrom(Borland.Delphi.__na21253d601aa31a4612b438b Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Return the metadata for the given method, if such a method exists.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Reflection.MemberInfo MethodAddress(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary>
        /// Return the name of a method.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string MethodName(Borland.Delphi.__na21253d601aa31a4612b438b Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Return the address of a field.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Dispatch calls on the appropriate event handler.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    /// <summary>
    /// Collects the outdated items reported through the shared FOnLegacyItemFound handler while
    /// this reader is attached.
    /// </summary>
    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    public class TLegacyReader
    {
        /// <summary>
        /// Static, so every TLegacyReader shares this one handler and only one reader receives
        /// found items at a time.
        /// </summary>
        protected internal static TNotifyEvent FOnLegacyItemFound;

        /// <summary>
        /// Created empty by the constructor, and expected to hold only TLegacyItem entries.
        /// </summary>
        public ArrayList legacyItems = null;

        /// <summary>
        /// Adds Sender to legacyItems unless an equal item is already there, so the list holds each
        /// ID and itemType pair at most once. The scan is linear and stops at the first match.
        /// </summary>
        internal void LegacyItemFound(object Sender)
        {
            int i = 0;
            bool found = false;

            while ((i < legacyItems.Count) && (!found))
            {
                // Every stored entry is read as a TLegacyItem, and the stored item's Equals
                // decides the match, not Sender's.
                found = (legacyItems[i] as TLegacyItem).Equals(Sender);
                i++;
            }

            // An empty list skips the loop, so the first item found is always added.
            if (!found)
                legacyItems.Add(Sender);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TLegacyReader()
        {
            legacyItems = new ArrayList();
        }

        public void Attach()
        {
            // Attaching a second reader takes over from the first, which then stops collecting
            // items.
            FOnLegacyItemFound = LegacyItemFound;
        }

        public void Detach()
        {
            // This clears the shared handler even when a different reader attached it last.
            FOnLegacyItemFound = null;
        }

        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static TLegacyReader Join(TLegacyReader Self, TLegacyReader value1, TLegacyReader value2)
        {
            TLegacyReader result = new Galretia.TLegacyReader();

            result.legacyItems = new ArrayList();
            result.legacyItems.AddRange(value1.legacyItems);
            result.legacyItems.AddRange(value2.legacyItems);
            return result;
        }

        /// <summary>
        /// For a dynamic instantiation, destroy and release memory.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Standard function, part of all classes.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Return the name of the class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string ClassName(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Return true if the name of the class is the same as the given name.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool ClassNameIs(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary>
        /// Return the parent class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>
        /// Return class metadata.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Type ClassInfo(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Return true if the class inherits from the given class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool InheritsFrom(Borland.Delphi.__na21253d601aa31a4612b438b Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Return the metadata for the given method, if such a method exists.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Reflection.MemberInfo MethodAddress(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary>
        /// Return the name of a method.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string MethodName(Borland.Delphi.__na21253d601aa31a4612b438b Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Return the address of a field.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Dispatch calls on the appropriate event handler.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    /// <summary>
    /// Holds an initial and a current lock state. Every assignment to either is reported through a
    /// single PropertyChanged handler.
    /// </summary>
    [Borland.Delphi.TUnitName("Galretia.DefinitionType")]
    public class TLockValue
    {
        internal System.ComponentModel.PropertyChangedEventHandler FOnChanged;
        internal ELockType FInitial;
        internal ELockType FCurrent;
        internal string FName;

        [System.ComponentModel.Browsable(false)]
        public ELockType Initial
        {
            get
            {
                ELockType result = default(ELockType);
                result = FInitial;
                return result;
            }
            set
            {
                SetInitial(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public ELockType Current
        {
            get
            {
                ELockType result = default(ELockType);
                result = FCurrent;
                return result;
            }
            set
            {
                SetCurrent(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public event System.ComponentModel.PropertyChangedEventHandler OnChange
        {
            // Synchronized locks on this instance, the same lock that get_OnChange and
            // set_OnChange take, so handler changes through either path do not interleave.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Adding a handler replaces whatever FOnChanged held instead of combining with it,
                // so only the most recently added handler is ever called.
                set_OnChange(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the handler only when the given delegate equals the stored one.
                // Removing any other handler leaves the stored one in place.
                if (FOnChanged == value)
                    set_OnChange(null);
            }
        }

        /// <summary>
        /// As with SetCurrent, the event is raised on every assignment, even an unchanged one.
        /// </summary>
        internal void SetInitial([System.Runtime.InteropServices.In] ELockType Value)
        {
            FInitial = Value;
            PropertyChanged("Initial");
        }

        /// <summary>
        /// The event is raised on every assignment, even when Value equals the current state.
        /// </summary>
        internal void SetCurrent([System.Runtime.InteropServices.In] ELockType Value)
        {
            FCurrent = Value;
            PropertyChanged("Current");
        }

        internal void PropertyChanged(object Sender)
        {
            // With no handler attached, state changes are made without notice.
            if (FOnChanged != null)
            {
                // The lock's name, not this object, is passed as the sender, and the changed
                // property's name travels in the event arguments. One handler shared by several
                // locks can tell them apart by the sender string.
                FOnChanged((string)this.FName, new System.ComponentModel.PropertyChangedEventArgs((string)Sender));
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TLockValue()
        {

        }

        /// <summary>
        /// Both states start as ltInvisible, and no handler is attached until one is added.
        /// </summary>
        public TLockValue(string name)
        {
            FName = (string)name;
            FInitial = ELockType.ltInvisible;
            FCurrent = ELockType.ltInvisible;
        }

        /// <summary>
        /// The fields are written directly, so the handler given here is not called for the
        /// starting ltInvisible states.
        /// </summary>
        public TLockValue(string name, System.ComponentModel.PropertyChangedEventHandler OnChangeHandler)
        {
            FName = (string)name;
            FOnChanged = OnChangeHandler;
            FInitial = ELockType.ltInvisible;
            FCurrent = ELockType.ltInvisible;
        }

        /// <summary>
        /// Only a closed lock opens. ltInvisible and any other state are left alone and raise no
        /// event.
        /// </summary>
        public void Open()
        {
            if (FCurrent == ELockType.ltClosed)
                Current = ELockType.ltOpen;
        }

        /// <summary>
        /// Only an open lock closes. Any other state is left alone and raises no event.
        /// </summary>
        public void Close()
        {
            if (FCurrent == ELockType.ltOpen)
                Current = ELockType.ltClosed;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.ComponentModel.PropertyChangedEventHandler get_OnChange()
        {
            System.ComponentModel.PropertyChangedEventHandler result = default(System.ComponentModel.PropertyChangedEventHandler);
            result = FOnChanged;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(System.ComponentModel.PropertyChangedEventHandler Value)
        {
            FOnChanged = Value;
        }

        /// <summary>
        /// For a dynamic instantiation, destroy and release memory.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Standard function, part of all classes.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Return the name of the class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string ClassName(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Return true if the name of the class is the same as the given name.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool ClassNameIs(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary>
        /// Return the parent class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>
        /// Return class metadata.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Type ClassInfo(Borland.Delphi.__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Return true if the class inherits from the given class.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static bool InheritsFrom(Borland.Delphi.__na21253d601aa31a4612b438b Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Return the metadata for the given method, if such a method exists.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static System.Reflection.MemberInfo MethodAddress(Borland.Delphi.__na21253d601aa31a4612b438b Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary>
        /// Return the name of a method.
        /// </summary>
        [Borland.Delphi.TMethod(Borland.Delphi.HeaderMethodKind.hmkClassMethod)]
        public static string MethodName(Borland.Delphi.__na21253d601aa31a4612b438b Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Return the address of a field.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Dispatch calls on the appropriate event handler.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
