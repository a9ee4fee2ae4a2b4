/*
 * Plots a temperature-over-time curve for a fire result and lets the user drag a time marker along
 * it. Setup(TFireResult) must run first: it stores the result and, for FEM results, the smallest
 * node coordinates used as the position offset. SetPosition then samples [time, temperature]
 * pairs, either the per-state maximum or a barycentric mix at a point inside a mesh triangle, and
 * hands them to Setup(nodes, cubic), which builds a cubic spline or a piecewise-linear table and
 * finds maxTemp. Draw renders the grid, curve, marker and labels into a back buffer and copies it
 * to the panel. The mouse handlers turn the cursor X into a time, redraw and raise OnTimeChange,
 * while the made flag keeps a redraw from starting inside another one.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Math = System.Math;
using GalreTia.Math.Mesh.Entities;
using Diamonds;
using Diamonds.Units;
using static Diamonds.Units.MainInterface;
using GalreTia;
namespace Frm_TemperatureCurve
{
	[global::Borland.Delphi.TUnitName("Frm_TemperatureCurve")]
	public partial class TTemperatureCurveFrame : global::Borland.Vcl.TFrame
	{
		public global::Borland.Vcl.TPanel imgGraphic;
		public global::Borland.Vcl.TPopupMenu PopupMenu1;
		public global::Borland.Vcl.TMenuItem CopyData1;
		/// <summary>
		/// Picked point in mesh coordinates, that is the caller's point plus tempVertMin; it is
		/// null for rtNone results.
		/// </summary>
		internal global::GalreTia.Math.Mesh.Entities.Vertex FPosition;
		internal double FExposureTime;
		internal double FTime;
		internal TTimeChange FOnTimeChange;
		internal global::Diamonds.TCubicSpline spline;
		/// <summary>
		/// Rows of [time, temperature] with ascending times, used for linear interpolation; when it
		/// is non-empty it takes precedence over spline in Draw.
		/// </summary>
		internal double[][] sLineFunction;
		internal global::Diamonds.TFireResult fireResult;
		/// <summary>
		/// Minimum X and Y over all FEM nodes, set by Setup(TFireResult) and used to shift
		/// positions between relative and mesh coordinates.
		/// </summary>
		internal global::Galretia.doublexy tempVertMin;
		/// <summary>
		/// Pixel position of the time marker on the curve, written by Draw and hit-tested by
		/// InPositionRegion.
		/// </summary>
		internal global::Borland.Vcl.TPoint graphPosition;
		internal double maxTemp;
		internal bool graphEdit;
		internal global::Borland.Vcl.TBitmap backBuffer;
		internal int MX;
		internal int MY;
		/// <summary>
		/// Cleared while a mouse move or SetTime is redrawing, so a nested SetTime, for instance
		/// from an OnTimeChange handler, is ignored until the outer call finishes.
		/// </summary>
		internal bool made;
		/// <summary>
		/// Copy of the sampled nodes, kept apart from the spline and linear table, that
		/// CopyToClipboard exports.
		/// </summary>
		internal double[][] Backupnodes;
		/// <summary>
		/// Time after which the curve is drawn with a thin dotted pen; SetPosition resets it to
		/// 30000 and replaces it with LastCorrectTime when that is positive.
		/// </summary>
		internal int FExposuretimeChangetoDotLine;
		private static bool IsFinite(double value)
		{
			return !double.IsNaN(value) && !double.IsInfinity(value);
		}
		/// <summary>
		/// Math.Round rounds halves to even (2.5 gives 2); the checked long cast throws
		/// OverflowException for NaN or values outside the long range.
		/// </summary>
		private static int RoundInt(double value)
		{
			return (int)checked((long)Math.Round(value));
		}
		private static int LengthOf(double[][] array)
		{
			return array == null ? 0 : array.Length;
		}
		/// <summary>
		/// Works like a dynamic-array resize: rows up to the smaller length are shared by reference
		/// and any added rows are new zeroed pairs. Example: 3 rows resized to 5 keeps rows 0 to 2
		/// and adds two [0, 0] rows; a negative length gives an empty array.
		/// </summary>
		private static double[][] ResizeNodes(double[][] nodes, int length)
		{
			if (length < 0)
			{
				length = 0;
			}
			var result = new double[length][];
			int copylen = 0;
			if (nodes != null)
			{
				copylen = Math.Min(nodes.Length, length);
				if (copylen > 0)
				{
					global::System.Array.Copy(nodes, result, copylen);
				}
			}
			for (int i = copylen; i < length; i++)
			{
				result[i] = new double[2];
			}
			return result;
		}
		/// <summary>
		/// Maps X to a time inside the plot area and clamps it to [0, FExposureTime]. Example:
		/// width 640 gives a margin of 100 and a plot width of 440, so X = 320 with an exposure
		/// time of 120 gives 220/440 × 120 = 60. A panel too narrow to leave a plot width makes the
		/// ratio non-finite, which throws.
		/// </summary>
		public void imgGraphicMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			unchecked
			{
				double resultNum = default;
				if (made)
				{
					made = false;
					// The hand cursor shows while dragging or hovering over the marker, so the
					// user can see where a drag can start.
					if (graphEdit || InPositionRegion())
					{
						Forms.Screen.Cursor = Controls.crHandPoint;
					}
					else
					{
						Forms.Screen.Cursor = Controls.crDefault;
					}
					if (graphEdit)
					{
						FTime = Math.Max(Math.Min(IsFinite(resultNum = ((double)(X - GetMX(imgGraphic.Width)) / (double)(imgGraphic.Width - 2 * GetMX(imgGraphic.Width)) * FExposureTime)) ? resultNum : throw new OverflowException(), FExposureTime), 0d);
						Draw();
						if (FOnTimeChange != null)
						{
							FOnTimeChange(FTime);
						}
					}
					made = true;
				}
			}
		}
		/// <summary>
		/// A drag begins only when the press lands inside the marker's hit region; otherwise mouse
		/// moves only update the cursor.
		/// </summary>
		public void imgGraphicMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			graphEdit = InPositionRegion();
		}
		public void imgGraphicMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			graphEdit = false;
			var pt = new TPoint();
			// A right click ends any drag and opens the popup menu at the screen cursor position,
			// because Popup expects screen coordinates.
			if (Button == TMouseButton.mbRight && Windows.GetCursorPos(out pt))
			{
				PopupMenu1.Popup(pt.X, pt.Y);
			}
		}
		public void imgGraphicMouseLeave(object Sender)
		{
			Forms.Screen.Cursor = Controls.crDefault;
		}
		public void imgGraphicResize(object Sender)
		{
			Repaint();
			// The back buffer has to match the panel size before Draw, since Draw takes its
			// margins and plot size from the bitmap.
			backBuffer.SetSize(imgGraphic.Width, imgGraphic.Height);
			Draw();
		}
		public void CopyData1Click(object Sender)
		{
			CopyToClipboard();
		}
		/// <summary>
		/// The value argument is used only for FEM results. Sampling times are spread evenly over
		/// [0, FExposureTime]: with 5 states and an exposure time of 120 they are 0, 30, 60, 90 and
		/// 120. A single state gives 0/0, which is not finite and throws.
		/// </summary>
		internal void SetPosition(global::GalreTia.Math.Mesh.Entities.Vertex value)
		{
			double resultNum = default, resultNum1 = default, resultNum2 = default, resultNum3 = default;
			float resultSingle = default;
			int i, i1;
			global::GalreTia.Math.Mesh.Entities.Triangle triangle;
			global::Galretia.singleMinMax values;
			int n;
			double[][] newdata = null;
			FExposuretimeChangetoDotLine = 30000;
			int indexVertA, indexVertB, indexVertC;
			switch (fireResult.ResultType)
			{
				case global::Diamonds.EResultType.rtNone:
				{
					FPosition = null;
					newdata = ResizeNodes(newdata, fireResult.NumberOfStates);
					i1 = fireResult.NumberOfStates - 1;
					for (i = 0; i <= i1; i++)
					{
						newdata[i][0] = IsFinite(resultNum = (FExposureTime * i / (newdata.Length - 1))) ? resultNum : throw new OverflowException();
						// For each time, the maximum value over the whole state returned by
						// GetState is kept as the temperature.
						values = fireResult.GetState(IsFinite(resultSingle = (float)newdata[i][0]) ? resultSingle : throw new OverflowException(), true);
						newdata[i][1] = values.ValMax;
					}
					if (fireResult.LastCorrectTime > 0)
					{
						FExposuretimeChangetoDotLine = fireResult.LastCorrectTime;
					}
					break;
				}
				case global::Diamonds.EResultType.rtFEM:
				{
					// The caller's point is relative to the mesh minimum, so tempVertMin is added
					// to reach mesh coordinates before the containment test.
					FPosition = new global::GalreTia.Math.Mesh.Entities.Vertex(-1, IsFinite(resultNum1 = (value.X + tempVertMin.x)) ? resultNum1 : throw new OverflowException(), IsFinite(resultNum2 = (value.Y + tempVertMin.y)) ? resultNum2 : throw new OverflowException());
					// Linear scan that stops at the first triangle containing the point; if none
					// contains it, newdata stays null.
					for (i = 0, triangle = null; i < (fireResult.ResultsFEM.Triangles == null ? 0 : fireResult.ResultsFEM.Triangles.Length) && triangle == null; i++)
					{
						if (fireResult.ResultsFEM.Triangles[i].Contains(FPosition))
						{
							triangle = fireResult.ResultsFEM.Triangles[i];
						}
					}
					if (triangle != null)
					{
						// The number of samples is the state index reached at FExposureTime, and
						// each row i reads the vertex temperature series at index i.
						newdata = ResizeNodes(newdata, fireResult.GetStateIndex(FExposureTime));
						double alpha = default, beta = default, gamma = default;
						GraphicTools.GetBarycentric(FPosition.X, FPosition.Y, triangle.VertexA.X, triangle.VertexA.Y, triangle.VertexB.X, triangle.VertexB.Y, triangle.VertexC.X, triangle.VertexC.Y, ref alpha, ref beta, ref gamma);
						indexVertA = Frm_TemperatureCurve.Units.Frm_TemperatureCurve.NodeIndex(triangle.VertexA, fireResult.ResultsFEM.Nodes);
						indexVertB = Frm_TemperatureCurve.Units.Frm_TemperatureCurve.NodeIndex(triangle.VertexB, fireResult.ResultsFEM.Nodes);
						indexVertC = Frm_TemperatureCurve.Units.Frm_TemperatureCurve.NodeIndex(triangle.VertexC, fireResult.ResultsFEM.Nodes);
						n = newdata.Length - 1;
						for (i = 0; i <= n; i++)
						{
							newdata[i][0] = IsFinite(resultNum = (FExposureTime * i / (newdata.Length - 1))) ? resultNum : throw new OverflowException();
							// The temperature is interpolated from the three vertex series with
							// the barycentric weights, so a point on vertex A gets exactly A's
							// temperature.
							newdata[i][1] = IsFinite(resultNum3 = (fireResult.ResultsFEM.Temperatures[indexVertA][i] * alpha + fireResult.ResultsFEM.Temperatures[indexVertB][i] * beta + fireResult.ResultsFEM.Temperatures[indexVertC][i] * gamma)) ? resultNum3 : throw new OverflowException();
						}
					}
					break;
				}
			}
			// Linear interpolation is chosen when there is a LastCorrectTime or fewer than 10
			// samples, otherwise a cubic spline. A null newdata leaves spline and sLineFunction
			// unchanged, so the earlier curve is still drawn.
			if (fireResult.LastCorrectTime > 0 || LengthOf(newdata) < 10)
			{
				Setup(newdata, false);
			}
			else
			{
				Setup(newdata, true);
			}
			// Values are copied row by row into Backupnodes, so the clipboard export does not
			// share rows with newdata.
			Backupnodes = ResizeNodes(Backupnodes, LengthOf(newdata));
			int temp_2 = LengthOf(newdata) - 1;
			for (i = 0; i <= temp_2; i++)
			{
				Array.Copy(newdata[i], Backupnodes[i], 2);
			}
			Draw();
		}
		/// <summary>
		/// Only redraws; the sampled nodes and maxTemp keep the old time span until SetPosition
		/// runs again.
		/// </summary>
		internal void SetExposureTime(double value)
		{
			FExposureTime = value;
			Draw();
		}
		internal void SetTime(double value)
		{
			unchecked
			{
			if (made)
			{
				made = false;
				FTime = value;
				Draw();
				made = true;
			}
			}
		}
		/// <summary>
		/// Converts FPosition back to coordinates relative to the mesh minimum, reversing the shift
		/// made in SetPosition.
		/// </summary>
		internal global::GalreTia.Math.Mesh.Entities.Vertex GetPosition()
		{
			double resultNum = default, resultNum1 = default;
			global::GalreTia.Math.Mesh.Entities.Vertex result = new global::GalreTia.Math.Mesh.Entities.Vertex(-1, IsFinite(resultNum = (FPosition.X - tempVertMin.x)) ? resultNum : throw new OverflowException(), IsFinite(resultNum1 = (FPosition.Y - tempVertMin.y)) ? resultNum1 : throw new OverflowException());
			return result;
		}
		internal bool InPositionRegion()
		{
			bool result = default;
			TPoint np = imgGraphic.ScreenToClient(Controls.Mouse.CursorPos);
			// The hit region spans 2 px on either side of the marker X and runs from 2 px above
			// the marker point down to the panel height minus MY.
			result = TRect.Create(graphPosition.X - 2, graphPosition.Y - 2, graphPosition.X + 2, imgGraphic.Height - MY).Contains(np.X, np.Y);
			return result;
		}
		/// <summary>
		/// Left and right margin is width / 6.4 rounded, so 640 gives 100.
		/// </summary>
		internal int GetMX(int width)
		{
			int result = default;
			result = RoundInt(width / 6.4);
			return result;
		}
		/// <summary>
		/// Top and bottom margin is height / 5.3 rounded, so 530 gives 100.
		/// </summary>
		internal int GetMY(int height)
		{
			int result = default;
			result = RoundInt(height / 5.3);
			return result;
		}
		/// <summary>
		/// Builds text with tab-separated columns and CR line ends: a title line, a header line,
		/// then one row per Backupnodes pair converted with GetUserUnit. The finally block closes
		/// the clipboard even if building the text throws.
		/// </summary>
		internal void CopyToClipboard()
		{
			int i, i1;
			var cbtext = "";
			Clipbrd.Clipboard().Open();
			try
			{
				Clipbrd.Clipboard().Clear();
				var linetext = "";
				unchecked
				{
					switch (fireResult.ResultType)
					{
						case global::Diamonds.EResultType.rtNone:
						{
							linetext = MainFormInterface.GetLanguageString(1487);
							break;
						}
						case global::Diamonds.EResultType.rtFEM:
						{
							double resultNum = default, resultNum1 = default;
							// Positions are shown relative to the mesh minimum and scaled by 1000
							// before unit conversion.
							linetext = MainFormInterface.GetLanguageString(1487) + " " + SysUtils.Format(MainFormInterface.GetLanguageString(1488), new global::System.Object[]{MainFormInterface.GetUnitsParameters().GetUserUnit(15, IsFinite(resultNum = (1000.0 * (FPosition.X - tempVertMin.x))) ? resultNum : throw new OverflowException(), false), MainFormInterface.GetUnitsParameters().GetUserUnit(15, IsFinite(resultNum1 = (1000.0 * (FPosition.Y - tempVertMin.y))) ? resultNum1 : throw new OverflowException(), false)});
							break;
						}
					}
				}
				cbtext = cbtext + linetext + "\r";
				linetext = SysUtils.Format(MainFormInterface.GetLanguageString(1436), new global::System.Object[]{"min"}) + "\t" + SysUtils.Format(MainFormInterface.GetLanguageString(1175) + " [%s]", new global::System.Object[]{MainFormInterface.GetUnitsParameters().GetUnits(10, false)});
				cbtext = cbtext + linetext + "\r";
				unchecked
				{
					i1 = LengthOf(Backupnodes) - 1;
					for (i = 0; i <= i1; i++)
					{
						linetext = MainFormInterface.GetUnitsParameters().GetUserUnit(10, Backupnodes[i][0], false) + "\t" + MainFormInterface.GetUnitsParameters().GetUserUnit(10, Backupnodes[i][1], false);
						cbtext = cbtext + linetext + "\r";
					}
					Clipbrd.Clipboard().SetTextBuf(cbtext);
				}
			}
			finally
			{
				Clipbrd.Clipboard().Close();
			}
		}
		/// <summary>
		/// Returns the linear interpolation on the first segment whose time range holds XVal, or -1
		/// when XVal lies outside the table or there are fewer than two rows. Example: rows (0, 20)
		/// and (60, 620) with XVal 30 give 20 + 600 × 30/60 = 320.
		/// </summary>
		internal double GetValueSLineFunction(double XVal)
		{
			double result = default;
			int i;
			result = -1;
			if (LengthOf(sLineFunction) >= 2)
			{
				unchecked
				{
					int temp = LengthOf(sLineFunction) - 2;
					for (i = 0; i <= temp; i++)
					{
						if (XVal >= sLineFunction[i][0] && XVal <= sLineFunction[i + 1][0])
						{
							double resultNum = default;
							result = IsFinite(resultNum = (sLineFunction[i][1] + (sLineFunction[i + 1][1] - sLineFunction[i][1]) * (XVal - sLineFunction[i][0]) / (sLineFunction[i + 1][0] - sLineFunction[i][0]))) ? resultNum : throw new OverflowException();
							break;
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// A null nodes array changes nothing. Either branch sets maxTemp to the largest of
		/// CRESOLUTION evenly spaced samples from 0 to FExposureTime, and Draw later scales the
		/// vertical axis by it.
		/// </summary>
		public void Setup(double[][] nodes, bool CubicOrLinear)
		{
			unchecked
			{
				double resultNum = default, resultNum1 = default;
				if (nodes != null)
				{
					if (CubicOrLinear)
					{
						spline = new global::Diamonds.TCubicSpline(nodes);
						// The linear table is cleared so Draw uses the spline alone; the linear
						// branch does not clear spline, but Draw lets the linear table win.
						sLineFunction = null;
						if (spline != null)
						{
							maxTemp = spline.Value(0d);
							int i, i1;
							i1 = Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1;
							for (i = 1; i <= i1; i++)
							{
								maxTemp = Math.Max(maxTemp, spline.Value(IsFinite(resultNum = (FExposureTime * i / (Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1))) ? resultNum : throw new OverflowException()));
							}
						}
					}
					else
					{
						int i;
						sLineFunction = ResizeNodes(sLineFunction, nodes.Length);
						int temp = nodes.Length - 1;
						for (i = 0; i <= temp; i++)
						{
							global::System.Array.Copy(nodes[i], sLineFunction[i], 2);
						}
						if (LengthOf(sLineFunction) > 0)
						{
							maxTemp = GetValueSLineFunction(0d);
							int i2, i3;
							i3 = Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1;
							for (i2 = 1; i2 <= i3; i2++)
							{
								maxTemp = Math.Max(maxTemp, GetValueSLineFunction(IsFinite(resultNum1 = (FExposureTime * i2 / (Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1))) ? resultNum1 : throw new OverflowException()));
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// For rtNone the curve is built at once through SetPosition(null). For rtFEM only the
		/// minimum node coordinates are computed and the curve waits for a SetPosition call; with
		/// no nodes, tempVertMin keeps its earlier values.
		/// </summary>
		public void Setup(global::Diamonds.TFireResult fireResult)
		{
			unchecked
			{
				this.fireResult = fireResult;
				int i;
				switch (fireResult.ResultType)
				{
					case global::Diamonds.EResultType.rtNone:
					{
						SetPosition(null);
						break;
					}
					case global::Diamonds.EResultType.rtFEM:
					{
						if ((fireResult.ResultsFEM.Nodes == null ? 0 : fireResult.ResultsFEM.Nodes.Length) > 0)
						{
							tempVertMin.x = fireResult.ResultsFEM.Nodes[0].X;
							tempVertMin.y = fireResult.ResultsFEM.Nodes[0].Y;
						}
						int temp = (fireResult.ResultsFEM.Nodes == null ? 0 : fireResult.ResultsFEM.Nodes.Length) - 1;
						for (i = 1; i <= temp; i++)
						{
							tempVertMin.x = Math.Min(tempVertMin.x, fireResult.ResultsFEM.Nodes[i].X);
							tempVertMin.y = Math.Min(tempVertMin.y, fireResult.ResultsFEM.Nodes[i].Y);
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// With no curve built, a caption text is shown on the panel instead of the graph.
		/// </summary>
		public void Draw()
		{
			if (spline == null && LengthOf(sLineFunction) == 0)
			{
				imgGraphic.Caption = MainFormInterface.GetLanguageString(1494);
			}
			else
			{
				Draw(imgGraphic.Canvas);
			}
		}
		/// <summary>
		/// The whole image is composed in the back buffer first, so the canvas receives one
		/// finished copy.
		/// </summary>
		public void Draw(TCanvas canvas)
		{
			Draw(backBuffer);
			canvas.Draw(0, 0, backBuffer);
		}
		/// <summary>
		/// Layout: margins px and py come from the bitmap size and the plot fills the rest. Eleven
		/// grid lines are drawn at tenths; the vertical labels run from maxTemp down (1000 gives
		/// 1000, 900 … 100, with the bottom label skipped) and the horizontal labels are tenths of
		/// FExposureTime.
		/// </summary>
		public void Draw(TBitmap bmp)
		{
			unchecked
			{
				double resultNum = default, resultNum1 = default, resultNum2 = default;
				if (spline != null || LengthOf(sLineFunction) > 0)
				{
					int x = 0, y = 0;
					int width, height, py, px;
					int i, i1;
					string caption = "";
					var unitsname = MainFormInterface.GetUnitsParameters().GetUnits(10, false);
					px = GetMX(bmp.Width);
					py = GetMY(bmp.Height);
					height = bmp.Height - 2 * py;
					width = bmp.Width - 2 * px;
					bmp.Canvas.Pen.Width = 1;
					bmp.Canvas.Pen.Color = Graphics.clWhite;
					bmp.Canvas.Brush.Color = Graphics.clWhite;
					bmp.Canvas.Rectangle(0, 0, bmp.Width, bmp.Height);
					bmp.Canvas.Pen.Color = Graphics.clGray;
					bmp.Canvas.Font.Color = Graphics.clBlack;
					for (i = 0; i <= 10; i++)
					{
						y = RoundInt(i / 10.0 * height) + py;
						bmp.Canvas.MoveTo(px, y);
						bmp.Canvas.LineTo(width + px, y);
						caption = SysUtils.Format("%.0f", new object[]{maxTemp * (1 - i / 10.0)});
						if (i != 10)
						{
							bmp.Canvas.TextOut(px - bmp.Canvas.TextWidth(caption) - 2, y - RoundInt(0.5 * bmp.Canvas.TextHeight(caption)), caption);
						}
						x = RoundInt(i / 10.0 * width) + px;
						bmp.Canvas.MoveTo(x, py);
						bmp.Canvas.LineTo(x, height + py);
						caption = SysUtils.Format("%.0f", new object[]{FExposureTime * i / 10.0});
						bmp.Canvas.TextOut(x - RoundInt(0.5 * bmp.Canvas.TextWidth(caption)), height + py + 2, caption);
					}
					// Clipping to the plot rectangle keeps the curve, marker lines and marker
					// caption out of the margins; the region is removed and deleted once they are
					// drawn.
					var clipRegion = Windows.CreateRectRgn(px, py, width + px, height + py);
					Windows.SelectClipRgn(bmp.Canvas.Handle, clipRegion);
					bmp.Canvas.Pen.Color = Graphics.clBlack;
					bmp.Canvas.Pen.Width = 2;
					// The pen starts at the bottom-left corner, so the first segment rises from
					// the axis to the first sample.
					bmp.Canvas.MoveTo(px, height + py);
					i1 = Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1;
					for (i = 0; i <= i1; i++)
					{
						x = RoundInt((double)(width * i) / (Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1)) + px;
						if (spline != null)
						{
							y = RoundInt(height * (1 - spline.Value(IsFinite(resultNum = (FExposureTime * i / (Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1))) ? resultNum : throw new OverflowException()) / maxTemp)) + py;
						}
						if (LengthOf(sLineFunction) > 0)
						{
							y = RoundInt(height * (1 - GetValueSLineFunction(IsFinite(resultNum = (FExposureTime * i / (Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1))) ? resultNum : throw new OverflowException()) / maxTemp)) + py;
						}
						// Once a sample time passes the threshold, the pen stays thin and dotted
						// for the rest of the curve.
						if ((IsFinite(resultNum = (FExposureTime * i / (Frm_TemperatureCurve.Units.Frm_TemperatureCurve.CRESOLUTION - 1))) ? resultNum : throw new OverflowException()) > FExposuretimeChangetoDotLine)
						{
							bmp.Canvas.Pen.Width = 1;
							bmp.Canvas.Pen.Style = global::Borland.Vcl.TPenStyle.psDot;
						}
						bmp.Canvas.LineTo(x, y);
					}
					bmp.Canvas.Pen.Style = global::Borland.Vcl.TPenStyle.psSolid;
					if (spline != null)
					{
						// Marker X uses FTime rounded to a whole number; Y is the curve value at
						// FTime scaled by maxTemp.
						graphPosition = TPoint.Create(RoundInt((IsFinite(resultNum1 = (double)(width * (long)Math.Round(FTime))) ? resultNum1 : throw new OverflowException()) / FExposureTime) + px, RoundInt(height * (1 - spline.Value(FTime) / maxTemp)) + py);
					}
					if (LengthOf(sLineFunction) > 0)
					{
						graphPosition = TPoint.Create(RoundInt((IsFinite(resultNum2 = (double)(width * (long)Math.Round(FTime))) ? resultNum2 : throw new OverflowException()) / FExposureTime) + px, RoundInt(height * (1 - GetValueSLineFunction(FTime) / maxTemp)) + py);
					}
					bmp.Canvas.Pen.Width = 1;
					bmp.Canvas.Pen.Style = global::Borland.Vcl.TPenStyle.psDash;
					bmp.Canvas.Pen.Color = (TColor)(int)Windows.RGB(164, 0, 6);
					bmp.Canvas.Font.Color = bmp.Canvas.Pen.Color;
					if (spline != null)
					{
						caption = SysUtils.Format(" [%.0f min, %s %s] ", new global::System.Object[]{(long)Math.Round(FTime), MainFormInterface.GetUnitsParameters().GetUserUnit(10, spline.Value(FTime), false), unitsname});
					}
					if (LengthOf(sLineFunction) > 0)
					{
						caption = SysUtils.Format(" [%.0f min, %s %s] ", new global::System.Object[]{(long)Math.Round(FTime), MainFormInterface.GetUnitsParameters().GetUserUnit(10, GetValueSLineFunction(FTime), false), unitsname});
					}
					bmp.Canvas.MoveTo(graphPosition.X, height + py);
					bmp.Canvas.LineTo(graphPosition.X, graphPosition.Y);
					bmp.Canvas.LineTo(px, graphPosition.Y);
					x = graphPosition.X;
					y = graphPosition.Y;
					// The caption moves left of the marker if it would run past the plot's right
					// edge, and below it if it would rise above the bitmap top.
					if (x + bmp.Canvas.TextWidth(caption) - px > width)
					{
						x = x - bmp.Canvas.TextWidth(caption);
					}
					if (y - bmp.Canvas.TextHeight(caption) < 0)
					{
						y = y + bmp.Canvas.TextHeight(caption);
					}
					bmp.Canvas.TextOut(x, y, caption);
					bmp.Canvas.Pen.Color = Graphics.clBlack;
					bmp.Canvas.Pen.Style = global::Borland.Vcl.TPenStyle.psSolid;
					bmp.Canvas.Font.Color = Graphics.clBlack;
					Windows.SelectClipRgn(bmp.Canvas.Handle, IntPtr.Zero);
					Windows.DeleteObject(clipRegion);
					bmp.Canvas.Brush.Color = Graphics.clWhite;
					// Orientation is in tenths of a degree, so 900 writes the vertical axis title
					// rotated 90 degrees.
					bmp.Canvas.Font.Orientation = 900;
					caption = SysUtils.Format(MainFormInterface.GetLanguageString(1175) + " [%s]", new global::System.Object[]{unitsname});
					bmp.Canvas.TextOut(RoundInt(0.5 * px) - bmp.Canvas.TextHeight(caption), RoundInt(0.5 * height) + bmp.Canvas.TextWidth(caption), caption);
					bmp.Canvas.Font.Orientation = 0;
					caption = SysUtils.Format(MainFormInterface.GetLanguageString(1436), new global::System.Object[]{"min"});
					bmp.Canvas.TextOut(px + RoundInt(0.5 * (width - bmp.Canvas.TextWidth(caption))), RoundInt(height + 1.5 * py), caption);
					// The title names the picked position for FEM results, in the same form as the
					// clipboard title line.
					switch (fireResult.ResultType)
					{
						case global::Diamonds.EResultType.rtNone:
						{
							caption = MainFormInterface.GetLanguageString(1487);
							break;
						}
						case global::Diamonds.EResultType.rtFEM:
						{
							double resultNum10 = default, resultNum11 = default;
							caption = MainFormInterface.GetLanguageString(1487) + " " + SysUtils.Format(MainFormInterface.GetLanguageString(1488), new global::System.Object[]{MainFormInterface.GetUnitsParameters().GetUserUnit(15, IsFinite(resultNum10 = (1000.0 * (FPosition.X - tempVertMin.x))) ? resultNum10 : throw new OverflowException(), false), MainFormInterface.GetUnitsParameters().GetUserUnit(15, IsFinite(resultNum11 = (1000.0 * (FPosition.Y - tempVertMin.y))) ? resultNum11 : throw new OverflowException(), false)});
							break;
						}
					}
					bmp.Canvas.TextOut(px + RoundInt(0.5 * (width - bmp.Canvas.TextWidth(caption))), RoundInt(0.5 * py - 0.5 * imgGraphic.Canvas.TextHeight(caption)), caption);
				}
			}
		}
		/// <summary>
		/// Scales the font so the height of "TEST" matches textHeight, for example size 8 measuring
		/// 13 px with a target of 26 becomes 16. With no curve the bitmap is 0 × 0. The caller owns
		/// the returned bitmap.
		/// </summary>
		public TBitmap CreateScreenShot(int width, int height, int textHeight)
		{
			TBitmap result = new TBitmap();
			if (spline == null && LengthOf(sLineFunction) == 0)
			{
				result.SetSize(0, 0);
			}
			else
			{
				result.SetSize(width, height);
				result.Canvas.Font.Size = RoundInt((double)result.Canvas.Font.Size / (double)result.Canvas.TextHeight("TEST") * textHeight);
				Draw(result);
			}
			return result;
		}
		public void SetPosition(double x, double y)
		{
			SetPosition(new global::GalreTia.Math.Mesh.Entities.Vertex(-1, x, y));
		}
		public TTemperatureCurveFrame(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
			spline = null;
			sLineFunction = null;
			graphEdit = false;
			backBuffer = new TBitmap();
			// The back buffer takes the panel's size at construction; a later resize is handled by
			// imgGraphicResize.
			backBuffer.SetSize(imgGraphic.Width, imgGraphic.Height);
			// Setting made to true enables time updates from SetTime and from mouse moves.
			made = true;
		}
		public override void Destroy()
		{
			// Disposed_ keeps the back buffer from being freed twice.
			if (!Disposed_)
			{
				backBuffer.Free();
				backBuffer = null;
				Disposed_ = true;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public global::GalreTia.Math.Mesh.Entities.Vertex position
		{
			get
			{
				var _prop_value = FPosition;
				return _prop_value;
			}
			set
			{
				SetPosition(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public double exposureTime
		{
			get
			{
				var _prop_value = FExposureTime;
				return _prop_value;
			}
			set
			{
				SetExposureTime(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public double time
		{
			get
			{
				var _prop_value = FTime;
				return _prop_value;
			}
			set
			{
				SetTime(value);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTimeChange get_OnTimeChange()
		{
			var _prop_value = FOnTimeChange;
			return _prop_value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnTimeChange(TTimeChange Value)
		{
			FOnTimeChange = Value;
		}
		[System.ComponentModel.Browsable(false)]
		public event TTimeChange OnTimeChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnTimeChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnTimeChange == value)
				{
					set_OnTimeChange(null);
				}
			}
		}
		static TTemperatureCurveFrame()
		{
			// Runs the unit class's static constructor first, so its members are initialized
			// before any frame code uses them.
			RuntimeHelpers.RunClassConstructor(typeof(global::Frm_TemperatureCurve.Units.Frm_TemperatureCurve).TypeHandle);
		}
	}
}
