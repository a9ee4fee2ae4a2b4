using Borland.Delphi;
using Borland.Vcl;

namespace UpdateLib
{
    /// <summary>
    /// Dialog that asks how to update the library: replace it (RadioButton1), or merge with the
    /// options of the two check boxes (RadioButton2); ShowUpdateLibForm turns the state into a
    /// code after an OK. The controls come from its layout (TUpdateLibForm.dfm).
    /// </summary>
    [TUnitName("UpdateLib")]
    public partial class TUpdateLibForm : TForm
    {
        public TRadioButton RadioButton1;
        public TRadioButton RadioButton2;
        public TCheckBox CheckBox1;
        public TCheckBox CheckBox2;
        public TButton Button1;
        public TButton Button2;
        /// <summary>The language of the captions, set before the dialog is shown.</summary>
        public int language;

        public TUpdateLibForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}
