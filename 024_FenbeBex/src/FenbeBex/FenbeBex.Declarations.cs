// Records, delegates and unit classes of 024 that its files name and nothing declares.
using System;
using Borland.Delphi;

namespace FenbeBex
{
    /// <summary>A run of items loaded for a filter (DLoadItems).</summary>
    [TUnitName("FenbeBex.Filter")]
    public struct RItemSequence { }

    /// <summary>The outcome of a filter update (DUpdateItems).</summary>
    [TUnitName("FenbeBex.Filter")]
    public struct RUpdateResult { }

    /// <summary>A section with the material to show it in (the section overview loads either).</summary>
    [TUnitName("FenbeBex.GUI.SectionOverview")]
    public struct RSectionWithMaterialOverview
    {
        public object section;
        public GalreTia.Gateway.Client.MaterialOverviewItem material;
    }
}

namespace ExtDialogBoxForm
{
    /// <summary>An option of the extended dialog box: a key ("Help context", "Show keep showing") and its value.</summary>
    [TUnitName("ExtDialogBoxForm")]
    public struct RDialogOption
    {
        public string key;
        public object value;
    }
}

namespace FenbeBex.View
{
    /// <summary>The settings a library form opens with: its language and the item selected first.</summary>
    [TUnitName("FenbeBex.View.CommonLibrary")]
    public struct TLibraryFormParameters
    {
        public int language;
        public Guid initialID;
    }

    /// <summary>Returns a material found by a search of the caller's.</summary>
    [TUnitName("FenbeBex.View.MaterialLibrary")]
    public delegate Galretia.TMaterial MaterialFinder();
}

namespace FenbeBex.GUI.Units
{
    /// <summary>The unit of TAdvancedPanel.</summary>
    public sealed class AdvancedPanel { }
}
