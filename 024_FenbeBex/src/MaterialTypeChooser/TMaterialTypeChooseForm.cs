using Borland.Delphi;
using Borland.Vcl;

namespace MaterialTypeChooser
{
    /// <summary>
    /// Dialog in which the user picks the type of a new material (steel, concrete, timber, other,
    /// plate) with radio buttons; GiveMaterialTypeChoose reads the checked one after ShowModal.
    /// The controls come from its layout (TMaterialTypeChooseForm.dfm).
    /// </summary>
    [TUnitName("MaterialTypeChooser")]
    public partial class TMaterialTypeChooseForm : TForm
    {
        public TRadioButton RadioButton1;
        public TRadioButton RadioButton2;
        public TRadioButton RadioButton3;
        public TRadioButton RadioButton4;
        public TRadioButton RadioButton5;
        public TButton Button1;
        public TButton Button2;
        /// <summary>The language of the captions, set before the dialog is shown.</summary>
        public int language;

        public TMaterialTypeChooseForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}
