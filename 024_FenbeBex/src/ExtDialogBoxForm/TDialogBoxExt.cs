/*
 * Declares an empty options type and a form whose public fields hold a panel, title and message
 * labels, OK and Cancel buttons, a help speed button and a check box.
 */
using Borland.Delphi.System;
using Borland.Vcl;
using Galretia;

namespace ExtDialogBoxForm
{
    public class TDialogBoxExtOptions
    {
    }

    /// <summary>
    /// Represents a dialog box with extended functionality.
    /// </summary>
    public class TDialogBoxExt : TForm
    {
        public TPanel Panel1;
        public TLabel lblTitle;
        public TLabel lblMessage;
        public TButton btnOK;
        public TButton btnCancel;
        public TSpeedButton sbHelp;
        public TCheckBox checkShow;

        public TDialogBoxExt(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}
