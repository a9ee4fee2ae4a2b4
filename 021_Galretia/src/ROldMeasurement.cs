/*
 * A small value record holding an integer afm and an ELinePosition pos, both set by the
 * constructor, with eBegin declared as the default for pos. Its static constructor runs
 * SectionIO's type initializer first.
 */
namespace GalreTia
{
    using Borland.Delphi;
    using GalreTia.UBSM;
    using GalreTia.UBSM.General;
    using GalreTia.Units;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [global::Borland.Delphi.TUnitNameAttribute("GalreTia.SectionIO")]
    [global::System.Runtime.InteropServices.StructLayoutAttribute(LayoutKind.Auto)]
    public struct ROldMeasurement
    {
        public int afm;
        public ELinePosition pos;
        public ROldMeasurement([In] int afm, [DefaultParameterValue(ELinePosition.eBegin)] ELinePosition pos)
        {
            this.afm = afm;
            this.pos = pos;
        }
        static ROldMeasurement()
        {
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
        }
    }
}
