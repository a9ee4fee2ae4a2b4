using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.Units;
using Diamonds;
using Diamonds.Units;
using System;
using System.ComponentModel;


namespace Frm_CustomFunction
{
	#region Delegate types

	/// <summary>
	/// Raised with true only when every validated input field currently holds an acceptable value.
	/// </summary>
#if false // a repeat of TOnInputCheck in Frm_CustomFunction.Delegates.cs, which builds
	public delegate   void   TOnInputCheck(bool isValid);
#endif

	#endregion


	[TUnitName("Frm_CustomFunction")]
	public partial class TCustomFunctionFrame : Borland.Vcl.TFrame
	{
		#region Components

		public Borland.Vcl.TLabel lblSpectrumParameters;
		public Borland.Vcl.TStringGrid dgvSpectrumParameters;
		public Borland.Vcl.TImageList ToolbarPictures;
		public Borland.Vcl.TToolBar tbTools;
		public Borland.Vcl.TToolButton tbRemove;
		public Borland.Vcl.TToolButton tbCubicSpline;
		public Borland.Vcl.TToolButton tbLinearSpline;
		public Borland.Vcl.TToolButton tbAddBefore;
		public Borland.Vcl.TToolButton tbAddAfter;
		public Borland.Vcl.TToolButton tbImportData;
		public Language.TTaalbox Taalbox;
		public Borland.Vcl.TToolButton tbImportDataNPR2018;

		#endregion

		#region Constructor

		public TCustomFunctionFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// The cubic and linear buttons act as a pair, so releasing one presses the other and
		/// exactly one interpolation method is always set.
		/// </summary>
		public void tbCubicSplineClick(Object Sender)
		{
			if (tbCubicSpline.Down)
			{
				tv.InterpolationMethod = EInterpolationMethod.CubicSpline;
				tbLinearSpline.Down = false;
			}
			else
			{
				tv.InterpolationMethod = EInterpolationMethod.LinearSpline;
				tbLinearSpline.Down = true;
			}
			if (OnUpdate != null) OnUpdate();
		}

		public void tbAddBeforeClick(Object Sender)
		{
		   AddBefore();
		}

		public void tbAddAfterClick(Object Sender)
		{
		   AddAfter();
		}

		public void tbLinearSplineClick(Object Sender)
		{
			if (tbLinearSpline.Down)
			{
				tv.InterpolationMethod = EInterpolationMethod.LinearSpline;
				tbCubicSpline.Down = false;
			}
			else
			{
				tv.InterpolationMethod = EInterpolationMethod.CubicSpline;
				tbCubicSpline.Down = true;
			}
			if (OnUpdate != null) OnUpdate();
		}

		public void tbRemoveClick(Object Sender)
		{
			// Deletes whatever point is currently selected, then rebuilds the grid because every
			// row after it shifts up by one.
			tv.DeleteDataPoint(tv.SelectedPoint);
			RefreshData();
			UpdateButtons();
			if (OnUpdate != null) OnUpdate();
		}

		public void dgvSpectrumParametersSelectCell(Object Sender, int ACol, int ARow, ref bool CanSelect)
		{
			// Grid rows are offset by the caption row, so clicking the caption row gives a
			// selected point of -1.
			tv.SelectedPoint = ARow - 1;
			UpdateButtons();
			if (OnUpdate != null) OnUpdate();
		}

		public void dgvSpectrumParametersSetEditText(Object Sender, int ACol, int ARow, String Value)
		{
			// Non-numeric text and edits in the caption row are ignored, and the stored value
			// keeps its previous number until the text parses.
			if ((ARow > 0) && GeneralTools.IsDouble(Value, true))
			{
				if (ACol == 1)
					tv.set_tParameter(ARow - 1, GeneralTools.StringToFloat(Value));
				else if (ACol == 2)
					tv.set_aParameter(ARow - 1, GeneralTools.StringToFloat(Value));

				if (OnUpdate != null) OnUpdate();
			}
		}

		/// <summary>
		/// Reads tab-separated "x&lt;TAB&gt;y" lines from the clipboard text, rescales them into
		/// the unit range, sorts them by x and replaces all points.
		/// </summary>
		public void tbImportDataClick(Object Sender)
		{
			Galretia.doublexy[] parameters = default;

			try
			{
				if (Clipbrd.Clipboard().HasFormat((ushort)1))
				{
					int i, n, k = 0;
					double v, max;
					TStringList slList, slSubList;

					slList = new TStringList();
					slList.Clear();
					slList.StrictDelimiter = true;
					slList.Delimiter = '\n';
					slList.DelimitedText = Clipbrd.Clipboard().AsText;

					// parameters is still null at this point, so the copy below never runs and the
					// new array starts out all zero.
					Galretia.doublexy[] slDataPoints = parameters;

					// One slot per clipboard line; a line with fewer than two fields or an empty
					// field is skipped and the unused slots are trimmed after parsing.
					parameters = new Galretia.doublexy[((slList.Count < 0) ? 0 : slList.Count)];

					if (slList.Count > 0 && slDataPoints != null)
                    {
						int len = slDataPoints.Length;
						int num = len;

						if (len > slList.Count) num = slList.Count;
						if (num > 0) System.Array.Copy(slDataPoints,parameters ,num);
					}

					slSubList = new TStringList();
					slSubList.StrictDelimiter = true;
					slSubList.Delimiter = '\t';

					// csharp: For statement
					for (i = 0, n = slList.Count - 1; i <= n; i++)
					{
						slSubList.Clear();
						slSubList.DelimitedText = slList.get_Strings(i);
						if (slSubList.Count >= 2)
						{               
							if ((slSubList.get_Strings(0) != "") && (slSubList.get_Strings(1) != ""))
							{
								parameters[k].x = GeneralTools.StringToFloat(slSubList.get_Strings(0));
								parameters[k].y = GeneralTools.StringToFloat(slSubList.get_Strings(1));
								k++;
							}
						}
					}
					System.Array.Resize(ref parameters, k);

					// Needs at least two lines, so a single pasted line is rejected as an import
					// error.
					if (parameters.Length <= 1)
					{
						Dialogs.ShowMessage(MainInterface.MainFormInterface.GetLanguageString(msgImportDataPointError));
						return;
					}

					Galretia.doublexy min = new Galretia.doublexy();

					min.x = parameters[0].x;
					min.y = parameters[0].y;
					Galretia.doublexy max2 = new Galretia.doublexy();
					max2.x = parameters[0].x;
					max2.y = parameters[0].y;

					// csharp: For statement
					for (i = 0, n = parameters.Length - 1; i <= n; i++)
					{
						if (parameters[i].x > max2.x) max2.x = parameters[i].x;
						if (parameters[i].y > max2.y) max2.y = parameters[i].y;
						if (parameters[i].x < min.x) min.x = parameters[i].x;
						if (parameters[i].y < min.y) min.y = parameters[i].y;
					}

					v = max2.x - min.x;
					max = System.Math.Max(System.Math.Abs(max2.y), System.Math.Abs(min.y));

					// Shifts x so that min.x maps to 0 and divides by the span, for example x from
					// 2 to 6 becomes (x - 2) / 4, giving 0 to 1. If all x are equal, v is 0 and
					// the division yields NaN or infinity.
					if ((min.x < 0) || (max2.x > 1) || (v > 1))
					{
						// csharp: For statement
						for (i = 0, n = parameters.Length - 1; i <= n; i++)
						{
							parameters[i].x = (parameters[i].x - min.x) / v;
						}
					}

					// Divides y by its largest magnitude, for example y values -3 and 2 become -1
					// and 0.667. This is done when any y lies outside -1 to 1.
					if ((min.y < -1) || (max2.y > 1))
					{
						// csharp: For statement
						for (i = 0, n = parameters.Length - 1; i <= n; i++)
						{
							parameters[i].y = parameters[i].y / max;
						}
					}

					// Bubble sort by x that repeats until a full pass makes no swap; v is reused
					// here as the swapped flag.
					do
					{
						v = 0;// no meaningful value was changed, dummy

						Galretia.doublexy vCopy = new Galretia.doublexy();
							
						// csharp: For statement
						for (i = 0, n = parameters.Length - 2; i <= n; i++)
						{
							if (parameters[i].x > parameters[i + 1].x)
							{
								vCopy.x = parameters[i].x;
								vCopy.y = parameters[i].y;
								parameters[i].x = parameters[i + 1].x;
								parameters[i].y = parameters[i + 1].y;
								parameters[i + 1].x = vCopy.x;
								parameters[i + 1].y = vCopy.y;
								v = 1;// some meaningful value was changed, dummy
							}
						}
					} while (v == 1);
						

					// Old points are cleared before loading so the imported set replaces them
					// rather than being appended.
					tv.ClearParameters();
					tv.LoadParameters(parameters);
					RefreshData();
					UpdateButtons();
					if (OnUpdate != null) OnUpdate();
				}
				else
				{
					Dialogs.ShowMessage(MainInterface.MainFormInterface.GetLanguageString(msgImportDataPointError));
				}
			}
			catch (Exception)
			{
				Dialogs.ShowMessage(MainInterface.MainFormInterface.GetLanguageString(msgImportDataPointError));
			}
		}

		/// <summary>
		/// Same clipboard import as tbImportDataClick, but without rescaling: points with negative
		/// x are reset to (0, 0) and then sorted.
		/// </summary>
		public void tbImportDataNPR2018Click(Object Sender)
		{
			Galretia.doublexy[] parameters = default;

			try
			{
				if (Clipbrd.Clipboard().HasFormat((ushort)1))
				{
					int i, n, k = 0;
					double v;
					TStringList slList, slSubList;

					slList = new TStringList();
					slList.Clear();
					slList.StrictDelimiter = true;
					slList.Delimiter = '\n';
					slList.DelimitedText = Clipbrd.Clipboard().AsText;

					Galretia.doublexy[] slDataPoints = parameters;

					parameters = new Galretia.doublexy[((slList.Count < 0) ? 0 : slList.Count)];

					if (slList.Count > 0 && slDataPoints != null)
					{
						int len = slDataPoints.Length;
						int num = len;
						if (len > slList.Count) num = slList.Count;
						if (num > 0) System.Array.Copy(slDataPoints, parameters, num);
					}

					slSubList = new TStringList();
					slSubList.StrictDelimiter = true;
					slSubList.Delimiter = '\t';

					// csharp: For statement
					for (i = 0, n = slList.Count - 1; i <= n; i++)
					{
						slSubList.Clear();
						slSubList.DelimitedText = slList.get_Strings(i);
						if (slSubList.Count >= 2)
						{
							if ((slSubList.get_Strings(0) != "") && (slSubList.get_Strings(1) != ""))
							{
								parameters[k].x = GeneralTools.StringToFloat(slSubList.get_Strings(0));
								parameters[k].y = GeneralTools.StringToFloat(slSubList.get_Strings(1));
								k++;
							}
						}
					}
					System.Array.Resize(ref parameters, k);

					if (parameters.Length <= 1)
					{
						Dialogs.ShowMessage(MainInterface.MainFormInterface.GetLanguageString(msgImportDataPointError));
						return;
					}
					Galretia.doublexy min = new Galretia.doublexy();
					
					min.x = parameters[0].x;
					min.y = parameters[0].y;
					Galretia.doublexy max2 = new Galretia.doublexy();
					max2.x = parameters[0].x;
					max2.y = parameters[0].y;
					
					// csharp: For statement
					for (i = 0, n = parameters.Length - 1; i <= n; i++)
					{
						if (parameters[i].x > max2.x) max2.x = parameters[i].x;
						if (parameters[i].y > max2.y) max2.y = parameters[i].y;
						if (parameters[i].x < min.x) min.x = parameters[i].x;
						if (parameters[i].y < min.y) min.y = parameters[i].y;
					}
					
					// Only negative x values are altered, and each such point is moved to the
					// origin, so several pasted points can end up sharing x = 0.
					if (min.x < 0)
					{
						// csharp: For statement
						for (i = 0, n = parameters.Length - 1; i <= n; i++)
						{
							if (parameters[i].x < 0)
							{
								parameters[i].x = 0;
								parameters[i].y = 0;
							}
						}
					}
					
					do
					{
						v = 0;// no meaningful value was changed, dummy
						Galretia.doublexy vCopy = new Galretia.doublexy();
						// csharp: For statement
						for (i = 0, n = parameters.Length - 2; i <= n; i++)
						{
							if (parameters[i].x > parameters[i + 1].x)
							{
								vCopy.x = parameters[i].x;
								vCopy.y = parameters[i].y;
								parameters[i].x = parameters[i + 1].x;
								parameters[i].y = parameters[i + 1].y;
								parameters[i + 1].x = vCopy.x;
								parameters[i + 1].y = vCopy.y;
								v = 1;// some meaningful value was changed, dummy
							}
						}
					} while (v == 1);
					
					
					tv.ClearParameters();
					tv.LoadParameters(parameters);
					RefreshData();
					UpdateButtons();
					if (OnUpdate != null) OnUpdate();
				}
				else
				{
					Dialogs.ShowMessage(MainInterface.MainFormInterface.GetLanguageString(msgImportDataPointError));
				}
			}
			catch (Exception)
			{
				Dialogs.ShowMessage(MainInterface.MainFormInterface.GetLanguageString(msgImportDataPointError));
			}
		}

		/// <summary>
		/// Inserts a point before the selected one. The grid is resized and filled here, then
		/// filled again by RefreshData.
		/// </summary>
		void AddBefore()
		{
			tv.AddDataPoint(true);
			dgvSpectrumParameters.RowCount = tv.DataCount + 1;

			// csharp: For statement
			for (int i = 1, n = tv.DataCount; i <= n; i++)
			{
				dgvSpectrumParameters.set_Cells(0, i, SysUtils.IntToStr(i - 1));
				dgvSpectrumParameters.set_Cells(1, i, Borland.Vcl.Units.SysUtils.Format("%.4n", tv.get_tParameter(i - 1)));
				dgvSpectrumParameters.set_Cells(2, i, Borland.Vcl.Units.SysUtils.Format("%.4n", tv.get_aParameter(i - 1)));
			}
			RefreshData();
			UpdateButtons();
			if (OnUpdate != null) OnUpdate();
		}

		void AddAfter()
		{
			tv.AddDataPoint(false);
			dgvSpectrumParameters.RowCount = tv.DataCount + 1;

			// csharp: For statement
			for (int i = 1, n = tv.DataCount; i <= n; i++)
			{
				dgvSpectrumParameters.set_Cells(0, i, SysUtils.IntToStr(i - 1));
				dgvSpectrumParameters.set_Cells(1, i, Borland.Vcl.Units.SysUtils.Format("%.4n", tv.get_tParameter(i - 1)));
				dgvSpectrumParameters.set_Cells(2, i, Borland.Vcl.Units.SysUtils.Format("%.4n", tv.get_aParameter(i - 1)));
			}
			RefreshData();
			UpdateButtons();
			if (OnUpdate != null) OnUpdate();
		}

		#endregion

		#region Data Members

		const int msgImportDataPointError = 1294;

		TTimeVariation tv;
		String _tLabel, _aLabel;

		#endregion

		#region Setter/Getter

		[Browsable(false)]
		public TTimeVariation TimeVariation
		{
			get
			{
				var result = tv; 
				return result;
			}

			set
			{
				Settv(value);
			}
		}

		[Browsable(false)]
		public String tLabel
		{
			get
			{
				var result = _tLabel; 
				return result;
			}

			set
			{
				_tLabel = value;
			}
		}

		[Browsable(false)]
		public String aLabel
		{
			get
			{
				var result = _aLabel; 
				return result;
			}

			set
			{
				_aLabel = value;
			}
		}

		#endregion

		#region Methods

		void Settv(TTimeVariation tv)
		{
			this.tv = tv;
			RefreshData();
			UpdateButtons();
		}

		public void RefreshData()
		{
			// One extra row is kept for the captions, so an empty variation still shows a header
			// row.
			dgvSpectrumParameters.RowCount = tv.DataCount + 1;
			dgvSpectrumParameters.set_Cells(1, 0, _tLabel);
			dgvSpectrumParameters.set_Cells(2, 0, _aLabel);

			// csharp: For statement
			for (int i = 1, n = tv.DataCount; i <= n; i++)
			{
				dgvSpectrumParameters.set_Cells(0, i, SysUtils.IntToStr(i - 1));
				dgvSpectrumParameters.set_Cells(1, i, Borland.Vcl.Units.SysUtils.Format("%.4n", tv.get_tParameter(i - 1)));
				dgvSpectrumParameters.set_Cells(2, i, Borland.Vcl.Units.SysUtils.Format("%.4n", tv.get_aParameter(i - 1)));
			}

			if (tv.InterpolationMethod == EInterpolationMethod.CubicSpline)
			{
				tbCubicSpline.Down = true;
				tbLinearSpline.Down = false;
			}
			else
			{
				tbCubicSpline.Down = false;
				tbLinearSpline.Down = true;
			}
		}

		/// <summary>
		/// Add-before is disabled when the first point already sits at t &lt; 0.01, and add-after
		/// is disabled when the last point is at t &gt; 0.99. These thresholds assume t lies in the
		/// range 0 to 1.
		/// </summary>
		public void UpdateButtons()
		{
			// With no data points, the button states are left as they were.
			if (tv.DataCount >= 1)
			{
				if (tv.SelectedPoint == 0)
				{
					if (tv.get_tParameter(0) < 0.01)
					{
						tbRemove.Enabled = true;
						tbAddBefore.Enabled = false;
						tbAddAfter.Enabled = true;
					}
					else
					{
						tbRemove.Enabled = true;
						tbAddBefore.Enabled = true;
						tbAddAfter.Enabled = true;
					}
				}
				else if (tv.SelectedPoint > 0 && tv.SelectedPoint < tv.DataCount - 1)
				{
					tbRemove.Enabled = true;
					tbAddBefore.Enabled = true;
					tbAddAfter.Enabled = true;
				}
				else if (tv.SelectedPoint == tv.DataCount - 1)
				{
					if (tv.get_tParameter(tv.DataCount - 1) > 0.99)
					{
						tbRemove.Enabled = true;
						tbAddBefore.Enabled = true;
						tbAddAfter.Enabled = false;
					}
					else
					{
						tbRemove.Enabled = true;
						tbAddBefore.Enabled = true;
						tbAddAfter.Enabled = true;
					}
				}
				else
				{
					tbRemove.Enabled = false;
					tbAddBefore.Enabled = false;
					tbAddAfter.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Switches the toolbar to the NPR import only and hides the interpolation choice.
		/// </summary>
		public void SetButtonsNPR99982018()
		{
			tbCubicSpline.Visible = false;
			tbLinearSpline.Visible = false;
			tbImportData.Visible = false;
			tbImportDataNPR2018.Visible = true;
		}

		#endregion

		#region Delegates/Events

		public TOnDataChanged OnUpdate = null;
		public TOnInputCheck OnInputCheck = null;

		#endregion
	}
}
