using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Dlg_SoilLayer
{
	/// <summary>
	/// Edits one soil layer's nine values. The pressiometer values (modulus E and rheological factor
	/// alpha) are shown only WithPressiometer. OK takes the values only when each edit holds a number
	/// of zero or more; a bad edit turns red and the dialog stays open.
	/// </summary>
	public partial class TSoilLayerForm
	{
		public TLabel lblLayerThickness, lblC, lblA, lblOCR, lblPerc, lblAlpha, lblE, lblGammaDry, lblGammaHumid;
		public TEdit edLayerThickness, edC, edA, edOCR, edPerc, edAlpha, edE, edGammaDry, edGammaHumid;
		public TButton btnOK, btnCancel;

		public bool WithPressiometer;
		public double LayerThickness, C, A, OCR, Perc, alpha, E, GammaDry, GammaHumid;

		public TSoilLayerForm(Component AOwner) : base(AOwner) { }
		public TSoilLayerForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }

		TEdit[] Edits => new[] { edLayerThickness, edC, edA, edOCR, edPerc, edAlpha, edE, edGammaDry, edGammaHumid };

		public void DlgSetup()
		{
			double[] values = { LayerThickness, C, A, OCR, Perc, alpha, E, GammaDry, GammaHumid };
			for (int i = 0; i < values.Length; i++) Edits[i].Text = SysUtils.FloatToStr(values[i]);
			edE.Visible = lblE.Visible = WithPressiometer;
			edAlpha.Visible = lblAlpha.Visible = WithPressiometer;
		}

		public void btnOKClick(object Sender)
		{
			var values = new double[9];
			bool ok = true;
			for (int i = 0; i < values.Length; i++)
			{
				bool good = SysUtils.TryStrToFloat(Edits[i].Text, out values[i]) && values[i] >= 0;
				Edits[i].Color = good ? TColor.clWindow : TColor.clRed;
				ok &= good;
			}
			if (!ok) return;
			LayerThickness = values[0]; C = values[1]; A = values[2]; OCR = values[3]; Perc = values[4];
			alpha = values[5]; E = values[6]; GammaDry = values[7]; GammaHumid = values[8];
			ModalResult = Controls.mrOk;
		}
	}
}
