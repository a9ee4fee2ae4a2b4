/*
 * Edits a curve of (x, y) nodes held in a TFunctionData through a dialog. The user can pick and
 * drag nodes on an image, type values into a string grid, add or remove nodes, switch between
 * stepped, linear and cubic-spline drawing, paste tab-separated pairs from the clipboard, and save
 * or load the curve as a file. The handlers share the function data, the selected node index and
 * two limit pairs. FindFunctionLimits recomputes those limits, and PlotCurve uses them with the
 * fixed margins mx and my to turn data into pixels. Most edits therefore end by recomputing limits
 * (where the scale should follow the data), replotting and refreshing the grid. Nothing is drawn
 * or tabulated until Units is assigned.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia;
using Galretia;
using Language;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Clipbrd;
using static Borland.Vcl.Units.Forms;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Windows;
using static GalreTia.TGlobalVariables;
using GalreTia.UBSM.Math;
using static Galretia.Units.GeneralTools;

namespace Dlg_FunctionEditor
{
    [TUnitName("Dlg_FunctionEditor")]
    public partial class TFunctionEditorForm : TForm
    {
        #region Published properties and fields
        public TButton btnOk;
        public TButton btnCancel;
        public TPanel pnlGraphic;
        public TImage imgGraphic;
        public TEdit eCurveName;
        public TLabel lblName;
        public TImageList ToolbarPictures;
        public TToolBar tbTools;
        public TToolButton tbRemove;
        public TToolButton tbCubicSpline;
        public TToolButton tbLinearSpline;
        public TToolButton tbAddBefore;
        public TToolButton tbAddAfter;
        public TToolButton tbImportData;
        public TToolBar tbIO;
        public TToolButton bSave;
        public TToolButton bOpen;
        public TStringGrid dgvDataPoints;
        public TToolButton tbStepped;
        public TTaalbox Taalbox1;
        #endregion Published properties and fields
        #region Private declarations
        /// <summary>
        /// The curve being edited; the data-taking constructor replaces a null argument with a new
        /// instance.
        /// </summary>
        internal TFunctionData FFunctionData;
        /// <summary>
        /// True only while a node drag is in progress: mouse-down sets it when a node is hit,
        /// mouse-up clears it, and mouse-move edits nodes only while it is set.
        /// </summary>
        internal bool FModyfingCustomCurve;
        /// <summary>
        /// Smallest and largest node x, used to map x across the plot box width.
        /// </summary>
        internal Galretia.doubleMinMax FTempLimits;
        /// <summary>
        /// Smallest and largest node y; plotting uses only ValMax, so the vertical axis always runs
        /// from 0 at the bottom to ValMax at the top.
        /// </summary>
        internal Galretia.doubleMinMax FFuncLimits;
        /// <summary>
        /// Index of the selected node, drawn filled red and used by the add and remove buttons; as
        /// an int field it starts at 0.
        /// </summary>
        internal int FCurrentNode;
        internal TTaalbox FTaalbox;
        internal TGalretiaParameters FUnits;
        internal TAxisXY FAxisProperties;
        #endregion
        #region Public Declarations

        public void FormPaint(object Sender)
        {
            PlotCurve();
        }

        /// <summary>
        /// Turns the cursor position back into data: tempX = (X - mx) / w * (xmax - xmin) + xmin
        /// and curvY = (1 - (Y - my) / h) * ymax. For example, with w = 400, X = 250 and x from 0
        /// to 100, tempX = 200 / 400 * 100 = 50. The limits are not recomputed during the drag, so
        /// the scale stays fixed until mouse-up.
        /// </summary>
        public void imgGraphicMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            if (FModyfingCustomCurve && FFunctionData != null && FCurrentNode > -1 &&
                FCurrentNode < FFunctionData.NumberOfNodes)
            {
                var h = imgGraphic.Height - 2 * mx;
                var w = imgGraphic.Width - 2 * my;
                var tempX = 1.0 * (X - mx) / w *
                            (FTempLimits.ValMax - FTempLimits.ValMin) + FTempLimits.ValMin;
                var curvY = (1.0 - 1.0 * (Y - my) / h) * FFuncLimits.ValMax;
                var curvNode = FCurrentNode;
                // First node of a multi-node curve: its x may move only between 0 and the second
                // node's x, so x order is kept. A curve with a single node matches none of the
                // three cases and is never moved.
                if (curvNode == 0 && curvNode < FFunctionData.NumberOfNodes - 1)
                {
                    if (tempX > 0 && tempX < FFunctionData.Data[curvNode + 1].x)
                        FFunctionData.Data[curvNode].x = tempX;
                    if (curvY > 0)
                        FFunctionData.Data[curvNode].y = curvY;
                }

                // Interior node: its x must stay strictly between both neighbours, so dragging
                // past a neighbour leaves x unchanged while y still follows.
                if (curvNode > 0 && curvNode < FFunctionData.NumberOfNodes - 1)
                {
                    if (tempX > FFunctionData.Data[curvNode - 1].x &&
                        tempX < FFunctionData.Data[curvNode + 1].x)
                        FFunctionData.Data[curvNode].x = tempX;
                    if (curvY > 0)
                        FFunctionData.Data[curvNode].y = curvY;
                }

                // Last node: its x only has to stay above the previous node's x, with no upper
                // bound.
                if (curvNode > 0 && curvNode == FFunctionData.NumberOfNodes - 1)
                {
                    if (tempX > FFunctionData.Data[curvNode - 1].x)
                        FFunctionData.Data[curvNode].x = tempX;
                    if (curvY > 0)
                        FFunctionData.Data[curvNode].y = curvY;
                }

                // The plot and the grid are redrawn on every move so the table tracks the drag
                // live.
                PlotCurve();
                RefreshTable();
            }
        }

        /// <summary>
        /// Ends any drag and rescales the axes to the moved nodes before redrawing.
        /// </summary>
        public void imgGraphicMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            FModyfingCustomCurve = false;
            FindFunctionLimits();
            PlotCurve();
        }

        /// <summary>
        /// Hit-tests the nodes only when both ranges are positive, which also keeps the divisions
        /// below from dividing by zero.
        /// </summary>
        public void imgGraphicMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (FFunctionData != null &&
                FTempLimits.ValMax - FTempLimits.ValMin > 0 && FFuncLimits.ValMax > 0)
            {
                var h = imgGraphic.Height - 2 * mx;
                var w = imgGraphic.Width - 2 * my;
                var curvPos = 0;
                for (var curvNode = curvPos; curvNode <= FFunctionData.NumberOfNodes - 1; curvNode++)
                {
                    // Same data-to-pixel mapping as PlotCurve, so a hit matches a drawn square.
                    var screenX = mx + Round(w * (FFunctionData.Data[curvNode].x - FTempLimits.ValMin) /
                                             (FTempLimits.ValMax - FTempLimits.ValMin));
                    var screenY = my + Round(h * (1.0 - FFunctionData.Data[curvNode].y / FFuncLimits.ValMax));
                    // Both axes are compared by CompareReal with a tolerance of 4.0 pixels. The
                    // first matching node in index order wins, and when nothing matches the
                    // selection is kept and no drag starts.
                    if (CompareReal(X, screenX, 4.0) && CompareReal(screenY, Y, 4.0))
                    {
                        FCurrentNode = curvNode;
                        PlotCurve();
                        FModyfingCustomCurve = true;
                        break;
                    }
                }

                // Runs whether or not a node was hit, so button states always reflect the current
                // selection.
                UpdateToolbar();
            }
        }

        /// <summary>
        /// Copies the name into the data on every change of the edit box.
        /// </summary>
        public void eCurveNameChange(object Sender)
        {
            GetCurveData();
        }

        /// <summary>
        /// Passes the current index to AddNode. The add-before button passes the index minus one,
        /// and both redraw and refresh the table afterwards.
        /// </summary>
        public void tbAddAfterClick(object Sender)
        {
            FFunctionData.AddNode(FCurrentNode);
            UpdateToolbar();
            PlotCurve();
            RefreshTable();
        }

        public void tbAddBeforeClick(object Sender)
        {
            FFunctionData.AddNode(FCurrentNode - 1);
            UpdateToolbar();
            PlotCurve();
            RefreshTable();
        }

        public void tbRemoveClick(object Sender)
        {
            // Keeps at least two nodes, the same threshold UpdateToolbar uses to enable the
            // button.
            if (FFunctionData.NumberOfNodes > 2)
            {
                FFunctionData.RemoveNode(FCurrentNode);
                UpdateToolbar();
                PlotCurve();
                RefreshTable();
            }
        }

        /// <summary>
        /// The curve is written only when the dialog is confirmed; the dialog is freed either way.
        /// </summary>
        public void tbSaveFunctionClick(object Sender)
        {
            var sd = new TSaveDialog(this);
            sd.Filter = @"Curve data (*.dcd)";
            sd.DefaultExt = "dcd";
            if (sd.Execute())
                FFunctionData.SaveTXT(sd.FileName);
            sd.Free();
        }

        public void tbLoadFunctionClick(object Sender)
        {
            var od = new TOpenDialog(this);
            od.Filter = @"Curve data (*.dcd)";
            od.DefaultExt = "dcd";
            if (od.Execute())
                FFunctionData.LoadTXT(od.FileName);
            od.Free();

            // The display is rebuilt after the dialog whether or not a file was loaded. Limits are
            // found before the final plot so the axes fit the loaded data.
            ShowCurveData();
            RefreshTable();
            FindFunctionLimits();
            PlotCurve();
        }

        public void dgvDataPointsSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
        {
            // Grid row 0 holds the headers, so row r maps to node r - 1; selecting row 3, for
            // instance, selects node 2.
            if (ARow >= 1 && ARow <= FFunctionData.NumberOfNodes)
            {
                FCurrentNode = ARow - 1;
                PlotCurve();
            }
        }

        public void dgvDataPointsSetEditText(object Sender, int ACol, int ARow, string Value)
        {
            if (ARow >= 1 && ARow <= FFunctionData.NumberOfNodes)
            {
                FCurrentNode = ARow - 1;
                if (IsDouble(Value, true))
                    if (ACol == 1)
                    {
                        // The typed text is in user units and is converted to program units before
                        // it is stored.
                        double value = Units.BDGetProgramUnit(FAxisProperties.get_Units(TAxisType.atXAxis), StringToFloat(Value));

                        // First row: the new x must lie above 0 and below Data[1], the second
                        // node. Together with the next two tests this applies the same ordering
                        // rules as dragging, and a value breaking them is ignored.
                        if (ARow == 1 && value > 0 && value < FFunctionData.Data[ARow].x)
                            FFunctionData.Data[FCurrentNode].x = value;
                        if (FCurrentNode > 0 && FCurrentNode < FFunctionData.NumberOfNodes - 1 &&
                            value > FFunctionData.Data[FCurrentNode - 1].x && value < FFunctionData.Data[FCurrentNode + 1].x)
                            FFunctionData.Data[FCurrentNode].x = value;
                        if (FCurrentNode > 0 && FCurrentNode == FFunctionData.NumberOfNodes - 1 &&
                            value > FFunctionData.Data[FCurrentNode - 1].x)
                            FFunctionData.Data[FCurrentNode].x = value;
                    }
                    else if (ACol == 2)
                    {
                        // A negative y is raised to 0 before conversion, so typing -5 stores the
                        // program-unit value of 0.
                        FFunctionData.Data[ARow - 1].y = Units.BDGetProgramUnit(FAxisProperties.get_Units(TAxisType.atYAxis), Math.Max(0.0, StringToFloat(Value)));
                    }

                // Limits are recomputed here, so typed values rescale the plot at once.
                FindFunctionLimits();
                PlotCurve();
            }
        }

        public void tbImportDataClick(object Sender)
        {
            try
            {
                if (Clipboard().HasFormat(CF_TEXT))
                {
                    var DataLines = new TStringList();
                    DataLines.Clear();
                    DataLines.StrictDelimiter = true;
                    DataLines.Delimiter = '\n';
                    DataLines.DelimitedText = Clipboard().AsText;

                    var DataPair = new TStringList();
                    DataPair.StrictDelimiter = true;
                    DataPair.Delimiter = '\t';
                    // Each valid line overwrites node i, and the array is resized to i + 1, so the
                    // pasted rows replace the curve from the top. Skipped lines (empty, one field or
                    // not two numbers, such as a header row) leave gaps that keep their old or
                    // default values.
                    for (var i = 0; i <= DataLines.Count - 1; i++)
                    {
                        if (DataLines[i] != "")
                        {
                            DataPair.Clear();
                            DataPair.DelimitedText = DataLines[i];
                            if (DataPair.Count >= 2 &&
                                DataPair[0] != "" && DataPair[1] != "" &&
                                double.TryParse(DataPair[0], out _) && double.TryParse(DataPair[1], out _))
                            {
                                var data = FFunctionData.Data;
                                // The array is resized through a local because the property cannot
                                // be passed by ref; writing it back stores the new array. Because
                                // the length becomes i + 1 at each valid line, the final length is
                                // the last valid line's index plus one. For example, a header
                                // followed by two data lines gives three nodes, with node 0
                                // untouched.
                                Array.Resize(ref data, i + 1);
                                FFunctionData.Data = data;
                                FFunctionData.Data[i].x = Convert.ToDouble(DataPair[0]);
                                FFunctionData.Data[i].y = Convert.ToDouble(DataPair[1]);
                            }
                        }
                    }

                    // With one node or none the import stops here, without sorting or redrawing.
                    if (FFunctionData.NumberOfNodes <= 1)
                        return;
                    // Bubble sort by x: passes repeat until one makes no swap. Ties are never
                    // swapped, because the test is strictly greater, so equal x keep their pasted
                    // order.
                    var reorder = true;
                    while (reorder)
                    {
                        reorder = false;
                        for (var i = 0; i <= FFunctionData.Data.Length - 2; i++)
                        {
                            if (FFunctionData.Data[i].x > FFunctionData.Data[i + 1].x)
                            {
                                var tempNode = FFunctionData.Data[i];
                                FFunctionData.Data[i].x = FFunctionData.Data[i + 1].x;
                                FFunctionData.Data[i].y = FFunctionData.Data[i + 1].y;
                                FFunctionData.Data[i + 1].x = tempNode.x;
                                FFunctionData.Data[i + 1].y = tempNode.y;
                                reorder = true;
                            }
                        }
                    }

                    // After sorting, the limits, name and interpolation buttons, table and plot
                    // are all brought up to date.
                    FindFunctionLimits();
                    ShowCurveData();
                    RefreshTable();
                    PlotCurve();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The three interpolation buttons behave as a group: each sets its mode and releases the
        /// other two.
        /// </summary>
        public void tbCubicSplineClick(object Sender)
        {
            FFunctionData.Interpolation = Interpolation.Spline;
            tbLinearSpline.Down = false;
            tbStepped.Down = false;
            PlotCurve();
        }

        public void tbLinearSplineClick(object Sender)
        {
            FFunctionData.Interpolation = Interpolation.Linear;
            tbCubicSpline.Down = false;
            tbStepped.Down = false;
            PlotCurve();
        }

        public void tbSteppedClick(object Sender)
        {
            FFunctionData.Interpolation = Interpolation.Stepped;
            tbCubicSpline.Down = false;
            tbLinearSpline.Down = false;
            PlotCurve();
        }

        public void FormActivate(object Sender)
        {
            // Applies the language selection for the current instance, with the executable's
            // folder as the third argument.
            Taalbox1.Execute((byte)TGlobalVariables.Language(TGlobalVariables.Meta.Instance), false,
                ExtractFilePath(Application.ExeName));
        }


        #endregion Public Declarations

        #region Private declarations
        internal void ShowCurveData()
        {
            if (FFunctionData != null)
            {
                // An empty name leaves whatever text the edit box already shows.
                if (!string.IsNullOrEmpty(FFunctionData.Name))
                    eCurveName.Text = FFunctionData.Name;
                tbCubicSpline.Down = FFunctionData.Interpolation == Interpolation.Spline;
                tbLinearSpline.Down = FFunctionData.Interpolation == Interpolation.Linear;
                tbStepped.Down = FFunctionData.Interpolation == Interpolation.Stepped;
            }

            PlotCurve();
        }

        internal void GetCurveData()
        {
            if (FFunctionData != null)
                FFunctionData.Name = eCurveName.Text;
            PlotCurve();
        }

        /// <summary>
        /// Draws the whole chart: a white background, an 11 by 11 grid with value labels, the
        /// clipped curve, the node squares and the two axis titles.
        /// </summary>
        internal void PlotCurve()
        {
            if (Units != null)
            {
                var h = imgGraphic.Height - 2 * mx;
                var w = imgGraphic.Width - 2 * my;

                imgGraphic.Canvas.Pen.Width = 1;
                imgGraphic.Canvas.Pen.Color = clWhite;
                imgGraphic.Canvas.Brush.Color = clWhite;
                imgGraphic.Canvas.Rectangle(0, 0, imgGraphic.Width, imgGraphic.Height);
                imgGraphic.Canvas.Pen.Color = clGray;
                imgGraphic.Canvas.Font.Color = clBlack;
                for (var grid = 0; grid <= 10; grid++)
                {
                    var screenY = (int)(Round(grid / 10.0 * h) + my);
                    imgGraphic.Canvas.MoveTo(mx, screenY);
                    imgGraphic.Canvas.LineTo(w + mx, screenY);
                    var strY = Units.BDGetUserUnit(FAxisProperties.get_Units(TAxisType.atYAxis),
                        FFuncLimits.ValMax * (1.0 - grid / 10.0), false);
                    // The bottom line, which would read 0, gets no y label.
                    if (grid != 10)
                    {
                        imgGraphic.Canvas.TextOut(mx - imgGraphic.Canvas.TextWidth(strY) - 2,
                            (int)(screenY - Round(imgGraphic.Canvas.TextHeight(strY) * 0.5)), strY);
                    }

                    var screenX = (int)(Round(grid / 10.0 * w) + mx);
                    imgGraphic.Canvas.MoveTo(screenX, my);
                    imgGraphic.Canvas.LineTo(screenX, h + my);
                    // Vertical line k is labelled xmin + (xmax - xmin) * k / 10, so the labels run
                    // evenly from xmin to xmax.
                    var strX = Units.BDGetUserUnit(FAxisProperties.get_Units(TAxisType.atXAxis),
                        FTempLimits.ValMin + (FTempLimits.ValMax - FTempLimits.ValMin) * grid / 10.0,
                        false);
                    imgGraphic.Canvas.TextOut((int)(screenX - Round(imgGraphic.Canvas.TextWidth(strX) * 0.5)),
                        h + my + 2, strX);
                }

                // Clips drawing to the plot box so curve parts outside it, such as spline
                // overshoot, are cut. The region can be deleted right after selection because
                // SelectClipRgn keeps its own copy.
                var curvReg = CreateRectRgn(mx, my, w + mx, h + my);
                SelectClipRgn(imgGraphic.Canvas.Handle, curvReg);
                DeleteObject(curvReg);

                //plot curve inside box with coordinate lines
                if (FFunctionData != null && FFunctionData.NumberOfNodes > 0 &&
                    FTempLimits.ValMax - FTempLimits.ValMin > 0 && FFuncLimits.ValMax > 0)
                {
                    imgGraphic.Canvas.Pen.Color = clBlack;
                    imgGraphic.Canvas.Pen.Width = 2;
                    switch (FFunctionData.Interpolation)
                    {
                        case Interpolation.Stepped:
                        {
                            // Each node gets a horizontal segment at its own y reaching to the
                            // next node's x. No vertical risers are drawn, because every segment
                            // begins with MoveTo.
                            for (int i = 0; i <= FFunctionData.NumberOfNodes - 2; i++)
                            {
                                var screenX = (int)(mx + Round(w * (FFunctionData.Data[i].x - FTempLimits.ValMin) /
                                                               (FTempLimits.ValMax - FTempLimits.ValMin)));
                                var screenY1 = (int)(my + Round(h * (1.0 - FFunctionData.Data[i].y / FFuncLimits.ValMax)));
                                imgGraphic.Canvas.MoveTo(screenX, screenY1);
                                var screenX2 = (int)(mx + Round(w * (FFunctionData.Data[i + 1].x - FTempLimits.ValMin) /
                                                                (FTempLimits.ValMax - FTempLimits.ValMin)));
                                imgGraphic.Canvas.LineTo(screenX2, screenY1);
                            }

                            break;
                        }

                        case Interpolation.Linear:
                        {
                            // Joins the nodes in index order: the first point is only moved to and
                            // every later one is lined to.
                            for (int i = 0; i <= FFunctionData.NumberOfNodes - 1; i++)
                            {
                                var screenX = (int)(mx + Round(w * (FFunctionData.Data[i].x - FTempLimits.ValMin) /
                                                               (FTempLimits.ValMax - FTempLimits.ValMin)));
                                var screenY1 = (int)(my + Round(h * (1.0 - FFunctionData.Data[i].y / FFuncLimits.ValMax)));
                                if (i == 0)
                                {
                                    imgGraphic.Canvas.MoveTo(screenX, screenY1);
                                }
                                else
                                {
                                    imgGraphic.Canvas.LineTo(screenX, screenY1);
                                }
                            }

                            break;
                        }

                        case Interpolation.Spline:
                        {
                            // Samples the spline built from the nodes at 201 evenly spaced x
                            // values across the x range; for example, i = 100 evaluates at the
                            // midpoint.
                            var cspl = new TCubicSpline(FFunctionData.Data);
                            for (int i = 0; i <= 200; i++)
                            {
                                var screenX = (int)(mx + Round(w * i / 200.0));
                                var screenY1 = (int)(my + Round(h * (1.0 - cspl.Value(FTempLimits.ValMin +
                                    i / 200.0 * (FTempLimits.ValMax - FTempLimits.ValMin)) / FFuncLimits.ValMax)));
                                if (i == 0)
                                {
                                    imgGraphic.Canvas.MoveTo(screenX, screenY1);
                                }
                                else
                                {
                                    imgGraphic.Canvas.LineTo(screenX, screenY1);
                                }
                            }

                            break;
                        }
                    }

                    // Clipping is lifted before the squares are drawn so nodes on the box edge are
                    // not cut off.
                    SelectClipRgn(imgGraphic.Canvas.Handle, IntPtr.Zero);

                    //draw nodes
                    imgGraphic.Canvas.Pen.Color = clRed;
                    imgGraphic.Canvas.Pen.Width = 1;
                    imgGraphic.Canvas.Brush.Color = clWhite;
                    for (int i = 0; i <= FFunctionData.NumberOfNodes - 1; i++)
                    {
                        if (i == FCurrentNode)
                        {
                            imgGraphic.Canvas.Brush.Color = clRed;
                        }
                        else
                        {
                            imgGraphic.Canvas.Brush.Color = clWhite;
                        }

                        var screenX = (int)(mx + Round(w * (FFunctionData.Data[i].x - FTempLimits.ValMin) /
                                                       (FTempLimits.ValMax - FTempLimits.ValMin)));
                        var screenY = (int)(my + Round(h * (1.0 - FFunctionData.Data[i].y / FFuncLimits.ValMax)));
                        // Each node is drawn as a 6-pixel square centred on its screen point.
                        imgGraphic.Canvas.Rectangle(screenX - 3, screenY - 3, screenX + 3, screenY + 3);
                    }
                }
                else
                    SelectClipRgn(imgGraphic.Canvas.Handle, IntPtr.Zero);

                imgGraphic.Canvas.Brush.Color = clWhite;
                var str = Format("%s [%s]", new object[] { FAxisProperties.GetName(TAxisType.atYAxis),
                    Units.BDGetUnits(FAxisProperties.get_Units(TAxisType.atYAxis), false) });
                // Orientation is in tenths of a degree, so 900 draws the y-axis title vertically
                // beside the box. It is set back to 0 before the x-axis title is drawn.
                imgGraphic.Canvas.Font.Orientation = 900;
                imgGraphic.Canvas.TextOut(
                    (int)Round(0.4 * mx - 0.5 * imgGraphic.Canvas.TextHeight(str)), (int)(my +
                                                                                          Round(0.5 *
                                                                                                (imgGraphic.Canvas
                                                                                                     .TextWidth(str) +
                                                                                                 h)))
                    , str);
                imgGraphic.Canvas.Font.Orientation = 0;
                str = Format("%s [%s]", new object[] { FAxisProperties.GetName(TAxisType.atXAxis),
                    Units.BDGetUnits(FAxisProperties.get_Units(TAxisType.atXAxis), false) });
                imgGraphic.Canvas.TextOut((int)(mx + Round(0.5 * (w - imgGraphic.Canvas.TextWidth(str)))),
                    (int)(my + h +
                          Round(0.6 * my - 0.5 * imgGraphic.Canvas.TextHeight(str))), str);
            }
        }

        internal void UpdateToolbar()
        {
            // Remove needs more than two nodes, add-before needs a node left of the selection, and
            // add-after needs one to its right.
            tbRemove.Enabled = FFunctionData.NumberOfNodes > 2;
            tbAddBefore.Enabled = FCurrentNode > 0;
            tbAddAfter.Enabled = FCurrentNode < FFunctionData.NumberOfNodes - 1;
        }

        internal void RefreshTable()
        {
            if (Units != null)
            {
                // One extra row holds the column headers.
                dgvDataPoints.RowCount = FFunctionData.NumberOfNodes + 1;
                dgvDataPoints.set_Cells(1, 0, Format("%s [%s]", new object[] {
                    FAxisProperties.GetName(TAxisType.atXAxis),
                    Units.BDGetUnits(FAxisProperties.get_Units(TAxisType.atXAxis), false) }));
                dgvDataPoints.set_Cells(2, 0, Format("%s [%s]", new object[] {
                    FAxisProperties.GetName(TAxisType.atYAxis),
                    Units.BDGetUnits(FAxisProperties.get_Units(TAxisType.atYAxis), false) }));
                // The global thousand separator is cleared before the numbers are formatted into
                // the cells.
                ThousandSeparator = "";
                for (int i = 1; i <= FFunctionData.NumberOfNodes; i++)
                {
                    // Column 0 shows the zero-based node index, and the value columns are
                    // converted into user units.
                    dgvDataPoints.set_Cells(0, i, IntToStr(i - 1));
                    dgvDataPoints.set_Cells(1, i, Units.BDGetUserUnit(FAxisProperties.get_Units(TAxisType.atXAxis),
                        FFunctionData.Data[i - 1].x, false));
                    dgvDataPoints.set_Cells(2, i, Units.BDGetUserUnit(FAxisProperties.get_Units(TAxisType.atYAxis),
                        FFunctionData.Data[i - 1].y, false));
                }
            }
        }

        /// <summary>
        /// Seeds both ranges from node 0 and widens them over the rest. For nodes (10, 2), (30, 8)
        /// and (20, 5) this gives x from 10 to 30 and y from 2 to 8. With no nodes the previous
        /// limits stay.
        /// </summary>
        internal void FindFunctionLimits()
        {
            if (FFunctionData.NumberOfNodes > 0)
            {
                FTempLimits.ValMax = FFunctionData.Data[0].x;
                FFuncLimits.ValMax = FFunctionData.Data[0].y;
                FTempLimits.ValMin = FFunctionData.Data[0].x;
                FFuncLimits.ValMin = FFunctionData.Data[0].y;
            }

            for (int i = 1; i <= FFunctionData.NumberOfNodes - 1; i++)
            {
                FTempLimits.ValMax = Math.Max(FTempLimits.ValMax, FFunctionData.Data[i].x);
                FFuncLimits.ValMax = Math.Max(FFuncLimits.ValMax, FFunctionData.Data[i].y);
                FTempLimits.ValMin = Math.Min(FTempLimits.ValMin, FFunctionData.Data[i].x);
                FFuncLimits.ValMin = Math.Min(FFuncLimits.ValMin, FFunctionData.Data[i].y);
            }
        }

        /// <summary>
        /// Fills the hints, captions and form title from numbered language strings. It then lays
        /// out the name box to sit 5 pixels right of its label and end at the toolbar's right edge;
        /// a label at 8 with width 40, for example, puts the box at 53.
        /// </summary>
        internal void SetTaalbox(in TTaalbox Value)
        {
            FTaalbox = Value;
            if (FTaalbox != null)
            {
                tbRemove.Hint = Taalbox.GetString(47);
                tbRemove.ShowHint = true;
                tbAddBefore.Hint = Taalbox.GetString(48);
                tbAddBefore.ShowHint = true;
                tbAddAfter.Hint = Taalbox.GetString(49);
                tbAddAfter.ShowHint = true;
                tbCubicSpline.Hint = Taalbox.GetString(50);
                tbCubicSpline.ShowHint = true;
                tbLinearSpline.Hint = Taalbox.GetString(51);
                tbLinearSpline.ShowHint = true;
                tbImportData.Hint = Taalbox.GetString(52);
                tbImportData.ShowHint = true;
                lblName.Caption = Taalbox.GetString(53);
                eCurveName.Left = lblName.Left + lblName.Width + 5;
                eCurveName.Width = tbTools.Left + tbTools.Width - eCurveName.Left;
                btnOk.Caption = Taalbox.GetString(54);
                btnCancel.Caption = Taalbox.GetString(55);
                Caption = Taalbox.GetString(59);
            }
        }

        [Browsable(false)]
        public TTaalbox Taalbox
        {
            get => FTaalbox;
            set => SetTaalbox(value);
        }

        /// <summary>
        /// The table and plot are redrawn here because both do nothing while Units is unset.
        /// </summary>
        internal void SetUnits(in TGalretiaParameters Value)
        {
            FUnits = Value;
            RefreshTable();
            PlotCurve();
        }

        [Browsable(false)]
        public TGalretiaParameters Units
        {
            get => FUnits;
            set => SetUnits(value);
        }

        /// <summary>
        /// Read-only access to the same object the dialog edits.
        /// </summary>
        [Browsable(false)]
        public TFunctionData FunctionData
        {
            get => FFunctionData;
        }

        /// <summary>
        /// Returns the edit's number only when it is strictly greater than min, and otherwise
        /// returns v. With the defaults, "0.001" returns 1.0. The edit is coloured red on fallback
        /// and white on success.
        /// </summary>
        internal double ExtractValue(ref TEdit e, double v = 1.0, double min = 0.001)
        {
            double result;
            try
            {
                if (IsDouble(e.Text, true))
                {
                    result = StringToFloat(e.Text);
                    if (result > min)
                        e.Color = clWhite;
                    else
                    {
                        result = v;
                        e.Color = clRed;
                    }
                }
                else
                {
                    result = v;
                    e.Color = clRed;
                }
            }
            catch (Exception)
            {
                result = v;
                e.Color = clRed;
            }

            return result;
        }

        /// <summary>
        /// Horizontal pixel offset of the plot box: a value's screen x is mx plus its share of the
        /// box width, and the y labels are drawn to the left of it.
        /// </summary>
        public static readonly int mx = 50;

        /// <summary>
        /// Vertical pixel offset of the plot box: screen y is my plus the share of the box height
        /// below the top.
        /// </summary>
        public static readonly int my = 45;

        public static readonly int cresolution = 180;


        #endregion Private declarations
        /// <summary>
        /// Passes the owner and creation arguments straight to the base form.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TFunctionEditorForm(Component AOwner, int Dummy = 0, TCustomForm.__n0be0df517a220723ab663310 CreateMode = 0)
            : base(AOwner
                , Dummy, CreateMode)
        {
        }

        /// <summary>
        /// The editor from its layout over the given function (an empty one when none is given) and
        /// axes; when interpolation methods are given, only their buttons are offered.
        /// </summary>
        public TFunctionEditorForm(TFunctionData FunctionData, TAxisXY axisProperties, params Interpolation[] interpolationMethods)
            : base((Component)null)
        {
            FFunctionData = FunctionData ?? new TFunctionData();
            FAxisProperties = axisProperties;
            // With no methods given, the three interpolation buttons keep their layout visibility.
            if (interpolationMethods != null && interpolationMethods.Length > 0)
            {
                tbCubicSpline.Visible = Array.IndexOf(interpolationMethods, Interpolation.Spline) >= 0;
                tbLinearSpline.Visible = Array.IndexOf(interpolationMethods, Interpolation.Linear) >= 0;
                tbStepped.Visible = Array.IndexOf(interpolationMethods, Interpolation.Stepped) >= 0;
            }
            // Limits are found before ShowCurveData, which plots; PlotCurve still draws nothing
            // until Units is assigned.
            FindFunctionLimits();
            ShowCurveData();
        }
    }
}
