// The metaclasses (class references) of 024 under the other names the code gives them: each such
// spelling derives from the class's metaclass, so it stands for the same class, and keeps its
// instance under the name its callers read. The components' metaclasses derive from the VCL
// component class reference (TComponentClass), whose factory creates the component.
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace FenbeBex
{
    public partial class TLibOpTools { public partial class bt : MetaTLibOpTools { } }

    public partial class TTemporaryDBItemManager { public partial class TMetaClass : ew { } }

    public partial class TMaterialTypeFilter
    {
        public partial class Meta : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Built when the class is first initialized, so it exists before any code reads it;
            /// the constructor below fixes the class it stands for to TMaterialTypeFilter.
            /// </summary>
            public static readonly Meta Instance = new Meta();
            public Meta() { FInstanceTypeHandle = typeof(TMaterialTypeFilter).TypeHandle; }
        }
    }

    public partial class TMaterialTypeGroupFilter
    {
        public partial class Meta : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// bi derives from this Meta, so bi.jo also runs this constructor and stands for
            /// TMaterialTypeGroupFilter, yet it is a second object beside Meta.Instance.
            /// </summary>
            public static readonly Meta Instance = new Meta();
            public Meta() { FInstanceTypeHandle = typeof(TMaterialTypeGroupFilter).TypeHandle; }
        }
        public partial class bi : Meta { public static readonly bi jo = new bi(); }
    }

    public partial class TThermalFilter
    {
        public partial class Meta : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// The TThermalFilter constructor's test reads this field each time a value is tested,
            /// not when the filter is built, and hands it to Test together with the value.
            /// </summary>
            public static readonly Meta Instance = new Meta();
            public Meta() { FInstanceTypeHandle = typeof(TThermalFilter).TypeHandle; }
        }

        /// <summary>A filter of the materials its class test (Test) passes.</summary>
        public TThermalFilter(string name) : base(name, value => Test(Meta.Instance, value)) { }
    }
}

namespace FenbeBex.ViewModel
{
    public partial class TSplashViewModelBasic { public partial class MetaTSplashViewModelBasic : er { } }
}

namespace ImportLibrary
{
    public partial class TImportLibrary { public partial class bv : MetaTImportLibrary { public static readonly bv kb = new bv(); } }
}

namespace ItemSetItemList
{
    public partial class TItemSetItemList { public partial class bx : MetaTItemSetItemList { } }
}

namespace FenbeBex.GUI
{
    public partial class TSectionOverviewFrameDrawer
    {
        public partial class TVisualisationCheck : MetaTSectionOverviewFrameDrawer { }
        /// <summary>
        /// TVisualisationCheck derives from MetaTSectionOverviewFrameDrawer, so this field converts
        /// implicitly to a TFilterDrawer through that class's operator, which builds a new wrapper
        /// on each conversion.
        /// </summary>
        public static readonly TVisualisationCheck MyVisualisationCheck = new TVisualisationCheck();
    }

    public partial class TLabeledBitmapItemDrawer
    {
        public partial class dm : TComponentClass
        {
            /// <summary>
            /// Every dm, lo included, gets its handle from this constructor, so each stands for
            /// TLabeledBitmapItemDrawer; dp, cu, ds and cs below follow the same pattern with their
            /// own classes.
            /// </summary>
            public static readonly dm lo = new dm();
            public dm() { FInstanceTypeHandle = typeof(TLabeledBitmapItemDrawer).TypeHandle; }
        }
    }

    public partial class TCheckListBoxItemsDrawer
    {
        public partial class dp : TComponentClass
        {
            public static readonly dp lq = new dp();
            public dp() { FInstanceTypeHandle = typeof(TCheckListBoxItemsDrawer).TypeHandle; }
        }
    }

    public partial class TAdvancedPanel
    {
        public partial class cu : TComponentClass
        {
            public static readonly cu ky = new cu();
            public cu() { FInstanceTypeHandle = typeof(TAdvancedPanel).TypeHandle; }
        }
    }

    public partial class TPopupMenuDrawer
    {
        public partial class ds : TComponentClass
        {
            public static readonly ds lt = new ds();
            public ds() { FInstanceTypeHandle = typeof(TPopupMenuDrawer).TypeHandle; }
        }
    }

    public partial class TGalreTiaScrollBox
    {
        public partial class cs : TComponentClass
        {
            /// <summary>
            /// As with the references above, kw is built once, when the class is first initialized,
            /// and stands for TGalreTiaScrollBox.
            /// </summary>
            public static readonly cs kw = new cs();
            public cs() { FInstanceTypeHandle = typeof(TGalreTiaScrollBox).TypeHandle; }
        }
    }
}
