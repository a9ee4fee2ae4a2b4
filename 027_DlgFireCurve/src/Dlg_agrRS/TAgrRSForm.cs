/*
 * A modal dialog with five numbered panels. Clicking a panel parses its caption with
 * SysUtils.StrToFloat, scales the result by 9.8 into agr and closes the form with mrOk. On
 * activation the Taalbox component is executed with the main form's language and directory, and
 * Cancel gets focus. The owner retrieves the value with getAgr.
 */
using Borland.Vcl;
using Language;

namespace Dlg_agrRS
{
    [Borland.Delphi.TUnitName("Dlg_agrRS")]
    public class TAgrRSForm : Borland.Vcl.TForm
    {
        public Borland.Vcl.TImage Image1;
        public Borland.Vcl.TButton bCancel;
        public TTaalbox Taalbox1;
        public Borland.Vcl.TPanel Panel1;
        public Borland.Vcl.TPanel Panel2;
        public Borland.Vcl.TPanel Panel3;
        public Borland.Vcl.TPanel Panel4;
        public Borland.Vcl.TPanel Panel5;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TLabel Label3;
        /// <summary>
        /// Written only by PanelClick. It stays 0.0 if the form closes another way.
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

          s = ((Borland.Vcl.TPanel)Sender).Caption;
          // StrToFloat follows the locale's decimal separator and raises an exception on text that
          // is not a number. In that case agr and ModalResult stay unchanged.
          agr =  Borland.Vcl.Units.SysUtils.StrToFloat(s);
          // For example, a caption of "0.5" yields 0.5 * 9.8 = 4.9.
          agr= agr *9.8;
          // A non-zero ModalResult closes the modal form and returns mrOk to the caller.
          ModalResult = Borland.Vcl.TModalResult.mrOk;
        }

        public double getAgr() {
            return agr;
        }

        static TAgrRSForm() {
           // Runs the unit type's class constructor before any form instance exists.
           System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrRS.Units.Dlg_agrRS).TypeHandle);
        }
        public TAgrRSForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
        [Borland.Delphi.TIdentifier("CreateNew")]
        public TAgrRSForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(((int)0))] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)), System.Runtime.InteropServices.In] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {
        }
    }
}
