/*
 * Wraps one UBSM material item for the database layer: the item sits in data, and a
 * TUBSMMaterialTools built on that same item does all reading and writing of property values and
 * functions, keyed by an EMaterialProperties name and a standard. The database-item overrides map
 * ID, version, names, read-only state and visibility straight onto the item's definition. The many
 * typed setters all end in the two private SetValue overloads. Function-valued properties, such as
 * steel strength curves and custom thermal curves, have their doublexy points turned into Vector2
 * and replace any earlier function under the same key. The steel zone getters convert stored
 * values into program units.
 */
using System;
using System.Collections;
using Borland.Vcl.Units;
using GalreTia;
using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;
using Vector2 = GalreTia.UBSM.Math.Vector2;
using MaterialData = GalreTia.Gateway.Client.Data.MaterialItem;

namespace Galretia
{
    /// <summary>
    /// A material of the database: the UBSM material definition and its property groups, one per
    /// standard, each holding the values, functions, texts and flags under the keys of
    /// EMaterialProperties.
    /// </summary>
    [Borland.Delphi.TUnitName("Galretia.Material")]
    public partial class TMaterial : TDatabaseItem
    {
        /// <summary>
        /// The item every member reads and writes; FTools is built on it, so anything that replaces
        /// it must also rebuild FTools, as the constructor and MaterialItem's setter do.
        /// </summary>
        internal MaterialData data;
        /// <summary>
        /// All property access goes through this helper, passing the key, the standard and, for
        /// lookups, whether the default or parent standard may stand in.
        /// </summary>
        internal TUBSMMaterialTools FTools;

        /// <summary>Version of the file format the material was read from (0 for the oldest).</summary>
        public int MaterialVersion;

        /// <summary>
        /// A fresh material gets a new item from NewData, and with it a new ID.
        /// </summary>
        public TMaterial() : this(NewData()) { }

        public TMaterial(MaterialData item)
        {
            data = item;
            FTools = new TUBSMMaterialTools(data);
        }

        /// <summary>
        /// Builds an empty item whose Properties already carry the definition's new ID, so GetID
        /// and Properties.MaterialID agree from the start.
        /// </summary>
        static MaterialData NewData()
        {
            var d = new MaterialData();
            d.Definition.ID = Guid.NewGuid();
            d.Properties = new MaterialProperties { MaterialID = d.Definition.ID };
            return d;
        }

        public MaterialData MaterialItem
        {
            get => data;
            // Rebuilding FTools keeps the helper pointed at the new item; without it, values would
            // still be read from and written to the old one.
            set { data = value; FTools = new TUBSMMaterialTools(data); }
        }

        public GalreTia.UBSM.Physical.MaterialType MaterialType
        {
            get => data.Definition.MaterialType;
            set => data.Definition.MaterialType = value;
        }

        // ---- database item

        protected internal override Guid GetID() => data.Definition.ID;

        /// <summary>
        /// Both IDs are written so that the property set stays tied to the definition, the same
        /// pairing NewData sets up.
        /// </summary>
        protected internal override void SetID(Guid value)
        {
            data.Definition.ID = value;
            data.Properties.MaterialID = value;
        }

        protected internal override int GetVersion() => data.Definition.Version;
        protected internal override void SetVersion(int value) => data.Definition.Version = value;
        protected internal override string GetDefaultItemName() => data.Definition.Name.Default;
        protected internal override void SetDefaultName(string Value) => data.Definition.Name.Default = Value;
        /// <summary>
        /// Names are read and written per culture through TCommonUBSM; the default name has its own
        /// pair of methods above.
        /// </summary>
        protected internal override string GetItemName(string culture) => TCommonUBSM.GetName(TCommonUBSM.fq.sb, culture, data.Definition.Name);
        protected internal override void SetName(string culture, string Value) => TCommonUBSM.SetName(TCommonUBSM.fq.sb, Value, culture, data.Definition.Name);
        protected internal override bool GetIsReadOnly() => data.Definition.ReadOnly;
        protected internal override void SetIsReadOnly(bool Value) => data.Definition.ReadOnly = Value;
        /// <summary>
        /// Only status Visible reads as visible, and any other status reads as not visible; the
        /// setter writes only Visible or Invisible.
        /// </summary>
        protected internal override bool GetIsVisible() => data.Definition.Status == DatabaseStatus.Visible;
        protected internal override void SetIsVisible(bool Value) => data.Definition.Status = Value ? DatabaseStatus.Visible : DatabaseStatus.Invisible;

        /// <summary>
        /// The copy keeps MaterialVersion and gets its own FTools through the constructor, built on
        /// the cloned item.
        /// </summary>
        public override object Clone() => new TMaterial((MaterialData)data.Clone()) { MaterialVersion = MaterialVersion };

        /// <summary>
        /// Only the aliases are cleared; the default and culture names stay.
        /// </summary>
        public override void ClearAliases() => data.Definition.Name.Aliases.Clear();

        public override bool Equals(object obj) => obj is TMaterial m && data.Equals(m.data);

        /// <summary>
        /// Adds the property groups to the item's content comparison; static object.Equals makes
        /// two null Properties count as equal.
        /// </summary>
        public override bool EqualContent(object obj) =>
            obj is TMaterial m && data.HasEqualContent(m.data) && Equals(data.Properties, m.data.Properties);

        /// <summary>
        /// Hashing goes by the definition ID alone, so two materials with the same ID share a hash
        /// whatever else differs.
        /// </summary>
        public override int GetHashCode() => data.Definition.ID.GetHashCode();

        // ---- property groups per standard

        public int IndexOf(Standards value, bool useDefault, bool useParent) => FTools.IndexOf(value, useDefault, useParent);

        /// <summary>True when the material holds a property group for exactly this standard.</summary>
        public bool Exists(Standards standard) => FTools.IndexOf(standard, false, false) >= 0;

        /// <summary>
        /// Unlike Exists(Standards), this lets the caller choose whether the default or parent
        /// standard may supply the key.
        /// </summary>
        public bool Exists(string key, Standards s, bool useDefault, bool useParent) => FTools.Exists(key, s, useDefault, useParent);

        /// <summary>True when the standard's values exist, on their own or through the parent or default standard.</summary>
        public bool IsNormAvailable(Standards standard) => FTools.IndexOf(standard, false, true) >= 0;

        /// <summary>Copies the property group of standard source as the group of standard target (replacing it).</summary>
        public void Copy(Standards source, Standards target)
        {
            // Lookup is exact, with no default or parent, so a standard whose values only come
            // through a fallback is not copied; with no source group, nothing happens.
            int from = FTools.IndexOf(source, false, false);
            if (from < 0) return;
            var groups = data.Properties.PropertyGroups;
            // The clone is relabelled rather than the source group, so the source keeps its own
            // standard; a target group already present is overwritten in place, otherwise the copy
            // is appended.
            var copy = (MaterialPropertyGroup)groups[from].Clone();
            copy.Standard = target;
            int to = FTools.IndexOf(target, false, false);
            if (to >= 0) groups[to] = copy; else groups.Add(copy);
        }

        /// <summary>
        /// Every typed setter below ends here; note that FTools.SetValue takes the value first,
        /// then the key and the standard.
        /// </summary>
        void SetValue(Standards s, string key, double value) => FTools.SetValue(value, key, s);
        void SetValue(Standards s, string key, bool value) => FTools.SetValue(value, key, s);

        /// <summary>Young's modulus for the standard.</summary>
        public double this[Standards s]
        {
            // The indexer stands for Young's modulus only; the other elastic and physical values
            // have their own setters.
            get => FTools.GetValue(EMaterialProperties.YOUNGMODULUS, s);
            set => SetValue(s, EMaterialProperties.YOUNGMODULUS, value);
        }

        /// <summary>
        /// Each of these stores one double under a fixed key for the given standard.
        /// </summary>
        public void set_PoissonRatio(Standards s, double value) => SetValue(s, EMaterialProperties.POISSONRATIO, value);
        public void set_ThermalDilatation(Standards s, double value) => SetValue(s, EMaterialProperties.THERMALDILATATION, value);
        public void set_Density(Standards s, double value) => SetValue(s, EMaterialProperties.DENSITY, value);
        public void set_TransversalYoungModulus(Standards s, double value) => SetValue(s, EMaterialProperties.TRANSVERSALYOUNGMODULUS, value);
        public void set_Emissivity(Standards s, double value) => SetValue(s, EMaterialProperties.EMISSIVITY, value);

        // steel
        /// <summary>The recommended partial factor gamma_M{index} (EN 1993: M0, M1 1.0; M2, M3 1.25; M4-M6 1.0; M7 1.1).</summary>
        [Borland.Delphi.TMethod(4u)]
        public static double GetDefaultGamma(gm Self, int index, int norm)
        {
            // Traced by index: 2 or 3 give 1.25, 7 gives 1.1, and every other index, including 0,
            // 1, 4 to 6 and out-of-range ones such as 9, gives 1.0.
            switch (index)
            {
                case 2: case 3: return 1.25;
                case 7: return 1.1;
                default: return 1.0;
            }
        }

        /// <summary>
        /// The key is GAMMAM with the index appended as text, so index 1 and index 2 land under two
        /// different keys.
        /// </summary>
        public void SetSteel_Gamma(int index, Standards s, double value) => SetValue(s, EMaterialProperties.GAMMAM + SysUtils.IntToStr(index), value);

        /// <summary>Stores the strength curve (points of thickness, strength) of fy or fu for the standard.</summary>
        public void SetSteelStrengthFunction(ArrayList points, TSteelParameterType type, Standards s)
        {
            // The key for fy or fu is derived from the parameter type, the same way GetRangeZones
            // and GetRangeValue derive it.
            string key = EMaterialProperties.ToString(EMaterialProperties.hd.Instance, type);
            var values = new ArrayList();
            // Each doublexy point becomes a Vector2; anything else in the list is passed through
            // unchanged.
            foreach (var p in points) values.Add(p is doublexy d ? new Vector2 { X = d.x, Y = d.y } : p);
            // The old function is removed first, so the standard ends up with a single curve under
            // this key.
            FTools.Remove(key, s);
            // CreatePropertyFunction builds the function under the same key, and it is then added
            // for the standard.
            FTools.AddFunction(TCommonUBSM.CreatePropertyFunction(TCommonUBSM.fq.sb, key, values), s);
        }

        /// <summary>The thickness limits (program unit, mm) of the strength curve's zones, two per zone.</summary>
        public TAdvListDouble GetRangeZones(Standards s, TSteelParameterType type)
        {
            var result = new TAdvListDouble();
            // The factor applied to every stored thickness to give it in the section-dimension
            // unit.
            double mm = TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, EUnitType.uSectionDimension);
            var f = FTools.GetFunction(EMaterialProperties.ToString(EMaterialProperties.hd.Instance, type), s);
            // With no curve for this type and standard, the result is an empty list.
            if (f == null) return result;
            // Consecutive points bound one zone: points at thicknesses t0, t1 and t2 give t0, t1,
            // t1, t2 (each scaled), which is two zones; a curve of one point or none gives no
            // zone.
            for (int i = 0; i + 1 < f.Points.Count; i++)
            {
                result.Add(f.Points[i].X * mm);
                result.Add(f.Points[i + 1].X * mm);
            }
            return result;
        }

        /// <summary>The strength (program unit, N/mm²) of zone (0-based) of the fy curve (strength 0) or the fu curve (strength 1).</summary>
        public double GetRangeValue(Standards s, int zone, int strength)
        {
            // The int strength is cast straight to TSteelParameterType. Zone k reads point k + 1,
            // so with three points zones 0 and 1 return a stress, while zone 2, or a missing
            // curve, returns 0.
            var f = FTools.GetFunction(EMaterialProperties.ToString(EMaterialProperties.hd.Instance, (TSteelParameterType)strength), s);
            // Each point holds the strength up to its thickness: zone k ends at point k + 1.
            return f != null && zone + 1 < f.Points.Count ? f.Points[zone + 1].Y * TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, EUnitType.uStress) : 0;
        }

        // concrete and reinforcement
        public void SetConcrete_fck(Standards s, double value) => SetValue(s, EMaterialProperties.FCK, value);
        /// <summary>
        /// Each concrete and reinforcement setter stores one value under its own key; the bool ones
        /// go through the bool SetValue overload.
        /// </summary>
        public void SetConcrete_fct(Standards s, double value) => SetValue(s, EMaterialProperties.FCT, value);
        public void SetConcrete_Gammac(Standards s, double value) => SetValue(s, EMaterialProperties.GAMMAC, value);
        public void set_LongReinforcement_fyk(Standards s, double value) => SetValue(s, EMaterialProperties.FYKREINFLONG, value);
        public void set_TransReinforcement_fywk(Standards s, double value) => SetValue(s, EMaterialProperties.FYWKREINFTRANS, value);
        public void set_Reinforcement_Gammas(Standards s, double value) => SetValue(s, EMaterialProperties.GAMMAS, value);
        public void set_Reinforcement_MinimumRatio(Standards s, double value) => SetValue(s, EMaterialProperties.MINRATIOREINF, value);
        public void set_Reinforcement_MaximumRatio(Standards s, double value) => SetValue(s, EMaterialProperties.MAXRATIOREINF, value);
        public void set_Reinforcement_LimitStressFor_SLS_RC(Standards s, double value) => SetValue(s, EMaterialProperties.MAXRATIOFYKSLSRC, value);
        public void set_Concrete_CreepFactorForStressLimit(Standards s, double value) => SetValue(s, EMaterialProperties.PHISTRESS, value);
        public void set_Concrete_CreepFactorForDeformation(Standards s, double value) => SetValue(s, EMaterialProperties.PHIDEFORMATION, value);
        public void set_Concrete_WithLimitationForCompressiveStressInRareCombination(Standards s, bool value) => SetValue(s, EMaterialProperties.WITHLIMITATIONFORCOMPRESSIVESTRESSINRARECOMBINATION, value);
        public void set_Concrete_LimitationForCompressiveStressInConCreteInRareCombination(Standards s, double value) => SetValue(s, EMaterialProperties.SIGMAMAXCOMPRESSIVESTRESSRC, value);
        public void set_Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep(Standards s, bool value) => SetValue(s, EMaterialProperties.WITHLIMITATIONFORCOMPRESSIVESTRESSINRARECOMBINATIONAFTERCREEP, value);
        public void set_Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(Standards s, bool value) => SetValue(s, EMaterialProperties.WITHLIMITATIONFORCOMPRESSIVESTRESSINQUASIPERMANENTCOMBINATION, value);
        public void set_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination(Standards s, double value) => SetValue(s, EMaterialProperties.SIGMAMAXCOMPRESSIVESTRESSQPC, value);
        public void set_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(Standards s, bool value) => SetValue(s, EMaterialProperties.WITHLIMITATIONFORCOMPRESSIVESTRESSINQUASIPERMANENTCOMBINATIONAFTERCREEP, value);
        public void set_Concrete_ShearResistanceTakenIntoAccount(Standards s, double value) => SetValue(s, EMaterialProperties.SHEARRESISTANCETAKENINTOACCOUNT, value);
        public void set_Concrete_Prejudicial(Standards s, double value) => SetValue(s, EMaterialProperties.PREJUDICIAL, value);

        // timber
        public void SetTimber_class(Standards s, int value) => SetValue(s, EMaterialProperties.TIMBERCLASS, value);
        /// <summary>
        /// Timber's partial factor is stored under plain GAMMAM, the key that SetSteel_Gamma
        /// extends with an index.
        /// </summary>
        public void SetTimber_GammaM(Standards s, double value) => SetValue(s, EMaterialProperties.GAMMAM, value);
        public void SetTimber_fy_compression(Standards s, double value) => SetValue(s, EMaterialProperties.FYCOMPRESSION, value);
        public void SetTimber_fy_moment(Standards s, double value) => SetValue(s, EMaterialProperties.FYMOMENT, value);
        public void SetTimber_fy_shear(Standards s, double value) => SetValue(s, EMaterialProperties.FYSHEAR, value);
        public void SetTimber_fy_tension(Standards s, double value) => SetValue(s, EMaterialProperties.FYTENSION, value);
        public void SetTimber_fy90_tension(Standards s, double value) => SetValue(s, EMaterialProperties.FY90TENSION, value);
        public void SetTimber_fy90_compression(Standards s, double value) => SetValue(s, EMaterialProperties.FY90COMPRESSION, value);
        /// <summary>
        /// kdef gets a separate key for each service class, built by GetKdef.
        /// </summary>
        public void SetTimber_kdef(Standards s, int serviceClass, double value) => SetValue(s, EMaterialProperties.GetKdef(EMaterialProperties.hd.Instance, serviceClass), value);
        /// <summary>
        /// Builds the kmod key from the service class and the load duration, so each pair of class
        /// and duration is a separate value; the five public setters below only choose the
        /// duration.
        /// </summary>
        void SetKmod(Standards s, int serviceClass, string duration, double value) => SetValue(s, EMaterialProperties.GetKmod(EMaterialProperties.hd.Instance, serviceClass, duration), value);
        public void SetTimber_kMod_Permanent(Standards s, int serviceClass, double value) => SetKmod(s, serviceClass, EMaterialProperties.PERMANENT, value);
        public void SetTimber_kMod_LongTerm(Standards s, int serviceClass, double value) => SetKmod(s, serviceClass, EMaterialProperties.LONGTERM, value);
        public void SetTimber_kMod_MediumTerm(Standards s, int serviceClass, double value) => SetKmod(s, serviceClass, EMaterialProperties.MEDIUMTERM, value);
        public void SetTimber_kMod_ShortTerm(Standards s, int serviceClass, double value) => SetKmod(s, serviceClass, EMaterialProperties.SHORTTERM, value);
        public void SetTimber_kMod_Instantaneous(Standards s, int serviceClass, double value) => SetKmod(s, serviceClass, EMaterialProperties.INSTANTANEOUS, value);

        // thermal
        public EConductivityType get_ConductivityType(Standards s) =>
            FTools.Exists(EMaterialProperties.CONDUCTIVITYTYPE, s, true, true) ? (EConductivityType)FTools.GetIntegerValue(EMaterialProperties.CONDUCTIVITYTYPE, s) : EConductivityType.tcNone;
        /// <summary>
        /// The enum is stored as its byte value widened to double; get_ConductivityType reads it
        /// back as an integer and falls back to tcNone when no standard, default or parent holds
        /// the key.
        /// </summary>
        public void set_ConductivityType(Standards s, EConductivityType value) => SetValue(s, EMaterialProperties.CONDUCTIVITYTYPE, (double)(byte)value);
        public void set_CapacityType(Standards s, ECapacityType value) => SetValue(s, EMaterialProperties.CAPACITYTYPE, (double)(byte)value);
        /// <summary>
        /// Custom curves go through SetFunctionData, with a second key for the curve's name.
        /// </summary>
        public void set_CustomCapacityData(Standards s, TFunctionData value) => SetFunctionData(s, EMaterialProperties.CUSTOMCAPACITYFUNCTION, EMaterialProperties.CUSTOMCAPACITYNAME, value);
        public void set_CustomConductivityData(Standards s, TFunctionData value) => SetFunctionData(s, EMaterialProperties.CUSTOMCONDUCTIVITYFUNCTION, EMaterialProperties.CUSTOMCONDUCTIVITYNAME, value);

        void SetFunctionData(Standards s, string key, string nameKey, TFunctionData value)
        {
            // Removing first means a null value clears the function; in that case the name under
            // nameKey is left as it is.
            FTools.Remove(key, s);
            if (value == null) return;
            var points = new ArrayList();
            // Null Data gives a curve with no points.
            foreach (var p in value.Data ?? new doublexy[0]) points.Add(new Vector2 { X = p.x, Y = p.y });
            var f = TCommonUBSM.CreatePropertyFunction(TCommonUBSM.fq.sb, key, points);
            // The interpolation method is carried over along with the points.
            f.InterpolationMethod = value.Interpolation;
            FTools.AddFunction(f, s);
            // A null name is stored as an empty string.
            FTools.SetValue(value.Name ?? "", nameKey, s);
        }

        /// <summary>The axes (quantity names and units) of the material's thermal functions.</summary>
        [Borland.Delphi.TMethod(4u)]
        public static TAxisXY GetAxis(gm Self, string key)
        {
            // Only the capacity function key gets the thermal-capacity unit on Y; every other key,
            // not just the conductivity one, gets thermal conductivity, and X is always
            // temperature.
            var unitY = key == EMaterialProperties.CUSTOMCAPACITYFUNCTION ? EUnitType.uThermalCapacity : EUnitType.uThermalConductivity;
            return new TAxisXY("Temperature", key, EUnitType.uTemperature, unitY);
        }
    }
}
