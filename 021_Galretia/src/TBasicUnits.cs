/*
 * Converts numbers between the unit a user has selected and the fixed unit the program computes
 * in, for quantity categories numbered 0 to 40, and supplies the label of the selected unit.
 * TBasicUnits keeps one selection index and one decimal count per quantity in int fields behind
 * properties, and Assign copies the whole set from another instance. GetProgramUnit maps a user
 * value into the program unit. GetUserUnit applies the inverse factor and formats the result with
 * the category's decimal count, and GetUnits returns the label as plain text or RTF. The EUnitType
 * overloads and the BD overrides all funnel into these three int-category methods, so those entry
 * points share the same switch tables.
 */
using System;


namespace GalreTia
{
    [Borland.Delphi.TUnitName("GalreTia.BasicUnits")]
    public partial class TBasicUnits : Galretia.TGalretiaParameters, System.IDisposable
    {
        /// <summary>
        /// Each quantity has a pair of int fields. F&lt;Name&gt; holds the index of the unit the
        /// user picked, and the inner switches of GetProgramUnit, GetUserUnit and GetUnits branch
        /// on it. FDec&lt;Name&gt; holds how many decimals GetUserUnit prints for that category.
        /// The fields are internal, so code in the same assembly can write them without going
        /// through the properties; either way no range check applies. The constructor body sets
        /// none of them, so they keep the int default of 0 unless something assigns them.
        /// </summary>
        internal int FDecRotationRigidityCoeff;
        internal int FSectionModulusW;
        internal int FDecElasticitySoilConstant;
        internal int FDecEModulus;
        internal int FDecMoment;
        /// <summary>
        /// Decimal count for every category without a decimal field of its own: 0, 36 (percentage),
        /// 40 (ratio) and any number the decimals switch in GetUserUnit does not list. That
        /// includes 41, 42 and -1, which ConvertUnitTypeToCategory can return.
        /// </summary>
        internal int FDecOthers;
        internal int FDecSectionModulusW;
        internal int FMomentOfInertial;
        internal int FTorsionConstantIT;
        internal int FDensity;
        internal int FDimension;
        internal int FDecMomentOfInertial;
        internal int FThermicDilatationCoefficient;
        internal int FDecTorsionConstantIT;
        internal int FDecDensity;
        internal int FDecDimension;
        internal int FStress;
        internal int FDecThermicDilatationCoefficient;
        internal int FSurfaceSection;
        internal int FAngle;
        internal int FDecStress;
        internal int FRadiusOfInertial;
        internal int FDecSurfaceSection;
        internal int FDecAngle;
        internal int FDecRadiusOfInertial;
        internal int FWarpingConstantIw;
        internal int FMass_Length;
        internal int FRigidityCoeff;
        internal int FDecWarpingConstantIw;
        internal int FLinearRotationRigidityCoeff;
        internal int FWeight;
        internal int FVolume;
        internal int FDecMass_Length;
        internal int FConcentredLoad;
        internal int FDeformation;
        internal int FDecRigidityCoeff;
        internal int FSurfaceLoad;
        internal int FSurface;
        internal int FDecLinearRotationRigidityCoeff;
        internal int FDecWeight;
        internal int FDecVolume;
        internal int FTransverseReinforcement;
        internal int FTemperature;
        internal int FDecConcentredLoad;
        internal int FDecDeformation;
        internal int FCrackWidth;
        internal int FReinforcement;
        internal int FDistributedLoad;
        internal int FDecSurfaceLoad;
        internal int FDecSurface;
        internal int FDimensionSection;
        internal int FDecTransverseReinforcement;
        internal int FDecTemperature;
        internal int FDecCrackWidth;
        internal int FDecReinforcement;
        internal int FDecDistributedLoad;
        internal int FRotationRigidityCoeff;
        internal int FDecDimensionSection;
        internal int FElasticitySoilConstant;
        internal int FEModulus;
        internal int FMoment;
        internal int FDecLinearRigidityCoeff;
        internal int FLinearRigidityCoeff;
        internal int FMomentOnLine;
        internal int FDecMomentOnLine;
        internal int FDecMassPerSurface;
        internal int FDecForceOnLine;
        internal int FMassPerSurface;
        internal int FForceOnLine;
        internal int FPlateReinforcement;
        internal int FDecPlateReinforcement;
        internal int FPlateTransverseReinforcement;
        internal int FDecPlateTransverseReinforcement;
        internal int FThermalConductivity;
        internal int FThermalCapacity;
        internal int FDecThermalConductivity;
        internal int FDecThermalCapacity;
        /// <summary>
        /// Set to true by Dispose. The conversion and label methods never read it, so an instance
        /// keeps converting and labelling after Dispose. Being protected internal, subclasses and
        /// the rest of the assembly can test it.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Returns its argument unchanged, so a category passed through it reaches the switch
        /// tables with the same number it came in with; the tables in this class are indexed
        /// directly by categories 0 to 40.
        /// </summary>
        internal int TranslateCategorie(int categorie)
        {
            return categorie;
        }

        /// <summary>
        /// Guards each computed conversion: a NaN or infinite result becomes an OverflowException
        /// instead of being returned or formatted. Only branches that do arithmetic call it.
        /// Branches that assign Value unchanged, and categories 0 and 36, let NaN or infinity
        /// through as given. Example: Value 1e308 with Dimension 0 in GetUserUnit is multiplied by
        /// 1000, the double overflows to positive infinity, and this method throws.
        /// </summary>
        private static double CheckedValue(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                throw new System.OverflowException();
            }

            return value;
        }

        /// <summary>
        /// Selection for category 1, with meaningful values 0 to 4 (mm, cm, m, in., ft. in
        /// GetUnits). Index 2 is the pass-through, so lengths of this category are stored in
        /// metres. The setter accepts any int. An index outside 0 to 4 makes both conversions
        /// return the input unchanged and GetUnits return an empty string, with no error raised.
        /// Browsable(false) on this and the following properties hides them from component property
        /// grids.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Dimension
        {
            get
            {
                return FDimension;
            }
            set
            {
                FDimension = value;
            }
        }

        /// <summary>
        /// Selection for category 2: 0 degrees, 1 radians, 2 grads. Radians are the pass-through,
        /// so angles of this category are stored in radians. The int default 0 means degrees until
        /// something assigns another index.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Angle
        {
            get
            {
                return FAngle;
            }
            set
            {
                FAngle = value;
            }
        }

        /// <summary>
        /// Selection for category 3: indices 0 to 4 for mm², cm², m², in.², ft². Index 2 passes
        /// through, so areas of this category are stored in m². SurfaceSection, Reinforcement and
        /// the other section-level area categories are stored in mm² instead, so the two groups are
        /// not interchangeable.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Surface
        {
            get
            {
                return FSurface;
            }
            set
            {
                FSurface = value;
            }
        }

        /// <summary>
        /// Selection for category 4: indices 0 to 4 for mm³, cm³, m³, in.³, ft.³. Index 2 passes
        /// through, so volumes of this category are stored in m³.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Volume
        {
            get
            {
                return FVolume;
            }
            set
            {
                FVolume = value;
            }
        }

        /// <summary>
        /// Selection for category 5, with the same five labels as Dimension. Here index 0 (mm) is
        /// the pass-through, so deformations are stored in mm while category 1 lengths are stored
        /// in metres. Routing a displacement through the wrong one of the two categories changes
        /// its stored value by a factor of 1000.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Deformation
        {
            get
            {
                return FDeformation;
            }
            set
            {
                FDeformation = value;
            }
        }

        /// <summary>
        /// Selection for category 6: 0 T, 1 N, 2 daN, 3 kN, 4 kg, 5 lbf, 6 kip. Index 3 passes
        /// through, so point loads are stored in kN. The int default 0 means tonnes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ConcentredLoad
        {
            get
            {
                return FConcentredLoad;
            }
            set
            {
                FConcentredLoad = value;
            }
        }

        /// <summary>
        /// Selection for category 7, indices 0 to 8. They run through T, N, daN, kN and kg per
        /// metre, then lbf and kip per inch and per foot. Index 3 (kN/m) passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DistributedLoad
        {
            get
            {
                return FDistributedLoad;
            }
            set
            {
                FDistributedLoad = value;
            }
        }

        /// <summary>
        /// Selection for both category 8 and category 37, indices 0 to 16. These cover T, N, daN,
        /// kN and kg per m² (0 to 4), N, daN, kN and kg per cm² (5 to 8), the same four per mm² (9
        /// to 12), then lbf and kip per in.² and ft.² (13 to 16). Index 3 (kN/m²) passes through
        /// for category 8. Category 37 scales every entry by a further 0.001.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SurfaceLoad
        {
            get
            {
                return FSurfaceLoad;
            }
            set
            {
                FSurfaceLoad = value;
            }
        }

        /// <summary>
        /// Selection for category 9, indices 0 to 8: kgm, TM, Nm, daNm, kNm, then lbf-in., lbf-ft.,
        /// kip-in., kip-ft. Index 4 (kNm) passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Moment
        {
            get
            {
                return FMoment;
            }
            set
            {
                FMoment = value;
            }
        }

        /// <summary>
        /// Selection for category 10: 0 °C, which passes through, and 1 °F.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Temperature
        {
            get
            {
                return FTemperature;
            }
            set
            {
                FTemperature = value;
            }
        }

        /// <summary>
        /// Selection for category 11, which ConvertUnitTypeToCategory reaches from uMass. Indices 0
        /// to 5 are kg, T, kN, N, lb, kip. Index 0 (kg) passes through, so this category is stored
        /// in kg and the force entries are converted to it through 9.81.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Weight
        {
            get
            {
                return FWeight;
            }
            set
            {
                FWeight = value;
            }
        }

        /// <summary>
        /// Selection for category 12, indices 0 to 7: kg, T, kN and N per metre, then lb and kip
        /// per inch and per foot. Index 0 (kg/m) passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Mass_Length
        {
            get
            {
                return FMass_Length;
            }
            set
            {
                FMass_Length = value;
            }
        }

        /// <summary>
        /// Selection for category 13, indices 0 to 4: kg, T, kN and N per m³, then one
        /// pound-per-cubic-foot entry. Index 0 (kg/m³) passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Density
        {
            get
            {
                return FDensity;
            }
            set
            {
                FDensity = value;
            }
        }

        /// <summary>
        /// Selection for category 14: 0 per °C, which passes through, and 1 per °F.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ThermicDilatationCoefficient
        {
            get
            {
                return FThermicDilatationCoefficient;
            }
            set
            {
                FThermicDilatationCoefficient = value;
            }
        }

        /// <summary>
        /// Selection for category 15, with the five length labels of Dimension. Index 0 (mm) passes
        /// through, so cross-section dimensions are stored in mm, not metres.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DimensionSection
        {
            get
            {
                return FDimensionSection;
            }
            set
            {
                FDimensionSection = value;
            }
        }

        /// <summary>
        /// Selection for category 16, indices 0 to 4 for mm², cm², m², in.², ft². Index 0 passes
        /// through, so section areas are stored in mm² while category 3 areas are stored in m².
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SurfaceSection
        {
            get
            {
                return FSurfaceSection;
            }
            set
            {
                FSurfaceSection = value;
            }
        }

        /// <summary>
        /// Selection for category 17, indices 0 to 13: N, daN and kN each per mm², cm² and m² (0 to
        /// 8), then psi, ksi, psf, ksf and MPa. Both 0 (N/mm²) and 13 (MPa) pass through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int EModulus
        {
            get
            {
                return FEModulus;
            }
            set
            {
                FEModulus = value;
            }
        }

        /// <summary>
        /// Selection for category 18: 0 mm⁴ (pass-through), 1 cm⁴, 2 in.⁴.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int MomentOfInertial
        {
            get
            {
                return FMomentOfInertial;
            }
            set
            {
                FMomentOfInertial = value;
            }
        }

        /// <summary>
        /// Selection for category 19: 0 mm³ (pass-through), 1 cm³, 2 in.³.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SectionModulusW
        {
            get
            {
                return FSectionModulusW;
            }
            set
            {
                FSectionModulusW = value;
            }
        }

        /// <summary>
        /// Selection for category 20, with the five length labels. Index 0 (mm) passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int RadiusOfInertial
        {
            get
            {
                return FRadiusOfInertial;
            }
            set
            {
                FRadiusOfInertial = value;
            }
        }

        /// <summary>
        /// Selection for category 21: 0 mm⁴ (pass-through), 1 cm⁴, 2 in.⁴. It is converted with the
        /// same factors as MomentOfInertial but is stored separately, so the two can show different
        /// units.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int TorsionConstantIT
        {
            get
            {
                return FTorsionConstantIT;
            }
            set
            {
                FTorsionConstantIT = value;
            }
        }

        /// <summary>
        /// Selection for category 22: 0 mm⁶ (pass-through), 1 cm⁶, 2 in.⁶.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int WarpingConstantIw
        {
            get
            {
                return FWarpingConstantIw;
            }
            set
            {
                FWarpingConstantIw = value;
            }
        }

        /// <summary>
        /// Selection for category 23, indices 0 to 4 for mm², cm², m², in.², ft². Index 0 (mm²)
        /// passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Reinforcement
        {
            get
            {
                return FReinforcement;
            }
            set
            {
                FReinforcement = value;
            }
        }

        /// <summary>
        /// Selection for category 24: 0 mm²/m (pass-through), 1 cm²/m, 2 m²/m, 3 in.²/in., 4
        /// in.²/ft.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int TransverseReinforcement
        {
            get
            {
                return FTransverseReinforcement;
            }
            set
            {
                FTransverseReinforcement = value;
            }
        }

        /// <summary>
        /// Selection for category 34. It uses the same five labels and factors as
        /// TransverseReinforcement but is stored separately, so the two can be set independently.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int PlateReinforcement
        {
            get
            {
                return FPlateReinforcement;
            }
            set
            {
                FPlateReinforcement = value;
            }
        }

        /// <summary>
        /// Selection for category 35: 0 mm²/m² (pass-through), 1 cm²/m², 2 m²/m², 3 in.²/in.², 4
        /// in.²/ft.².
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int PlateTransverseReinforcement
        {
            get
            {
                return FPlateTransverseReinforcement;
            }
            set
            {
                FPlateTransverseReinforcement = value;
            }
        }

        /// <summary>
        /// Selection for category 25, indices 0 to 18: T, N, daN, kN and kg each per m, cm and mm
        /// (0 to 14), then lbf and kip per inch and per foot. Index 9 (kN/m) passes through. The
        /// int default 0 means T/m.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int RigidityCoeff
        {
            get
            {
                return FRigidityCoeff;
            }
            set
            {
                FRigidityCoeff = value;
            }
        }

        /// <summary>
        /// Selection for category 26, indices 0 to 13. Index 0 (kNm/Rad) passes through. Indices 1
        /// to 5 are kgm, Tm, Nm, daNm and kNm per degree. Indices 6 to 9 and 10 to 13 are the
        /// imperial moments per radian and per degree, in the order lbf-in, kip-in, lbf-ft, kip-ft.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int RotationRigidityCoeff
        {
            get
            {
                return FRotationRigidityCoeff;
            }
            set
            {
                FRotationRigidityCoeff = value;
            }
        }

        /// <summary>
        /// Selection for category 27, indices 0 to 33. Index 0 (kNm/rad/m) passes through. Each
        /// other entry combines a moment unit, radian or degree, and a per-m, per-cm, per-mm,
        /// per-inch or per-foot length.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int LinearRotationRigidityCoeff
        {
            get
            {
                return FLinearRotationRigidityCoeff;
            }
            set
            {
                FLinearRotationRigidityCoeff = value;
            }
        }

        /// <summary>
        /// Selection for category 28. It has the same fourteen entries and factors as EModulus but
        /// is stored separately, so stresses and moduli can be shown in different units.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Stress
        {
            get
            {
                return FStress;
            }
            set
            {
                FStress = value;
            }
        }

        /// <summary>
        /// Selection for category 29: 0 mm (pass-through), 1 cm, 2 in.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int CrackWidth
        {
            get
            {
                return FCrackWidth;
            }
            set
            {
                FCrackWidth = value;
            }
        }

        /// <summary>
        /// Selection for category 30, indices 0 to 15: kg, N, daN and kN each per m³, cm³ and mm³
        /// (0 to 11), then lbf and kip per in.³ and ft.³. Index 9 (kN/m³) passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ElasticitySoilConstant
        {
            get
            {
                return FElasticitySoilConstant;
            }
            set
            {
                FElasticitySoilConstant = value;
            }
        }

        /// <summary>
        /// Selection for category 31, indices 0 to 43. Entries 0 to 35 cover kN, daN, N and kg,
        /// each over every pair drawn from m, cm and mm. Entries 36 to 43 cover lbf and kip over
        /// inch and foot pairs. Index 0 (kN/m/m) passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int LinearRigidityCoeff
        {
            get
            {
                return FLinearRigidityCoeff;
            }
            set
            {
                FLinearRigidityCoeff = value;
            }
        }

        /// <summary>
        /// Selection for category 32, indices 0 to 8: kgm, Tm, Nm, daNm and kNm per metre, then
        /// four imperial entries. Index 4 (kNm/m) passes through.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int MomentOnLine
        {
            get
            {
                return FMomentOnLine;
            }
            set
            {
                FMomentOnLine = value;
            }
        }

        /// <summary>
        /// Selection for category 33. Only 0 (kg/m²) has a label in GetUnits, and every index
        /// leaves the value unchanged in both conversions.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int MassPerSurface
        {
            get
            {
                return FMassPerSurface;
            }
            set
            {
                FMassPerSurface = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int ForceOnLine
        {
            get
            {
                return FForceOnLine;
            }
            set
            {
                FForceOnLine = value;
            }
        }

        /// <summary>
        /// Selection for category 38: 0 W/mK (pass-through), 1 BTU/hr.ft.°F.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ThermalConductivity
        {
            get
            {
                return FThermalConductivity;
            }
            set
            {
                FThermalConductivity = value;
            }
        }

        /// <summary>
        /// Selection for category 39: 0 J/kgK (pass-through), 1 BTU/lb.°F.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ThermalCapacity
        {
            get
            {
                return FThermalCapacity;
            }
            set
            {
                FThermalCapacity = value;
            }
        }

        /// <summary>
        /// Decimal count GetUserUnit uses for category 1 when WithAllDecimals is false. Values 0 to
        /// 9 choose %.0f to %.9f. Any other value, negative ones included, falls to %.10f. Example:
        /// with 2 and Dimension 0, a stored 2.5 m prints as 2500.00.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecDimension
        {
            get
            {
                return FDecDimension;
            }
            set
            {
                FDecDimension = value;
            }
        }

        /// <summary>
        /// Decimals for category 2. Example: with 2 and Angle 0, a stored 1 radian is converted to
        /// about 57.2958 degrees and prints as 57.30.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecAngle
        {
            get
            {
                return FDecAngle;
            }
            set
            {
                FDecAngle = value;
            }
        }

        /// <summary>
        /// Decimals for category 3. Example: with 2 and Surface 1, a stored 0.0125 m² becomes 125
        /// cm² and prints as 125.00.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecSurface
        {
            get
            {
                return FDecSurface;
            }
            set
            {
                FDecSurface = value;
            }
        }

        /// <summary>
        /// Decimals for category 4. Example: with 1 and Volume 2, a stored 1.234 prints as 1.2.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecVolume
        {
            get
            {
                return FDecVolume;
            }
            set
            {
                FDecVolume = value;
            }
        }

        /// <summary>
        /// Decimals for category 5. Example: with 1 and Deformation 1, a stored 12.34 mm becomes
        /// 1.234 cm and prints as 1.2.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecDeformation
        {
            get
            {
                return FDecDeformation;
            }
            set
            {
                FDecDeformation = value;
            }
        }

        /// <summary>
        /// Decimals for category 6. Example: with 0 and ConcentredLoad 2, a stored 1.2345 kN
        /// becomes 123.45 daN and prints as 123.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecConcentredLoad
        {
            get
            {
                return FDecConcentredLoad;
            }
            set
            {
                FDecConcentredLoad = value;
            }
        }

        /// <summary>
        /// Decimals for category 7. Example: with 2 and DistributedLoad 3, a stored 4.5 prints as
        /// 4.50.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecDistributedLoad
        {
            get
            {
                return FDecDistributedLoad;
            }
            set
            {
                FDecDistributedLoad = value;
            }
        }

        /// <summary>
        /// Decimals shared by categories 8 and 37, which also share the SurfaceLoad selection.
        /// Example: with 3 and SurfaceLoad 3, a category 37 value of 0.005 is multiplied back to 5
        /// and prints as 5.000.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecSurfaceLoad
        {
            get
            {
                return FDecSurfaceLoad;
            }
            set
            {
                FDecSurfaceLoad = value;
            }
        }

        /// <summary>
        /// Decimals for category 9. Example: with 2 and Moment 1, a stored 19.62 kNm becomes 2 and
        /// prints as 2.00.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecMoment
        {
            get
            {
                return FDecMoment;
            }
            set
            {
                FDecMoment = value;
            }
        }

        /// <summary>
        /// Decimals for category 10. Example: with 0 and Temperature 0, a stored 20 prints as 20.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecTemperature
        {
            get
            {
                return FDecTemperature;
            }
            set
            {
                FDecTemperature = value;
            }
        }

        /// <summary>
        /// Decimals for category 11. Example: with 3 and Weight 1, a stored 1500 kg becomes 1.5 and
        /// prints as 1.500.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecWeight
        {
            get
            {
                return FDecWeight;
            }
            set
            {
                FDecWeight = value;
            }
        }

        /// <summary>
        /// Decimals for category 12. Example: with 1 and Mass_Length 0, a stored 42.23 prints as
        /// 42.2.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecMass_Length
        {
            get
            {
                return FDecMass_Length;
            }
            set
            {
                FDecMass_Length = value;
            }
        }

        /// <summary>
        /// Decimals for category 13. Example: with 2 and Density 1, a stored 7850 kg/m³ becomes
        /// 7.85 and prints as 7.85.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecDensity
        {
            get
            {
                return FDecDensity;
            }
            set
            {
                FDecDensity = value;
            }
        }

        /// <summary>
        /// Decimals for category 14. Coefficients are small, so a low count hides them: a stored
        /// 1.2e-5 prints as 0.00 with 2 but as 0.0000120 with 7.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecThermicDilatationCoefficient
        {
            get
            {
                return FDecThermicDilatationCoefficient;
            }
            set
            {
                FDecThermicDilatationCoefficient = value;
            }
        }

        /// <summary>
        /// Decimals for category 15. Example: with 1 and DimensionSection 1, a stored 300 mm
        /// becomes 30 and prints as 30.0.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecDimensionSection
        {
            get
            {
                return FDecDimensionSection;
            }
            set
            {
                FDecDimensionSection = value;
            }
        }

        /// <summary>
        /// Decimals for category 16. Example: with 2 and SurfaceSection 1, a stored 1250 mm²
        /// becomes 12.5 and prints as 12.50.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecSurfaceSection
        {
            get
            {
                return FDecSurfaceSection;
            }
            set
            {
                FDecSurfaceSection = value;
            }
        }

        /// <summary>
        /// Decimals for category 17. Example: with 0 and EModulus 7, a stored 210000 N/mm² becomes
        /// 21000 and prints as 21000.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecEModulus
        {
            get
            {
                return FDecEModulus;
            }
            set
            {
                FDecEModulus = value;
            }
        }

        /// <summary>
        /// Decimals for category 18. Example: with 0 and MomentOfInertial 1, a stored 83 560 000
        /// mm⁴ becomes 8356 and prints as 8356.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecMomentOfInertial
        {
            get
            {
                return FDecMomentOfInertial;
            }
            set
            {
                FDecMomentOfInertial = value;
            }
        }

        /// <summary>
        /// Decimals for category 19. Example: with 1 and SectionModulusW 1, a stored 557 000 mm³
        /// becomes 557 and prints as 557.0.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecSectionModulusW
        {
            get
            {
                return FDecSectionModulusW;
            }
            set
            {
                FDecSectionModulusW = value;
            }
        }

        /// <summary>
        /// Decimals for category 20. Example: with 2 and RadiusOfInertial 1, a stored 82.6 mm
        /// prints as 8.26.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecRadiusOfInertial
        {
            get
            {
                return FDecRadiusOfInertial;
            }
            set
            {
                FDecRadiusOfInertial = value;
            }
        }

        /// <summary>
        /// Decimals for category 21. Example: with 2 and TorsionConstantIT 1, a stored 200 000 mm⁴
        /// prints as 20.00.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecTorsionConstantIT
        {
            get
            {
                return FDecTorsionConstantIT;
            }
            set
            {
                FDecTorsionConstantIT = value;
            }
        }

        /// <summary>
        /// Decimals for category 22. Example: with 0 and WarpingConstantIw 1, a stored 1.259e11 mm⁶
        /// prints as 125900.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecWarpingConstantIw
        {
            get
            {
                return FDecWarpingConstantIw;
            }
            set
            {
                FDecWarpingConstantIw = value;
            }
        }

        /// <summary>
        /// Decimals for category 23. Example: with 2 and Reinforcement 1, a stored 314 mm² prints
        /// as 3.14.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecReinforcement
        {
            get
            {
                return FDecReinforcement;
            }
            set
            {
                FDecReinforcement = value;
            }
        }

        /// <summary>
        /// Decimals for category 24. Example: with 2 and TransverseReinforcement 1, a stored 565
        /// mm²/m prints as 5.65.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecTransverseReinforcement
        {
            get
            {
                return FDecTransverseReinforcement;
            }
            set
            {
                FDecTransverseReinforcement = value;
            }
        }

        /// <summary>
        /// Decimals for category 34, which uses the TransverseReinforcement factors with its own
        /// selection.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecPlateReinforcement
        {
            get
            {
                return FDecPlateReinforcement;
            }
            set
            {
                FDecPlateReinforcement = value;
            }
        }

        /// <summary>
        /// Decimals for category 35.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecPlateTransverseReinforcement
        {
            get
            {
                return FDecPlateTransverseReinforcement;
            }
            set
            {
                FDecPlateTransverseReinforcement = value;
            }
        }

        /// <summary>
        /// Decimals for category 25. Example: with 1 and RigidityCoeff 5, a stored 5 kN/m is shown
        /// as N/mm and prints as 5.0.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecRigidityCoeff
        {
            get
            {
                return FDecRigidityCoeff;
            }
            set
            {
                FDecRigidityCoeff = value;
            }
        }

        /// <summary>
        /// Decimals for category 26. Example: with 3 and RotationRigidityCoeff 5, a stored 57.29578
        /// kNm/rad becomes 1 and prints as 1.000.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecRotationRigidityCoeff
        {
            get
            {
                return FDecRotationRigidityCoeff;
            }
            set
            {
                FDecRotationRigidityCoeff = value;
            }
        }

        /// <summary>
        /// Decimals for category 27. Example: with 2 and LinearRotationRigidityCoeff 15, a stored
        /// 57.29578 prints as 1.00.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecLinearRotationRigidityCoeff
        {
            get
            {
                return FDecLinearRotationRigidityCoeff;
            }
            set
            {
                FDecLinearRotationRigidityCoeff = value;
            }
        }

        /// <summary>
        /// Decimals for category 28. Example: with 1 and Stress 0, a stored 235 prints as 235.0.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecStress
        {
            get
            {
                return FDecStress;
            }
            set
            {
                FDecStress = value;
            }
        }

        /// <summary>
        /// Decimals for category 29. Example: with 2 and CrackWidth 0, a stored 0.3 prints as 0.30.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecCrackWidth
        {
            get
            {
                return FDecCrackWidth;
            }
            set
            {
                FDecCrackWidth = value;
            }
        }

        /// <summary>
        /// Decimals for category 30. Example: with 0 and ElasticitySoilConstant 9, a stored 19.62
        /// prints as 20.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecElasticitySoilConstant
        {
            get
            {
                return FDecElasticitySoilConstant;
            }
            set
            {
                FDecElasticitySoilConstant = value;
            }
        }

        /// <summary>
        /// Decimals for category 31. Example: with 1 and LinearRigidityCoeff 2, a stored 2000
        /// kN/m/m becomes 2 and prints as 2.0.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecLinearRigidityCoeff
        {
            get
            {
                return FDecLinearRigidityCoeff;
            }
            set
            {
                FDecLinearRigidityCoeff = value;
            }
        }

        /// <summary>
        /// Decimals for category 32. Example: with 2 and MomentOnLine 4, a stored 5 prints as 5.00.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecMomentOnLine
        {
            get
            {
                return FDecMomentOnLine;
            }
            set
            {
                FDecMomentOnLine = value;
            }
        }

        /// <summary>
        /// Decimals for category 33, whose value is never scaled, so this count alone decides how
        /// it prints.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecMassPerSurface
        {
            get
            {
                return FDecMassPerSurface;
            }
            set
            {
                FDecMassPerSurface = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int DecForceOnLine
        {
            get
            {
                return FDecForceOnLine;
            }
            set
            {
                FDecForceOnLine = value;
            }
        }

        /// <summary>
        /// Decimals for category 38.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecThermalConductivity
        {
            get
            {
                return FDecThermalConductivity;
            }
            set
            {
                FDecThermalConductivity = value;
            }
        }

        /// <summary>
        /// Decimals for category 39. Example: with 4 and ThermalCapacity 1, a stored 2093.4 becomes
        /// about 0.5 and prints as 0.5000.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecThermalCapacity
        {
            get
            {
                return FDecThermalCapacity;
            }
            set
            {
                FDecThermalCapacity = value;
            }
        }

        /// <summary>
        /// Decimals used when the category has no own count. That covers 0, 36 and 40, and also 41,
        /// 42 and -1 from the EUnitType mapping. Example: with 1, a ratio stored as 0.25 prints as
        /// 25.0.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DecOthers
        {
            get
            {
                return FDecOthers;
            }
            set
            {
                FDecOthers = value;
            }
        }


        /// <summary>
        /// The body sets nothing, so every selection and decimal count keeps whatever value it
        /// already has. Callers that want user settings must assign the properties or call Assign
        /// before converting.
        /// </summary>
        public TBasicUnits()
        {

        }

        /// <summary>
        /// Flips Disposed_ the first time only; a second call does nothing. It releases nothing
        /// itself, and being virtual lets subclasses add their own cleanup.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }

        }


        /// <summary>
        /// Copies every unit selection and decimal count property from UnitsParametersToCopy
        /// through the setters. Afterwards both instances give the same results from
        /// GetProgramUnit, GetUserUnit and GetUnits for every category. Disposed_ is not copied. A
        /// null argument throws NullReferenceException at the first property read, before anything
        /// is changed, and passing the instance itself leaves it as it was.
        /// </summary>
        public void Assign(TBasicUnits UnitsParametersToCopy)
        {
            Dimension = UnitsParametersToCopy.Dimension;
            Angle = UnitsParametersToCopy.Angle;
            Surface = UnitsParametersToCopy.Surface;
            Volume = UnitsParametersToCopy.Volume;
            Deformation = UnitsParametersToCopy.Deformation;
            ConcentredLoad = UnitsParametersToCopy.ConcentredLoad;
            DistributedLoad = UnitsParametersToCopy.DistributedLoad;
            SurfaceLoad = UnitsParametersToCopy.SurfaceLoad;
            Moment = UnitsParametersToCopy.Moment;
            Temperature = UnitsParametersToCopy.Temperature;
            Weight = UnitsParametersToCopy.Weight;
            Mass_Length = UnitsParametersToCopy.Mass_Length;
            Density = UnitsParametersToCopy.Density;
            ThermicDilatationCoefficient = UnitsParametersToCopy.ThermicDilatationCoefficient;
            DimensionSection = UnitsParametersToCopy.DimensionSection;
            SurfaceSection = UnitsParametersToCopy.SurfaceSection;
            EModulus = UnitsParametersToCopy.EModulus;
            MomentOfInertial = UnitsParametersToCopy.MomentOfInertial;
            SectionModulusW = UnitsParametersToCopy.SectionModulusW;
            RadiusOfInertial = UnitsParametersToCopy.RadiusOfInertial;
            TorsionConstantIT = UnitsParametersToCopy.TorsionConstantIT;
            WarpingConstantIw = UnitsParametersToCopy.WarpingConstantIw;
            Reinforcement = UnitsParametersToCopy.Reinforcement;
            TransverseReinforcement = UnitsParametersToCopy.TransverseReinforcement;
            PlateReinforcement = UnitsParametersToCopy.PlateReinforcement;
            PlateTransverseReinforcement = UnitsParametersToCopy.PlateTransverseReinforcement;
            RigidityCoeff = UnitsParametersToCopy.RigidityCoeff;
            RotationRigidityCoeff = UnitsParametersToCopy.RotationRigidityCoeff;
            LinearRotationRigidityCoeff = UnitsParametersToCopy.LinearRotationRigidityCoeff;
            Stress = UnitsParametersToCopy.Stress;
            CrackWidth = UnitsParametersToCopy.CrackWidth;
            ElasticitySoilConstant = UnitsParametersToCopy.ElasticitySoilConstant;
            LinearRigidityCoeff = UnitsParametersToCopy.LinearRigidityCoeff;
            MomentOnLine = UnitsParametersToCopy.MomentOnLine;
            MassPerSurface = UnitsParametersToCopy.MassPerSurface;
            ForceOnLine = UnitsParametersToCopy.ForceOnLine;
            ThermalConductivity = UnitsParametersToCopy.ThermalConductivity;
            ThermalCapacity = UnitsParametersToCopy.ThermalCapacity;
            DecDimension = UnitsParametersToCopy.DecDimension;
            DecAngle = UnitsParametersToCopy.DecAngle;
            DecSurface = UnitsParametersToCopy.DecSurface;
            DecVolume = UnitsParametersToCopy.DecVolume;
            DecDeformation = UnitsParametersToCopy.DecDeformation;
            DecConcentredLoad = UnitsParametersToCopy.DecConcentredLoad;
            DecDistributedLoad = UnitsParametersToCopy.DecDistributedLoad;
            DecSurfaceLoad = UnitsParametersToCopy.DecSurfaceLoad;
            DecMoment = UnitsParametersToCopy.DecMoment;
            DecTemperature = UnitsParametersToCopy.DecTemperature;
            DecWeight = UnitsParametersToCopy.DecWeight;
            DecMass_Length = UnitsParametersToCopy.DecMass_Length;
            DecDensity = UnitsParametersToCopy.DecDensity;
            DecThermicDilatationCoefficient = UnitsParametersToCopy.DecThermicDilatationCoefficient;
            DecDimensionSection = UnitsParametersToCopy.DecDimensionSection;
            DecSurfaceSection = UnitsParametersToCopy.DecSurfaceSection;
            DecEModulus = UnitsParametersToCopy.DecEModulus;
            DecMomentOfInertial = UnitsParametersToCopy.DecMomentOfInertial;
            DecSectionModulusW = UnitsParametersToCopy.DecSectionModulusW;
            DecRadiusOfInertial = UnitsParametersToCopy.DecRadiusOfInertial;
            DecTorsionConstantIT = UnitsParametersToCopy.DecTorsionConstantIT;
            DecWarpingConstantIw = UnitsParametersToCopy.DecWarpingConstantIw;
            DecReinforcement = UnitsParametersToCopy.DecReinforcement;
            DecTransverseReinforcement = UnitsParametersToCopy.DecTransverseReinforcement;
            DecPlateReinforcement = UnitsParametersToCopy.DecPlateReinforcement;
            DecPlateTransverseReinforcement = UnitsParametersToCopy.DecPlateTransverseReinforcement;
            DecRigidityCoeff = UnitsParametersToCopy.DecRigidityCoeff;
            DecRotationRigidityCoeff = UnitsParametersToCopy.DecRotationRigidityCoeff;
            DecLinearRotationRigidityCoeff = UnitsParametersToCopy.DecLinearRotationRigidityCoeff;
            DecStress = UnitsParametersToCopy.DecStress;
            DecCrackWidth = UnitsParametersToCopy.DecCrackWidth;
            DecElasticitySoilConstant = UnitsParametersToCopy.DecElasticitySoilConstant;
            DecLinearRigidityCoeff = UnitsParametersToCopy.DecLinearRigidityCoeff;
            DecMomentOnLine = UnitsParametersToCopy.DecMomentOnLine;
            DecMassPerSurface = UnitsParametersToCopy.DecMassPerSurface;
            DecForceOnLine = UnitsParametersToCopy.DecForceOnLine;
            DecThermalConductivity = UnitsParametersToCopy.DecThermalConductivity;
            DecThermalCapacity = UnitsParametersToCopy.DecThermalCapacity;
            DecOthers = UnitsParametersToCopy.DecOthers;
        }


        /// <summary>
        /// Converts a value typed in the user's chosen unit into the unit the program computes in.
        /// The outer switch picks the category, the inner switch branches on that category's
        /// selection property, and each branch applies one fixed factor. result starts as Value, so
        /// category 0, category 36, any number without a case (41, 42 and -1 included) and any
        /// selection index without a case return Value unchanged. GetUserUnit holds the inverse
        /// factor for each category and index, so a factor changed here must be changed in its
        /// mirror there.
        /// </summary>
        public double GetProgramUnit(int Categorie, double Value)
        {
            double result = Value;
            switch (Categorie)
            {
                // Category 0 has no unit: the value is returned as given and GetUnits labels it
                // with an empty string.
                case 0:
                    break;
                // Lengths become metres. Metric entries divide by powers of ten, and imperial ones
                // multiply by metres per inch (0.0254) or per foot (0.3048). Example: Dimension 1
                // with Value 250 gives 250 / 100 = 2.5. Dimension 4 with Value 3 gives 3 × 0.3048
                // = 0.9144.
                case 1:
                    switch (Dimension)
                    {
                        case 0:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = Value;
                            break;
                        case 3:
                            result = CheckedValue(Value * 0.0254);
                            break;
                        case 4:
                            result = CheckedValue(Value * 0.3048);
                            break;
                    }

                    break;
                // Angles become radians: degrees scale by π/180 and grads by π/200. Example: Angle
                // 0 with Value 90 gives 90 × π / 180 ≈ 1.5708. Angle 2 with Value 50 gives 50 × π
                // / 200 ≈ 0.7854. Angle 1 is already radians and skips CheckedValue.
                case 2:
                    switch (Angle)
                    {
                        case 0:
                            result = CheckedValue(Value * System.Math.PI / 180d);
                            break;
                        case 1:
                            result = Value;
                            break;
                        case 2:
                            result = CheckedValue(Value * System.Math.PI / 200d);
                            break;
                    }

                    break;
                // Areas become m². mm² divides by 1e6 and cm² by 10000, and imperial entries
                // multiply by the square of the inch or foot length in metres. Example: Surface 1
                // with Value 25000 gives 2.5. Surface 4 with Value 1 gives 0.3048 × 0.3048 =
                // 0.09290304.
                case 3:
                    switch (Surface)
                    {
                        case 0:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 1:
                            result = CheckedValue(Value / 10000d);
                            break;
                        case 2:
                            result = Value;
                            break;
                        case 3:
                            result = CheckedValue(Value * (0.0254 * 0.0254));
                            break;
                        case 4:
                            result = CheckedValue(Value * (0.3048 * 0.3048));
                            break;
                    }

                    break;
                // Volumes follow the area pattern with the sqr3 helper in place of the explicit
                // squares. Metric entries divide by sqr3 of 1000 or 100, imperial entries multiply
                // by sqr3 of the same 0.0254 and 0.3048 used for lengths, and Volume 2 passes
                // through.
                case 4:
                    switch (Volume)
                    {
                        case 0:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 1:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 2:
                            result = Value;
                            break;
                        case 3:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr3(0.0254));
                            break;
                        case 4:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr3(0.3048));
                            break;
                    }

                    break;
                // Unlike category 1, deformations are kept in mm, so every factor here multiplies
                // into mm. Example: Deformation 1 with Value 1.5 gives 15. Deformation 2 with
                // Value 0.002 gives 2. Deformation 3 with Value 0.5 gives 12.7.
                case 5:
                    switch (Deformation)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 25.4);
                            break;
                        case 4:
                            result = CheckedValue(Value * 304.8);
                            break;
                    }

                    break;
                // Point loads become kN. T multiplies by 9.81, kg by 9.81 / 1000, and N and daN
                // divide by 1000 and 100. Example: ConcentredLoad 0 with Value 2 gives 19.62.
                // ConcentredLoad 2 with Value 500 gives 5. ConcentredLoad 6 with Value 1 gives
                // 4.44822.
                case 6:
                    switch (ConcentredLoad)
                    {
                        case 0:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 3:
                            result = Value;
                            break;
                        case 4:
                            result = CheckedValue(Value * 9.81 / 1000d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 0.00444822);
                            break;
                        case 6:
                            result = CheckedValue(Value * 4.44822);
                            break;
                    }

                    break;
                // Line loads become kN/m. The force factor of category 6 is applied first, and
                // imperial entries then divide by the inch or foot length in metres to turn the
                // denominator into per metre. Example: DistributedLoad 6 with Value 100 gives 100
                // × 0.00444822 / 0.3048 ≈ 1.4594. DistributedLoad 0 with Value 1 gives 9.81.
                case 7:
                    switch (DistributedLoad)
                    {
                        case 0:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 3:
                            result = Value;
                            break;
                        case 4:
                            result = CheckedValue(Value * 9.81 / 1000d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 0.00444822 / 0.0254);
                            break;
                        case 6:
                            result = CheckedValue(Value * 0.00444822 / 0.3048);
                            break;
                        case 7:
                            result = CheckedValue(Value * 4.44822 / 0.0254);
                            break;
                        case 8:
                            result = CheckedValue(Value * 4.44822 / 0.3048);
                            break;
                    }

                    break;
                // Area loads become kN/m². The per-cm² and per-mm² entries multiply up, because a
                // square centimetre is 1e-4 m² and a square millimetre 1e-6 m². Example:
                // SurfaceLoad 2 with Value 250 gives 2.5. SurfaceLoad 8 with Value 2 gives 2 ×
                // 9.81 × 10 = 196.2. SurfaceLoad 9 with Value 1 gives 1000. A huge Value such as
                // 1e308 with SurfaceLoad 11 overflows and throws from CheckedValue.
                case 8:
                    switch (SurfaceLoad)
                    {
                        case 0:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 3:
                            result = Value;
                            break;
                        case 4:
                            result = CheckedValue(Value * 9.81 / 1000d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 6:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 7:
                            result = CheckedValue(Value * 10000d);
                            break;
                        case 8:
                            result = CheckedValue(Value * 9.81 * 10d);
                            break;
                        case 9:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 10:
                            result = CheckedValue(Value * 10000d);
                            break;
                        case 11:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 12:
                            result = CheckedValue(Value * 9.81 * 1000d);
                            break;
                        case 13:
                            result = CheckedValue(Value * 0.00444822 / (0.0254 * 0.0254));
                            break;
                        case 14:
                            result = CheckedValue(Value * 0.00444822 / (0.3048 * 0.3048));
                            break;
                        case 15:
                            result = CheckedValue(Value * 4.44822 / (0.0254 * 0.0254));
                            break;
                        case 16:
                            result = CheckedValue(Value * 4.44822 / (0.3048 * 0.3048));
                            break;
                    }

                    break;
                // Moments become kNm. The imperial order here is lbf-in, lbf-ft, kip-in, kip-ft,
                // which differs from category 26, so when adding or changing entries, factors must
                // follow the GetUnits labels rather than the position. Example: Moment 0 with
                // Value 1000 gives 9.81. Moment 8 with Value 10 gives 13.55818.
                case 9:
                    switch (Moment)
                    {
                        case 0:
                            result = CheckedValue(Value * 9.81 / 1000d);
                            break;
                        case 1:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 4:
                            result = Value;
                            break;
                        case 5:
                            result = CheckedValue(Value * 0.0001129848);
                            break;
                        case 6:
                            result = CheckedValue(Value * 0.001355818);
                            break;
                        case 7:
                            result = CheckedValue(Value * 0.1129848);
                            break;
                        case 8:
                            result = CheckedValue(Value * 1.355818);
                            break;
                    }

                    break;
                // Temperature 1 divides by 0.55555 and GetUserUnit multiplies by the same
                // constant, so a round trip returns the input. Temperature 0 passes through.
                case 10:
                    switch (Temperature)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 0.55555);
                            break;
                    }

                    break;
                // Category 11 is held in kg even for the force-like selections: kN multiplies by
                // 1000 / 9.81 and N divides by 9.81. Example: Weight 2 with Value 2 gives 2000 /
                // 9.81 ≈ 203.87. Weight 4 with Value 10 gives 4.535924. Weight 1 with Value 1.5
                // gives 1500.
                case 11:
                    switch (Weight)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d / 9.81);
                            break;
                        case 3:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 4:
                            result = CheckedValue(Value * 0.4535924);
                            break;
                        case 5:
                            result = CheckedValue(Value * 453.5924);
                            break;
                    }

                    break;
                // Mass per length becomes kg/m. The category 11 factors apply, and imperial
                // entries then divide by the inch or foot length in metres. Example: Mass_Length 5
                // with Value 1 gives 0.4535924 / 0.3048 ≈ 1.48816. Mass_Length 1 with Value 0.5
                // gives 500.
                case 12:
                    switch (Mass_Length)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d / 9.81);
                            break;
                        case 3:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 4:
                            result = CheckedValue(Value * 0.4535924 / 0.0254);
                            break;
                        case 5:
                            result = CheckedValue(Value * 0.4535924 / 0.3048);
                            break;
                        case 6:
                            result = CheckedValue(Value * 453.5924 / 0.0254);
                            break;
                        case 7:
                            result = CheckedValue(Value * 453.5924 / 0.3048);
                            break;
                    }

                    break;
                // Density becomes kg/m³ using the category 11 factors. Entry 4 divides the pound
                // factor by sqr3 of the foot length. Example: Density 2 with Value 25 gives 25000
                // / 9.81 ≈ 2548.42. Density 1 with Value 7.85 gives 7850.
                case 13:
                    switch (Density)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d / 9.81);
                            break;
                        case 3:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 4:
                            result = CheckedValue(Value * 0.4535924 / GalreTia.Units.BasicUnits.sqr3(0.3048));
                            break;
                    }

                    break;
                // Entry 1 multiplies by 0.55555, the constant the Temperature category divides by;
                // entry 0 passes through. Example: Value 6.5e-6 with entry 1 gives about 3.611e-6.
                case 14:
                    switch (ThermicDilatationCoefficient)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 0.55555);
                            break;
                    }

                    break;
                // Section dimensions are held in mm, like deformations and unlike category 1
                // lengths. Example: DimensionSection 1 with Value 30 gives 300. DimensionSection 2
                // with Value 0.25 gives 250. DimensionSection 3 with Value 2 gives 50.8.
                case 15:
                    switch (DimensionSection)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 25.4);
                            break;
                        case 4:
                            result = CheckedValue(Value * 304.8);
                            break;
                    }

                    break;
                // Section areas are held in mm², unlike category 3, which uses m². The imperial
                // factors are 25.4 and 304.8 squared. Example: SurfaceSection 1 with Value 12.5
                // gives 1250. SurfaceSection 3 with Value 2 gives 2 × 645.16 = 1290.32.
                case 16:
                    switch (SurfaceSection)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value * (25.4 * 25.4));
                            break;
                        case 4:
                            result = CheckedValue(Value * (304.8 * 304.8));
                            break;
                    }

                    break;
                // Moduli become N/mm², and entries 0 and 13 both pass through. The daN and kN
                // entries scale by the ratio of their force and area prefixes, and entries 9 to 12
                // use fixed factors for the psi, ksi, psf and ksf labels. Example: EModulus 7 with
                // Value 21000 gives 210000. EModulus 10 with Value 29000 gives about 199948.
                // EModulus 8 with Value 210000000 gives 210000.
                case 17:
                    switch (EModulus)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 4:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 5:
                            result = CheckedValue(Value / 100000d);
                            break;
                        case 6:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 7:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 8:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 9:
                            result = CheckedValue(Value * 0.00689476);
                            break;
                        case 10:
                            result = CheckedValue(Value * 6.894757);
                            break;
                        case 11:
                            result = CheckedValue(Value * 4.788e-05);
                            break;
                        case 12:
                            result = CheckedValue(Value * 0.04788);
                            break;
                        case 13:
                            result = Value;
                            break;
                    }

                    break;
                // Second moments of area are held in mm⁴: cm⁴ multiplies by 10⁴, and in.⁴
                // multiplies by sqr4 of 25.4. Example: MomentOfInertial 1 with Value 8356 gives 83
                // 560 000.
                case 18:
                    switch (MomentOfInertial)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 10000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr4(25.4));
                            break;
                    }

                    break;
                // Section moduli are held in mm³: cm³ multiplies by 1000, and in.³ multiplies by
                // sqr3 of 25.4. Example: SectionModulusW 1 with Value 557 gives 557 000.
                case 19:
                    switch (SectionModulusW)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr3(25.4));
                            break;
                    }

                    break;
                // Radii of gyration use the same mm table as category 15. Example:
                // RadiusOfInertial 1 with Value 8.26 gives 82.6. RadiusOfInertial 4 with Value 0.5
                // gives 152.4.
                case 20:
                    switch (RadiusOfInertial)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 25.4);
                            break;
                        case 4:
                            result = CheckedValue(Value * 304.8);
                            break;
                    }

                    break;
                // Same factors as category 18, driven by its own selection. Example:
                // TorsionConstantIT 1 with Value 20 gives 200 000.
                case 21:
                    switch (TorsionConstantIT)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 10000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr4(25.4));
                            break;
                    }

                    break;
                // A sixth-power quantity held in mm⁶: cm⁶ multiplies by 1e6, and in.⁶ multiplies
                // by sqr6 of 25.4. Example: WarpingConstantIw 1 with Value 125900 gives 1.259e11.
                case 22:
                    switch (WarpingConstantIw)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 2:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr6(25.4));
                            break;
                    }

                    break;
                // Bar areas are held in mm², with the same factors as category 16. Example:
                // Reinforcement 1 with Value 3.14 gives 314. Reinforcement 4 with Value 1 gives
                // 92903.04.
                case 23:
                    switch (Reinforcement)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value * (25.4 * 25.4));
                            break;
                        case 4:
                            result = CheckedValue(Value * (304.8 * 304.8));
                            break;
                    }

                    break;
                // Area per length is held in mm²/m. The imperial entries turn the in.² numerator
                // into mm² with 25.4 squared, then divide by 0.0254 or 0.3048 to make the
                // denominator per metre. Example: entry 1 with Value 5.65 gives 565. Entry 3 with
                // Value 0.1 gives 64.516 / 0.0254 = 2540. Entry 4 with Value 1 gives about
                // 2116.67.
                case 24:
                    switch (TransverseReinforcement)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value * (25.4 * 25.4) / 0.0254);
                            break;
                        case 4:
                            result = CheckedValue(Value * (25.4 * 25.4) / 0.3048);
                            break;
                    }

                    break;
                // Spring stiffness becomes kN/m. Each metric entry is a force factor (9.81 for T,
                // /1000 for N, /100 for daN, 1 for kN, 9.81/1000 for kg) times a length factor (1
                // per m, 100 per cm, 1000 per mm). Example: RigidityCoeff 5 with Value 5 gives 5 /
                // 1000 × 1000 = 5. RigidityCoeff 13 with Value 1 gives 0.981. RigidityCoeff 1 with
                // Value 2 gives 1962.
                case 25:
                    switch (RigidityCoeff)
                    {
                        case 0:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value * 9.81 * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 9.81 * 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 4:
                            result = CheckedValue(Value / 1000d * 100d);
                            break;
                        case 5:
                            result = CheckedValue(Value / 1000d * 1000d);
                            break;
                        case 6:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 7:
                            result = CheckedValue(Value / 100d * 100d);
                            break;
                        case 8:
                            result = CheckedValue(Value / 100d * 1000d);
                            break;
                        case 9:
                            result = Value;
                            break;
                        case 10:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 11:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 12:
                            result = CheckedValue(Value * 9.81 / 1000d);
                            break;
                        case 13:
                            result = CheckedValue(Value * 9.81 / 1000d * 100d);
                            break;
                        case 14:
                            result = CheckedValue(Value * 9.81 / 1000d * 1000d);
                            break;
                        case 15:
                            result = CheckedValue(Value * 0.00444822 / 0.0254);
                            break;
                        case 16:
                            result = CheckedValue(Value * 0.00444822 / 0.3048);
                            break;
                        case 17:
                            result = CheckedValue(Value * 4.44822 / 0.0254);
                            break;
                        case 18:
                            result = CheckedValue(Value * 4.44822 / 0.3048);
                            break;
                    }

                    break;
                // Rotational stiffness becomes kNm/rad. Per-degree entries multiply by 180/π ≈
                // 57.29578, the number of degrees in a radian, and 0.00981 is the kgm-to-kNm
                // factor 9.81/1000. The imperial order is lbf-in, kip-in, lbf-ft, kip-ft. Example:
                // entry 5 with Value 1 gives 57.29578. Entry 1 with Value 100 gives about 56.207.
                case 26:
                    switch (RotationRigidityCoeff)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 0.00981 * 180d / System.Math.PI);
                            break;
                        case 2:
                            result = CheckedValue(Value * 9.81 * 180d / System.Math.PI);
                            break;
                        case 3:
                            result = CheckedValue(Value / 1000d * 180d / System.Math.PI);
                            break;
                        case 4:
                            result = CheckedValue(Value / 100d * 180d / System.Math.PI);
                            break;
                        case 5:
                            result = CheckedValue(Value * 180d / System.Math.PI);
                            break;
                        case 6:
                            result = CheckedValue(Value * 0.0001129848);
                            break;
                        case 7:
                            result = CheckedValue(Value * 0.1129848);
                            break;
                        case 8:
                            result = CheckedValue(Value * 0.001355818);
                            break;
                        case 9:
                            result = CheckedValue(Value * 1.355818);
                            break;
                        case 10:
                            result = CheckedValue(Value * 0.0001129848 * 180d / System.Math.PI);
                            break;
                        case 11:
                            result = CheckedValue(Value * 0.1129848 * 180d / System.Math.PI);
                            break;
                        case 12:
                            result = CheckedValue(Value * 0.001355818 * 180d / System.Math.PI);
                            break;
                        case 13:
                            result = CheckedValue(Value * 1.355818 * 180d / System.Math.PI);
                            break;
                    }

                    break;
                // Stiffness per length becomes kNm/rad/m. Each entry is a moment factor, then
                // 180/π for per-degree entries, then 100 or 1000 for per-cm and per-mm, or a
                // division by 0.0254 or 0.3048 for per-inch and per-foot. Example: entry 1 with
                // Value 1 gives 100. Entry 15 with Value 1 gives 57.29578. Entry 16 with Value 1
                // gives about 5729.58.
                case 27:
                    switch (LinearRotationRigidityCoeff)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 0.00981 * 180d / System.Math.PI);
                            break;
                        case 4:
                            result = CheckedValue(Value * 0.00981 * 180d / System.Math.PI * 100d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 0.00981 * 180d / System.Math.PI * 1000d);
                            break;
                        case 6:
                            result = CheckedValue(Value * 9.81 * 180d / System.Math.PI);
                            break;
                        case 7:
                            result = CheckedValue(Value * 9.81 * 180d / System.Math.PI * 100d);
                            break;
                        case 8:
                            result = CheckedValue(Value * 9.81 * 180d / System.Math.PI * 1000d);
                            break;
                        case 9:
                            result = CheckedValue(Value / 1000d * 180d / System.Math.PI);
                            break;
                        case 10:
                            result = CheckedValue(Value / 1000d * 180d / System.Math.PI * 100d);
                            break;
                        case 11:
                            result = CheckedValue(Value / 1000d * 180d / System.Math.PI * 1000d);
                            break;
                        case 12:
                            result = CheckedValue(Value / 100d * 180d / System.Math.PI);
                            break;
                        case 13:
                            result = CheckedValue(Value / 100d * 180d / System.Math.PI * 100d);
                            break;
                        case 14:
                            result = CheckedValue(Value / 100d * 180d / System.Math.PI * 1000d);
                            break;
                        case 15:
                            result = CheckedValue(Value * 180d / System.Math.PI);
                            break;
                        case 16:
                            result = CheckedValue(Value * 180d / System.Math.PI * 100d);
                            break;
                        case 17:
                            result = CheckedValue(Value * 180d / System.Math.PI * 1000d);
                            break;
                        case 18:
                            result = CheckedValue(Value * 0.0001129848 / 0.0254);
                            break;
                        case 19:
                            result = CheckedValue(Value * 0.0001129848 / 0.3048);
                            break;
                        case 20:
                            result = CheckedValue(Value * 0.1129848 / 0.0254);
                            break;
                        case 21:
                            result = CheckedValue(Value * 0.1129848 / 0.3048);
                            break;
                        case 22:
                            result = CheckedValue(Value * 0.001355818 / 0.0254);
                            break;
                        case 23:
                            result = CheckedValue(Value * 0.001355818 / 0.3048);
                            break;
                        case 24:
                            result = CheckedValue(Value * 1.355818 / 0.0254);
                            break;
                        case 25:
                            result = CheckedValue(Value * 1.355818 / 0.3048);
                            break;
                        case 26:
                            result = CheckedValue(Value * 0.0001129848 * 180d / System.Math.PI / 0.0254);
                            break;
                        case 27:
                            result = CheckedValue(Value * 0.0001129848 * 180d / System.Math.PI / 0.3048);
                            break;
                        case 28:
                            result = CheckedValue(Value * 0.1129848 * 180d / System.Math.PI / 0.0254);
                            break;
                        case 29:
                            result = CheckedValue(Value * 0.1129848 * 180d / System.Math.PI / 0.3048);
                            break;
                        case 30:
                            result = CheckedValue(Value * 0.001355818 * 180d / System.Math.PI / 0.0254);
                            break;
                        case 31:
                            result = CheckedValue(Value * 0.001355818 * 180d / System.Math.PI / 0.3048);
                            break;
                        case 32:
                            result = CheckedValue(Value * 1.355818 * 180d / System.Math.PI / 0.0254);
                            break;
                        case 33:
                            result = CheckedValue(Value * 1.355818 * 180d / System.Math.PI / 0.3048);
                            break;
                    }

                    break;
                // Stresses share the EModulus factors and labels but follow the Stress selection.
                // Example: Stress 7 with Value 23.5 gives 235. Stress 10 with Value 36 gives about
                // 248.21.
                case 28:
                    switch (Stress)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 4:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 5:
                            result = CheckedValue(Value / 100000d);
                            break;
                        case 6:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 7:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 8:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 9:
                            result = CheckedValue(Value * 0.00689476);
                            break;
                        case 10:
                            result = CheckedValue(Value * 6.894757);
                            break;
                        case 11:
                            result = CheckedValue(Value * 4.788e-05);
                            break;
                        case 12:
                            result = CheckedValue(Value * 0.04788);
                            break;
                        case 13:
                            result = Value;
                            break;
                    }

                    break;
                // Crack widths are held in mm. Example: CrackWidth 1 with Value 0.03 gives 0.3.
                // CrackWidth 2 with Value 0.01 gives 0.254.
                case 29:
                    switch (CrackWidth)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 25.4);
                            break;
                    }

                    break;
                // Subgrade moduli become kN/m³. Each entry is a force factor (/1000 × 9.81 for kg,
                // /1000 for N, /100 for daN) times a volume factor: sqr3(100) per cm³ and
                // sqr3(1000) per mm³. Imperial entries divide by sqr3 of 0.0254 or 0.3048.
                // Example: entry 0 with Value 2000 gives 19.62. Entry 6 with Value 100 gives 1.
                case 30:
                    switch (ElasticitySoilConstant)
                    {
                        case 0:
                            result = CheckedValue(Value / 1000d * 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value / 1000d * 9.81 * GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d * 9.81 * GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 3:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 4:
                            result = CheckedValue(Value / 1000d * GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 5:
                            result = CheckedValue(Value / 1000d * GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 6:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 7:
                            result = CheckedValue(Value / 100d * GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 8:
                            result = CheckedValue(Value / 100d * GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 9:
                            result = Value;
                            break;
                        case 10:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 11:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 12:
                            result = CheckedValue(Value * 0.00444822 / GalreTia.Units.BasicUnits.sqr3(0.0254));
                            break;
                        case 13:
                            result = CheckedValue(Value * 0.00444822 / GalreTia.Units.BasicUnits.sqr3(0.3048));
                            break;
                        case 14:
                            result = CheckedValue(Value * 4.44822 / GalreTia.Units.BasicUnits.sqr3(0.0254));
                            break;
                        case 15:
                            result = CheckedValue(Value * 4.44822 / GalreTia.Units.BasicUnits.sqr3(0.3048));
                            break;
                    }

                    break;
                // Stiffness per length per length becomes kN/m/m. Metric entries apply a force
                // factor, then 1, 100 or 1000 for the first length, then again for the second. In
                // entries 36 to 43, 39.37007874015748 equals 1 / 0.0254 and 3.2808398950131235
                // equals 1 / 0.3048, so these entries multiply where other categories divide.
                // Example: entry 2 with Value 2 gives 2000. Entry 27 with Value 500 gives 4.905.
                case 31:
                    switch (LinearRigidityCoeff)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 4:
                            result = CheckedValue(Value * 100d * 100d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 100d * 1000d);
                            break;
                        case 6:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 7:
                            result = CheckedValue(Value * 1000d * 100d);
                            break;
                        case 8:
                            result = CheckedValue(Value * 1000d * 1000d);
                            break;
                        case 9:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 10:
                            result = CheckedValue(Value / 100d * 100d);
                            break;
                        case 11:
                            result = CheckedValue(Value / 100d * 1000d);
                            break;
                        case 12:
                            result = CheckedValue(Value / 100d * 100d);
                            break;
                        case 13:
                            result = CheckedValue(Value / 100d * 100d * 100d);
                            break;
                        case 14:
                            result = CheckedValue(Value / 100d * 100d * 1000d);
                            break;
                        case 15:
                            result = CheckedValue(Value / 100d * 1000d);
                            break;
                        case 16:
                            result = CheckedValue(Value / 100d * 1000d * 100d);
                            break;
                        case 17:
                            result = CheckedValue(Value / 100d * 1000d * 1000d);
                            break;
                        case 18:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 19:
                            result = CheckedValue(Value / 1000d * 100d);
                            break;
                        case 20:
                            result = CheckedValue(Value / 1000d * 1000d);
                            break;
                        case 21:
                            result = CheckedValue(Value / 1000d * 100d);
                            break;
                        case 22:
                            result = CheckedValue(Value / 1000d * 100d * 100d);
                            break;
                        case 23:
                            result = CheckedValue(Value / 1000d * 100d * 1000d);
                            break;
                        case 24:
                            result = CheckedValue(Value / 1000d * 1000d);
                            break;
                        case 25:
                            result = CheckedValue(Value / 1000d * 1000d * 100d);
                            break;
                        case 26:
                            result = CheckedValue(Value / 1000d * 1000d * 1000d);
                            break;
                        case 27:
                            result = CheckedValue(Value / 1000d * 9.81);
                            break;
                        case 28:
                            result = CheckedValue(Value / 1000d * 9.81 * 100d);
                            break;
                        case 29:
                            result = CheckedValue(Value / 1000d * 9.81 * 1000d);
                            break;
                        case 30:
                            result = CheckedValue(Value / 1000d * 9.81 * 100d);
                            break;
                        case 31:
                            result = CheckedValue(Value / 1000d * 9.81 * 100d * 100d);
                            break;
                        case 32:
                            result = CheckedValue(Value / 1000d * 9.81 * 100d * 1000d);
                            break;
                        case 33:
                            result = CheckedValue(Value / 1000d * 9.81 * 1000d);
                            break;
                        case 34:
                            result = CheckedValue(Value / 1000d * 9.81 * 1000d * 100d);
                            break;
                        case 35:
                            result = CheckedValue(Value / 1000d * 9.81 * 1000d * 1000d);
                            break;
                        case 36:
                            result = CheckedValue(Value * 0.00444822 * 39.37007874015748 * 3.2808398950131235);
                            break;
                        case 37:
                            result = CheckedValue(Value * 0.00444822 * 39.37007874015748 * 39.37007874015748);
                            break;
                        case 38:
                            result = CheckedValue(Value * 0.00444822 * 3.2808398950131235 * 3.2808398950131235);
                            break;
                        case 39:
                            result = CheckedValue(Value * 0.00444822 * 3.2808398950131235 * 39.37007874015748);
                            break;
                        case 40:
                            result = CheckedValue(Value * 4.44822 * 39.37007874015748 * 3.2808398950131235);
                            break;
                        case 41:
                            result = CheckedValue(Value * 4.44822 * 39.37007874015748 * 39.37007874015748);
                            break;
                        case 42:
                            result = CheckedValue(Value * 4.44822 * 3.2808398950131235 * 3.2808398950131235);
                            break;
                        case 43:
                            result = CheckedValue(Value * 4.44822 * 3.2808398950131235 * 39.37007874015748);
                            break;
                    }

                    break;
                // Moments per length become kNm/m, and the metric entries use the
                // force-times-length factors of category 9. Example: MomentOnLine 1 with Value 1
                // gives 9.81. MomentOnLine 3 with Value 500 gives 5. MomentOnLine 0 with Value
                // 1000 gives 9.81.
                case 32:
                    switch (MomentOnLine)
                    {
                        case 0:
                            result = CheckedValue(Value * 9.81 / 1000d);
                            break;
                        case 1:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 4:
                            result = Value;
                            break;
                        case 5:
                            result = CheckedValue(Value * 0.00444822);
                            break;
                        case 6:
                            result = CheckedValue(Value * 0.00444822);
                            break;
                        case 7:
                            result = CheckedValue(Value * 4.44822);
                            break;
                        case 8:
                            result = CheckedValue(Value * 4.44822);
                            break;
                    }

                    break;
                // Only selection 0 (kg/m²) is listed, and it passes through. Because result
                // already holds Value, every other selection returns it unchanged too, and
                // CheckedValue never runs for this category.
                case 33:
                    if (MassPerSurface == 0)
                    {
                        result = Value;
                    }

                    break;
                // Same factors as category 24, read from PlateReinforcement. Example: entry 3 with
                // Value 0.1 gives 2540. Entry 1 with Value 5.65 gives 565.
                case 34:
                    switch (PlateReinforcement)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value * (25.4 * 25.4) / 0.0254);
                            break;
                        case 4:
                            result = CheckedValue(Value * (25.4 * 25.4) / 0.3048);
                            break;
                    }

                    break;
                // Area per area is held in mm²/m². Entry 3 multiplies by 645.16 / 0.00064516,
                // about 1 000 000, the same scale as entry 2. Entry 4 multiplies by 645.16 /
                // 0.09290304 ≈ 6944.44. Example: entry 1 with Value 2 gives 200.
                case 35:
                    switch (PlateTransverseReinforcement)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value * (25.4 * 25.4) / (0.0254 * 0.0254));
                            break;
                        case 4:
                            result = CheckedValue(Value * (25.4 * 25.4) / (0.3048 * 0.3048));
                            break;
                    }

                    break;
                // Percentages have no conversion: the value is returned as given, and GetUserUnit
                // prints it with DecOthers.
                case 36:
                    break;
                // Surface reactions reuse the SurfaceLoad selection and the category 8 factors,
                // multiplied by 0.001, so they are stored one thousand times smaller than category
                // 8 values. Example: SurfaceLoad 3 with Value 5 gives 0.005. SurfaceLoad 9 with
                // Value 1 gives 1. GetUserUnit multiplies by 1000 to undo the extra factor.
                case 37:
                    switch (SurfaceLoad)
                    {
                        case 0:
                            result = CheckedValue(Value * 0.001 * 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value * 0.001 / 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 0.001 / 100d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 0.001);
                            break;
                        case 4:
                            result = CheckedValue(Value * 0.001 * 9.81 / 1000d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 0.001 * 10d);
                            break;
                        case 6:
                            result = CheckedValue(Value * 0.001 * 100d);
                            break;
                        case 7:
                            result = CheckedValue(Value * 0.001 * 10000d);
                            break;
                        case 8:
                            result = CheckedValue(Value * 0.001 * 9.81 * 10d);
                            break;
                        case 9:
                            result = CheckedValue(Value * 0.001 * 1000d);
                            break;
                        case 10:
                            result = CheckedValue(Value * 0.001 * 10000d);
                            break;
                        case 11:
                            result = CheckedValue(Value * 0.001 * 1e+06);
                            break;
                        case 12:
                            result = CheckedValue(Value * 0.001 * 9.81 * 1000d);
                            break;
                        case 13:
                            result = CheckedValue(Value * 0.001 * 0.00444822 / (0.0254 * 0.0254));
                            break;
                        case 14:
                            result = CheckedValue(Value * 0.001 * 0.00444822 / (0.3048 * 0.3048));
                            break;
                        case 15:
                            result = CheckedValue(Value * 0.001 * 4.44822 / (0.0254 * 0.0254));
                            break;
                        case 16:
                            result = CheckedValue(Value * 0.001 * 4.44822 / (0.3048 * 0.3048));
                            break;
                    }

                    break;
                // Entry 0 (W/mK) passes through. Entry 1 multiplies by 1.730734666, and
                // GetUserUnit uses 0.577789317 for the way back. Example: Value 2 gives about
                // 3.4615.
                case 38:
                    switch (ThermalConductivity)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 1.730734666);
                            break;
                    }

                    break;
                // Entry 0 (J/kgK) passes through. Entry 1 multiplies by 4186.8, and GetUserUnit
                // uses 0.000238846 for the way back. Example: Value 0.5 gives 2093.4.
                case 39:
                    switch (ThermalCapacity)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 4186.8);
                            break;
                    }

                    break;
                // Ratios ignore every selection: the value is divided by 100, so 25 becomes 0.25.
                // GetUnits labels the category % and GetUserUnit multiplies by 100 on display.
                case 40:
                    result = CheckedValue(Value / 100d);
                    break;
            }

            // Unmatched categories and unmatched selection indices return the original Value here,
            // because result was seeded with it.
            return result;
        }


        /// <summary>
        /// Runs the inverse of GetProgramUnit for the same category and selection, then turns the
        /// number into text. With WithAllDecimals true the text comes from FloatToStr. Otherwise
        /// the category's Dec property picks a fixed %.Nf format. An unknown category passes the
        /// value through and formats it with DecOthers. An unknown selection in a known category
        /// also passes through, but uses that category's own decimal count. Example: Dimension 1,
        /// DecDimension 1 and Value 2.345 give 234.5, printed as 234.5.
        /// </summary>
        public string GetUserUnit(int Categorie, double Value, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool WithAllDecimals)
        {
            double result = Value;
            int decimals;
            string formatted;
            switch (Categorie)
            {
                // No conversion; the value goes straight to formatting with DecOthers.
                case 0:
                    break;
                // Inverse of category 1. The imperial entries divide by 25.4 or 304.8 and multiply
                // by 1000, which equals dividing by 0.0254 or 0.3048. Example: Dimension 3 with
                // Value 0.3048 gives 12. Dimension 0 with Value 2.5 gives 2500.
                case 1:
                    switch (Dimension)
                    {
                        case 0:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = Value;
                            break;
                        case 3:
                            result = CheckedValue(Value / 25.4 * 1000d);
                            break;
                        case 4:
                            result = CheckedValue(Value / 304.8 * 1000d);
                            break;
                    }

                    break;
                // Radians back to degrees or grads. Example: Angle 0 with Value 1.5708 gives about
                // 90.0. Angle 2 with Value π/2 gives 100.
                case 2:
                    switch (Angle)
                    {
                        case 0:
                            result = CheckedValue(Value / System.Math.PI * 180d);
                            break;
                        case 1:
                            result = Value;
                            break;
                        case 2:
                            result = CheckedValue(Value / System.Math.PI * 200d);
                            break;
                    }

                    break;
                // m² back to the selected area unit. Example: Surface 1 with Value 2.5 gives
                // 25000. Surface 3 with Value 1 gives about 1550.003.
                case 3:
                    switch (Surface)
                    {
                        case 0:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 1:
                            result = CheckedValue(Value * 10000d);
                            break;
                        case 2:
                            result = Value;
                            break;
                        case 3:
                            result = CheckedValue(Value / (0.0254 * 0.0254));
                            break;
                        case 4:
                            result = CheckedValue(Value / (0.3048 * 0.3048));
                            break;
                    }

                    break;
                // Inverse of category 4: the same sqr3 factors, with multiplication and division
                // swapped.
                case 4:
                    switch (Volume)
                    {
                        case 0:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 1:
                            result = CheckedValue(Value * GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 2:
                            result = Value;
                            break;
                        case 3:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr3(0.0254));
                            break;
                        case 4:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr3(0.3048));
                            break;
                    }

                    break;
                // mm back to the selected unit. Example: Deformation 1 with Value 15 gives 1.5.
                // Deformation 3 with Value 12.7 gives 0.5.
                case 5:
                    switch (Deformation)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value / 25.4);
                            break;
                        case 4:
                            result = CheckedValue(Value / 304.8);
                            break;
                    }

                    break;
                // kN back to the selected force. Example: ConcentredLoad 0 with Value 19.62 gives
                // 2. ConcentredLoad 1 with Value 5 gives 5000. ConcentredLoad 5 with Value 4.44822
                // gives 1000.
                case 6:
                    switch (ConcentredLoad)
                    {
                        case 0:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 3:
                            result = Value;
                            break;
                        case 4:
                            result = CheckedValue(Value / 9.81 * 1000d);
                            break;
                        case 5:
                            result = CheckedValue(Value / 0.00444822);
                            break;
                        case 6:
                            result = CheckedValue(Value / 4.44822);
                            break;
                    }

                    break;
                // kN/m back. The imperial entries divide by the force factor and multiply by the
                // inch or foot length. Example: DistributedLoad 6 with Value 1.4594 gives about
                // 100. DistributedLoad 1 with Value 2 gives 2000.
                case 7:
                    switch (DistributedLoad)
                    {
                        case 0:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 3:
                            result = Value;
                            break;
                        case 4:
                            result = CheckedValue(Value / 9.81 * 1000d);
                            break;
                        case 5:
                            result = CheckedValue(Value / 0.00444822 * 0.0254);
                            break;
                        case 6:
                            result = CheckedValue(Value / 0.00444822 * 0.3048);
                            break;
                        case 7:
                            result = CheckedValue(Value / 4.44822 * 0.0254);
                            break;
                        case 8:
                            result = CheckedValue(Value / 4.44822 * 0.3048);
                            break;
                    }

                    break;
                // kN/m² back to the selected area-load unit. Example: SurfaceLoad 9 with Value
                // 1000 gives 1. SurfaceLoad 8 with Value 196.2 gives 2. SurfaceLoad 2 with Value
                // 2.5 gives 250.
                case 8:
                    switch (SurfaceLoad)
                    {
                        case 0:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 3:
                            result = Value;
                            break;
                        case 4:
                            result = CheckedValue(Value / 9.81 * 1000d);
                            break;
                        case 5:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 6:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 7:
                            result = CheckedValue(Value / 10000d);
                            break;
                        case 8:
                            result = CheckedValue(Value / 9.81 / 10d);
                            break;
                        case 9:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 10:
                            result = CheckedValue(Value / 10000d);
                            break;
                        case 11:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 12:
                            result = CheckedValue(Value / 9.81 / 1000d);
                            break;
                        case 13:
                            result = CheckedValue(Value / 0.00444822 * (0.0254 * 0.0254));
                            break;
                        case 14:
                            result = CheckedValue(Value / 0.00444822 * (0.3048 * 0.3048));
                            break;
                        case 15:
                            result = CheckedValue(Value / 4.44822 * (0.0254 * 0.0254));
                            break;
                        case 16:
                            result = CheckedValue(Value / 4.44822 * (0.3048 * 0.3048));
                            break;
                    }

                    break;
                // kNm back. Example: Moment 1 with Value 19.62 gives 2. Moment 0 with Value 9.81
                // gives 1000. Moment 6 with Value 1.355818 gives 1000.
                case 9:
                    switch (Moment)
                    {
                        case 0:
                            result = CheckedValue(Value / 9.81 * 1000d);
                            break;
                        case 1:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 4:
                            result = Value;
                            break;
                        case 5:
                            result = CheckedValue(Value / 0.0001129848);
                            break;
                        case 6:
                            result = CheckedValue(Value / 0.001355818);
                            break;
                        case 7:
                            result = CheckedValue(Value / 0.1129848);
                            break;
                        case 8:
                            result = CheckedValue(Value / 1.355818);
                            break;
                    }

                    break;
                // Entry 1 multiplies by the constant that GetProgramUnit divides by, keeping the
                // pair inverse.
                case 10:
                    switch (Temperature)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 0.55555);
                            break;
                    }

                    break;
                // kg back. Example: Weight 2 with Value 203.87 gives about 2.0. Weight 3 with
                // Value 100 gives 981. Weight 5 with Value 453.5924 gives 1.
                case 11:
                    switch (Weight)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d * 9.81);
                            break;
                        case 3:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 4:
                            result = CheckedValue(Value / 0.4535924);
                            break;
                        case 5:
                            result = CheckedValue(Value / 453.5924);
                            break;
                    }

                    break;
                // kg/m back. Example: Mass_Length 2 with Value 1000 gives 9.81. Mass_Length 5 with
                // Value 1.48816 gives about 1.
                case 12:
                    switch (Mass_Length)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d * 9.81);
                            break;
                        case 3:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 4:
                            result = CheckedValue(Value / 0.4535924 * 0.0254);
                            break;
                        case 5:
                            result = CheckedValue(Value / 0.4535924 * 0.3048);
                            break;
                        case 6:
                            result = CheckedValue(Value / 453.5924 * 0.0254);
                            break;
                        case 7:
                            result = CheckedValue(Value / 453.5924 * 0.3048);
                            break;
                    }

                    break;
                // kg/m³ back. Example: Density 2 with Value 2548.42 gives about 25. Density 1 with
                // Value 7850 gives 7.85.
                case 13:
                    switch (Density)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d * 9.81);
                            break;
                        case 3:
                            result = CheckedValue(Value * 9.81);
                            break;
                        case 4:
                            result = CheckedValue(Value / 0.4535924 * GalreTia.Units.BasicUnits.sqr3(0.3048));
                            break;
                    }

                    break;
                // Entry 1 divides by 0.55555, undoing the multiplication in GetProgramUnit.
                case 14:
                    switch (ThermicDilatationCoefficient)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 0.55555);
                            break;
                    }

                    break;
                // mm back. Example: DimensionSection 1 with Value 300 gives 30. Entry 4 with Value
                // 152.4 gives 0.5.
                case 15:
                    switch (DimensionSection)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value / 25.4);
                            break;
                        case 4:
                            result = CheckedValue(Value / 304.8);
                            break;
                    }

                    break;
                // mm² back. Example: SurfaceSection 1 with Value 1250 gives 12.5. SurfaceSection 2
                // with Value 5000 gives 0.005.
                case 16:
                    switch (SurfaceSection)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value / (25.4 * 25.4));
                            break;
                        case 4:
                            result = CheckedValue(Value / (304.8 * 304.8));
                            break;
                    }

                    break;
                // N/mm² back; each entry is the reciprocal of its GetProgramUnit factor. Example:
                // EModulus 7 with Value 210000 gives 21000. EModulus 9 with Value 0.00689476 gives
                // 1.
                case 17:
                    switch (EModulus)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 4:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 100000d);
                            break;
                        case 6:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 7:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 8:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 9:
                            result = CheckedValue(Value / 0.00689476);
                            break;
                        case 10:
                            result = CheckedValue(Value / 6.894757);
                            break;
                        case 11:
                            result = CheckedValue(Value / 4.788e-05);
                            break;
                        case 12:
                            result = CheckedValue(Value / 0.04788);
                            break;
                        case 13:
                            result = Value;
                            break;
                    }

                    break;
                // mm⁴ back. Example: MomentOfInertial 1 with Value 83 560 000 gives 8356.
                case 18:
                    switch (MomentOfInertial)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 10000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr4(25.4));
                            break;
                    }

                    break;
                // mm³ back. Example: SectionModulusW 1 with Value 557 000 gives 557.
                case 19:
                    switch (SectionModulusW)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr3(25.4));
                            break;
                    }

                    break;
                // mm back with the category 15 factors. Example: RadiusOfInertial 1 with Value
                // 82.6 gives 8.26.
                case 20:
                    switch (RadiusOfInertial)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value / 25.4);
                            break;
                        case 4:
                            result = CheckedValue(Value / 304.8);
                            break;
                    }

                    break;
                // mm⁴ back. Example: TorsionConstantIT 1 with Value 200 000 gives 20.
                case 21:
                    switch (TorsionConstantIT)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 10000d);
                            break;
                        case 2:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr4(25.4));
                            break;
                    }

                    break;
                // mm⁶ back. Example: WarpingConstantIw 1 with Value 1.259e11 gives 125 900.
                case 22:
                    switch (WarpingConstantIw)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 2:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr6(25.4));
                            break;
                    }

                    break;
                // mm² back. Example: Reinforcement 1 with Value 314 gives 3.14. Reinforcement 4
                // with Value 92903.04 gives 1.
                case 23:
                    switch (Reinforcement)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value / (25.4 * 25.4));
                            break;
                        case 4:
                            result = CheckedValue(Value / (304.8 * 304.8));
                            break;
                    }

                    break;
                // mm²/m back: divide by 645.16 for in.², then multiply by the inch or foot length.
                // Example: entry 3 with Value 2540 gives 0.1. Entry 1 with Value 565 gives 5.65.
                case 24:
                    switch (TransverseReinforcement)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value / (25.4 * 25.4) * 0.0254);
                            break;
                        case 4:
                            result = CheckedValue(Value / (25.4 * 25.4) * 0.3048);
                            break;
                    }

                    break;
                // kN/m back. Example: RigidityCoeff 0 with Value 19.62 gives 2. RigidityCoeff 13
                // with Value 0.981 gives 1. RigidityCoeff 10 with Value 5 gives 0.05.
                case 25:
                    switch (RigidityCoeff)
                    {
                        case 0:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value / 9.81 / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 9.81 / 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 4:
                            result = CheckedValue(Value * 1000d / 100d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 1000d / 1000d);
                            break;
                        case 6:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 7:
                            result = CheckedValue(Value * 100d / 100d);
                            break;
                        case 8:
                            result = CheckedValue(Value * 100d / 1000d);
                            break;
                        case 9:
                            result = Value;
                            break;
                        case 10:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 11:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 12:
                            result = CheckedValue(Value / 9.81 * 1000d);
                            break;
                        case 13:
                            result = CheckedValue(Value / 9.81 * 1000d / 100d);
                            break;
                        case 14:
                            result = CheckedValue(Value / 9.81 * 1000d / 1000d);
                            break;
                        case 15:
                            result = CheckedValue(Value / 0.00444822 * 0.0254);
                            break;
                        case 16:
                            result = CheckedValue(Value / 0.00444822 * 0.3048);
                            break;
                        case 17:
                            result = CheckedValue(Value / 4.44822 * 0.0254);
                            break;
                        case 18:
                            result = CheckedValue(Value / 4.44822 * 0.3048);
                            break;
                    }

                    break;
                // kNm/rad back; per-degree entries multiply by π/180. Example: entry 5 with Value
                // 57.29578 gives 1. Entry 0 with Value 12 gives 12.
                case 26:
                    switch (RotationRigidityCoeff)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 0.00981 / 180d * System.Math.PI);
                            break;
                        case 2:
                            result = CheckedValue(Value / 9.81 / 180d * System.Math.PI);
                            break;
                        case 3:
                            result = CheckedValue(Value * 1000d / 180d * System.Math.PI);
                            break;
                        case 4:
                            result = CheckedValue(Value * 100d / 180d * System.Math.PI);
                            break;
                        case 5:
                            result = CheckedValue(Value / 180d * System.Math.PI);
                            break;
                        case 6:
                            result = CheckedValue(Value / 0.0001129848);
                            break;
                        case 7:
                            result = CheckedValue(Value / 0.1129848);
                            break;
                        case 8:
                            result = CheckedValue(Value / 0.001355818);
                            break;
                        case 9:
                            result = CheckedValue(Value / 1.355818);
                            break;
                        case 10:
                            result = CheckedValue(Value / 0.0001129848 / 180d * System.Math.PI);
                            break;
                        case 11:
                            result = CheckedValue(Value / 0.1129848 / 180d * System.Math.PI);
                            break;
                        case 12:
                            result = CheckedValue(Value / 0.001355818 / 180d * System.Math.PI);
                            break;
                        case 13:
                            result = CheckedValue(Value / 1.355818 / 180d * System.Math.PI);
                            break;
                    }

                    break;
                // Each entry undoes its GetProgramUnit counterpart, step by step in reverse.
                // Example: entry 1 with Value 100 gives 1. Entry 16 with Value 5729.58 gives about
                // 1.
                case 27:
                    switch (LinearRotationRigidityCoeff)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value / 0.00981 / 180d * System.Math.PI);
                            break;
                        case 4:
                            result = CheckedValue(Value / 0.00981 / 180d * System.Math.PI / 100d);
                            break;
                        case 5:
                            result = CheckedValue(Value / 0.00981 / 180d * System.Math.PI / 1000d);
                            break;
                        case 6:
                            result = CheckedValue(Value / 9.81 / 180d * System.Math.PI);
                            break;
                        case 7:
                            result = CheckedValue(Value / 9.81 / 180d * System.Math.PI / 100d);
                            break;
                        case 8:
                            result = CheckedValue(Value / 9.81 / 180d * System.Math.PI / 1000d);
                            break;
                        case 9:
                            result = CheckedValue(Value * 1000d / 180d * System.Math.PI);
                            break;
                        case 10:
                            result = CheckedValue(Value * 1000d / 180d * System.Math.PI / 100d);
                            break;
                        case 11:
                            result = CheckedValue(Value * 1000d / 180d * System.Math.PI / 1000d);
                            break;
                        case 12:
                            result = CheckedValue(Value * 100d / 180d * System.Math.PI);
                            break;
                        case 13:
                            result = CheckedValue(Value * 100d / 180d * System.Math.PI / 100d);
                            break;
                        case 14:
                            result = CheckedValue(Value * 100d / 180d * System.Math.PI / 1000d);
                            break;
                        case 15:
                            result = CheckedValue(Value / 180d * System.Math.PI);
                            break;
                        case 16:
                            result = CheckedValue(Value / 180d * System.Math.PI / 100d);
                            break;
                        case 17:
                            result = CheckedValue(Value / 180d * System.Math.PI / 1000d);
                            break;
                        case 18:
                            result = CheckedValue(Value / 0.0001129848 * 0.0254);
                            break;
                        case 19:
                            result = CheckedValue(Value / 0.0001129848 * 0.3048);
                            break;
                        case 20:
                            result = CheckedValue(Value / 0.1129848 * 0.0254);
                            break;
                        case 21:
                            result = CheckedValue(Value / 0.1129848 * 0.3048);
                            break;
                        case 22:
                            result = CheckedValue(Value / 0.001355818 * 0.0254);
                            break;
                        case 23:
                            result = CheckedValue(Value / 0.001355818 * 0.3048);
                            break;
                        case 24:
                            result = CheckedValue(Value / 1.355818 * 0.0254);
                            break;
                        case 25:
                            result = CheckedValue(Value / 1.355818 * 0.3048);
                            break;
                        case 26:
                            result = CheckedValue(Value / 0.0001129848 / 180d * System.Math.PI * 0.0254);
                            break;
                        case 27:
                            result = CheckedValue(Value / 0.0001129848 / 180d * System.Math.PI * 0.3048);
                            break;
                        case 28:
                            result = CheckedValue(Value / 0.1129848 / 180d * System.Math.PI * 0.0254);
                            break;
                        case 29:
                            result = CheckedValue(Value / 0.1129848 / 180d * System.Math.PI * 0.3048);
                            break;
                        case 30:
                            result = CheckedValue(Value / 0.001355818 / 180d * System.Math.PI * 0.0254);
                            break;
                        case 31:
                            result = CheckedValue(Value / 0.001355818 / 180d * System.Math.PI * 0.3048);
                            break;
                        case 32:
                            result = CheckedValue(Value / 1.355818 / 180d * System.Math.PI * 0.0254);
                            break;
                        case 33:
                            result = CheckedValue(Value / 1.355818 / 180d * System.Math.PI * 0.3048);
                            break;
                    }

                    break;
                // The same reciprocal table as category 17, read through Stress. Example: Stress 7
                // with Value 235 gives 23.5.
                case 28:
                    switch (Stress)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 4:
                            result = CheckedValue(Value * 10d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 100000d);
                            break;
                        case 6:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 7:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 8:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 9:
                            result = CheckedValue(Value / 0.00689476);
                            break;
                        case 10:
                            result = CheckedValue(Value / 6.894757);
                            break;
                        case 11:
                            result = CheckedValue(Value / 4.788e-05);
                            break;
                        case 12:
                            result = CheckedValue(Value / 0.04788);
                            break;
                        case 13:
                            result = Value;
                            break;
                    }

                    break;
                // mm back. Example: CrackWidth 2 with Value 0.254 gives 0.01.
                case 29:
                    switch (CrackWidth)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 10d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 25.4);
                            break;
                    }

                    break;
                // kN/m³ back. Example: entry 0 with Value 19.62 gives 2000. Entry 3 with Value 0.5
                // gives 500.
                case 30:
                    switch (ElasticitySoilConstant)
                    {
                        case 0:
                            result = CheckedValue(Value * 1000d / 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d / 9.81 / GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d / 9.81 / GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 3:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 4:
                            result = CheckedValue(Value * 1000d / GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 5:
                            result = CheckedValue(Value * 1000d / GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 6:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 7:
                            result = CheckedValue(Value * 100d / GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 8:
                            result = CheckedValue(Value * 100d / GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 9:
                            result = Value;
                            break;
                        case 10:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr3(100d));
                            break;
                        case 11:
                            result = CheckedValue(Value / GalreTia.Units.BasicUnits.sqr3(1000d));
                            break;
                        case 12:
                            result = CheckedValue(Value / 0.00444822 * GalreTia.Units.BasicUnits.sqr3(0.0254));
                            break;
                        case 13:
                            result = CheckedValue(Value / 0.00444822 * GalreTia.Units.BasicUnits.sqr3(0.3048));
                            break;
                        case 14:
                            result = CheckedValue(Value / 4.44822 * GalreTia.Units.BasicUnits.sqr3(0.0254));
                            break;
                        case 15:
                            result = CheckedValue(Value / 4.44822 * GalreTia.Units.BasicUnits.sqr3(0.3048));
                            break;
                    }

                    break;
                // kN/m/m back. Metric entries reverse the force and length factors, and entries 36
                // to 43 divide by the 1/0.0254 and 1/0.3048 constants. Example: entry 2 with Value
                // 2000 gives 2. Entry 27 with Value 4.905 gives 500.
                case 31:
                    switch (LinearRigidityCoeff)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 4:
                            result = CheckedValue(Value / 100d / 100d);
                            break;
                        case 5:
                            result = CheckedValue(Value / 100d / 1000d);
                            break;
                        case 6:
                            result = CheckedValue(Value / 1000d);
                            break;
                        case 7:
                            result = CheckedValue(Value / 1000d / 100d);
                            break;
                        case 8:
                            result = CheckedValue(Value / 1000d / 1000d);
                            break;
                        case 9:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 10:
                            result = CheckedValue(Value * 100d / 100d);
                            break;
                        case 11:
                            result = CheckedValue(Value * 100d / 1000d);
                            break;
                        case 12:
                            result = CheckedValue(Value * 100d / 100d);
                            break;
                        case 13:
                            result = CheckedValue(Value * 100d / 100d / 100d);
                            break;
                        case 14:
                            result = CheckedValue(Value * 100d / 100d / 1000d);
                            break;
                        case 15:
                            result = CheckedValue(Value * 100d / 1000d);
                            break;
                        case 16:
                            result = CheckedValue(Value * 100d / 1000d / 100d);
                            break;
                        case 17:
                            result = CheckedValue(Value * 100d / 1000d / 1000d);
                            break;
                        case 18:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 19:
                            result = CheckedValue(Value * 1000d / 100d);
                            break;
                        case 20:
                            result = CheckedValue(Value * 1000d / 1000d);
                            break;
                        case 21:
                            result = CheckedValue(Value * 1000d / 100d);
                            break;
                        case 22:
                            result = CheckedValue(Value * 1000d / 100d / 100d);
                            break;
                        case 23:
                            result = CheckedValue(Value * 1000d / 100d / 1000d);
                            break;
                        case 24:
                            result = CheckedValue(Value * 1000d / 1000d);
                            break;
                        case 25:
                            result = CheckedValue(Value * 1000d / 1000d / 100d);
                            break;
                        case 26:
                            result = CheckedValue(Value * 1000d / 1000d / 1000d);
                            break;
                        case 27:
                            result = CheckedValue(Value * 1000d / 9.81);
                            break;
                        case 28:
                            result = CheckedValue(Value * 1000d / 9.81 / 100d);
                            break;
                        case 29:
                            result = CheckedValue(Value * 1000d / 9.81 / 1000d);
                            break;
                        case 30:
                            result = CheckedValue(Value * 1000d / 9.81 / 100d);
                            break;
                        case 31:
                            result = CheckedValue(Value * 1000d / 9.81 / 100d / 100d);
                            break;
                        case 32:
                            result = CheckedValue(Value * 1000d / 9.81 / 100d / 1000d);
                            break;
                        case 33:
                            result = CheckedValue(Value * 1000d / 9.81 / 1000d);
                            break;
                        case 34:
                            result = CheckedValue(Value * 1000d / 9.81 / 1000d / 100d);
                            break;
                        case 35:
                            result = CheckedValue(Value * 1000d / 9.81 / 1000d / 1000d);
                            break;
                        case 36:
                            result = CheckedValue(Value / 0.00444822 / 39.37007874015748 / 3.2808398950131235);
                            break;
                        case 37:
                            result = CheckedValue(Value / 0.00444822 / 39.37007874015748 / 39.37007874015748);
                            break;
                        case 38:
                            result = CheckedValue(Value / 0.00444822 / 3.2808398950131235 / 3.2808398950131235);
                            break;
                        case 39:
                            result = CheckedValue(Value / 0.00444822 / 3.2808398950131235 / 39.37007874015748);
                            break;
                        case 40:
                            result = CheckedValue(Value / 4.44822 / 39.37007874015748 / 3.2808398950131235);
                            break;
                        case 41:
                            result = CheckedValue(Value / 4.44822 / 39.37007874015748 / 39.37007874015748);
                            break;
                        case 42:
                            result = CheckedValue(Value / 4.44822 / 3.2808398950131235 / 3.2808398950131235);
                            break;
                        case 43:
                            result = CheckedValue(Value / 4.44822 / 3.2808398950131235 / 39.37007874015748);
                            break;
                    }

                    break;
                // kNm/m back. Example: MomentOnLine 3 with Value 5 gives 500. MomentOnLine 1 with
                // Value 9.81 gives 1.
                case 32:
                    switch (MomentOnLine)
                    {
                        case 0:
                            result = CheckedValue(Value / 9.81 * 1000d);
                            break;
                        case 1:
                            result = CheckedValue(Value / 9.81);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 100d);
                            break;
                        case 4:
                            result = Value;
                            break;
                        case 5:
                            result = CheckedValue(Value / 0.00444822);
                            break;
                        case 6:
                            result = CheckedValue(Value / 0.00444822);
                            break;
                        case 7:
                            result = CheckedValue(Value / 4.44822);
                            break;
                        case 8:
                            result = CheckedValue(Value / 4.44822);
                            break;
                    }

                    break;
                // As in GetProgramUnit, any selection returns Value unchanged; DecMassPerSurface
                // still sets the decimals.
                case 33:
                    if (MassPerSurface == 0)
                    {
                        result = Value;
                    }

                    break;
                // mm²/m back with the category 24 factors. Example: entry 3 with Value 2540 gives
                // 0.1.
                case 34:
                    switch (PlateReinforcement)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value / (25.4 * 25.4) * 0.0254);
                            break;
                        case 4:
                            result = CheckedValue(Value / (25.4 * 25.4) * 0.3048);
                            break;
                    }

                    break;
                // mm²/m² back. Example: entry 4 with Value 6944.44 gives about 1. Entry 1 with
                // Value 200 gives 2.
                case 35:
                    switch (PlateTransverseReinforcement)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value / 100d);
                            break;
                        case 2:
                            result = CheckedValue(Value / 1e+06);
                            break;
                        case 3:
                            result = CheckedValue(Value / (25.4 * 25.4) * (0.0254 * 0.0254));
                            break;
                        case 4:
                            result = CheckedValue(Value / (25.4 * 25.4) * (0.3048 * 0.3048));
                            break;
                    }

                    break;
                // No conversion; printed with DecOthers and labelled % by GetUnits.
                case 36:
                    break;
                // Multiplies by 1000 to undo the 0.001 of GetProgramUnit, then applies the
                // SurfaceLoad inverse factor. Example: SurfaceLoad 3 with Value 0.005 gives 5.
                // SurfaceLoad 9 with Value 1 gives 1. The decimals come from DecSurfaceLoad.
                case 37:
                    switch (SurfaceLoad)
                    {
                        case 0:
                            result = CheckedValue(Value * 1000d / 9.81);
                            break;
                        case 1:
                            result = CheckedValue(Value * 1000d * 1000d);
                            break;
                        case 2:
                            result = CheckedValue(Value * 1000d * 100d);
                            break;
                        case 3:
                            result = CheckedValue(Value * 1000d);
                            break;
                        case 4:
                            result = CheckedValue(Value * 1000d / 9.81 * 1000d);
                            break;
                        case 5:
                            result = CheckedValue(Value * 1000d / 10d);
                            break;
                        case 6:
                            result = CheckedValue(Value * 1000d / 100d);
                            break;
                        case 7:
                            result = CheckedValue(Value * 1000d / 10000d);
                            break;
                        case 8:
                            result = CheckedValue(Value * 1000d / 9.81 / 10d);
                            break;
                        case 9:
                            result = CheckedValue(Value * 1000d / 1000d);
                            break;
                        case 10:
                            result = CheckedValue(Value * 1000d / 10000d);
                            break;
                        case 11:
                            result = CheckedValue(Value * 1000d / 1e+06);
                            break;
                        case 12:
                            result = CheckedValue(Value * 1000d / 9.81 / 1000d);
                            break;
                        case 13:
                            result = CheckedValue(Value * 1000d / 0.00444822 * (0.0254 * 0.0254));
                            break;
                        case 14:
                            result = CheckedValue(Value * 1000d / 0.00444822 * (0.3048 * 0.3048));
                            break;
                        case 15:
                            result = CheckedValue(Value * 1000d / 4.44822 * (0.0254 * 0.0254));
                            break;
                        case 16:
                            result = CheckedValue(Value * 1000d / 4.44822 * (0.3048 * 0.3048));
                            break;
                    }

                    break;
                // Entry 1 multiplies by 0.577789317, the reverse of the 1.730734666 used in
                // GetProgramUnit. Example: Value 3.4615 gives about 2.
                case 38:
                    switch (ThermalConductivity)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 0.577789317);
                            break;
                    }

                    break;
                // Entry 1 multiplies by 0.000238846, the reverse of 4186.8. Example: Value 2093.4
                // gives about 0.5.
                case 39:
                    switch (ThermalCapacity)
                    {
                        case 0:
                            result = Value;
                            break;
                        case 1:
                            result = CheckedValue(Value * 0.000238846);
                            break;
                    }

                    break;
                // Ratio back to a percentage: 0.25 becomes 25.
                case 40:
                    result = CheckedValue(Value * 100d);
                    break;
            }

            // With WithAllDecimals, every Dec property is ignored and FloatToStr decides the
            // digits. Otherwise the category's decimal count selects a fixed-point format below.
            if (WithAllDecimals)
            {
                formatted = Borland.Vcl.Units.SysUtils.FloatToStr(result);
            }
            else
            {
                // Maps each category to its decimal property, following the numbering of the
                // conversion switch above. Categories 8 and 37 share DecSurfaceLoad, while 0, 36,
                // 40 and any unlisted number, including 41, 42 and -1, fall to DecOthers.
                switch (Categorie)
                {
                    case 1:
                        decimals = DecDimension;
                        break;
                    case 2:
                        decimals = DecAngle;
                        break;
                    case 3:
                        decimals = DecSurface;
                        break;
                    case 4:
                        decimals = DecVolume;
                        break;
                    case 5:
                        decimals = DecDeformation;
                        break;
                    case 6:
                        decimals = DecConcentredLoad;
                        break;
                    case 7:
                        decimals = DecDistributedLoad;
                        break;
                    case 8:
                    case 37:
                        decimals = DecSurfaceLoad;
                        break;
                    case 9:
                        decimals = DecMoment;
                        break;
                    case 10:
                        decimals = DecTemperature;
                        break;
                    case 11:
                        decimals = DecWeight;
                        break;
                    case 12:
                        decimals = DecMass_Length;
                        break;
                    case 13:
                        decimals = DecDensity;
                        break;
                    case 14:
                        decimals = DecThermicDilatationCoefficient;
                        break;
                    case 15:
                        decimals = DecDimensionSection;
                        break;
                    case 16:
                        decimals = DecSurfaceSection;
                        break;
                    case 17:
                        decimals = DecEModulus;
                        break;
                    case 18:
                        decimals = DecMomentOfInertial;
                        break;
                    case 19:
                        decimals = DecSectionModulusW;
                        break;
                    case 20:
                        decimals = DecRadiusOfInertial;
                        break;
                    case 21:
                        decimals = DecTorsionConstantIT;
                        break;
                    case 22:
                        decimals = DecWarpingConstantIw;
                        break;
                    case 23:
                        decimals = DecReinforcement;
                        break;
                    case 24:
                        decimals = DecTransverseReinforcement;
                        break;
                    case 25:
                        decimals = DecRigidityCoeff;
                        break;
                    case 26:
                        decimals = DecRotationRigidityCoeff;
                        break;
                    case 27:
                        decimals = DecLinearRotationRigidityCoeff;
                        break;
                    case 28:
                        decimals = DecStress;
                        break;
                    case 29:
                        decimals = DecCrackWidth;
                        break;
                    case 30:
                        decimals = DecElasticitySoilConstant;
                        break;
                    case 31:
                        decimals = DecLinearRigidityCoeff;
                        break;
                    case 32:
                        decimals = DecMomentOnLine;
                        break;
                    case 33:
                        decimals = DecMassPerSurface;
                        break;
                    case 34:
                        decimals = DecPlateReinforcement;
                        break;
                    case 35:
                        decimals = DecPlateTransverseReinforcement;
                        break;
                    case 38:
                        decimals = DecThermalConductivity;
                        break;
                    case 39:
                        decimals = DecThermalCapacity;
                        break;
                    case 0:
                    case 36:
                    default:
                        decimals = DecOthers;
                        break;
                }
                // Each format string is a literal carrying its own digit count, so decimals 0 to 9
                // map to %.0f to %.9f. Example: decimals 2 with result 1234.5678 gives 1234.57.
                switch (decimals)
                {
                    case 0:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.0f", new object[] { result });
                        break;
                    case 1:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.1f", new object[] { result });
                        break;
                    case 2:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] { result });
                        break;
                    case 3:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.3f", new object[] { result });
                        break;
                    case 4:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.4f", new object[] { result });
                        break;
                    case 5:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.5f", new object[] { result });
                        break;
                    case 6:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.6f", new object[] { result });
                        break;
                    case 7:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.7f", new object[] { result });
                        break;
                    case 8:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.8f", new object[] { result });
                        break;
                    case 9:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.9f", new object[] { result });
                        break;
                    // Any count outside 0 to 9, negative values and 10 or more alike, prints ten
                    // decimals, so a bad Dec value never reaches the format string itself.
                    default:
                        formatted = Borland.Vcl.Units.SysUtils.Format("%.10f", new object[] { result });
                        break;
                }
            }

            // Overflow has already thrown inside CheckedValue before this point. NaN or infinity
            // can still reach the text only through a branch that passes Value unchanged.
            return formatted;
        }


        /// <summary>
        /// Returns the label of the selected unit for a category. Plain text writes superscripts
        /// and degree signs as characters, while ForRTF builds them through the
        /// GalreTia.Units.BasicUnits helpers. units starts empty, so category 0, any unlisted
        /// category and any unmatched selection index give an empty string. Categories whose labels
        /// carry no exponent or degree sign ignore ForRTF. Each label sits at the same index as its
        /// factor in GetProgramUnit and GetUserUnit, so adding a unit means adding it in all three
        /// at that index.
        /// </summary>
        public string GetUnits(int categorie, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool ForRTF)
        {
            string units = "";
            switch (categorie)
            {
                // Length labels. The same five strings appear for categories 5, 15 and 20, whose
                // stored units are mm rather than metres, so the label does not reveal the stored
                // scale.
                case 1:
                    switch (Dimension)
                    {
                        case 0:
                            units = "mm";
                            break;
                        case 1:
                            units = "cm";
                            break;
                        case 2:
                            units = "m";
                            break;
                        case 3:
                            units = "in.";
                            break;
                        case 4:
                            units = "ft.";
                            break;
                    }

                    break;
                // Only the degree entry needs RTF handling, supplied by GetRTFDegree; rad and grad
                // are the same text in both modes.
                case 2:
                    if (ForRTF)
                    {
                        switch (Angle)
                        {
                            case 0:
                                units = GalreTia.Units.BasicUnits.GetRTFDegree();
                                break;
                            case 1:
                                units = "rad";
                                break;
                            case 2:
                                units = "grad";
                                break;
                        }
                    }
                    else
                    {
                        switch (Angle)
                        {
                            case 0:
                                units = "°";
                                break;
                            case 1:
                                units = "rad";
                                break;
                            case 2:
                                units = "grad";
                                break;
                        }

                    }

                    break;
                // RTF areas append GetRTFWithExposant("2") to the base unit, while plain text uses
                // the ² character. The same split repeats for categories 4, 13, 16, 23 and 30 with
                // their exponents.
                case 3:
                    if (ForRTF)
                    {
                        switch (Surface)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 2:
                                units = "m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 3:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 4:
                                units = "ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                        }
                    }
                    else
                    {
                        switch (Surface)
                        {
                            case 0:
                                units = "mm²";
                                break;
                            case 1:
                                units = "cm²";
                                break;
                            case 2:
                                units = "m²";
                                break;
                            case 3:
                                units = "in.²";
                                break;
                            case 4:
                                units = "ft.²";
                                break;
                        }

                    }

                    break;
                // Same construction as category 3, with exponent 3 and the ³ character.
                case 4:
                    if (ForRTF)
                    {
                        switch (Volume)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 2:
                                units = "m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 3:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 4:
                                units = "ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                        }
                    }
                    else
                    {
                        switch (Volume)
                        {
                            case 0:
                                units = "mm³";
                                break;
                            case 1:
                                units = "cm³";
                                break;
                            case 2:
                                units = "m³";
                                break;
                            case 3:
                                units = "in.³";
                                break;
                            case 4:
                                units = "ft.³";
                                break;
                        }

                    }

                    break;
                // Same strings as category 1, although these values are held in mm.
                case 5:
                    switch (Deformation)
                    {
                        case 0:
                            units = "mm";
                            break;
                        case 1:
                            units = "cm";
                            break;
                        case 2:
                            units = "m";
                            break;
                        case 3:
                            units = "in.";
                            break;
                        case 4:
                            units = "ft.";
                            break;
                    }

                    break;
                // Force labels. Index 4 is labelled kg and is converted to kN with 9.81 / 1000 in
                // GetProgramUnit.
                case 6:
                    switch (ConcentredLoad)
                    {
                        case 0:
                            units = "T";
                            break;
                        case 1:
                            units = "N";
                            break;
                        case 2:
                            units = "daN";
                            break;
                        case 3:
                            units = "kN";
                            break;
                        case 4:
                            units = "kg";
                            break;
                        case 5:
                            units = "lbf";
                            break;
                        case 6:
                            units = "kip";
                            break;
                    }

                    break;
                // Force-per-length labels, in the same index order as the category 7 factors.
                case 7:
                    switch (DistributedLoad)
                    {
                        case 0:
                            units = "T/m";
                            break;
                        case 1:
                            units = "N/m";
                            break;
                        case 2:
                            units = "daN/m";
                            break;
                        case 3:
                            units = "kN/m";
                            break;
                        case 4:
                            units = "kg/m";
                            break;
                        case 5:
                            units = "lbf/in.";
                            break;
                        case 6:
                            units = "lbf/ft.";
                            break;
                        case 7:
                            units = "kip/in.";
                            break;
                        case 8:
                            units = "kip/ft.";
                            break;
                    }

                    break;
                // Categories 8 and 37 share these labels because both read SurfaceLoad. A surface
                // reaction is therefore labelled like an area load, even though its stored value
                // is 1000 times smaller.
                case 8:
                case 37:
                    if (ForRTF)
                    {
                        switch (SurfaceLoad)
                        {
                            case 0:
                                units = "T/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 1:
                                units = "N/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 2:
                                units = "daN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 3:
                                units = "kN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 4:
                                units = "kg/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 5:
                                units = "N/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 6:
                                units = "daN/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 7:
                                units = "kN/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 8:
                                units = "kg/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 9:
                                units = "N/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 10:
                                units = "daN/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 11:
                                units = "kN/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 12:
                                units = "Kg/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 13:
                                units = "lbf/in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 14:
                                units = "lbf/ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 15:
                                units = "kip/in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 16:
                                units = "kip/ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                        }
                    }
                    else
                    {
                        switch (SurfaceLoad)
                        {
                            case 0:
                                units = "T/m²";
                                break;
                            case 1:
                                units = "N/m²";
                                break;
                            case 2:
                                units = "daN/m²";
                                break;
                            case 3:
                                units = "kN/m²";
                                break;
                            case 4:
                                units = "kg/m²";
                                break;
                            case 5:
                                units = "N/cm²";
                                break;
                            case 6:
                                units = "daN/cm²";
                                break;
                            case 7:
                                units = "kN/cm²";
                                break;
                            case 8:
                                units = "kg/cm²";
                                break;
                            case 9:
                                units = "N/mm²";
                                break;
                            case 10:
                                units = "daN/mm²";
                                break;
                            case 11:
                                units = "kN/mm²";
                                break;
                            case 12:
                                units = "Kg/mm²";
                                break;
                            case 13:
                                units = "lbf/in.²";
                                break;
                            case 14:
                                units = "lbf/ft.²";
                                break;
                            case 15:
                                units = "kip/in.²";
                                break;
                            case 16:
                                units = "kip/ft.²";
                                break;
                        }

                    }

                    break;
                // Moment labels. Index 1 (TM) is converted with 9.81 and index 0 (kgm) with 9.81 /
                // 1000.
                case 9:
                    switch (Moment)
                    {
                        case 0:
                            units = "kgm";
                            break;
                        case 1:
                            units = "TM";
                            break;
                        case 2:
                            units = "Nm";
                            break;
                        case 3:
                            units = "daNm";
                            break;
                        case 4:
                            units = "kNm";
                            break;
                        case 5:
                            units = "lbf-in.";
                            break;
                        case 6:
                            units = "lbf-ft.";
                            break;
                        case 7:
                            units = "kip-in.";
                            break;
                        case 8:
                            units = "kip-ft.";
                            break;
                    }

                    break;
                // Temperature labels: RTF mode builds the degree sign through GetRTFDegree and
                // plain mode writes °.
                case 10:
                    if (ForRTF)
                    {
                        switch (Temperature)
                        {
                            case 0:
                                units = GalreTia.Units.BasicUnits.GetRTFDegree() + "C";
                                break;
                            case 1:
                                units = GalreTia.Units.BasicUnits.GetRTFDegree() + "F";
                                break;
                        }
                    }
                    else
                    {
                        switch (Temperature)
                        {
                            case 0:
                                units = "°C";
                                break;
                            case 1:
                                units = "°F";
                                break;
                        }

                    }

                    break;
                // The list includes kN and N although category 11 is stored in kg; the conversions
                // move those entries through 9.81.
                case 11:
                    switch (Weight)
                    {
                        case 0:
                            units = "kg";
                            break;
                        case 1:
                            units = "T";
                            break;
                        case 2:
                            units = "kN";
                            break;
                        case 3:
                            units = "N";
                            break;
                        case 4:
                            units = "lb";
                            break;
                        case 5:
                            units = "kip";
                            break;
                    }

                    break;
                case 12:
                    switch (Mass_Length)
                    {
                        case 0:
                            units = "kg/m";
                            break;
                        case 1:
                            units = "T/m";
                            break;
                        case 2:
                            units = "kN/m";
                            break;
                        case 3:
                            units = "N/m";
                            break;
                        case 4:
                            units = "lb/in.";
                            break;
                        case 5:
                            units = "lb/ft.";
                            break;
                        case 6:
                            units = "kip/in.";
                            break;
                        case 7:
                            units = "kip/ft.";
                            break;
                    }

                    break;
                case 13:
                    if (ForRTF)
                    {
                        switch (Density)
                        {
                            case 0:
                                units = "kg/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 1:
                                units = "T/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 2:
                                units = "kN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 3:
                                units = "N/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 4:
                                units = "lb/ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                        }
                    }
                    else
                    {
                        switch (Density)
                        {
                            case 0:
                                units = "kg/m³";
                                break;
                            case 1:
                                units = "T/m³";
                                break;
                            case 2:
                                units = "kN/m³";
                                break;
                            case 3:
                                units = "N/m³";
                                break;
                            case 4:
                                units = "lbf/ft.³";
                                break;
                        }

                    }

                    break;
                // Per-degree labels: RTF mode places GetRTFDegree between the slash and the scale
                // letter.
                case 14:
                    if (ForRTF)
                    {
                        switch (ThermicDilatationCoefficient)
                        {
                            case 0:
                                units = "/" + GalreTia.Units.BasicUnits.GetRTFDegree() + "C";
                                break;
                            case 1:
                                units = "/" + GalreTia.Units.BasicUnits.GetRTFDegree() + "F";
                                break;
                        }
                    }
                    else
                    {
                        switch (ThermicDilatationCoefficient)
                        {
                            case 0:
                                units = "/°C";
                                break;
                            case 1:
                                units = "/°F";
                                break;
                        }

                    }

                    break;
                case 15:
                    switch (DimensionSection)
                    {
                        case 0:
                            units = "mm";
                            break;
                        case 1:
                            units = "cm";
                            break;
                        case 2:
                            units = "m";
                            break;
                        case 3:
                            units = "in.";
                            break;
                        case 4:
                            units = "ft.";
                            break;
                    }

                    break;
                case 16:
                    if (ForRTF)
                    {
                        switch (SurfaceSection)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 2:
                                units = "m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 3:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 4:
                                units = "ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                        }
                    }
                    else
                    {
                        switch (SurfaceSection)
                        {
                            case 0:
                                units = "mm²";
                                break;
                            case 1:
                                units = "cm²";
                                break;
                            case 2:
                                units = "m²";
                                break;
                            case 3:
                                units = "in.²";
                                break;
                            case 4:
                                units = "ft.²";
                                break;
                        }

                    }

                    break;
                // Entries 9 to 13 (psi, ksi, psf, ksf, MPa) have no exponent, so both branches use
                // the same strings for them.
                case 17:
                    if (ForRTF)
                    {
                        switch (EModulus)
                        {
                            case 0:
                                units = "N/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 1:
                                units = "N/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 2:
                                units = "N/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 3:
                                units = "daN/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 4:
                                units = "daN/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 5:
                                units = "daN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 6:
                                units = "kN/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 7:
                                units = "kN/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 8:
                                units = "kN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 9:
                                units = "psi";
                                break;
                            case 10:
                                units = "ksi";
                                break;
                            case 11:
                                units = "psf";
                                break;
                            case 12:
                                units = "ksf";
                                break;
                            case 13:
                                units = "MPa";
                                break;
                        }
                    }
                    else
                    {
                        switch (EModulus)
                        {
                            case 0:
                                units = "N/mm²";
                                break;
                            case 1:
                                units = "N/cm²";
                                break;
                            case 2:
                                units = "N/m²";
                                break;
                            case 3:
                                units = "daN/mm²";
                                break;
                            case 4:
                                units = "daN/cm²";
                                break;
                            case 5:
                                units = "daN/m²";
                                break;
                            case 6:
                                units = "kN/mm²";
                                break;
                            case 7:
                                units = "kN/cm²";
                                break;
                            case 8:
                                units = "kN/m²";
                                break;
                            case 9:
                                units = "psi";
                                break;
                            case 10:
                                units = "ksi";
                                break;
                            case 11:
                                units = "psf";
                                break;
                            case 12:
                                units = "ksf";
                                break;
                            case 13:
                                units = "MPa";
                                break;
                        }

                    }

                    break;
                // Plain-text fourth powers come from TAdvancedScript.ToSuperScript rather than a
                // literal character, unlike the ² and ³ labels, while RTF mode still uses
                // GetRTFWithExposant.
                case 18:
                    if (ForRTF)
                    {
                        switch (MomentOfInertial)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("4");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("4");
                                break;
                            case 2:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("4");
                                break;
                        }
                    }
                    else
                    {
                        switch (MomentOfInertial)
                        {
                            case 0:
                                units = "mm" + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "4");
                                break;
                            case 1:
                                units = "cm" + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "4");
                                break;
                            case 2:
                                units = "in." + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "4");
                                break;
                        }

                    }

                    break;
                case 19:
                    if (ForRTF)
                    {
                        switch (SectionModulusW)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 2:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                        }
                    }
                    else
                    {
                        switch (SectionModulusW)
                        {
                            case 0:
                                units = "mm³";
                                break;
                            case 1:
                                units = "cm³";
                                break;
                            case 2:
                                units = "in.³";
                                break;
                        }

                    }

                    break;
                case 20:
                    switch (RadiusOfInertial)
                    {
                        case 0:
                            units = "mm";
                            break;
                        case 1:
                            units = "cm";
                            break;
                        case 2:
                            units = "m";
                            break;
                        case 3:
                            units = "in.";
                            break;
                        case 4:
                            units = "ft.";
                            break;
                    }

                    break;
                // Same construction as category 18, read through TorsionConstantIT.
                case 21:
                    if (ForRTF)
                    {
                        switch (TorsionConstantIT)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("4");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("4");
                                break;
                            case 2:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("4");
                                break;
                        }
                    }
                    else
                    {
                        switch (TorsionConstantIT)
                        {
                            case 0:
                                units = "mm" + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "4");
                                break;
                            case 1:
                                units = "cm" + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "4");
                                break;
                            case 2:
                                units = "in." + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "4");
                                break;
                        }

                    }

                    break;
                // Sixth powers use exponent 6 in both modes, through ToSuperScript in plain text.
                case 22:
                    if (ForRTF)
                    {
                        switch (WarpingConstantIw)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("6");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("6");
                                break;
                            case 2:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("6");
                                break;
                        }
                    }
                    else
                    {
                        switch (WarpingConstantIw)
                        {
                            case 0:
                                units = "mm" + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "6");
                                break;
                            case 1:
                                units = "cm" + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "6");
                                break;
                            case 2:
                                units = "in." + Galretia.TAdvancedScript.ToSuperScript(Galretia.TAdvancedScript.eu.rf, "6");
                                break;
                        }

                    }

                    break;
                case 23:
                    if (ForRTF)
                    {
                        switch (Reinforcement)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 2:
                                units = "m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 3:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 4:
                                units = "ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                        }
                    }
                    else
                    {
                        switch (Reinforcement)
                        {
                            case 0:
                                units = "mm²";
                                break;
                            case 1:
                                units = "cm²";
                                break;
                            case 2:
                                units = "m²";
                                break;
                            case 3:
                                units = "in.²";
                                break;
                            case 4:
                                units = "ft.²";
                                break;
                        }

                    }

                    break;
                // Area-per-length labels. Entries 3 and 4 keep in.² as the numerator and change
                // only the denominator, matching the 0.0254 and 0.3048 divisions in
                // GetProgramUnit.
                case 24:
                    if (ForRTF)
                    {
                        switch (TransverseReinforcement)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m";
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m";
                                break;
                            case 2:
                                units = "m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m";
                                break;
                            case 3:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/in.";
                                break;
                            case 4:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/ft.";
                                break;
                        }
                    }
                    else
                    {
                        switch (TransverseReinforcement)
                        {
                            case 0:
                                units = "mm²/m";
                                break;
                            case 1:
                                units = "cm²/m";
                                break;
                            case 2:
                                units = "m²/m";
                                break;
                            case 3:
                                units = "in.²/in.";
                                break;
                            case 4:
                                units = "in.²/ft.";
                                break;
                        }

                    }

                    break;
                // Stiffness labels, in the force-then-length order that the category 25 factors
                // follow.
                case 25:
                    switch (RigidityCoeff)
                    {
                        case 0:
                            units = "T/m";
                            break;
                        case 1:
                            units = "T/cm";
                            break;
                        case 2:
                            units = "T/mm";
                            break;
                        case 3:
                            units = "N/m";
                            break;
                        case 4:
                            units = "N/cm";
                            break;
                        case 5:
                            units = "N/mm";
                            break;
                        case 6:
                            units = "daN/m";
                            break;
                        case 7:
                            units = "daN/cm";
                            break;
                        case 8:
                            units = "daN/mm";
                            break;
                        case 9:
                            units = "kN/m";
                            break;
                        case 10:
                            units = "kN/cm";
                            break;
                        case 11:
                            units = "kN/mm";
                            break;
                        case 12:
                            units = "kg/m";
                            break;
                        case 13:
                            units = "kg/cm";
                            break;
                        case 14:
                            units = "kg/mm";
                            break;
                        case 15:
                            units = "lbf/in.";
                            break;
                        case 16:
                            units = "lbf/ft.";
                            break;
                        case 17:
                            units = "kip/in.";
                            break;
                        case 18:
                            units = "kip/ft.";
                            break;
                    }

                    break;
                // These labels contain a literal ° and have no ForRTF branch, so RTF callers
                // receive the same character. Categories 2, 10, 14, 38 and 39 instead switch to
                // GetRTFDegree.
                case 26:
                    switch (RotationRigidityCoeff)
                    {
                        case 0:
                            units = "kNm/Rad";
                            break;
                        case 1:
                            units = "kgm/°";
                            break;
                        case 2:
                            units = "Tm/°";
                            break;
                        case 3:
                            units = "Nm/°";
                            break;
                        case 4:
                            units = "daNm/°";
                            break;
                        case 5:
                            units = "kNm/°";
                            break;
                        case 6:
                            units = "lbf-in/Rad";
                            break;
                        case 7:
                            units = "kip-in/Rad";
                            break;
                        case 8:
                            units = "lbf-ft/Rad";
                            break;
                        case 9:
                            units = "kip-ft/Rad";
                            break;
                        case 10:
                            units = "lbf-in/°";
                            break;
                        case 11:
                            units = "kip-in/°";
                            break;
                        case 12:
                            units = "lbf-ft/°";
                            break;
                        case 13:
                            units = "kip-ft/°";
                            break;
                    }

                    break;
                // Same handling as category 26 for the per-degree entries; entries 0 to 2 and 18
                // to 25 are per radian.
                case 27:
                    switch (LinearRotationRigidityCoeff)
                    {
                        case 0:
                            units = "kNm/rad/m";
                            break;
                        case 1:
                            units = "kNm/rad/cm";
                            break;
                        case 2:
                            units = "kNm/rad/mm";
                            break;
                        case 3:
                            units = "kgm/°/m";
                            break;
                        case 4:
                            units = "kgm/°/cm";
                            break;
                        case 5:
                            units = "kgm/°/mm";
                            break;
                        case 6:
                            units = "Tm/°/m";
                            break;
                        case 7:
                            units = "Tm/°/cm";
                            break;
                        case 8:
                            units = "Tm/°/mm";
                            break;
                        case 9:
                            units = "Nm/°/m";
                            break;
                        case 10:
                            units = "Nm/°/cm";
                            break;
                        case 11:
                            units = "Nm/°/mm";
                            break;
                        case 12:
                            units = "daNm/°/m";
                            break;
                        case 13:
                            units = "daNm/°/cm";
                            break;
                        case 14:
                            units = "daNm/°/mm";
                            break;
                        case 15:
                            units = "kNm/°/m";
                            break;
                        case 16:
                            units = "kNm/°/cm";
                            break;
                        case 17:
                            units = "kNm/°/mm";
                            break;
                        case 18:
                            units = "lbf-in./rad/in.";
                            break;
                        case 19:
                            units = "lbf-in./rad/ft.";
                            break;
                        case 20:
                            units = "kip-in./rad/in.";
                            break;
                        case 21:
                            units = "kip-in./rad/ft.";
                            break;
                        case 22:
                            units = "lbf-ft./rad/in.";
                            break;
                        case 23:
                            units = "lbf-ft./rad/ft.";
                            break;
                        case 24:
                            units = "kip-ft./rad/in.";
                            break;
                        case 25:
                            units = "kip-ft./rad/ft.";
                            break;
                        case 26:
                            units = "lbf-in./°/in.";
                            break;
                        case 27:
                            units = "lbf-in./°/ft.";
                            break;
                        case 28:
                            units = "kip-in./°/in.";
                            break;
                        case 29:
                            units = "kip-in./°/ft.";
                            break;
                        case 30:
                            units = "lbf-ft./°/in.";
                            break;
                        case 31:
                            units = "lbf-ft./°/ft.";
                            break;
                        case 32:
                            units = "kip-ft./°/in.";
                            break;
                        case 33:
                            units = "kip-ft./°/ft.";
                            break;
                    }

                    break;
                // Stress labels mirror the EModulus labels entry for entry, in both modes.
                case 28:
                    if (ForRTF)
                    {
                        switch (Stress)
                        {
                            case 0:
                                units = "N/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 1:
                                units = "N/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 2:
                                units = "N/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 3:
                                units = "daN/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 4:
                                units = "daN/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 5:
                                units = "daN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 6:
                                units = "kN/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 7:
                                units = "kN/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 8:
                                units = "kN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 9:
                                units = "psi";
                                break;
                            case 10:
                                units = "ksi";
                                break;
                            case 11:
                                units = "psf";
                                break;
                            case 12:
                                units = "ksf";
                                break;
                            case 13:
                                units = "MPa";
                                break;
                        }
                    }
                    else
                    {
                        switch (Stress)
                        {
                            case 0:
                                units = "N/mm²";
                                break;
                            case 1:
                                units = "N/cm²";
                                break;
                            case 2:
                                units = "N/m²";
                                break;
                            case 3:
                                units = "daN/mm²";
                                break;
                            case 4:
                                units = "daN/cm²";
                                break;
                            case 5:
                                units = "daN/m²";
                                break;
                            case 6:
                                units = "kN/mm²";
                                break;
                            case 7:
                                units = "kN/cm²";
                                break;
                            case 8:
                                units = "kN/m²";
                                break;
                            case 9:
                                units = "psi";
                                break;
                            case 10:
                                units = "ksi";
                                break;
                            case 11:
                                units = "psf";
                                break;
                            case 12:
                                units = "ksf";
                                break;
                            case 13:
                                units = "MPa";
                                break;
                        }

                    }

                    break;
                case 29:
                    switch (CrackWidth)
                    {
                        case 0:
                            units = "mm";
                            break;
                        case 1:
                            units = "cm";
                            break;
                        case 2:
                            units = "in.";
                            break;
                    }

                    break;
                // Subgrade modulus labels with exponent 3, in the force-then-volume order of the
                // category 30 factors.
                case 30:
                    if (ForRTF)
                    {
                        switch (ElasticitySoilConstant)
                        {
                            case 0:
                                units = "kg/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 1:
                                units = "kg/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 2:
                                units = "kg/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 3:
                                units = "N/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 4:
                                units = "N/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 5:
                                units = "N/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 6:
                                units = "daN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 7:
                                units = "daN/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 8:
                                units = "daN/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 9:
                                units = "kN/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 10:
                                units = "kN/cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 11:
                                units = "kN/mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 12:
                                units = "lbf/in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 13:
                                units = "lbf/ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 14:
                                units = "kip/in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                            case 15:
                                units = "kip/ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("3");
                                break;
                        }
                    }
                    else
                    {
                        switch (ElasticitySoilConstant)
                        {
                            case 0:
                                units = "kg/m³";
                                break;
                            case 1:
                                units = "kg/cm³";
                                break;
                            case 2:
                                units = "kg/mm³";
                                break;
                            case 3:
                                units = "N/m³";
                                break;
                            case 4:
                                units = "N/cm³";
                                break;
                            case 5:
                                units = "N/mm³";
                                break;
                            case 6:
                                units = "daN/m³";
                                break;
                            case 7:
                                units = "daN/cm³";
                                break;
                            case 8:
                                units = "daN/mm³";
                                break;
                            case 9:
                                units = "kN/m³";
                                break;
                            case 10:
                                units = "kN/cm³";
                                break;
                            case 11:
                                units = "kN/mm³";
                                break;
                            case 12:
                                units = "lbf/in.³";
                                break;
                            case 13:
                                units = "lbf/ft.³";
                                break;
                            case 14:
                                units = "kip/in.³";
                                break;
                            case 15:
                                units = "kip/ft.³";
                                break;
                        }

                    }

                    break;
                // Labels read force, first length, second length, in the order the category 31
                // factors apply; entries 36 to 43 give the imperial pairs.
                case 31:
                    switch (LinearRigidityCoeff)
                    {
                        case 0:
                            units = "kN/m/m";
                            break;
                        case 1:
                            units = "kN/m/cm";
                            break;
                        case 2:
                            units = "kN/m/mm";
                            break;
                        case 3:
                            units = "kN/cm/m";
                            break;
                        case 4:
                            units = "kN/cm/cm";
                            break;
                        case 5:
                            units = "kN/cm/mm";
                            break;
                        case 6:
                            units = "kN/mm/m";
                            break;
                        case 7:
                            units = "kN/mm/cm";
                            break;
                        case 8:
                            units = "kN/mm/mm";
                            break;
                        case 9:
                            units = "daN/m/m";
                            break;
                        case 10:
                            units = "daN/m/cm";
                            break;
                        case 11:
                            units = "daN/m/mm";
                            break;
                        case 12:
                            units = "daN/cm/m";
                            break;
                        case 13:
                            units = "daN/cm/cm";
                            break;
                        case 14:
                            units = "daN/cm/mm";
                            break;
                        case 15:
                            units = "daN/mm/m";
                            break;
                        case 16:
                            units = "daN/mm/cm";
                            break;
                        case 17:
                            units = "daN/mm/mm";
                            break;
                        case 18:
                            units = "N/m/m";
                            break;
                        case 19:
                            units = "N/m/cm";
                            break;
                        case 20:
                            units = "N/m/mm";
                            break;
                        case 21:
                            units = "N/cm/m";
                            break;
                        case 22:
                            units = "N/cm/cm";
                            break;
                        case 23:
                            units = "N/cm/mm";
                            break;
                        case 24:
                            units = "N/mm/m";
                            break;
                        case 25:
                            units = "N/mm/cm";
                            break;
                        case 26:
                            units = "N/mm/mm";
                            break;
                        case 27:
                            units = "kg/m/m";
                            break;
                        case 28:
                            units = "kg/m/cm";
                            break;
                        case 29:
                            units = "kg/m/mm";
                            break;
                        case 30:
                            units = "kg/cm/m";
                            break;
                        case 31:
                            units = "kg/cm/cm";
                            break;
                        case 32:
                            units = "kg/cm/mm";
                            break;
                        case 33:
                            units = "kg/mm/m";
                            break;
                        case 34:
                            units = "kg/mm/cm";
                            break;
                        case 35:
                            units = "kg/mm/mm";
                            break;
                        case 36:
                            units = "lbf/in/ft";
                            break;
                        case 37:
                            units = "lbf/in/in";
                            break;
                        case 38:
                            units = "lbf/ft/ft";
                            break;
                        case 39:
                            units = "lbf/ft/in";
                            break;
                        case 40:
                            units = "kip/in/ft";
                            break;
                        case 41:
                            units = "kip/in/in";
                            break;
                        case 42:
                            units = "kip/ft/ft";
                            break;
                        case 43:
                            units = "kip/ft/in";
                            break;
                    }

                    break;
                // Moment-per-length labels, in the index order of the category 32 factors.
                case 32:
                    switch (MomentOnLine)
                    {
                        case 0:
                            units = "kgm/m";
                            break;
                        case 1:
                            units = "Tm/m";
                            break;
                        case 2:
                            units = "Nm/m";
                            break;
                        case 3:
                            units = "daNm/m";
                            break;
                        case 4:
                            units = "kNm/m";
                            break;
                        case 5:
                            units = "lbf-in/in";
                            break;
                        case 6:
                            units = "lbf-ft/ft";
                            break;
                        case 7:
                            units = "kip-in/in";
                            break;
                        case 8:
                            units = "kip-ft/ft";
                            break;
                    }

                    break;
                // Only MassPerSurface 0 has a label, so any other selection leaves units empty in
                // both modes.
                case 33:
                    if (ForRTF)
                    {
                        if (MassPerSurface == 0)
                        {
                            units = "kg/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                        }
                    }
                    else
                    {
                        if (MassPerSurface == 0)
                        {
                            units = "kg/m²";
                        }
                    }

                    break;
                // Same labels as category 24, read through PlateReinforcement.
                case 34:
                    if (ForRTF)
                    {
                        switch (PlateReinforcement)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m";
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m";
                                break;
                            case 2:
                                units = "m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m";
                                break;
                            case 3:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/in.";
                                break;
                            case 4:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/ft.";
                                break;
                        }
                    }
                    else
                    {
                        switch (PlateReinforcement)
                        {
                            case 0:
                                units = "mm²/m";
                                break;
                            case 1:
                                units = "cm²/m";
                                break;
                            case 2:
                                units = "m²/m";
                                break;
                            case 3:
                                units = "in.²/in.";
                                break;
                            case 4:
                                units = "in.²/ft.";
                                break;
                        }

                    }

                    break;
                // Both numerator and denominator carry exponent 2, so RTF mode calls
                // GetRTFWithExposant twice.
                case 35:
                    if (ForRTF)
                    {
                        switch (PlateTransverseReinforcement)
                        {
                            case 0:
                                units = "mm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 1:
                                units = "cm" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 2:
                                units = "m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/m" + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 3:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                            case 4:
                                units = "in." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2") + "/ft." + GalreTia.Units.BasicUnits.GetRTFWithExposant("2");
                                break;
                        }
                    }
                    else
                    {
                        switch (PlateTransverseReinforcement)
                        {
                            case 0:
                                units = "mm²/m²";
                                break;
                            case 1:
                                units = "cm²/m²";
                                break;
                            case 2:
                                units = "m²/m²";
                                break;
                            case 3:
                                units = "in.²/in.²";
                                break;
                            case 4:
                                units = "in.²/ft.²";
                                break;
                        }

                    }

                    break;
                // Percentages are labelled % whatever the selections hold.
                case 36:
                    units = "%";
                    break;
                // The imperial label is built with Format, so in RTF mode the text of GetRTFDegree
                // lands between ft. and F.
                case 38:
                    switch (ThermalConductivity)
                    {
                        case 0:
                            units = "W/mK";
                            break;
                        case 1:
                            if (ForRTF)
                            {
                                units = Borland.Vcl.Units.SysUtils.Format("BTU/hr.ft.%sF", new object[] { GalreTia.Units.BasicUnits.GetRTFDegree() });
                            }
                            else
                            {
                                units = "BTU/hr.ft.°F";
                            }

                            break;
                    }

                    break;
                // Same construction as category 38 for the per-pound label.
                case 39:
                    switch (ThermalCapacity)
                    {
                        case 0:
                            units = "J/kgK";
                            break;
                        case 1:
                            if (ForRTF)
                            {
                                units = Borland.Vcl.Units.SysUtils.Format("BTU/lb.%sF", new object[] { GalreTia.Units.BasicUnits.GetRTFDegree() });
                            }
                            else
                            {
                                units = "BTU/lb.°F";
                            }

                            break;
                    }

                    break;
                // Ratios share the % label with category 36 because GetUserUnit multiplies them by
                // 100 for display.
                case 40:
                    units = "%";
                    break;
                // Category 0 keeps the empty label, and so do 41, 42, -1 and any other unlisted
                // number.
                case 0:
                    break;
            }

            return units;
        }


        /// <summary>
        /// Lets callers pass an EUnitType instead of a raw category. The mapping goes through the
        /// virtual UnitTypeToCategory, so a subclass override changes which table row is used. A
        /// type mapped to -1 returns Value unchanged.
        /// </summary>
        public double GetProgramUnit(Galretia.EUnitType unitType, double Value)
        {
            return GetProgramUnit(UnitTypeToCategory(unitType), Value);
        }


        /// <summary>
        /// EUnitType form of GetUserUnit. A type mapped to -1, 41 or 42 falls through every
        /// conversion case and prints with DecOthers.
        /// </summary>
        public string GetUserUnit(Galretia.EUnitType unitType, double Value, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool WithAllDecimals)
        {
            return GetUserUnit(UnitTypeToCategory(unitType), Value, WithAllDecimals);
        }


        /// <summary>
        /// EUnitType form of GetUnits; a type without a listed category gets an empty label.
        /// </summary>
        public string GetUnits(Galretia.EUnitType unitType, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool ForRTF)
        {
            return GetUnits(UnitTypeToCategory(unitType), ForRTF);
        }


        /// <summary>
        /// Override of the base-class entry point. It forwards the raw category without
        /// translation, so base-class callers and direct callers reach the same table.
        /// </summary>
        public override double BDGetProgramUnit(int Categorie, double Value)
        {
            return GetProgramUnit(Categorie, Value);
        }


        /// <summary>
        /// Same forwarding for formatting, with withAllDecimals keeping its meaning.
        /// </summary>
        public override string BDGetUserUnit(int Categorie, double Value, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool withAllDecimals)
        {
            return GetUserUnit(Categorie, Value, withAllDecimals);
        }


        /// <summary>
        /// Same forwarding for labels.
        /// </summary>
        public override string BDGetUnits(int Categorie, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool ForRTF)
        {
            return GetUnits(Categorie, ForRTF);
        }


        /// <summary>
        /// Delegates to the static ConvertUnitTypeToCategory, so the instance path and the static
        /// path give the same category.
        /// </summary>
        public override int UnitTypeToCategory(Galretia.EUnitType value)
        {
            return ConvertUnitTypeToCategory(TBasicUnits.et.re, value);
        }


        /// <summary>
        /// Maps each EUnitType to the category number that the three switch tables use. uMass lands
        /// on 11, whose selection property is Weight. uSectionDimension lands on 15 and
        /// uRadiusOfIntertial on 20. uSurfaceReaction lands on 37, which reuses SurfaceLoad, and
        /// uRatio on 40. The mapping is a fixed switch, so a new category needs a case here as well
        /// as in the tables.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        static public int ConvertUnitTypeToCategory(TBasicUnits.et Self, Galretia.EUnitType value)
        {
            int category;
            switch (value)
            {
                case Galretia.EUnitType.uDimension:
                    category = 1;
                    break;
                case Galretia.EUnitType.uAngle:
                    category = 2;
                    break;
                case Galretia.EUnitType.uSurface:
                    category = 3;
                    break;
                case Galretia.EUnitType.uVolume:
                    category = 4;
                    break;
                case Galretia.EUnitType.uDeformation:
                    category = 5;
                    break;
                case Galretia.EUnitType.uConcentredLoad:
                    category = 6;
                    break;
                case Galretia.EUnitType.uDistributedLoad:
                    category = 7;
                    break;
                case Galretia.EUnitType.uSurfaceLoad:
                    category = 8;
                    break;
                case Galretia.EUnitType.uMoment:
                    category = 9;
                    break;
                case Galretia.EUnitType.uTemperature:
                    category = 10;
                    break;
                case Galretia.EUnitType.uMass:
                    category = 11;
                    break;
                case Galretia.EUnitType.uMass_Length:
                    category = 12;
                    break;
                case Galretia.EUnitType.uDensity:
                    category = 13;
                    break;
                case Galretia.EUnitType.uThermicDilatationCoefficient:
                    category = 14;
                    break;
                case Galretia.EUnitType.uSectionDimension:
                    category = 15;
                    break;
                case Galretia.EUnitType.uSurfaceSection:
                    category = 16;
                    break;
                case Galretia.EUnitType.uEModulus:
                    category = 17;
                    break;
                case Galretia.EUnitType.uMomentOfInertial:
                    category = 18;
                    break;
                case Galretia.EUnitType.uSectionModulusW:
                    category = 19;
                    break;
                case Galretia.EUnitType.uRadiusOfIntertial:
                    category = 20;
                    break;
                case Galretia.EUnitType.uTorsionConstantIT:
                    category = 21;
                    break;
                case Galretia.EUnitType.uWarpingConstantIW:
                    category = 22;
                    break;
                case Galretia.EUnitType.uReinforcement:
                    category = 23;
                    break;
                case Galretia.EUnitType.uTransverseReinforcement:
                    category = 24;
                    break;
                case Galretia.EUnitType.uRigidityCoefficient:
                    category = 25;
                    break;
                case Galretia.EUnitType.uRotationRigidityCoefficient:
                    category = 26;
                    break;
                case Galretia.EUnitType.uLinearRotationRigidityCoefficient:
                    category = 27;
                    break;
                case Galretia.EUnitType.uStress:
                    category = 28;
                    break;
                case Galretia.EUnitType.uCrackWidth:
                    category = 29;
                    break;
                case Galretia.EUnitType.uElasticitySoilConstant:
                    category = 30;
                    break;
                case Galretia.EUnitType.uLinearRigidityCoefficient:
                    category = 31;
                    break;
                case Galretia.EUnitType.uMomentOnLine:
                    category = 32;
                    break;
                case Galretia.EUnitType.uMassPerSurface:
                    category = 33;
                    break;
                case Galretia.EUnitType.uPlateReinforcement:
                    category = 34;
                    break;
                case Galretia.EUnitType.uPlateTransverseReinforcement:
                    category = 35;
                    break;
                case Galretia.EUnitType.uPercentage:
                    category = 36;
                    break;
                case Galretia.EUnitType.uSurfaceReaction:
                    category = 37;
                    break;
                case Galretia.EUnitType.uThermalConductivity:
                    category = 38;
                    break;
                case Galretia.EUnitType.uThermalCapacity:
                    category = 39;
                    break;
                case Galretia.EUnitType.uRatio:
                    category = 40;
                    break;
                // 41 and 42 have no case in GetProgramUnit, GetUserUnit or GetUnits, so values of
                // these two types pass through unconverted, print with DecOthers and get an empty
                // label.
                case Galretia.EUnitType.uDeflectionPerForce:
                    category = 41;
                    break;
                case Galretia.EUnitType.uPerRunningMilimeter:
                    category = 42;
                    break;
                // -1 matches no case in the three tables: GetProgramUnit returns the input,
                // GetUserUnit prints it with DecOthers and GetUnits returns an empty string.
                case Galretia.EUnitType.uNone:
                default:
                    category = -1;
                    break;
            }

            return category;
        }

        /// <summary>
        /// Forces the type initializer of GalreTia.Units.BasicUnits to run before this class is
        /// used, because the conversions call its sqr3, sqr4 and sqr6 helpers and the labels call
        /// its RTF helpers.
        /// </summary>
        static TBasicUnits() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BasicUnits).TypeHandle);
    }
}
