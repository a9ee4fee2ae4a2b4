/*
 * Groups the thickness and strength labels and the edit button of one strength entry into a single
 * value.
 */
namespace Frm_SteelParameters
{
    using Borland.Vcl;
    using Borland.Delphi;
    using System.Runtime.InteropServices;

    [TUnitNameAttribute("Frm_SteelParameters")]
    [StructLayout(LayoutKind.Auto)]
    public struct TStrengthTypeComponents
    {
        public TLabel lblThicknessUnits;
        public TLabel lblNoThickness;
        public TLabel lblStrengthUnits;
        public TLabel lblNoStrength;
        public TSpeedButton sbEdit;

        static TStrengthTypeComponents()
        {
            // Touching the struct first runs the Frm_SteelParameters unit's type initializer.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_SteelParameters.Units.Frm_SteelParameters).TypeHandle);
        }
    }
}
