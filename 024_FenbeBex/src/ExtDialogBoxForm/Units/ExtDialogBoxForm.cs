/*
 * Shows a modal extended message box built on a TDialogBoxExt form and returns the form's modal
 * result. The caller's button set decides whether OK and Cancel appear, and key/value options can
 * turn on a help button with a help context and a "keep showing" check box. The state of that
 * check box is passed back to the caller in a dictionary, and the params overload drops that
 * dictionary. The static constructor runs the static setup of the units used here before any
 * member of this class is used.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace ExtDialogBoxForm.Units {
    public sealed class ExtDialogBoxForm {
        public static TDialogBoxExt DialogBoxExt;
        /// <summary>
        /// The caller's res is replaced only after ShowModal returns. If anything throws earlier,
        /// res keeps the value the caller passed in.
        /// </summary>
        public static int ShowExtDialogBox(string title, string msg,
                                           TMsgDlgButtons buttons, System.ComponentModel.Component AOwner,
                                           RDialogOption[] options,
                                           ref System.Collections.Generic.Dictionary<System.String, object> res) {
            // Clone makes a shallow copy of the array, so the loop below reads its own copy rather
            // than the caller's array.
            if (options != null) options = (RDialogOption[])options.Clone();
            int functionReturnValue;
            TDialogBoxExt dialogBoxExt = new TDialogBoxExt(AOwner);
            try {
                dialogBoxExt.lblTitle.Caption = title;
                dialogBoxExt.lblMessage.Caption = msg;
                dialogBoxExt.lblMessage.AutoSize = true;
                dialogBoxExt.Panel1.AutoSize = true;
                // The button set is a bit set in which bit k stands for the TMsgDlgBtn with
                // ordinal k. A button shows only when its bit is set, so a set that has neither
                // mbOK nor mbCancel shows neither button.
                dialogBoxExt.btnOK.Visible = ((int)buttons & (1 << (int)TMsgDlgBtn.mbOK)) != 0;
                dialogBoxExt.btnCancel.Visible = ((int)buttons & (1 << (int)TMsgDlgBtn.mbCancel)) != 0;
                // The help button and the check box start hidden, and only a matching option below
                // can make them visible.
                dialogBoxExt.sbHelp.Visible = false;
                dialogBoxExt.checkShow.Visible = false;
                // The caption is read from the TaalBox text table by index. It is set even while
                // the box is hidden, so it is ready if an option shows it.
                dialogBoxExt.checkShow.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.Globals.TaalBox, 205);
                System.Int32 NEWOPT_loopVar;
                // A null options array counts as empty. Options are applied in order, so for a
                // duplicated key the last one wins. Keys are matched by exact ordinal comparison,
                // and any other key is ignored.
                for (NEWOPT_loopVar = 0; NEWOPT_loopVar < (options != null ? options.Length : 0); NEWOPT_loopVar++) {
                    RDialogOption NEWOPT = options[NEWOPT_loopVar];
                    if (System.String.CompareOrdinal(NEWOPT.key, "Help context") == 0)
                    {
                        dialogBoxExt.HelpContext = (System.Int32)NEWOPT.value;
                        dialogBoxExt.sbHelp.Visible = true;
                    }
                    else if (System.String.CompareOrdinal(NEWOPT.key, "Show keep showing") == 0)
                        dialogBoxExt.checkShow.Visible = (System.Boolean)NEWOPT.value;
                }
                // ShowModal blocks until the dialog closes, and its result becomes the return
                // value.
                functionReturnValue = dialogBoxExt.ShowModal();
                res = new System.Collections.Generic.Dictionary<System.String, object>();
                // The entry is added only when the check box was visible, so callers must check
                // for the key. It holds the negation of Checked, so a ticked box gives false.
                if (dialogBoxExt.checkShow.Visible)
                    res.Add("Show keep showing", !(dialogBoxExt.checkShow.Checked));
            }
            finally {
                // Free sits in finally, so the form is released even when setup or ShowModal
                // throws.
                dialogBoxExt.Free();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Use this overload when the check box state is not needed; the result dictionary is
        /// created and then dropped.
        /// </summary>
        public static int ShowExtDialogBox(string title, string msg,
                                            TMsgDlgButtons buttons,
                                            System.ComponentModel.Component AOwner,
                                            params RDialogOption[] options) {
            if (options != null) options = (RDialogOption[])options.Clone();
            System.Collections.Generic.Dictionary<System.String, object> res = null;
            return ShowExtDialogBox(title, msg, buttons, AOwner, options, ref res);
        }
        /// <summary>
        /// Each RunClassConstructor call runs that type's static constructor once, in the listed
        /// order, and does nothing if it has already run.
        /// </summary>
        static ExtDialogBoxForm() {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        }
    }
}
