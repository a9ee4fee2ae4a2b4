/*
 * A modal picker dialog. Clicking any numbered panel converts its caption to a float, multiplies
 * it by 9.8, keeps the result in agr and closes the form with mrOk. On activation the Taalbox
 * component is run with the language and directory that the main form interface reports, and
 * Cancel is focused. After the modal call returns, the owner fetches the value with getAgr.
 */
using Borland.Vcl;
using Language;

namespace Dlg_agrME
{
    [Borland.Delphi.TUnitName("Dlg_agrME")]
    public class TAgrMEForm : Borland.Vcl.TForm
    {
        public Borland.Vcl.TImage Image1;
        public Borland.Vcl.TPanel Panel10;
        public Borland.Vcl.TPanel Panel11;
        public Borland.Vcl.TPanel Panel12;
        public Borland.Vcl.TPanel Panel13;
        public Borland.Vcl.TPanel Panel14;
        public Borland.Vcl.TPanel Panel15;
        public Borland.Vcl.TPanel Panel16;
        public Borland.Vcl.TPanel Panel17;
        public Borland.Vcl.TPanel Panel18;
        public Borland.Vcl.TPanel Panel2;
        public Borland.Vcl.TPanel Panel3;
        public Borland.Vcl.TPanel Panel4;
        public Borland.Vcl.TPanel Panel5;
        public Borland.Vcl.TPanel Panel6;
        public Borland.Vcl.TPanel Panel7;
        public Borland.Vcl.TPanel Panel8;
        public Borland.Vcl.TPanel Panel9;
        public Borland.Vcl.TButton bCancel;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TLabel Label3;
        public TTaalbox Taalbox1;
        /// <summary>
        /// Set only by PanelClick. Its value means nothing unless the dialog closed with mrOk.
        /// </summary>
        internal double agr;
        public void FormActivate(object Sender)
        {
            Taalbox1.Execute((byte)Diamonds.Units.MainInterface.MainFormInterface.GetLanguage(), false, Diamonds.Units.MainInterface.MainFormInterface.GetDirectoryTaalbox());
            bCancel.SetFocus();
        }

        public void PanelClick(object Sender)
        {
            string s;

            // Every panel is wired to this handler, and the caption of the clicked panel carries
            // the number. A non-panel Sender makes the cast throw.
            s = ((Borland.Vcl.TPanel)Sender).Caption;
            agr = Galretia.Units.GeneralTools.StringToFloat(s);
            // For example, a caption of "1.5" becomes 1.5 * 9.8 = 14.7.
            agr = agr * 9.8;
            // Setting ModalResult closes the modally shown form and hands mrOk back to the caller.
            ModalResult = Borland.Vcl.TModalResult.mrOk;
        }

        public double getAgr()
        {
            // Returns the scaled value, not the number printed on the panel.
            return agr;
        }

        static TAgrMEForm()
        {
           // Runs the class constructor of the unit type first, so its static setup precedes this
           // form.
           System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrME.Units.Dlg_agrME).TypeHandle);
        }
        public TAgrMEForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
        /// <summary>
        /// CreateNew-style overload. Dummy and a default to 0 and are forwarded to the base form as
        /// they are.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateNew")]
        public TAgrMEForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(((int)0))] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)), System.Runtime.InteropServices.In] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {
        }
    }
}
