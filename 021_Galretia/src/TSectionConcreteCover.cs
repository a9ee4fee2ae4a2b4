/*
 * A legacy item that carries one TConcreteCover value, with the given ID and the fixed kind text
 * "ConcreteCover" passed to the base TLegacyItem.
 */
namespace GalreTia
{
    using System;
    using Borland.Delphi;
    using GalreTia.UBSM;
    using GalreTia.UBSM.General;
    using GalreTia.Units;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [global::Borland.Delphi.TUnitNameAttribute("GalreTia.SectionIO")]
    public class TSectionConcreteCover : Galretia.TLegacyItem
    {
        public TConcreteCover cover;
        public TSectionConcreteCover([In] Guid ID, [In] TConcreteCover cover) : 
                base(ID, "ConcreteCover")
        {
            this.cover = cover;
        }
        /// <summary>
        /// Equal only when Value is a TSectionConcreteCover, the base comparison holds and the
        /// covers compare equal. A null or other-typed Value gives false, and the cover check is
        /// skipped once the base check fails.
        /// </summary>
        public override bool Equals([In] object Value)
        {
            bool result = false;
            if (Value is TSectionConcreteCover)
            {
                result = base.Equals(Value);
                if (result)
                {
                    result = this.cover.Equals((((TSectionConcreteCover)Value)).cover);
                }
            }
            return result;
        }
        static TSectionConcreteCover()
        {
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
        }
    }
}
