/*
 * A modal picker dialog. Each panel shows a number as its caption. Clicking a panel parses that
 * caption, multiplies it by 9.8, stores the result in agr and closes the form with mrOk. When the
 * form activates, the Taalbox component runs with the main form's language and Taalbox directory,
 * and then Cancel takes the focus. The caller reads the chosen value through getAgr after the
 * dialog returns.
 */
using Borland.Vcl;
using Language;

namespace Dlg_agrHR
{
    [Borland.Delphi.TUnitName("Dlg_agrHR")]
    public class TAgrHRForm : Borland.Vcl.TForm
    {
        public Borland.Vcl.TImage Image1;
        public Borland.Vcl.TPanel Panel1;
        public Borland.Vcl.TPanel Panel2;
        public Borland.Vcl.TPanel Panel3;
        public Borland.Vcl.TPanel Panel4;
        public Borland.Vcl.TPanel Panel5;
        public Borland.Vcl.TPanel Panel6;
        public Borland.Vcl.TPanel Panel7;
        public Borland.Vcl.TPanel Panel8;
        public Borland.Vcl.TPanel Panel9;
        public Borland.Vcl.TPanel Panel10;
        public Borland.Vcl.TPanel Panel11;
        public Borland.Vcl.TPanel Panel12;
        public Borland.Vcl.TPanel Panel13;
        public Borland.Vcl.TPanel Panel14;
        public Borland.Vcl.TPanel Panel15;
        public Borland.Vcl.TPanel Panel16;
        public Borland.Vcl.TPanel Panel17;
        public Borland.Vcl.TPanel Panel18;
        public Borland.Vcl.TButton bCancel;
        public TTaalbox Taalbox1;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TLabel Label3;
        /// <summary>
        /// Holds the scaled value from the last panel click. A new form that closes without any
        /// panel click leaves it at 0.0.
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

            // One handler serves every panel. Sender must be a TPanel or the cast throws, and the
            // panel's caption text is the input value.
            s = ((Borland.Vcl.TPanel)Sender).Caption;
            agr = Galretia.Units.GeneralTools.StringToFloat(s);
            // For example, a caption of "2" gives 2 * 9.8 = 19.6.
            agr = agr*9.8;
            // A non-zero ModalResult ends the modal loop, so mrOk reaches the caller only after a
            // value has been stored above.
            ModalResult = Borland.Vcl.TModalResult.mrOk;
        }

        public double getAgr() {

            return agr;
        }

        /// <summary>
        /// Forces the unit's class constructor to run before any instance of this form is built.
        /// </summary>
        static TAgrHRForm()
        {
           System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrHR.Units.Dlg_agrHR).TypeHandle);
        }
        public TAgrHRForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
        /// <summary>
        /// CreateNew-style constructor. Dummy and a default to 0 and are passed unchanged to the
        /// base form.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateNew")]
        public TAgrHRForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(((int)0))] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)), System.Runtime.InteropServices.In] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {
        }
    }
}
