/*
 * A WinForms user control draws one item as a row with a title, a status label or segmented
 * progress bar, and a status check box at the right. It can also show a list of sub-entries, added
 * by LoadSubCheck, when the row is expanded. Callers drive it through CurrentStatus, Active,
 * PublishProgress and SetSubStatus, which marshal onto the UI thread with Invoke and then repaint,
 * so they can be called from worker threads. PaintControl draws from the shared fields
 * _CurrentStatus, _Progress, _ProgressRectangle and SubChecks, and uses the static PlotCheckBox
 * for the main box and for each sub box. Clicks and expansion changes raise PanelSelected, and a
 * mouse-down starts a drag that carries DragDropInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BSThermics.Tools;
// Simple Control to create a TreeView like Panels that can show status and expand
namespace ThermalUtility.ImportTools.CommonTools
{
    public class CheckPanel : UserControl
    {
        /// <summary>
        /// Area of the status label and progress bar, whose Right edge positions the check boxes.
        /// Only its Width follows resizes; the other sides are fixed in the constructor.
        /// </summary>
        Rectangle _ProgressRectangle;
        /// <summary>
        /// Side length in pixels of the main check box. It is computed once in the constructor from
        /// the initial height and is not updated on resize or expansion.
        /// </summary>
        int _ControlBoxSize;

        private Status _CurrentStatus;
        private string _lblStatus;
        private bool _Active;
        private int _Progress;
        private bool _Expanded;
        private bool _AllowExpansion;
        private Panel pnlExpand;
        /// <summary>
        /// Sub-entries in creation order; each entry's Index equals its position here because
        /// LoadSubCheck passes the current count.
        /// </summary>
        List<SubCheck> SubChecks = new List<SubCheck>();
        private int _SelectedSubCheckIndex;

        private IContainer components;
        private Label lblStatus;
        private Label lblName;
        private ToolTip ttInfo;

        //publish events
        public event EventHandler PanelSelected;

        //Constructor
        public CheckPanel()
        {
            // This must run first, because the layout below reads the designer's Size 227x48 and
            // Padding (3,20,3,5) and uses the labels it creates.
            InitializeComponent();

            //Default Status for subs
            _CurrentStatus = Status.ToDo;
            // initialize controls
            _ControlBoxSize = (int) (0.92f * (Height - Padding.Top - Padding.Bottom));
            // With the designer values the box size is (int)(0.92*(48-20-5)) = 21, so the
            // rectangle has X 3, Y 20, width 227-3-21-12 = 191 and height 23. The box is then
            // drawn at x 200 to 221, leaving 6 pixels on each side of it.
            _ProgressRectangle = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Left -
                                _ControlBoxSize - 12, Height - Padding.Top - Padding.Bottom);
            lblName.Left = 2;
            lblName.Top = 4;
            lblName.MouseClick += CheckPanel_Click;
            lblName.AutoSize = false;
            lblName.AutoEllipsis = true;
            lblStatus.Left = _ProgressRectangle.Left + 3;
            // Centres the label vertically: 20 + (int)(0.5*(23-13)) = 25 with the designer label
            // height of 13.
            lblStatus.Top = _ProgressRectangle.Top + (int) (0.5*(_ProgressRectangle.Height - lblStatus.Height));
            lblStatus.AutoSize = false;
            lblStatus.AutoEllipsis = true;
            lblStatus.Width = _ProgressRectangle.Width - 3 - 3;
            lblStatus.MouseClick += CheckPanel_Click;
            
            // create expander icon
            pnlExpand = new Panel();
            // The panel is parented directly to this control and anchored top-right, so it stays
            // in the corner when the width changes.
            pnlExpand.Parent = this;
            pnlExpand.Height = 18;
            pnlExpand.Width = 18;
            pnlExpand.Left = Width - pnlExpand.Width;
            pnlExpand.Top = 0;
            pnlExpand.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pnlExpand.Click += HandleExpansionRequest;
            pnlExpand.Paint += PaintExpansionIcon;

            //Default state
            UpdateStatus();
            // Keeps the expander hidden until LoadSubCheck adds an entry.
            AllowExpansion = false;

            // init tooltip
            ttInfo.IsBalloon = false;
            ttInfo.ShowAlways = false;
            ttInfo.UseFading = true;
            ttInfo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            ttInfo.ForeColor = System.Drawing.Color.Black;

            // Hooks mouse-down on the control and on both labels so that any of them can start a
            // drag.
            InitializeDragDrop();
        }

        // Control painting
        private void PaintControl(Object sender, PaintEventArgs e)
        {
            // The background reflects Active; Active's setter calls Refresh so the change is
            // painted.
            if (Active)
            {
                BackColor = Color.Gainsboro;
            }
            else
            {
                BackColor = SystemColors.Control;
            }

            // frame line
            e.Graphics.DrawLine(SystemPens.GrayText, 0, Height - 1, Width, Height - 1);

            // plot the status box at top right
            PlotCheckBox(e.Graphics, _ControlBoxSize, _CurrentStatus, _ProgressRectangle.Right + 6, _ProgressRectangle.Top + 1, true, true);

            // plot checkboxes of children
            if (Expanded)
            {
                // Each sub box sits 0.2 box-widths right of the main box and is 0.8 box-widths
                // wide, on the 25-pixel rows UpdateExpansion lays out. With box size 21, row i is
                // at y = 50 + 25i, x = 204.2 and size 16.8. A connector line runs from the entry's
                // Left to 5 pixels before the box, along the box's bottom edge.
                for (int i = 0; i < SubChecks.Count; i++)
                {
                    float x = _ProgressRectangle.Right + 6 + 0.2f*_ControlBoxSize;
                    float y = 50 + i*25;
                    PlotCheckBox(e.Graphics, 0.8f*_ControlBoxSize, SubChecks[i].Status, x, y, true, true);
                    e.Graphics.DrawLine(SystemPens.ButtonShadow,SubChecks[i].Left, y + 0.8f*_ControlBoxSize, x-5, y + 0.8f*_ControlBoxSize);
                }
            }

            // paint progress rectangle with a irregular rectangle area
            e.Graphics.Clip = new Region(_ProgressRectangle);
            // The clip and translation stay in effect for the rest of this handler, so the bar and
            // frame below use rectangle-local coordinates and nothing spills outside. PlotCheckBox
            // leaves HighQuality smoothing on, so smoothing is reset to None here for crisp bar
            // edges.
            e.Graphics.TranslateTransform(_ProgressRectangle.X, _ProgressRectangle.Y);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            // draw progress bar only if it's active
            if (_CurrentStatus == Status.Running)
            {
                // plot progress bar
                float w = 9;
                float d = 2;
                // Segments are spaced 9 px apart and are 7 px wide; n is the rectangle width
                // divided by 9, scaled by the percentage and truncated. With width 191 and
                // progress 50, 191/9 = 21.2 and times 0.5 gives 10.6, so 10 segments. Progress
                // above 100 yields more segments than fit, and the clip cuts them off.
                int n = (int) (_ProgressRectangle.Width/w*(_Progress/100f));
                for (int i = 0; i < n; i++)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, w*i + d + 1, 2, w - d, _ProgressRectangle.Height - 4);
                }
            }

            //draw pressed out rectangle
            e.Graphics.DrawLine(SystemPens.ButtonShadow, 0, 0, 0, _ProgressRectangle.Height - 1);
            e.Graphics.DrawLine(SystemPens.ButtonShadow, 0, 0, _ProgressRectangle.Width - 1, 0);
            e.Graphics.DrawLine(SystemPens.ButtonHighlight, _ProgressRectangle.Width - 1, 0, _ProgressRectangle.Width - 1, _ProgressRectangle.Height - 1);
            e.Graphics.DrawLine(SystemPens.ButtonHighlight, 0, _ProgressRectangle.Height - 1, _ProgressRectangle.Width, _ProgressRectangle.Height - 1);
        }

        // change current state of control
        #region change current state
        public Status CurrentStatus
        {
            get { return _CurrentStatus; }
            set
            {
                // Invoke blocks the calling thread until the UI thread has applied the status and
                // repainted.
                if (InvokeRequired)
                {
                    Invoke(new SetCurrentStatusCallback(_SetCurrentStatus), new object[]{value});
                }
                else
                {
                    _SetCurrentStatus(value);
                }
            }
        }

        /// <summary>
        /// The order matters: the status is stored first, then the label text is derived from it,
        /// then Refresh redraws the check box and the progress bar.
        /// </summary>
        private void _SetCurrentStatus(Status currentStatus)
        {
            _CurrentStatus = currentStatus;
            UpdateStatus();
            Refresh();
        }

        private delegate void SetCurrentStatusCallback(Status currentStatus);

        //change current status information
        private void UpdateStatus()
        {
            // The constructor also calls this before any sub-entries exist, so the reset loops do
            // nothing on that first call.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateStatus));
                return;
            }
            switch (_CurrentStatus)
            {
                case Status.ToDo:
                    _lblStatus = Languages.LangThermalUtility.txtToDo;
                    lblStatus.Show();
                    //Set subchecks to unfinished
                    for (int i = 0; i < SubChecks.Count; i++)
                    {
                        SubChecks[i].Status = Status.Waiting;
                    }
                    break;
                case Status.Preprocessed:
                    _lblStatus = Languages.LangThermalUtility.txtMeshed;
                    lblStatus.Show();
                    //Set subchecks to unfinished
                    for (int i = 0; i < SubChecks.Count; i++)
                    {
                        SubChecks[i].Status = Status.Waiting;
                    }
                    break;
                case Status.Exported:
                    _lblStatus = @"Model exported";
                    lblStatus.Show();
                    break;
                case Status.AllOK:
                    _lblStatus = Languages.LangThermalUtility.txtCalculationDone;
                    lblStatus.Show();
                    break;
                case Status.Failed:
                    _lblStatus = Languages.LangThermalUtility.txtCalculationFailed;
                    lblStatus.Show();
                    break;
                case Status.Running:
                    _lblStatus = "";
                    lblStatus.Hide();
                    break;
                case Status.Warning:
                    _lblStatus = Languages.LangThermalUtility.txtWarning;
                    lblStatus.Show();
                    break;
                case Status.Waiting:
                    _lblStatus = Languages.LangThermalUtility.txtWaiting;
                    break;
            }
            lblStatus.Text = _lblStatus;
        }

        //change status of subchecks
        public void SetSubStatus(Status Status, int Index)
        {
            if (InvokeRequired)
            {
                Invoke(new SetSubStatusCallback(SetSubStatus), new object[]{Status, Index});
                return;
            }
            // Out-of-range indices are ignored, but the control is still repainted.
            if (Index >= 0 & Index < SubChecks.Count)
            { 
                SubChecks[Index].Status = Status;
            }
            Refresh();
        }

        //reset status of subchecks
        public void ResetSubStatus()
        {
            // This changes only the stored states and runs on the caller's thread without Invoke;
            // the sub boxes show the new state at the next repaint.
            for (int i = 0; i < SubChecks.Count; i++)
            {
                SubChecks[i].Status = Status.Waiting;
            }
            
        }

        private delegate void SetSubStatusCallback(Status Status, int Index);   

        public bool Active
        {
            get { return _Active; }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new SetActiveCallback(_SetActive), new object[]{value});
                }
                else
                {
                    _SetActive(value);
                }
            }
        }

        private void _SetActive(bool active)
        {
            _Active = active;
            
            // A bold title marks the active panel.
            lblName.Font = _Active
                ? new Font("Tahoma", 8, FontStyle.Bold)
                : new Font("Tahoma", 8, FontStyle.Regular);

            Refresh();
        }

        private delegate void SetActiveCallback(bool active);


        public string Title
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }
        public string ErrorMessage { get; set; }

        public string WarningMessage { get; set; }

        /// <summary>
        /// Reads and writes the message that matches the current status: ErrorMessage when Failed,
        /// WarningMessage when Warning. In any other status the getter returns an empty string and
        /// a set value is discarded, so the status must be set before the message.
        /// </summary>
        public string CurrentMessage
        {
            get
            {
                switch (_CurrentStatus)
                {
                    case Status.Failed:
                        return ErrorMessage;
                    case Status.Warning:
                        return WarningMessage;
                    default:
                        return "";
                }
            }
            set
            {
                switch (_CurrentStatus)
                {
                    case Status.Failed:
                        ErrorMessage = value;
                        break;
                    case Status.Warning:
                        WarningMessage = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Marshals onto the UI thread the same way CurrentStatus does.
        /// </summary>
        public void PublishProgress(string caption, int progress)
        {
            if (InvokeRequired)
            {
                var PublishProgressCall = new PublishProgressCallback(PublishProgress);
                Invoke(PublishProgressCall, new object[]{caption, progress});
            }
            else
            {
                _PublishProgress(caption, progress);
            }
        }

        private void _PublishProgress(string caption, int progress)
        {
            // A percentage on the 0 to 100 scale the bar formula expects; the bar is drawn only
            // while the status is Running.
            _Progress = progress;
            Refresh();
        }

        private delegate void PublishProgressCallback(string caption, int progress);
        #endregion

        //Handle click event
        void CheckPanel_Click(object sender, EventArgs e)
        {
            //Get click event from subpanel
            if (sender is SubCheck)
            {
                // A sub-entry click records the entry's index, bolds that entry and un-bolds the
                // others. It then raises PanelSelected with the SubCheck as sender.
                var sub = (SubCheck) sender;
                _SelectedSubCheckIndex = sub.Index;
                //Select it (optically) and deselect all others (optically)
                sub.Selected = true;
                for (int i = 0; i < SubChecks.Count; i++)
                {
                    if (i != _SelectedSubCheckIndex)
                    {
                        SubChecks[i].Selected = false;
                    }
                }
                
                //Raise event, even if the panel is not active!
                if (PanelSelected != null)
                {
                    PanelSelected(sender, e);
                }
            }
            else if (!_Active)
            
            {
                // Clicks on the row or its labels raise the event only while the panel is
                // inactive, so clicking the already active panel does nothing.
                if (PanelSelected != null)
                {
                    PanelSelected(sender, e);
                }
            }
        }

        void CheckPanel_Resize(object sender, EventArgs e)
        {
            // Only widths follow a resize. Each sub-entry title's width becomes the rectangle
            // width minus the title's own Left.
            _ProgressRectangle.Width = Width - Padding.Left - _ControlBoxSize - 12;
            lblStatus.Width = _ProgressRectangle.Width - 6;
            lblName.Width = _ProgressRectangle.Width;
            foreach (SubCheck sub in SubChecks)
            {
                sub.MaximumWidth = _ProgressRectangle.Width - sub.Left;
            }
        }

        //Handle mouse hover effect for error messages
        void lblStatus_MouseHover(object sender, EventArgs e)
        {
            // Shows a tooltip 40 pixels above the control for 6000 ms, with the stored message
            // inserted into a localised format string; other statuses show nothing.
            if (_CurrentStatus == Status.Failed)
            {
                ttInfo.Show(
                    string.Format(Languages.LangThermalUtility.txtErrorMask,
                                  ErrorMessage), this, 0, -40, 6000);
            }
            if (_CurrentStatus == Status.Warning)
            {
                ttInfo.Show(
                    string.Format(Languages.LangThermalUtility.txtWarningMask,
                                  WarningMessage), this, 0, -40, 6000);
            }
        }

        
        void lblStatus_MouseLeave(object sender, EventArgs e)
        {
        }

        //expanding the panel (only if there are more blocks)
        public bool Expanded
        {
            // The value is ignored unless expansion is allowed and it differs from the current
            // one; a change resizes the control through UpdateExpansion.
            set
            {
                if (_AllowExpansion)
                {
                    if (_Expanded != value)
                    {
                        _Expanded = value;
                        UpdateExpansion();
                    }
                }
            }
            get
            {
                return _Expanded;
            }
        }
        public bool AllowExpansion
        {
            set 
            { 
                _AllowExpansion = value;
                // The expander icon is visible exactly when expansion is allowed.
                pnlExpand.Visible = value;
                if (!value)
                {
                    Expanded = false;
                }
            }
            get { return _AllowExpansion; }
        }
        private void HandleExpansionRequest(Object sender, EventArgs e)
        {
            // Toggles through the setter, so the AllowExpansion check still applies.
            Expanded = !Expanded;
        }
        private void PaintExpansionIcon(Object obj, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            var points = new PointF[3];
            // For the 18x18 expander, d = (int)(0.2*18) = 3 and the centre is (9,9). Expanded
            // draws a downward triangle with its tip at (9,12) and base at y 6; collapsed draws an
            // upward one with its tip at (9,6) and base at y 12.
            var d = (int)(0.2 * Math.Min(pnlExpand.Height, pnlExpand.Width));
            var c = new Point((int)(0.5 * pnlExpand.Width), (int)(0.5 * pnlExpand.Height));
            if (Expanded)
            {
                points[0] = new PointF(c.X, c.Y + d);
                points[1] = new PointF(c.X - d, c.Y - d);
                points[2] = new PointF(c.X + d, c.Y - d); 
            }
            else
            {
                points[0] = new PointF(c.X, c.Y - d);
                points[1] = new PointF(c.X - d, c.Y + d);
                points[2] = new PointF(c.X + d, c.Y + d); 
            }

            e.Graphics.FillPolygon(Brushes.DimGray, points);
        }
        private void UpdateExpansion()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateExpansion));
                return;
            }
            if (_Expanded)
            {
                // Row layout is shared with PaintControl: entry i sits at y = 50 + 25i, and the
                // height leaves one row per entry. For example, 3 entries give Height 125 with
                // rows at 50, 75 and 100. Collapsing to 48 only shrinks the control, so the sub
                // labels fall outside the visible area.
                Height = 50 + 25*SubChecks.Count;
                int n = 52;
                //check if there are subpanels that need to be resized
                for (int i = 0; i < SubChecks.Count; i++)
                {
                    n = 50 + 25*i;
                    SubChecks[i].Top = n;
                    SubChecks[i].ShowLabel();
                }
            }
            else
            {
                Height = 48;
            }

            // resize parent
            if (PanelSelected != null)
            {
                // Handlers get a null sender and null arguments here, which is how this call
                // differs from a click.
                PanelSelected(null, null);
            }
            // update UI first to prevent bugs
            pnlExpand.Refresh();
        }
        public void LoadSubCheck(string Title, Status Status)
        {
           
           // The new entry gets the current count as its index, and its labels become children of
           // this control, aligned with the status label and hidden until expansion. Adding an
           // entry turns on the expander; the height is only recalculated at the next expansion
           // change.
           var sub = new SubCheck(Title, Status, this, CheckPanel_Click, SubChecks.Count);
           sub.Left = _ProgressRectangle.Left + 3;
           sub.HideLabel();
           SubChecks.Add(sub);
           AllowExpansion = true;
        }

        public static void PlotCheckBox(Graphics Graphics, float Size, Status Status, float x, float y, bool WithFrame, bool WithBackGround)
        {

            Graphics.TranslateTransform(x, y);
            // create "pen" for drawing of check boxes
            var GrayPen = new Pen(Brushes.Gray, 2.5f);
            GrayPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            GrayPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            var GreenPen = (Pen)GrayPen.Clone();
            GreenPen.Color = Color.Green;
            var BluePen = (Pen)GrayPen.Clone();
            BluePen.Color = Color.LightBlue;
            var RedPen = (Pen)GrayPen.Clone();
            RedPen.Color = Color.Red;

            // Select drawing mode
            Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            // The frame is drawn without smoothing so its edges stay pixel-aligned; the marks are
            // smoothed afterwards.
            var Box = new RectangleF(0, 0, Size, Size);
            if (WithBackGround)
            {
                Graphics.FillRectangle(Brushes.White, Box);
            }
            if (WithFrame)
            {
                // A 2.5-pixel gray outline with a 1-pixel black line drawn over it gives a
                // soft-edged frame.
                Graphics.DrawRectangle(GrayPen, Box.Left, Box.Top, Box.Width, Box.Height);
                Graphics.DrawRectangle(Pens.Black, Box.Left, Box.Top, Box.Width, Box.Height);
            }
            Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //draw check mark
            switch (Status)
            {
                case Status.Preprocessed:
                    Graphics.DrawLine(BluePen, 0.2f*Box.Width, 0.8f*Box.Height, 0.8f*Box.Width, 0.8f*Box.Height);
                    Graphics.DrawLine(BluePen, 0.2f*Box.Width, 0.8f*Box.Height, 0.5f*Box.Width, 0.2f*Box.Height);
                    Graphics.DrawLine(BluePen, 0.8f*Box.Width, 0.8f*Box.Height, 0.5f*Box.Width, 0.2f*Box.Height);
                    break;
                case Status.Failed:
                    Graphics.DrawLine(RedPen, 0.2f*Box.Width, 0.2f*Box.Height, 0.8f*Box.Width, 0.8f*Box.Height);
                    Graphics.DrawLine(RedPen, 0.2f*Box.Width, 0.8f*Box.Height, 0.8f*Box.Width, 0.2f*Box.Height);
                    break;
                case Status.Exported:
                    Graphics.DrawLine(BluePen, 0.2f*Box.Width, 0.8f*Box.Height, 0.8f*Box.Width, 0.2f*Box.Height);
                    Graphics.DrawLine(BluePen, 0.5f*Box.Width, 0.2f*Box.Height, 0.8f*Box.Width, 0.2f*Box.Height);
                    Graphics.DrawLine(BluePen, 0.8f*Box.Width, 0.2f*Box.Height, 0.8f*Box.Width, 0.5f*Box.Height);
                    break;
                case Status.AllOK:

                    Graphics.DrawLine(GreenPen, 0.2f*Box.Width, 0.6f*Box.Height, 0.4f*Box.Width, 0.8f*Box.Height);
                    Graphics.DrawLine(GreenPen, 0.4f*Box.Width, 0.8f*Box.Height, 0.8f*Box.Width, 0.2f*Box.Height);
                    break;
                case Status.Warning:
                    var PolyPts = new PointF[3];
                    PolyPts[0].X = 0.15f*Box.Width;
                    PolyPts[0].Y = 0.85f*Box.Height;
                    PolyPts[1].X = 0.85f*Box.Width;
                    PolyPts[1].Y = 0.85f*Box.Height;
                    PolyPts[2].X = 0.5f*Box.Width;
                    PolyPts[2].Y = 0.15f*Box.Height;
                    Graphics.FillPolygon(Brushes.Orange, PolyPts);
                    var fnt = new Font("Tahoma", 6.5f, FontStyle.Regular);
                    var Formatter = new StringFormat();
                    Formatter.Alignment = StringAlignment.Center;
                    Formatter.LineAlignment = StringAlignment.Center;
                    // The exclamation mark is centred horizontally on the triangle's apex and
                    // vertically at 63% of the box height, inside the lower part of the triangle.
                    Graphics.DrawString("!", fnt, Brushes.Black, PolyPts[2].X, 0.63f*Box.Height, Formatter);
                    break;
            }

            Graphics.TranslateTransform(-x, -y);
        }

        /// <summary>
        /// Stays 0 until a sub-entry is clicked, and refers to positions in SubChecks.
        /// </summary>
        public int SelectedSubCheckIndex
        {
            get { return _SelectedSubCheckIndex; }
        }


        #region drag drop
        public DragDropInfo DragDropInfo { get; set; }
        /// <summary>
        /// On mouse-down, an inactive panel first raises PanelSelected, then a drag starts carrying
        /// DragDropInfo. Move is offered only when AllowConversion is set; otherwise no drop effect
        /// is permitted. DoDragDrop returns only when the drag ends.
        /// </summary>
        private void StartDragging(object sender, EventArgs e)
        {
            
            if (!_Active)
            {
                //(un)select panel
                if (PanelSelected != null)
                {
                    PanelSelected(sender, e);
                }
            }
            if (DragDropInfo.AllowConversion)
            {
                DoDragDrop(DragDropInfo, DragDropEffects.Move);
            }
            else
            {
                DoDragDrop(DragDropInfo, DragDropEffects.None);
            }
        }

        void InitializeDragDrop()
        {
            DragDropInfo = new DragDropInfo();
            MouseDown += StartDragging;
            lblStatus.MouseDown += StartDragging;
            lblName.MouseDown += StartDragging;
        }
        #endregion

        #region component layout
        /// <summary>
        /// components holds only the tooltip; the labels sit in Controls and are disposed by the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Padding and Size set here feed the geometry the constructor computes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblStatus = new Label();
            lblName = new Label();
            ttInfo = new ToolTip(components);
            SuspendLayout();
            // 
            // lblStatus
            // 
            lblStatus.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblStatus.ForeColor = SystemColors.InactiveCaptionText;
            lblStatus.Location = new Point(10, 25);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(116, 13);
            lblStatus.TabIndex = 3;
            lblStatus.Text = "lblStatus";
            lblStatus.MouseLeave += lblStatus_MouseLeave;
            lblStatus.MouseHover += lblStatus_MouseHover;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblName.ForeColor = SystemColors.ControlText;
            lblName.Location = new Point(2, 4);
            lblName.Name = "lblName";
            lblName.Size = new Size(44, 13);
            lblName.TabIndex = 4;
            lblName.Text = "lblName";
            // 
            // CheckPanel
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblStatus);
            Controls.Add(lblName);
            DoubleBuffered = true;
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "CheckPanel";
            Padding = new Padding(3, 20, 3, 5);
            Size = new Size(227, 48);
            Click += CheckPanel_Click;
            Paint += PaintControl;
            Resize += CheckPanel_Resize;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        //nexted class for subentries on check panel
        class SubCheck
        {
            /// <summary>
            /// A sub-entry made of an arrow label and a title label placed directly on the owning
            /// CheckPanel. It is not a control itself, so the panel positions it through Top and
            /// Left and draws its check box in PaintControl.
            /// </summary>
            Status _Status;
            readonly Label lblTitle;
            readonly Label lblArrow;
            int _MaximumWidth;

            readonly MouseEventHandler _ClickEvent;

            public string Title {
                get { return lblTitle.Text; }
                set { lblTitle.Text = value; }}
            
            public int Top {
                get { return lblTitle.Top; }
                set {lblTitle.Top = value;
                // The arrow sits 2 pixels lower than the title.
                lblArrow.Top = value + 2;
                }
            }

            public int Left {
                get { return lblTitle.Left; }
                set { lblArrow.Left = value;
                // Left sets the arrow's x, and the title follows after the arrow's width plus 2
                // pixels. The getter returns the title's x, so reading Left after setting it gives
                // a larger value.
                lblTitle.Left = value + lblArrow.Width + 2;
                }
            }

            public Status Status
            {
                get { return _Status; }
                set
                {
                    // Running entries are bolded; because Selected reads the bold style, a Running
                    // entry also reports Selected as true.
                    if (_Status != value)
                    {
                        _Status = value;
                        if (_Status == Status.Running)
                        {
                            lblTitle.Font = new Font("Tahoma", 8, FontStyle.Bold);
                        }
                        else
                        {
                            lblTitle.Font = new Font("Tahoma", 8, FontStyle.Regular);
                        }
                    }
                }
            }
            public void ShowLabel()
            {
                lblTitle.Show();
                lblArrow.Show();
            }
            public void HideLabel()
            {
                lblTitle.Hide();
                lblArrow.Hide();
            }
            public int MaximumWidth {
                get { return _MaximumWidth; }
                set { 
                    _MaximumWidth = value;
                    lblTitle.Width = value;
                }}
            /// <summary>
            /// Stays -1 until the constructor assigns the position passed by LoadSubCheck.
            /// </summary>
            private int _Index = -1;
            public int Index { get { return _Index; }}

            public SubCheck(string Title, Status Status, Control Parent, 
                            MouseEventHandler ClickEvent, int Index)
            {
                lblTitle = new Label();
                lblTitle.Parent = Parent;
                lblTitle.ForeColor = SystemColors.InactiveCaptionText;
                lblTitle.Height = 12;
                lblTitle.AutoSize = false;
                lblTitle.Height = 14;
                // Both labels forward clicks through OnClick, which passes this SubCheck as the
                // sender so CheckPanel_Click can recognise it.
                lblTitle.MouseClick += OnClick;
                lblTitle.AutoEllipsis = true;
                lblArrow = new Label();
                lblArrow.Parent = Parent;

                lblArrow.AutoSize = true;
                lblArrow.Font = new Font("Wingdings 3", 6);
                lblArrow.ForeColor = SystemColors.GrayText;
                lblArrow.Text = "u";
                lblArrow.MouseClick += OnClick;
                lblArrow.Hide();

                this.Title = Title;
                this.Status = Status;
                _ClickEvent = ClickEvent;
                _Index = Index;
                Selected = false;
                // The initial title width is 50 until the owning panel's resize handler sets
                // MaximumWidth.
                MaximumWidth = 50;
            }
            void OnClick(Object sender, MouseEventArgs args)
            {
                if (_ClickEvent != null)
                {
                    _ClickEvent(this, args);
                }
            }

            public bool Selected
            {
                // Selection is stored only as the title's bold style.
                get { return lblTitle.Font.Style == FontStyle.Bold; }
                set
                {
                    if (value)
                    {
                        lblTitle.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
                    }
                    else
                    {
                        lblTitle.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                    }
                }
            }

        }

    }
}
