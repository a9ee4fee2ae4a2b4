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
            : this() { FFilters = filters; FOwner = owner; }

        internal ArrayList FFilters = new ArrayList();
        internal System.ComponentModel.Component FOwner;

        /// <summary>One menu item per filter, with a sub item per child filter.</summary>
        public ArrayList GetMenus()
        {
            var result = new ArrayList();
            foreach (TFilterNode filter in FFilters) result.Add(GetMenu(filter));
            return result;
        }

        internal TMenuItem GetMenu(TFilterNode filter)
        {
            var result = new TMenuItem(FOwner) { Caption = filter.Name };
            foreach (TFilterNode child in filter.Children) result.Add(GetMenu(child));
            return result;
        }

        /// <summary>
        /// Parameterless constructor; the list constructor chains to it before using its arguments.
        /// </summary>
        public TFilterPanel() { }
    }
}
