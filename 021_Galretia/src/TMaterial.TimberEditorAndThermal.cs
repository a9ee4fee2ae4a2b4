/*
 * Maps timber, editor and thermal reads and writes of a material onto its per-standard property
 * groups, all through FTools, the material tools built over data. The timber setters turn a
 * service class and load duration into a property key before storing the value. Add, Remove and
 * AssignProperties change the group list itself, and AssignProperties rebuilds FTools afterwards.
 * The thermal getters give a default or null when a key is missing, rather than reading it.
 */
using GalreTia;
using GalreTia.UBSM;
using GalreTia.UBSM.General;

namespace Galretia
{
    public partial class TMaterial
    {
        // timber (SIA): the eta factors and phi, under the keys of EMaterialProperties
        void SetEtaMod(Standards s, int serviceClass, string duration, double value) => SetValue(s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.Instance, serviceClass, duration), value);
        /// <summary>
        /// Each duration setter passes its duration constant with the service class to GetEtaMod,
        /// so one key is set per class and duration pair.
        /// </summary>
        public void SetTimber_EtaMod_Permanent(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.PERMANENT, value);
        public void SetTimber_EtaMod_LongTerm(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.LONGTERM, value);
        public void SetTimber_EtaMod_MediumTerm(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.MEDIUMTERM, value);
        public void SetTimber_EtaMod_ShortTerm(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.SHORTTERM, value);
        public void SetTimber_EtaMod_Instantaneous(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.INSTANTANEOUS, value);
        /// <summary>
        /// Phi and the two eta W factors are keyed by service class alone.
        /// </summary>
        public void SetTimber_phi(Standards s, int serviceClass, double value) => SetValue(s, EMaterialProperties.GetPhi(EMaterialProperties.hd.Instance, serviceClass), value);
        public void SetTimber_EtaWStrength(Standards s, int serviceClass, double value) => SetValue(s, EMaterialProperties.GetEtaWStrength(EMaterialProperties.hd.Instance, serviceClass), value);
        public void SetTimber_EtaWStiffness(Standards s, int serviceClass, double value) => SetValue(s, EMaterialProperties.GetEtaWStiffness(EMaterialProperties.hd.Instance, serviceClass), value);
        /// <summary>
        /// These two keys take no service class, so each standard holds one value.
        /// </summary>
        public void SetTimber_GammaMOverEtaM(Standards s, double value) => SetValue(s, EMaterialProperties.GAMMAMOVERETAM, value);
        public void SetTimber_EtaT(Standards s, double value) => SetValue(s, EMaterialProperties.ETAT, value);

        // the material library editor
        GalreTia.Gateway.Client.MaterialItem FNotifyMaterialItem;
        /// <summary>The library's notifying item of the material: the material works on its data.</summary>
        public GalreTia.Gateway.Client.MaterialItem NotifyMaterialItem
        {
            get => FNotifyMaterialItem;
            // Assigning an item also switches MaterialItem to its Data. A null item leaves
            // MaterialItem as it was.
            set { FNotifyMaterialItem = value; if (value != null) MaterialItem = value.Data; }
        }

        /// <summary>The value under the key (the standard's, else its parent's or the default's).</summary>
        public double GetValue(Standards s, string key, bool useDefault, bool useParent) => FTools.GetValue(key, s);
        /// <summary>
        /// Young's modulus is read and written through the material's indexer for the standard.
        /// </summary>
        public double get_YoungModulus(Standards s) => this[s];
        public void set_YoungModulus(Standards s, double value) => this[s] = value;

        /// <summary>Adds a property group for the standard, copied from the group it falls back to (parent or default) when copyFallback is set.</summary>
        public void Add(Standards s, bool copyFallback)
        {
            // A standard that already has a group is left untouched, so repeated calls add
            // nothing.
            if (Exists(s)) return;
            // Both fallback flags follow copyFallback. When it is false, no parent or default
            // group is looked up, and the standard gets a fresh empty group.
            int from = FTools.IndexOf(s, copyFallback, copyFallback);
            if (from >= 0) Copy(FTools.GetStandard(from), s); else FTools.AddGroup(s);
        }

        public void Remove(Standards s)
        {
            int i = FTools.IndexOf(s, false, false);
            // The index comes from a lookup without fallbacks, so only the standard's own group is
            // removed. A standard without one is ignored.
            if (i >= 0) data.Properties.PropertyGroups.RemoveAt(i);
        }

        public bool ContainsProperties() => data.Properties.PropertyGroups.Count > 0;

        /// <summary>Takes over the property groups of another material (copies of them).</summary>
        public void AssignProperties(TMaterial source)
        {
            // The source's properties are cloned and relabelled with this material's ID, so the
            // two materials do not share one property object.
            var properties = (GalreTia.UBSM.Analysis.MaterialProperties)source.data.Properties.Clone();
            properties.MaterialID = ID;
            data.Properties = properties;
            // The tools are rebuilt after the swap, so later calls here use tools created over the
            // new properties.
            FTools = new TUBSMMaterialTools(data);
        }

        /// <summary>Without a library default, the material starts with an empty group of the default standard.</summary>
        public void InitialisationWithDefaultValuesWithoutLibrary(GalreTia.UBSM.Physical.MaterialType type)
        {
            // An existing default group is kept as it is.
            if (FTools.IndexOf(Standards.Default, false, false) < 0) FTools.AddGroup(Standards.Default);
        }

        /// <summary>Sub type of a stainless steel, stored with the default standard.</summary>
        public EStainlessSubType MatSubType
        {
            // With no sub type stored, ferritic is reported.
            get => FTools.Exists(EMaterialProperties.MATSUBTYPE, Standards.Default, true, true) ? (EStainlessSubType)FTools.GetIntegerValue(EMaterialProperties.MATSUBTYPE, Standards.Default) : EStainlessSubType.ferritic;
            // The enum is stored as a number through a byte cast, and the getter reads it back as
            // an integer.
            set => SetValue(Standards.Default, EMaterialProperties.MATSUBTYPE, (double)(byte)value);
        }

        // thermal
        public double get_Emissivity(Standards s) => FTools.GetValue(EMaterialProperties.EMISSIVITY, s);
        /// <summary>
        /// A missing capacity type reads as hcNone.
        /// </summary>
        public ECapacityType get_CapacityType(Standards s) =>
            FTools.Exists(EMaterialProperties.CAPACITYTYPE, s, true, true) ? (ECapacityType)FTools.GetIntegerValue(EMaterialProperties.CAPACITYTYPE, s) : ECapacityType.hcNone;
        public TFunctionData get_CustomCapacityData(Standards s) => GetFunctionData(s, EMaterialProperties.CUSTOMCAPACITYFUNCTION, EMaterialProperties.CUSTOMCAPACITYNAME);
        public TFunctionData get_CustomConductivityData(Standards s) => GetFunctionData(s, EMaterialProperties.CUSTOMCONDUCTIVITYFUNCTION, EMaterialProperties.CUSTOMCONDUCTIVITYNAME);

        TFunctionData GetFunctionData(Standards s, string key, string nameKey)
        {
            // Without a function under the key, the caller gets null, not empty data.
            if (!FTools.FunctionExists(key, s, true, true)) return null;
            var f = FTools.GetFunction(key, s);
            var data = new doublexy[f.Points.Count];
            // Each function point is copied into a doublexy, for example a point (20, 45) gives x
            // 20 and y 45.
            for (int i = 0; i < data.Length; i++) { data[i].x = f.Points[i].X; data[i].y = f.Points[i].Y; }
            // A missing name key leaves the name empty.
            return new TFunctionData { Name = FTools.Exists(nameKey, s, true, true) ? FTools.GetTextValue(nameKey, s) : "", Data = data, Interpolation = f.InterpolationMethod };
        }
    }

    public partial class EMaterialProperties
    {
        /// <summary>The class reference under the names the timber frames give it.</summary>
        public partial class __ndae8fcedace49f4a86f743b6 : hd { public static hd __nb235c1e93c71e7796b98d39c => Instance; }
        /// <summary>
        /// Timber is one more name for the hd instance.
        /// </summary>
        public static class TMaterialKind { public static hd Timber => hd.Instance; }
    }
}
