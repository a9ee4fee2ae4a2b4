/*
 * A frame holding one check box, two edit fields and one combo box, with only an owner-taking
 * constructor.
 */
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;

namespace Frm_ParametricConnection
{
	[TUnitName("Frm_ParametricConnection")]
	public class TParametricConnectionFrame : TFrame
	{
	public TCheckBox CheckBox1;	public TEdit Edit1;	public TEdit Edit2;	public TComboBox ComboBox1;	

    public TParametricConnectionFrame(Component AOwner) : base(AOwner)
	{
	}
}
}
