using Borland.Vcl;
using Frm_ThermalProperties;
using Galretia;
using GalreTia;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using System.Linq;
using Xunit;

namespace Tests.FenbeBex
{
    public class MaterialFrameTests
    {
        /// <summary>A material of the type with a Eurocode group, and a standard list showing Eurocode.</summary>
        internal static TMaterialStandardList Eurocode(TMaterial material)
        {
            material.Add(Standards.Eurocode, false);
            return new TMaterialStandardList(new TComboBox(null), new TComboBox(null), new TCheckBox(null), new TSpeedButton(null), new TSpeedButton(null),
                s => true, new[] { Standards.Eurocode }, false, material, Standards.Eurocode);
        }

        /// <summary>The thermal properties frame over the material's Eurocode data, as the material dialog sets it up.</summary>
        internal static TThermalPropertiesFrame ThermalFrame(TMaterial material)
        {
            Tests.Galretia.TranslationFile.Ensure();
            var frame = new TThermalPropertiesFrame(null) { Units = new TBasicUnits(), Taalbox = new Language.TTaalbox(null) { TranslationFile = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TaalstrBDeclarations.Txt") } };
            frame.StandardList = Eurocode(material);
            frame.Material = material;
            return frame;
        }

        /// <summary>
        /// The thermal properties frame from its layout: a steel material offers none, the two EN 1993
        /// curves and a custom function; the type picked in each combo box and the emissivity typed
        /// are written into the material for the standard shown.
        /// </summary>
        [Fact]
        public void ThermalFrameWritesTheChosenCurvesAndEmissivityIntoTheMaterial()
        {
            var material = new TMaterial { MaterialType = MaterialType.Steel };
            var frame = ThermalFrame(material);
            Assert.Equal(4, frame.cbCapacityType.Items.Count);
            Assert.Equal(0, frame.cbCapacityType.ItemIndex);

            frame.cbCapacityType.ItemIndex = 2;
            frame.cbCapacityType.OnChange(frame.cbCapacityType);
            frame.cbConductivityType.ItemIndex = 3;
            frame.cbConductivityType.OnChange(frame.cbConductivityType);
            frame.edtEmissivity.Text = "0.7";

            Assert.Equal(ECapacityType.ctEN1993_1_2_2005_2, material.get_CapacityType(Standards.Eurocode));
            Assert.Equal(EConductivityType.ctCustomFunction, material.get_ConductivityType(Standards.Eurocode));
            Assert.True(frame.sbEditConductivity.Visible);
            Assert.Equal(0.7, material.get_Emissivity(Standards.Eurocode), 9);

            frame.edtEmissivity.Text = "1.5";
            Assert.Equal(0.7, material.get_Emissivity(Standards.Eurocode), 9);
            Assert.Equal(TColor.clRed, frame.edtEmissivity.Color);
        }

        /// <summary>
        /// A concrete material's conductivity curve is drawn from 20 to 1200 degrees and scaled to its
        /// largest value (at 20): the lower limit of EN 1992-1-2 ends at k(1200) / k(20) of the height,
        /// the average one at the mean of the upper and lower limits.
        /// </summary>
        [Fact]
        public void ConcreteConductivityLowerLimitAndAverageFollowEn1992()
        {
            var material = new TMaterial { MaterialType = MaterialType.Concrete };
            var frame = ThermalFrame(material);
            frame.imgConductivity.Width = 300;
            frame.imgConductivity.Height = 228;
            System.Func<double, double> upper = t => 2 - 0.2451 * t / 100 + 0.0107 * (t / 100) * (t / 100);
            System.Func<double, double> lower = t => 1.36 - 0.136 * t / 100 + 0.0057 * (t / 100) * (t / 100);
            System.Func<double, double> average = t => (upper(t) + lower(t)) / 2;
            // The plot is 200 pixels high below a 14 pixel margin; the curve's last point is at 1200.
            int End(System.Func<double, double> k) => 14 + (int)System.Math.Round(200 * (1.0 - k(1200) / k(20)));

            frame.cbConductivityType.ItemIndex = 2;
            frame.cbConductivityType.OnChange(frame.cbConductivityType);
            Assert.Equal(EConductivityType.ctEN1992_2004_1_2_3_1_Lower, material.get_ConductivityType(Standards.Eurocode));
            Assert.Equal(End(lower), frame.imgConductivity.Canvas.PenPos.Y);

            frame.cbConductivityType.ItemIndex = 3;
            frame.cbConductivityType.OnChange(frame.cbConductivityType);
            Assert.Equal(EConductivityType.ctEN1992_2004_1_2_3_1_Average, material.get_ConductivityType(Standards.Eurocode));
            Assert.Equal(End(average), frame.imgConductivity.Canvas.PenPos.Y);
        }
    }
}

namespace Tests.FenbeBex
{
    public class TimberFrameTests
    {
        /// <summary>The advanced parameters with the frame, loaded with a timber material for the standard, as the material library loads them.</summary>
        static AdvancedParameters.TAdvancedParametersCommon Load(TFrame frame, TMaterial material, Standards standard)
        {
            // The material library's language file beside the program: numbered strings "text-N".
            string file = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TaalStrMaterialLibrary.txt");
            if (!System.IO.File.Exists(file))
                System.IO.File.WriteAllText(file, string.Concat(System.Linq.Enumerable.Range(0, 70).Select(n => "Strings|s" + n + "\tString\t" + string.Join("\t", System.Linq.Enumerable.Repeat("text-" + n, 15)) + "\r\n")));
            var common = new AdvancedParameters.TAdvancedParametersCommon(null, new TBasicUnits(), 1);
            common.Load(frame);
            common.Load(new GalreTia.Gateway.Client.MaterialItem { Data = material.MaterialItem }, standard);
            return common;
        }

        static double Value(TMaterial m, string key, Standards s) => m.GetValue(s, key, true, true);

        /// <summary>
        /// The SIA timber frame from its layout: a stored phi shows in its box; eta_mod and phi typed
        /// for a service class are stored under that class's keys; a negative entry turns the box red
        /// and keeps the stored value.
        /// </summary>
        [Fact]
        public void SiaFrameShowsAndStoresTheEtaAndPhiFactorsPerServiceClass()
        {
            var material = new TMaterial { MaterialType = MaterialType.Timber };
            material.Add(Standards.SIA, false);
            material.SetTimber_phi(Standards.SIA, 1, 2);
            var frame = new Frm_TimberParametersSIA.TFrameTimberParametersSIA(null);
            var common = Load(frame, material, Standards.SIA);
            Assert.True(frame.PanelLVL.Visible);
            Assert.Equal("2", frame.Edit23.Text);

            frame.Edit5.Text = "0.8";
            frame.Edit20.Text = "0.6";
            var frameMaterial = common.FMaterial;
            Assert.Equal(0.8, Value(frameMaterial, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.Instance, 0, EMaterialProperties.PERMANENT), Standards.SIA), 9);
            Assert.Equal(0.6, Value(frameMaterial, EMaterialProperties.GetPhi(EMaterialProperties.hd.Instance, 2), Standards.SIA), 9);

            frame.Edit5.Text = "-1";
            Assert.Equal(TColor.clRed, frame.Edit5.Color);
            Assert.Equal(0.8, Value(frameMaterial, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.Instance, 0, EMaterialProperties.PERMANENT), Standards.SIA), 9);
        }

        /// <summary>
        /// The SIA frame of a material without gamma_m over eta_m shows gamma_m: a value typed there is
        /// stored as gamma_m, and the material still has no gamma_m over eta_m.
        /// </summary>
        [Fact]
        public void SiaFrameStoresGammaMTypedOnTheGammaMPanel()
        {
            var material = new TMaterial { MaterialType = MaterialType.Timber };
            material.Add(Standards.SIA, false);
            var frame = new Frm_TimberParametersSIA.TFrameTimberParametersSIA(null);
            var common = Load(frame, material, Standards.SIA);
            Assert.True(frame.PanelLVL.Visible);

            frame.Edit25.Text = "1.4";
            Assert.Equal(1.4, Value(common.FMaterial, EMaterialProperties.GAMMAM, Standards.SIA), 9);
            Assert.False(common.FMaterial.Exists(EMaterialProperties.GAMMAMOVERETAM, Standards.SIA, false, false));
        }

        /// <summary>The default timber frame from its layout: gamma_M typed is stored for the standard shown.</summary>
        [Fact]
        public void DefaultFrameStoresGammaM()
        {
            var material = new TMaterial { MaterialType = MaterialType.Timber };
            material.Add(Standards.Eurocode, false);
            var frame = new Frm_TimberParametersDefault.TFrameTimberParametersDefault(null);
            var common = Load(frame, material, Standards.Eurocode);
            frame.Edit25.Text = "1.3";
            Assert.Equal(1.3, Value(common.FMaterial, EMaterialProperties.GAMMAM, Standards.Eurocode), 9);
        }
    }
}
