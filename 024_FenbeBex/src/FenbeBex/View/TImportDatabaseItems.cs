using System.Linq;

using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;
using GalreTia.UBSM.General;
using Windows = System.Windows.Forms;

namespace FenbeBex.View
{
    /// <summary>
    /// Represents a window which lets the user import items from another database.
    /// </summary>
    public partial class TImportDatabaseItems : Borland.Vcl.TForm
    {
    }
}

namespace FenbeBex.View
{
    /// <summary>The import window's controls (from its layout) and the state the unit sets before showing it.</summary>
    public partial class TImportDatabaseItems
    {
        public TPageControl PageControl1;
        public TTabSheet TabSheet1;
        public TCheckListBox CheckListBox1;
        public FenbeBex.ViewModel.IImportDatabaseItems viewModel;
        public bool done;

        public TImportDatabaseItems(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}
