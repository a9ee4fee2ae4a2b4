using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace Galretia
{
    /// <summary>
    /// Draws an item (a filter node, a section, a material) as a control inside a parent. Drawer
    /// lists hold class references (a TFilterDrawer can stand in for another): a class reference
    /// either overrides GetVisualisation/CanDraw itself, or hands the call to a new instance of its
    /// drawer class. Class references are drawers too, so a list of them is a list of drawers.
    /// </summary>
    public partial class TItemDrawer : __na21253d601aa31a4612b438b
    {
        /// <summary>The control showing item under parent, or null when this drawer draws nothing.</summary>
        public virtual Component GetVisualisation(object item, TWinControl parent, params TItemDrawer[] drawers) => null;

        public virtual bool CanDraw(object item) => false;

        public partial class TItemDrawerRef : TItemDrawer { }

        public partial class __n4b3d3d3e291fa7c4580b9466 : TItemDrawerRef
        {
            public static __n4b3d3d3e291fa7c4580b9466 __nb235c1e93c71e7796b98d39c = new __n4b3d3d3e291fa7c4580b9466(typeof(TItemDrawer));

            public __n4b3d3d3e291fa7c4580b9466() { }

            /// <summary>The class reference of a drawer class whose instances do the drawing.</summary>
            public __n4b3d3d3e291fa7c4580b9466(Type drawer)
            {
                FInstanceTypeHandle = drawer.TypeHandle;
                FClassParent = drawer == typeof(TItemDrawer) ? null : __nb235c1e93c71e7796b98d39c;
            }

            public virtual Component GetVisualisation(object item, TWinControl parent, params __n4b3d3d3e291fa7c4580b9466[] drawers)
                => NewDrawer().GetVisualisation(item, parent, Drawers(drawers));

            public override Component GetVisualisation(object item, TWinControl parent, params TItemDrawer[] drawers)
                => GetVisualisation(item, parent, References(drawers));

            public override bool CanDraw(object item) => NewDrawer().CanDraw(item);

            internal TItemDrawer NewDrawer() => (TItemDrawer)Activator.CreateInstance(InstanceType);

            /// <summary>The list as drawer instances get it: references that only stand for their class become instances.</summary>
            internal static TItemDrawer[] Drawers(__n4b3d3d3e291fa7c4580b9466[] drawers) => drawers == null ? null : Array.ConvertAll(drawers, d =>
            {
                var target = d is TFilterDrawer f && f.FInner != null ? f.FInner : d;
                return target.GetType() == typeof(__n4b3d3d3e291fa7c4580b9466) || target.GetType() == typeof(TFilterDrawer) ? target.NewDrawer() : (TItemDrawer)target;
            });

            internal static __n4b3d3d3e291fa7c4580b9466[] References(TItemDrawer[] drawers)
                => drawers == null ? null : Array.ConvertAll(drawers, d => d as __n4b3d3d3e291fa7c4580b9466 ?? new __n4b3d3d3e291fa7c4580b9466(d.GetType()));
        }

        /// <summary>A filter drawer of the drawer lists: a drawer class's reference, or one that hands the drawing to another reference.</summary>
        public partial class TFilterDrawer : __n4b3d3d3e291fa7c4580b9466
        {
            internal readonly __n4b3d3d3e291fa7c4580b9466 FInner;

            public TFilterDrawer() { }
            public TFilterDrawer(Type drawer) : base(drawer) { }

            public TFilterDrawer(__n4b3d3d3e291fa7c4580b9466 inner) : base(inner.InstanceType) { FInner = inner; }

            public override Component GetVisualisation(object item, TWinControl parent, params __n4b3d3d3e291fa7c4580b9466[] drawers)
                => FInner != null ? FInner.GetVisualisation(item, parent, drawers) : base.GetVisualisation(item, parent, drawers);

            public override bool CanDraw(object item) => FInner != null ? FInner.CanDraw(item) : base.CanDraw(item);
        }
    }
}
