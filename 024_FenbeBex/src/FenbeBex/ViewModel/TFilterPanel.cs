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
            : this()
        {
            foreach (TFilterNode filter in filters) FMenus.Add(ToMenu(filter, owner));
        }

        readonly ArrayList FMenus = new ArrayList();

        /// <summary>One menu item per filter, its children below it; clicking a leaf switches it on or off.</summary>
        public ArrayList GetMenus() => FMenus;

        static TMenuItem ToMenu(TFilterNode node, System.ComponentModel.Component owner)
        {
            var item = new TMenuItem(owner) { Caption = node.Name, Checked = node.Activated };
            foreach (TFilterNode child in node.Children) item.Add(ToMenu(child, owner));
            if (node.Children.Count == 0)
                item.OnClick = sender => { node.Activated = !node.Activated; item.Checked = node.Activated; };
            return item;
        }

        /// <summary>
        /// Parameterless constructor; the list constructor chains to it before using its arguments.
        /// </summary>
        public TFilterPanel() { }
    }
}
