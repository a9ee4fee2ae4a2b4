using System.ComponentModel;
using Borland.Vcl;
using Frm_ConflictResolution;

namespace Dlg_ConflictResolution
{
    /// <summary>The dialog that asks how each import conflict is settled: its frame lists them; OK keeps the choices.</summary>
    [Borland.Delphi.TUnitName("Dlg_ConflictResolution")]
    public class TConflictResolutionForm : TForm
    {
        public TConflictResolutionFrame ConflictResolutionFrame1;
        public TButton ButtonOK;
        public TButton ButtonCancel;

        public TConflictResolutionForm(Component AOwner) : base(AOwner)
        {
        }
    }
}
