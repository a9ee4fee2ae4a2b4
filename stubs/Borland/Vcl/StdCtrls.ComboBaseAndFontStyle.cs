// Stand-in for the Borland VCL (StdCtrls, Graphics) of Delphi for .NET: the combo base class and the
// font style enumeration that 021 (Galretia) names. Plain, draws nothing.
namespace Borland.Vcl
{
	/// <summary>The VCL base of combo boxes.</summary>
	public partial class TCustomCombo : TCustomListControl
	{
		public TCustomCombo(System.ComponentModel.Component AOwner) : base(AOwner) { }

		/// <summary>Empties the list and the text.</summary>
		public virtual void Clear()
		{
			Items.Clear();
			ItemIndex = -1;
			Text = "";
		}
	}

	/// <summary>One font style, as the bit number of TFontStyles.</summary>
	public enum TFontStyle { fsBold, fsItalic, fsUnderline, fsStrikeOut }
}

namespace Borland.Delphi.Units
{
	public sealed partial class System
	{
		public static double Exp(double X) => global::System.Math.Exp(X);
		public static double Ln(double X) => global::System.Math.Log(X);
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The unit Contnrs (object lists); its classes are the stand-in's lists.</summary>
	public sealed partial class Contnrs { }
}
