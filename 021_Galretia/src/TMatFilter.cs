/*
 * TMatFilter holds up to three optional criteria for accepting materials: location, material type
 * and standard. Assigning a criterion through its property stores it and switches its check on,
 * and Clear switches all checks off. TryMaterial tests a TMaterial against type and standard only,
 * while TryMatOvItem tests an overview item against location and type only. The remaining methods
 * forward object queries to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.General;
using GalreTia.UBSM;


namespace GalreTia
{
    #region TMatFilter
    [TUnitName("GalreTia.MaterialOperations")]
    public partial class TMatFilter
    {
        /// <summary>
        /// Each flag says whether the matching value field below takes part in matching; a value
        /// field is ignored while its flag is false.
        /// </summary>
        internal Boolean FCheckMaterialType;
        internal Boolean FCheckStandard;
        internal Boolean FCheckLocation;
        internal ItemLocation FItemLocation;
        internal MaterialType FMaterialType;
        internal Standards FStandard;
        /// <summary>
        /// Any assignment arms the check, even one that repeats the stored value; only Clear
        /// disarms it.
        /// </summary>
        internal void SetItemLocation([In] ItemLocation Value)
        {
            FItemLocation = Value;
            FCheckLocation = true;
        }

        internal void SetMaterialType([In] MaterialType Value)
        {
            FMaterialType = Value;
            FCheckMaterialType = true;
        }

        internal void SetStandard([In] Standards Value)
        {
            FStandard = Value;
            FCheckStandard = true;
        }

        /// <summary>
        /// Clear runs first, so a new filter has no active checks and accepts every item.
        /// </summary>
        public TMatFilter()
        {
            this.Clear();
        }

        /// <summary>
        /// Only the flags are reset; the stored values stay, so the getters still return the last
        /// assigned criteria after Clear.
        /// </summary>
        public void Clear()
        {
            FCheckLocation = false;
            FCheckMaterialType = false;
            FCheckStandard = false;
        }

        [Browsable(false)]
        public ItemLocation ItemLocation
        {
            get { ItemLocation Result = FItemLocation; return Result; }
            [param: In] set { this.SetItemLocation(value); }
        }

        [Browsable(false)]
        public MaterialType MaterialType
        {
            get { MaterialType Result = FMaterialType; return Result; }
            [param: In] set { this.SetMaterialType(value); }
        }

        [Browsable(false)]
        public Standards Standard
        {
            get { Standards Result = FStandard; return Result; }
            [param: In] set { this.SetStandard(value); }
        }

        /// <summary>
        /// Result starts true and is ANDed with each active test, so with no checks active any
        /// material passes. Because &amp;&amp; short-circuits, IsNormAvailable is not called once
        /// the type test has failed. The location flag is not consulted here.
        /// </summary>
        public Boolean TryMaterial(Galretia.TMaterial Mat)
        {
            Boolean Result = true;
            if (FCheckMaterialType)
            {
                Result = Result && (this.MaterialType == Mat.MaterialType);
            }
            if (FCheckStandard)
            {
                Result = Result && (Mat.IsNormAvailable(this.Standard));
            }
            return Result;
        }

        /// <summary>
        /// Same accumulation as TryMaterial, but the standard flag is ignored here.
        /// </summary>
        public Boolean TryMatOvItem(MaterialOverviewItem matov)
        {
            Boolean Result = true;
            if (FCheckLocation)
            {
                // A subset test: every bit set in the filter's location must also be set in the
                // item's location. With filter 5 and item 7, 5 & 7 = 5 and the item passes; with
                // item 4, 5 & 4 = 4 and it fails. A filter location of 0 lets any item through.
                Result = Result && ((FItemLocation & matov.Location) == FItemLocation);
            }
            if (FCheckMaterialType)
            {
                Result = Result && (this.MaterialType == matov.MaterialType);
            }
            return Result;
        }

        /// <summary>
        /// Free and the members below add no logic of their own; each passes this instance, or the
        /// given metaclass, straight to TObjectHelper and returns its result.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
          return TObjectHelper.ClassType(this);
        }

        [TMethod(TMethodKind.mkClassFunction)]
        public static String ClassName(MetaClass Self)
        {
          return TObjectHelper.ClassName(Self);
          
        }

        [TMethod(TMethodKind.mkClassFunction)]
        public static Boolean ClassNameIs(MetaClass Self, [In] String Name)
        {
          return TObjectHelper.ClassNameIs(Self, Name);
          
        }

        [TMethod(TMethodKind.mkClassFunction)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
        {
          return TObjectHelper.ClassParent(Self);
          
        }

        [TMethod(TMethodKind.mkClassFunction)]
        public static Type ClassInfo(MetaClass Self)
        {
          return TObjectHelper.ClassInfo(Self);
          
        }

        [TMethod(TMethodKind.mkClassFunction)]
        public static Boolean InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
        {
          return TObjectHelper.InheritsFrom(Self, AClass);
          
        }

        [TMethod(TMethodKind.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] String AName)
        {
          return TObjectHelper.MethodAddress(Self, AName);
          
        }

        [TMethod(TMethodKind.mkClassFunction)]
        public static String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
        {
          return TObjectHelper.MethodName(Self, ACode);
          
        }

        public Object FieldAddress([In] String AName)
        {
          return TObjectHelper.FieldAddress(this, AName);
          
        }

        public void Dispatch(ref Object Message)
        {
          TObjectHelper.Dispatch(this, ref Message);
          
        }
    }// TMatFilter 
    #endregion

}// GalreTia 
