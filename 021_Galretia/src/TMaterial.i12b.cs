using GalreTia;
using GalreTia.UBSM.General;

namespace Galretia
{
    public partial class TMaterial
    {
        // timber (SIA): the eta factors and phi, under the keys of EMaterialProperties
        void SetEtaMod(Standards s, int serviceClass, string duration, double value) => SetValue(s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.Instance, serviceClass, duration), value);
        public void SetTimber_EtaMod_Permanent(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.PERMANENT, value);
        public void SetTimber_EtaMod_LongTerm(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.LONGTERM, value);
        public void SetTimber_EtaMod_MediumTerm(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.MEDIUMTERM, value);
        public void SetTimber_EtaMod_ShortTerm(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.SHORTTERM, value);
        public void SetTimber_EtaMod_Instantaneous(Standards s, int serviceClass, double value) => SetEtaMod(s, serviceClass, EMaterialProperties.INSTANTANEOUS, value);
        public void SetTimber_phi(Standards s, int serviceClass, double value) => SetValue(s, EMaterialProperties.GetPhi(EMaterialProperties.hd.Instance, serviceClass), value);
        public void SetTimber_EtaWStrength(Standards s, int serviceClass, double value) => SetValue(s, EMaterialProperties.GetEtaWStrength(EMaterialProperties.hd.Instance, serviceClass), value);
        public void SetTimber_EtaWStiffness(Standards s, int serviceClass, double value) => SetValue(s, EMaterialProperties.GetEtaWStiffness(EMaterialProperties.hd.Instance, serviceClass), value);
        public void SetTimber_GammaMOverEtaM(Standards s, double value) => SetValue(s, EMaterialProperties.GAMMAMOVERETAM, value);
        public void SetTimber_EtaT(Standards s, double value) => SetValue(s, EMaterialProperties.ETAT, value);

        // thermal
        public double get_Emissivity(Standards s) => FTools.GetValue(EMaterialProperties.EMISSIVITY, s);
        public ECapacityType get_CapacityType(Standards s) =>
            FTools.Exists(EMaterialProperties.CAPACITYTYPE, s, true, true) ? (ECapacityType)FTools.GetIntegerValue(EMaterialProperties.CAPACITYTYPE, s) : ECapacityType.hcNone;
        public TFunctionData get_CustomCapacityData(Standards s) => GetFunctionData(s, EMaterialProperties.CUSTOMCAPACITYFUNCTION, EMaterialProperties.CUSTOMCAPACITYNAME);
        public TFunctionData get_CustomConductivityData(Standards s) => GetFunctionData(s, EMaterialProperties.CUSTOMCONDUCTIVITYFUNCTION, EMaterialProperties.CUSTOMCONDUCTIVITYNAME);

        TFunctionData GetFunctionData(Standards s, string key, string nameKey)
        {
            if (!FTools.FunctionExists(key, s, true, true)) return null;
            var f = FTools.GetFunction(key, s);
            var data = new doublexy[f.Points.Count];
            for (int i = 0; i < data.Length; i++) { data[i].x = f.Points[i].X; data[i].y = f.Points[i].Y; }
            return new TFunctionData { Name = FTools.Exists(nameKey, s, true, true) ? FTools.GetTextValue(nameKey, s) : "", Data = data, Interpolation = f.InterpolationMethod };
        }
    }

    public partial class EMaterialProperties
    {
        /// <summary>The class reference under the names the timber frames give it.</summary>
        public partial class __ndae8fcedace49f4a86f743b6 : hd { public static hd __nb235c1e93c71e7796b98d39c => Instance; }
        public static class TMaterialKind { public static hd Timber => hd.Instance; }
    }
}
