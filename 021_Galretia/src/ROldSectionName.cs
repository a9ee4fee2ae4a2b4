/*
 * A plain value record with two strings and an integer index and no constructor of its own, so a
 * default instance has both strings null and index 0.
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
    public struct ROldSectionName
    {
        public string sectionName;
        public string groupName;
        public int index;
        static ROldSectionName()
        {
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
        }
    }
}
