

using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;

using GalreTia.UBSM.General;

namespace FenbeBex.View
{
    /// <summary>
    /// Holds the standard the user has selected.
    /// </summary>
    public class TSelectedStandard
    {
        Standards FUserValue;

        public TSelectedStandard(Standards initialValue) { InitialValue = initialValue; }

        /// <summary>The standard the dialog starts with.</summary>
        public Standards InitialValue { get; }

        /// <summary>The standard the user chose; UserValueSet tells whether there is one.</summary>
        public Standards UserValue { get => FUserValue; set { FUserValue = value; UserValueSet = true; } }

        public bool UserValueSet { get; private set; }
    }
}
