using AdvancedParameters;
using Borland.Delphi.System;
using Borland.Vcl;
using Galretia;
using GalreTia.UBSM.General;
using System.Collections;

namespace FenbeBex.ViewModel
{
    /// <summary>
    /// Panel that shows a list of filters.
    /// </summary>
    public class TFilterPanel
    {
        /// <summary>
        /// Initializes a new <see cref="TFilterPanel"/> instance.
        /// </summary>
        /// <param name="filters">The list of <see cref="GalreTia.UBSM.General.TFilter"/> instances to show in the panel.</param>
        public TFilterPanel(ArrayList filters, System.ComponentModel.Component owner)
            : this() { }

        /// <summary>
        /// Parameterless constructor; the list constructor chains to it before using its arguments.
        /// </summary>
        public TFilterPanel() { }
    }
}
