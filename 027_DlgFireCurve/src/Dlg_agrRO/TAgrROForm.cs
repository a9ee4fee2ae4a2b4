/*
 * A modal dialog with seven numbered panels. A click on one turns its caption into a float,
 * multiplies it by 9.8 into agr and closes the form with mrOk. When the form activates, Taalbox is
 * executed with the main form's language and directory before Cancel receives focus. The caller
 * reads the stored value through getagr.
 */
using Borland.Vcl;
using Language;

namespace Dlg_agrRO
{
   [Borland.Delphi.TUnitName("Dlg_agrRO")]
    public class TAgrROForm : Borland.Vcl.TForm
    {
        public Borland.Vcl.TImage Image1;
        public Borland.Vcl.TButton bCancel;
        public Borland.Vcl.TPanel Panel1;
        public Borland.Vcl.TPanel Panel2;
        public Borland.Vcl.TPanel Panel3;
        public Borland.Vcl.TPanel Panel4;
        public Borland.Vcl.TPanel Panel5;
        public Borland.Vcl.TPanel Panel6;
        public Borland.Vcl.TPanel Panel7;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TLabel Label3;
        public TTaalbox Taalbox1;
        /// <summary>
        /// Remains 0.0 on a fresh form unless a panel was clicked.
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

            // The caption of the clicked panel is the input. Sender must be a TPanel.
            s = ((Borland.Vcl.TPanel)Sender).Caption;
            agr = Galretia.Units.GeneralTools.StringToFloat(s);
            // For example, a caption of "3" yields 3 * 9.8 = 29.4.
            agr = agr* 9.8;
            // The mrOk result closes the modal form and tells the caller that agr holds a chosen
            // value.
            ModalResult=Borland.Vcl.TModalResult.mrOk;
        }

        public double getagr()
        {
            return agr;
        }

        static TAgrROForm()
        {
           // Ensures the unit type's static initialization has run before this form type is used.
           System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_agrRO.Units.Dlg_agrRO).TypeHandle);
        }
        public TAgrROForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
        /// <summary>
        /// CreateNew-style constructor, with Dummy and a defaulting to 0.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateNew")]
        public TAgrROForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(((int)0))] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)), System.Runtime.InteropServices.In] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {
        }
    }
}
