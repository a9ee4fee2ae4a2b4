using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;
using Diamonds;
using Language;

namespace Dlg_FireCurveEditor
{
	/// <summary>
	/// Edits a user-defined fire curve: its name and its points (time in minutes, temperature in
	/// °C), one grid row each. OK takes the curve when every row holds two numbers and the times
	/// increase; otherwise lblError tells why and the dialog stays open.
	/// </summary>
	public partial class TFireCurveEditorForm
	{
		public TLabel lblName, lblError;
		public TEdit edName;
		public TStringGrid sgPoints;
		public TButton btnAddPoint, btnDeletePoint, btnOK, btnCancel;
		public TTaalbox Taalbox1;

		/// <summary>The curve being edited (a copy of the caller's, or a new one).</summary>
		public TCustomFireCurve FireCurve;

		public TFireCurveEditorForm(TCustomFireCurve FireCurve, byte Language, string TaalboxPath) : base(Forms.Application)
		{
			this.FireCurve = FireCurve != null ? (TCustomFireCurve)FireCurve.Clone() : new TCustomFireCurve();
			Taalbox1.Execute(Language, false, TaalboxPath);
			edName.Text = this.FireCurve.Name;
			sgPoints.ColCount = 2;
			sgPoints.set_Cells(0, 0, "t [min]");
			sgPoints.set_Cells(1, 0, "T [°C]");
			sgPoints.RowCount = this.FireCurve.Times.Length + 1;
			for (int i = 0; i < this.FireCurve.Times.Length; i++)
			{
				sgPoints.set_Cells(0, i + 1, SysUtils.FloatToStr(this.FireCurve.Times[i]));
				sgPoints.set_Cells(1, i + 1, SysUtils.FloatToStr(this.FireCurve.Temperatures[i]));
			}
		}

		public TFireCurveEditorForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }

		public void btnAddPointClick(object Sender) => sgPoints.RowCount = sgPoints.RowCount + 1;

		public void btnDeletePointClick(object Sender)
		{
			int row = sgPoints.Row;
			if (row < 1 || row >= sgPoints.RowCount) return;
			for (int r = row; r < sgPoints.RowCount - 1; r++)
				for (int c = 0; c < 2; c++) sgPoints.set_Cells(c, r, sgPoints.get_Cells(c, r + 1));
			sgPoints.RowCount = sgPoints.RowCount - 1;
		}

		public void btnOKClick(object Sender)
		{
			var times = new List<double>();
			var temperatures = new List<double>();
			for (int r = 1; r < sgPoints.RowCount; r++)
			{
				if (!SysUtils.TryStrToFloat(sgPoints.get_Cells(0, r), out double t) || !SysUtils.TryStrToFloat(sgPoints.get_Cells(1, r), out double T))
				{
					Fail("Row " + r + " does not hold two numbers.");
					return;
				}
				if (times.Count > 0 && t <= times[times.Count - 1])
				{
					Fail("The times must increase (row " + r + ").");
					return;
				}
				times.Add(t);
				temperatures.Add(T);
			}
			if (times.Count == 0) { Fail("The curve needs at least one point."); return; }
			FireCurve.Name = edName.Text;
			FireCurve.Times = times.ToArray();
			FireCurve.Temperatures = temperatures.ToArray();
			ModalResult = Controls.mrOk;
		}

		void Fail(string Why)
		{
			lblError.Caption = Why;
			lblError.Visible = true;
		}
	}
}
