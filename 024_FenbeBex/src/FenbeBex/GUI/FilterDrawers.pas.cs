/*
 * Creates factory records for the filter drawers and items, the section and list selection view
 * models, two combo boxes, a library panel, a status frame, the splash view models and forms, and
 * a temporary item manager. Each outer class has a nested class whose constructor stores the outer
 * type's TypeHandle in FInstanceTypeHandle and, for most of them, a parent record in FClassParent.
 * Each nested class's static constructor puts one instance of that nested class into a static
 * field and then forces the outer type's static constructor to run. The nested classes also have
 * one or more creation methods that build the outer type from the arguments given. The drawer
 * records add CanDraw, which tests whether an item fits, and GetVisualisation, which builds a
 * control under a parent and loads the item into it; most of these cast without checking, so they
 * rely on CanDraw having accepted the item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using FenbeBex.ViewModel;
using Galretia;

namespace FenbeBex.GUI
{
    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public abstract partial class TFilterBitmapItem : TLabeledBitmapItemDrawer
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class dv : TLabeledBitmapItemDrawer.dm
        {
            /// <summary>
            /// Records TFilterBitmapItem as the created type and lo on TLabeledBitmapItemDrawer.dm
            /// as the parent record; dw, ec and ee run this constructor first and then overwrite
            /// both fields with their own values.
            /// </summary>
            public dv()
            {
                FInstanceTypeHandle = typeof(TFilterBitmapItem).TypeHandle;
                FClassParent = TLabeledBitmapItemDrawer.dm.lo;
            }
            /// <summary>
            /// Runs once before dv is first used. The new dv is stored in lw, which the dw, ec and
            /// ee constructors read as their FClassParent.
            /// </summary>
            static dv()
            {
                lw = new TFilterBitmapItem.dv();
                // Runs TFilterBitmapItem's static constructor only after lw is set;
                // RunClassConstructor does nothing if that constructor has already run.
                RuntimeHelpers.RunClassConstructor(typeof(TFilterBitmapItem).TypeHandle);
            }
            /// <summary>
            /// Returns null and not an instance because TFilterBitmapItem is abstract and can't be
            /// constructed, so a caller holding a plain dv gets no object back.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return null;
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TSectionTypeFilterBitmapItem : TFilterBitmapItem
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class dw : TFilterBitmapItem.dv
        {
            /// <summary>
            /// The base dv constructor has already stored TFilterBitmapItem and lo. Both values are
            /// replaced here, so this record names TSectionTypeFilterBitmapItem with lw as its
            /// parent. lw is already set because dv's static constructor runs before any dv-derived
            /// instance is built.
            /// </summary>
            public dw()
            {
                FInstanceTypeHandle = typeof(TSectionTypeFilterBitmapItem).TypeHandle;
                FClassParent = TFilterBitmapItem.dv.lw;
            }
            static dw()
            {
                // The single dw built here goes into lx before TSectionTypeFilterBitmapItem's own
                // static constructor is forced.
                lx = new TSectionTypeFilterBitmapItem.dw();
                RuntimeHelpers.RunClassConstructor(typeof(TSectionTypeFilterBitmapItem).TypeHandle);
            }
            /// <summary>
            /// Builds a TSectionTypeFilterBitmapItem with AOwner passed through unchanged as its
            /// owner component.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TSectionTypeFilterBitmapItem(AOwner);
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TFilterFlowPanelDrawer : TItemDrawer
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class dx : TItemDrawer.__n4b3d3d3e291fa7c4580b9466
        {
            /// <summary>
            /// Like every drawer record in this file, this one takes its parent from the
            /// TItemDrawer base record's __nb235c1e93c71e7796b98d39c field and not from a bitmap
            /// item record.
            /// </summary>
            public dx()
            {
                FInstanceTypeHandle = typeof(TFilterFlowPanelDrawer).TypeHandle;
                FClassParent = TItemDrawer.__n4b3d3d3e291fa7c4580b9466.__nb235c1e93c71e7796b98d39c;
            }
            static dx()
            {
                ly = new TFilterFlowPanelDrawer.dx();
                RuntimeHelpers.RunClassConstructor(typeof(TFilterFlowPanelDrawer).TypeHandle);
            }
            /// <summary>
            /// Builds a TFilterNodeFlowPanelItem with no owner component and hands it the drawers
            /// array. It places the panel under parent, loads the node and returns the panel as a
            /// Component.
            /// </summary>
            public override System.ComponentModel.Component GetVisualisation(object item, Borland.Vcl.TWinControl parent, params TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] drawers)
            {
                if (drawers != null)
                {
                    // This is a shallow copy: the array is new, but the drawer objects in it are
                    // shared. Later writes to the caller's array don't reach the panel. A null
                    // array stays null and is passed on as null.
                    drawers = (TItemDrawer.__n4b3d3d3e291fa7c4580b9466[])drawers.Clone();
                }
                TFilterNodeFlowPanelItem b = new TFilterNodeFlowPanelItem(null, drawers);
                // Parent is assigned before Load, in the same order every drawer in this file
                // uses.
                b.Parent = parent;
                // This is a direct cast, so an item that isn't a TFilterNode throws
                // InvalidCastException here. The method relies on CanDraw having accepted the
                // item.
                b.Load((TFilterNode)(item));
                return b;
            }
            /// <summary>
            /// Accepts only a visible TFilterNode with at least one direct child that is a
            /// TSectionTypeFilter, and stops scanning at the first such child. For children [A, S,
            /// B], where S is a TSectionTypeFilter: at b=0, c stays false; at b=1, c turns true; b
            /// then becomes 2 and the loop ends without reading B. A visible node with no children,
            /// a hidden node, null, or any other type all give false.
            /// </summary>
            public override Boolean CanDraw(object item)
            {
                int b = default;
                Boolean c = default;
                c = false;
                if (item is TFilterNode && (item as TFilterNode).Visible)
                {
                    b = 0;
                    // & does not short-circuit, so both operands are evaluated on every pass. The
                    // loop ends when b reaches Count or when c turns true.
                    while (b < (item as TFilterNode).Children.Count & !c)
                    {
                        c = (item as TFilterNode).Children[b] as TSectionTypeFilter != null;
                        b++;
                    }
                }
                return c;
            }
            /// <summary>
            /// Returns a new TFilterFlowPanelDrawer on every call.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TFilterFlowPanelDrawer();
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TFilterNodeCheckListBoxDrawer : TItemDrawer
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class dz : TItemDrawer.__n4b3d3d3e291fa7c4580b9466
        {
            public dz()
            {
                // Stores TFilterNodeCheckListBoxDrawer as the created type; the parent record is
                // the same TItemDrawer base record the other drawers use.
                FInstanceTypeHandle = typeof(TFilterNodeCheckListBoxDrawer).TypeHandle;
                FClassParent = TItemDrawer.__n4b3d3d3e291fa7c4580b9466.__nb235c1e93c71e7796b98d39c;
            }
            static dz()
            {
                ma = new TFilterNodeCheckListBoxDrawer.dz();
                RuntimeHelpers.RunClassConstructor(typeof(TFilterNodeCheckListBoxDrawer).TypeHandle);
            }
            /// <summary>
            /// Builds a TFilterNodeCheckListItem with a null owner component, places it under
            /// parent, loads the node into it and returns it. The cast at Load throws for anything
            /// that isn't a TFilterNode.
            /// </summary>
            public override System.ComponentModel.Component GetVisualisation(object item, Borland.Vcl.TWinControl parent, params TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] drawers)
            {
                if (drawers != null)
                {
                    drawers = (TItemDrawer.__n4b3d3d3e291fa7c4580b9466[])drawers.Clone();
                }
                TFilterNodeCheckListItem b = new TFilterNodeCheckListItem(null);
                b.Parent = parent;
                b.Load((TFilterNode)(item));
                return b;
            }
            /// <summary>
            /// True for any visible TFilterNode with one or more children of any type. Every node
            /// the flow panel drawer accepts is therefore accepted here too. Items that aren't
            /// TFilterNode give false without Children being read. Example: a visible node with 2
            /// children sets c = 1 and returns true; a hidden node or one with 0 children sets c =
            /// 0 and returns false.
            /// </summary>
            public override Boolean CanDraw(object item)
            {
                Boolean b = default;
                b = item is TFilterNode;
                if (b)
                {
                    int c;
                    // Both operands of & are evaluated, so Children.Count is read even when the
                    // node is hidden.
                    if ((item as TFilterNode).Children.Count > 0 & (item as TFilterNode).Visible)
                    {
                        c = 1;
                    }
                    else
                    {
                        c = 0;
                    }
                    // Turns the 1 or 0 flag back into a Boolean; only a TFilterNode reaches this
                    // branch.
                    b = c != 0;
                }
                return b;
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TFilterNodeCheckListBoxDrawer();
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TFilterNodeCheckListItem : TCheckListBoxItemsDrawer
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ea : TCheckListBoxItemsDrawer.dp
        {
            public ea()
            {
                FInstanceTypeHandle = typeof(TFilterNodeCheckListItem).TypeHandle;
                FClassParent = TCheckListBoxItemsDrawer.dp.lq;
            }
            static ea()
            {
                mb = new TFilterNodeCheckListItem.ea();
                RuntimeHelpers.RunClassConstructor(typeof(TFilterNodeCheckListItem).TypeHandle);
            }
            /// <summary>
            /// Builds a TFilterNodeCheckListItem owned by AOwner. The check list drawer's
            /// GetVisualisation does not use this method; it calls the constructor directly with a
            /// null owner.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TFilterNodeCheckListItem(AOwner);
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TMaterialTypeFilterBitmapDrawer : TItemDrawer
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class eb : TItemDrawer.__n4b3d3d3e291fa7c4580b9466
        {
            public eb()
            {
                FInstanceTypeHandle = typeof(TMaterialTypeFilterBitmapDrawer).TypeHandle;
                FClassParent = TItemDrawer.__n4b3d3d3e291fa7c4580b9466.__nb235c1e93c71e7796b98d39c;
            }
            static eb()
            {
                mc = new TMaterialTypeFilterBitmapDrawer.eb();
                RuntimeHelpers.RunClassConstructor(typeof(TMaterialTypeFilterBitmapDrawer).TypeHandle);
            }
            /// <summary>
            /// Builds a TMaterialTypeFilterBitmapItem that has parent as both its owner component
            /// and its Parent, then loads the filter into it. The local variable is typed as the
            /// abstract TFilterBitmapItem base, but the object is the concrete material item.
            /// </summary>
            public override System.ComponentModel.Component GetVisualisation(object item, Borland.Vcl.TWinControl parent, params TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] drawers)
            {
                if (drawers != null)
                {
                    drawers = (TItemDrawer.__n4b3d3d3e291fa7c4580b9466[])drawers.Clone();
                }
                TFilterBitmapItem b = new TMaterialTypeFilterBitmapItem(parent);
                b.Parent = parent;
                // Casts to TMaterialTypeFilter, the only type CanDraw accepts; any other item
                // throws InvalidCastException.
                b.Load((TMaterialTypeFilter)(item));
                return b;
            }
            /// <summary>
            /// is also matches subclasses of TMaterialTypeFilter, and a null item gives false.
            /// </summary>
            public override Boolean CanDraw(object item)
            {
                Boolean responseValue = item is TMaterialTypeFilter;
                return responseValue;
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                // Returns a new TMaterialTypeFilterBitmapDrawer on every call; no instance is
                // reused.
                return new TMaterialTypeFilterBitmapDrawer();
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TMaterialTypeFilterBitmapItem : TFilterBitmapItem
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ec : TFilterBitmapItem.dv
        {
            public ec()
            {
                // Overwrites the TFilterBitmapItem values the base dv constructor stored, naming
                // TMaterialTypeFilterBitmapItem with lw as its parent.
                FInstanceTypeHandle = typeof(TMaterialTypeFilterBitmapItem).TypeHandle;
                FClassParent = TFilterBitmapItem.dv.lw;
            }
            static ec()
            {
                md = new TMaterialTypeFilterBitmapItem.ec();
                RuntimeHelpers.RunClassConstructor(typeof(TMaterialTypeFilterBitmapItem).TypeHandle);
            }
            /// <summary>
            /// Builds a TMaterialTypeFilterBitmapItem owned by AOwner. The material drawer calls
            /// the constructor directly with parent as the owner and does not use this method.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TMaterialTypeFilterBitmapItem(AOwner);
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TFilterAdvancedPanelItem : TAdvancedPanel
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ed : TAdvancedPanel.cu
        {
            public ed()
            {
                // Stores TFilterAdvancedPanelItem as the created type, with ky on
                // TAdvancedPanel.cu as its parent record.
                FInstanceTypeHandle = typeof(TFilterAdvancedPanelItem).TypeHandle;
                FClassParent = TAdvancedPanel.cu.ky;
            }
            static ed()
            {
                me = new TFilterAdvancedPanelItem.ed();
                RuntimeHelpers.RunClassConstructor(typeof(TFilterAdvancedPanelItem).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Builds a TFilterAdvancedPanelItem owned by AOwner.
                return new TFilterAdvancedPanelItem(AOwner);
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TOriginFilterBitmapItem : TFilterBitmapItem
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ee : TFilterBitmapItem.dv
        {
            public ee()
            {
                // Replaces the base dv values so this record names TOriginFilterBitmapItem with lw
                // as its parent.
                FInstanceTypeHandle = typeof(TOriginFilterBitmapItem).TypeHandle;
                FClassParent = TFilterBitmapItem.dv.lw;
            }
            static ee()
            {
                mf = new TOriginFilterBitmapItem.ee();
                RuntimeHelpers.RunClassConstructor(typeof(TOriginFilterBitmapItem).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Builds a TOriginFilterBitmapItem owned by AOwner.
                return new TOriginFilterBitmapItem(AOwner);
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TOriginFilterBitmapDrawer : TItemDrawer
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ef : TItemDrawer.__n4b3d3d3e291fa7c4580b9466
        {
            public ef()
            {
                FInstanceTypeHandle = typeof(TOriginFilterBitmapDrawer).TypeHandle;
                FClassParent = TItemDrawer.__n4b3d3d3e291fa7c4580b9466.__nb235c1e93c71e7796b98d39c;
            }
            static ef()
            {
                mg = new TOriginFilterBitmapDrawer.ef();
                RuntimeHelpers.RunClassConstructor(typeof(TOriginFilterBitmapDrawer).TypeHandle);
            }
            /// <summary>
            /// Follows the same steps as the material filter drawer: parent serves as both owner
            /// and Parent, and the filter is loaded after the control has been placed.
            /// </summary>
            public override System.ComponentModel.Component GetVisualisation(object item, Borland.Vcl.TWinControl parent, params TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] drawers)
            {
                if (drawers != null)
                {
                    drawers = (TItemDrawer.__n4b3d3d3e291fa7c4580b9466[])drawers.Clone();
                }
                TOriginFilterBitmapItem b = new TOriginFilterBitmapItem(parent);
                b.Parent = parent;
                // Casts to TOriginFilter; an item that CanDraw would reject throws
                // InvalidCastException here.
                b.Load((TOriginFilter)(item));
                return b;
            }
            public override Boolean CanDraw(object item)
            {
                // True for a TOriginFilter or any subclass of it; null and other types give false.
                Boolean responseValue = item is TOriginFilter;
                return responseValue;
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TOriginFilterBitmapDrawer();
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TFilterPopupMenuItem : TPopupMenuDrawer
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class eg : TPopupMenuDrawer.ds
        {
            public eg()
            {
                FInstanceTypeHandle = typeof(TFilterPopupMenuItem).TypeHandle;
                FClassParent = TPopupMenuDrawer.ds.lt;
            }
            static eg()
            {
                mh = new TFilterPopupMenuItem.eg();
                RuntimeHelpers.RunClassConstructor(typeof(TFilterPopupMenuItem).TypeHandle);
            }
            /// <summary>
            /// This method is declared override, so a call through a TPopupMenuDrawer.ds reference
            /// that holds an eg builds a TFilterPopupMenuItem.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TFilterPopupMenuItem(AOwner);
            }
        }

    }

    [TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TFilterMenuItemDrawer : TItemDrawer
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class eh : TItemDrawer.__n4b3d3d3e291fa7c4580b9466
        {
            public eh()
            {
                FInstanceTypeHandle = typeof(TFilterMenuItemDrawer).TypeHandle;
                FClassParent = TItemDrawer.__n4b3d3d3e291fa7c4580b9466.__nb235c1e93c71e7796b98d39c;
            }
            static eh()
            {
                mi = new TFilterMenuItemDrawer.eh();
                RuntimeHelpers.RunClassConstructor(typeof(TFilterMenuItemDrawer).TypeHandle);
            }
            /// <summary>
            /// Accepts either a single TFilterNode or an ArrayList of them. Each node becomes a
            /// menu entry through ToMenu, and the list of entries is loaded into a TPopupMenuDrawer
            /// that has parent as its owner. For any other item, b stays null and the method
            /// returns null instead of the menu. Through CanDraw, only the single-node form can
            /// arrive.
            /// </summary>
            public override System.ComponentModel.Component GetVisualisation(object item, Borland.Vcl.TWinControl parent, params TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] drawers)
            {
                if (drawers != null)
                {
                    drawers = (TItemDrawer.__n4b3d3d3e291fa7c4580b9466[])drawers.Clone();
                }
                ArrayList b = default;
                int c = default;
                int e = default;
                TPopupMenuDrawer g = new TPopupMenuDrawer(parent);
                if (item is TFilterNode)
                {
                    b = new ArrayList();
                    // A single node becomes a one-entry list, so Load always receives an
                    // ArrayList.
                    b.Add(ToMenu((TFilterNode)(item)));
                }
                else if (item is ArrayList)
                {
                    b = new ArrayList();
                    int first = 0;
                    // Loop bounds: for 3 nodes, c = 2 and e = 0. c is then raised to 3, and the
                    // do-while adds entries for e = 0, 1 and 2, stopping when e equals 3. For an
                    // empty list, c = -1 and the guard fails, but b is already an empty list, so
                    // an empty menu is still loaded and returned.
                    c = (item as ArrayList).Count - 1;
                    e = first;
                    if (c >= e)
                    {
                        c++;
                        do
                        {
                            // Every element is cast to TFilterNode. An element of any other type
                            // throws InvalidCastException partway through, after the earlier
                            // entries have been added to b.
                            b.Add(ToMenu((TFilterNode)((item as ArrayList)[e])));
                            e = e + 1;
                        }
                        while (e != c);
                    }
                }
                System.ComponentModel.Component h = default;
                // Only a null b, meaning the item was neither form, leads to a null result; an
                // empty list still counts as built.
                if (b != null)
                {
                    g.Load(b);
                    h = g;
                }
                return h;
            }
            public override Boolean CanDraw(object item)
            {
                // Accepts only TFilterNode. The ArrayList form that GetVisualisation also handles
                // is rejected here.
                Boolean responseValue = item is TFilterNode;
                return responseValue;
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TFilterMenuItemDrawer();
            }
        }

    }

}

namespace FenbeBex.ViewModel
{
    [TUnitName("FenbeBex.ViewModel.LocalSectionSelection")]
    public partial class TLocalSectionSelectionViewModel : ILibrarySelectionViewModel, ICloneable, IBasicItemList, IDisposable
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ek : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Only FInstanceTypeHandle is set here. This constructor assigns no FClassParent,
            /// which is also true of the other records in this file built on
            /// Borland.Delphi.__na21253d601aa31a4612b438b.
            /// </summary>
            public ek() : base()
            {
                FInstanceTypeHandle = typeof(TLocalSectionSelectionViewModel).TypeHandle;
            }
            static ek()
            {
                // Stores the single ek in ml, then forces TLocalSectionSelectionViewModel's static
                // constructor.
                ml = new TLocalSectionSelectionViewModel.ek();
                RuntimeHelpers.RunClassConstructor(typeof(TLocalSectionSelectionViewModel).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(ArrayList sections)
            {
                // Passes the caller's sections list on unchanged, including null.
                return new TLocalSectionSelectionViewModel(sections);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                // Supplies a new empty ArrayList, so a view model built through this overload
                // starts with no sections and a list that is not null.
                return new TLocalSectionSelectionViewModel(new ArrayList());
            }
        }

    }
}

namespace FenbeBex.GUI
{
    [TUnitName("FenbeBex.GUI.SectionShapeComboBox")]
    public partial class TSectionShapeComboBox : Borland.Vcl.TComboBox
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class el : Borland.Vcl.TComboBox.__nc661df2845af8e87fc34a356
        {
            public el()
            {
                FInstanceTypeHandle = typeof(TSectionShapeComboBox).TypeHandle;
                // The parent record is the __nb235c1e93c71e7796b98d39c field on the TComboBox base
                // record.
                FClassParent = Borland.Vcl.TComboBox.__nc661df2845af8e87fc34a356.__nb235c1e93c71e7796b98d39c;
            }
            static el()
            {
                mm = new TSectionShapeComboBox.el();
                RuntimeHelpers.RunClassConstructor(typeof(TSectionShapeComboBox).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // This method is declared override, so a call through the TComboBox base record
                // reference that holds an el creates a TSectionShapeComboBox.
                return new TSectionShapeComboBox(AOwner);
            }
        }

    }
}

namespace FenbeBex.GUI
{
    [TUnitName("FenbeBex.GUI.LibraryCombobox")]
    public partial class TExtComboBox : Borland.Vcl.TComboBox
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class em : Borland.Vcl.TComboBox.__nc661df2845af8e87fc34a356
        {
            public em()
            {
                FInstanceTypeHandle = typeof(TExtComboBox).TypeHandle;
                FClassParent = Borland.Vcl.TComboBox.__nc661df2845af8e87fc34a356.__nb235c1e93c71e7796b98d39c;
            }
            static em()
            {
                mn = new TExtComboBox.em();
                RuntimeHelpers.RunClassConstructor(typeof(TExtComboBox).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Builds a TExtComboBox owned by AOwner; as an override, it answers calls made
                // through the TComboBox base record.
                return new TExtComboBox(AOwner);
            }
        }

    }

    [TUnitName("FenbeBex.GUI.LibraryCombobox")]
    public partial class TLibraryCombobox : Borland.Vcl.TCustomPanel
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class en : Borland.Vcl.TCustomPanel.__nde9186c65e245920356fb073
        {
            public en()
            {
                FInstanceTypeHandle = typeof(TLibraryCombobox).TypeHandle;
                // The parent record comes from the TCustomPanel base record, not from a combo box
                // record, because TLibraryCombobox derives from TCustomPanel.
                FClassParent = Borland.Vcl.TCustomPanel.__nde9186c65e245920356fb073.__nb235c1e93c71e7796b98d39c;
            }
            static en()
            {
                mo = new TLibraryCombobox.en();
                RuntimeHelpers.RunClassConstructor(typeof(TLibraryCombobox).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Builds a TLibraryCombobox owned by AOwner.
                return new TLibraryCombobox(AOwner);
            }
        }

    }
}

namespace FenbeBex.ViewModel
{
    [TUnitName("FenbeBex.ViewModel.FilteredGUIDListSelection")]
    public partial class TStaticListSelectionViewModel : ILibrarySelectionViewModel, IBasicItemList, IDisposable
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class eo : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public eo() : base()
            {
                FInstanceTypeHandle = typeof(TStaticListSelectionViewModel).TypeHandle;
            }
            static eo()
            {
                // Stores the single eo in mp; ep's constructor later reads mp as its parent
                // record.
                mp = new TStaticListSelectionViewModel.eo();
                RuntimeHelpers.RunClassConstructor(typeof(TStaticListSelectionViewModel).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(IBasicItemList items, Guid selected, ArrayList filterSet, System.Collections.Generic.List<Guid> initialPositions)
            {
                // Passes all four arguments on in order: the item list, the selected Guid, the
                // filter set and the initial positions. Nothing is checked here, so null lists
                // reach the constructor exactly as given.
                return new TStaticListSelectionViewModel(items, selected, filterSet, initialPositions);
            }
        }

    }

    [TUnitName("FenbeBex.ViewModel.FilteredGUIDListSelection")]
    public partial class TDynamicListSelectionViewModel : TStaticListSelectionViewModel
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ep : TStaticListSelectionViewModel.eo
        {
            public ep()
            {
                // Replaces the handle stored by the base eo constructor with
                // TDynamicListSelectionViewModel and links this record to mp.
                FInstanceTypeHandle = typeof(TDynamicListSelectionViewModel).TypeHandle;
                FClassParent = TStaticListSelectionViewModel.eo.mp;
            }
            static ep()
            {
                mq = new TDynamicListSelectionViewModel.ep();
                RuntimeHelpers.RunClassConstructor(typeof(TDynamicListSelectionViewModel).TypeHandle);
            }
            /// <summary>
            /// C# picks this overload when the items argument's static type is
            /// IDynamicBasicItemList; for an IBasicItemList argument, the override below applies.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(IDynamicBasicItemList items, Guid selected, ArrayList filterSet, System.Collections.Generic.List<Guid> initialPositions)
            {
                return new TDynamicListSelectionViewModel(items, selected, filterSet, initialPositions);
            }
            public override object __n44d8890f883820620ec58307(IBasicItemList items, Guid selected, ArrayList filterSet, System.Collections.Generic.List<Guid> initialPositions)
            {
                // Overrides eo's factory, so a call through an eo reference that holds an ep
                // builds a TDynamicListSelectionViewModel from the same four arguments, not a
                // static one.
                return new TDynamicListSelectionViewModel(items, selected, filterSet, initialPositions);
            }
        }

    }

}

namespace FenbeBex.GUI
{
    [TUnitName("FenbeBex.GUI.SystemStatus")]
    public partial class TSystemStatusFrame : Borland.Vcl.TFrame
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class eq : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public eq()
            {
                // Stores TSystemStatusFrame as the created type, with the TFrame base record's
                // field as its parent.
                FInstanceTypeHandle = typeof(TSystemStatusFrame).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static eq()
            {
                mr = new TSystemStatusFrame.eq();
                RuntimeHelpers.RunClassConstructor(typeof(TSystemStatusFrame).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Builds a TSystemStatusFrame owned by AOwner.
                return new TSystemStatusFrame(AOwner);
            }
        }

    }
}

namespace FenbeBex.ViewModel
{
    [TUnitName("FenbeBex.ViewModel.Splash")]
    public partial class TSplashViewModelBasic
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class er : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public er() : base()
            {
                FInstanceTypeHandle = typeof(TSplashViewModelBasic).TypeHandle;
            }
            static er()
            {
                // Stores the single er in ms; es's constructor reads ms as its parent record.
                ms = new TSplashViewModelBasic.er();
                RuntimeHelpers.RunClassConstructor(typeof(TSplashViewModelBasic).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                // Takes no arguments and returns a new TSplashViewModelBasic.
                return new TSplashViewModelBasic();
            }
        }

    }

    [TUnitName("FenbeBex.ViewModel.Splash")]
    public partial class TSplashViewModel : TSplashViewModelBasic, IDisposable
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class es : TSplashViewModelBasic.er
        {
            public es()
            {
                FInstanceTypeHandle = typeof(TSplashViewModel).TypeHandle;
                // Replaces the TSplashViewModelBasic handle set by the base er constructor and
                // links this record to ms.
                FClassParent = TSplashViewModelBasic.er.ms;
            }
            static es()
            {
                mt = new TSplashViewModel.es();
                RuntimeHelpers.RunClassConstructor(typeof(TSplashViewModel).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(GalreTia.Gateway.Client.Delphi.Model model, string currentCulture, string generalMessage, Boolean isBeta, Boolean validLicense, Boolean trialPossible, Boolean licenseSearchPossible, Boolean showCulture, Boolean showMessage, Boolean showStrings, Boolean showLicense, Boolean showIsAbout, Borland.Vcl.TStringList cultures)
            {
                // Passes all thirteen arguments on in the same order. Nine of them are Booleans
                // placed side by side, so two swapped flags would still compile; any edit here
                // must keep the constructor's order exactly.
                return new TSplashViewModel(model, currentCulture, generalMessage, isBeta, validLicense, trialPossible, licenseSearchPossible, showCulture, showMessage, showStrings, showLicense, showIsAbout, cultures);
            }
        }

    }
}

namespace FenbeBex.View
{
    [TUnitName("FenbeBex.View.Splash")]
    public partial class TSplashForm : Borland.Vcl.TForm
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class et : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public et()
            {
                FInstanceTypeHandle = typeof(TSplashForm).TypeHandle;
                // The parent record is the __nb235c1e93c71e7796b98d39c field on the TForm base
                // record. eu and ev in turn read mu from this record as their parent.
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static et()
            {
                mu = new TSplashForm.et();
                RuntimeHelpers.RunClassConstructor(typeof(TSplashForm).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Builds a TSplashForm through the owner-only constructor.
                return new TSplashForm(AOwner);
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.__se6b89626c3be1d6233ffd08e.__s71702401807c30980b7bd094), System.Runtime.InteropServices.In()] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b)
            {
                // Second creation route: Dummy and b are passed unchanged to the three-argument
                // TSplashForm constructor.
                return new TSplashForm(AOwner, Dummy, b);
            }
        }

    }

    [TUnitName("FenbeBex.View.SplashDiamonds")]
    public partial class TDiamondsSplashForm : TSplashForm
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class eu : TSplashForm.et
        {
            public eu()
            {
                FInstanceTypeHandle = typeof(TDiamondsSplashForm).TypeHandle;
                // Replaces the TSplashForm values set by the base et constructor; both creation
                // routes below are overridden, so neither route can return a plain TSplashForm
                // from this record.
                FClassParent = TSplashForm.et.mu;
            }
            static eu()
            {
                mv = new TDiamondsSplashForm.eu();
                RuntimeHelpers.RunClassConstructor(typeof(TDiamondsSplashForm).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Builds a TDiamondsSplashForm owned by AOwner.
                return new TDiamondsSplashForm(AOwner);
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.__se6b89626c3be1d6233ffd08e.__s71702401807c30980b7bd094), System.Runtime.InteropServices.In()] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b)
            {
                // Passes AOwner, Dummy and b unchanged to the matching TDiamondsSplashForm
                // constructor.
                return new TDiamondsSplashForm(AOwner, Dummy, b);
            }
        }

    }

    [TUnitName("FenbeBex.View.SplashPowerConnect")]
    public partial class TPowerConnectSplashForm : TSplashForm
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ev : TSplashForm.et
        {
            public ev()
            {
                FInstanceTypeHandle = typeof(TPowerConnectSplashForm).TypeHandle;
                // Names TPowerConnectSplashForm with mu as its parent record, the same parent the
                // diamonds record uses.
                FClassParent = TSplashForm.et.mu;
            }
            static ev()
            {
                mw = new TPowerConnectSplashForm.ev();
                RuntimeHelpers.RunClassConstructor(typeof(TPowerConnectSplashForm).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Builds a TPowerConnectSplashForm owned by AOwner.
                return new TPowerConnectSplashForm(AOwner);
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.__se6b89626c3be1d6233ffd08e.__s71702401807c30980b7bd094), System.Runtime.InteropServices.In()] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b)
            {
                // Passes AOwner, Dummy and b unchanged to the matching TPowerConnectSplashForm
                // constructor.
                return new TPowerConnectSplashForm(AOwner, Dummy, b);
            }
        }

    }
}

namespace FenbeBex
{
    [TUnitName("FenbeBex.TemporaryDBItemManager")]
    public partial class TTemporaryDBItemManager
    {
                [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ew : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public ew() : base()
            {
                // Only the type handle is stored; this constructor assigns no FClassParent.
                FInstanceTypeHandle = typeof(TTemporaryDBItemManager).TypeHandle;
            }
            static ew()
            {
                // Stores the single ew in mz before forcing TTemporaryDBItemManager's static
                // constructor.
                mz = new TTemporaryDBItemManager.ew();
                RuntimeHelpers.RunClassConstructor(typeof(TTemporaryDBItemManager).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                // Returns a new TTemporaryDBItemManager on every call; this method caches nothing.
                return new TTemporaryDBItemManager();
            }
        }

    }
}
