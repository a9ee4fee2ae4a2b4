/*
 * Defines one UInt16 constant, WM_VISUALISATIONREADY, with the value 0x0400 + 0x01, that is 1025.
 */
using System;

namespace FenbeBex.GUI.Units
{
    public sealed class SectionOverview
    {
        #region constants

        public const UInt16 WM_VISUALISATIONREADY = 0x0400 + 0x01;

        #endregion constants
    }
}
