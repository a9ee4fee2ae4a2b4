/*
 * Hosts two problem lists, custom and standard, each shown in a frame below a pair of tab-like
 * labels, and coordinates their calculation. When the form is shown, GenerateFromCommandLineArgs
 * reads list files named on the command line, builds both frames and subscribes to their state
 * events, and DoFramesLoaded then picks a tab and sets up the buttons. Each frame reports its
 * MainState into _CustomState or _StandardState, and ManageStates merges the two into
 * _GlobalState, which drives the Calculate, Cancel and Stop buttons. Calculate starts the custom
 * frame, and the standard frame is started when the custom one ends. Dragging a problem onto the
 * other list's label moves it between the frames, and tooltips report the result.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using ThermalUtility.ImportTools.CommonTools;
using ThermalUtility.ImportTools.CustomProblems;
using ThermalUtility.Languages;
using ThermalUtility.ImportTools.StandardProblems;
using BSThermics.Tools;
using BSThermics.Testing;



namespace ThermalUtility
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Look of the two tab-like labels. Setting CustomButtonState or StandardButtonState
        /// applies the matching colors and panel border right away.
        /// </summary>
        private enum ButtonState
        {
            Selected, // Tab showed
              DropEnabled, // Hidden but a dragon is coming
                Unselected  // Hidden and out of the fight
        }

        /// <summary>
        /// Selects both the text and the tooltip color that ShowTip uses. The Convert* values are
        /// shown while dragging, Converted* after a successful drop, CannotConvert* after a refused
        /// drop, and Conflicts* when the target list then reports CalculationFailed.
        /// </summary>
        private enum DragDropMessage
        {
            ConvertToStandard,
            ConvertToFEM,
            CannotConvertToStandard,
            CannotConvertToFEM,
            ConvertedToStandard,
            ConvertedToFEM,
            ConflictsInStandard,
            ConflictsInFEM
        }

        /// <summary>
        /// Backing fields for the CustomButtonState and StandardButtonState properties. Write
        /// through the properties, or the label and panel styling will not follow.
        /// </summary>
        private ButtonState _CustomButtonState = ButtonState.Unselected;
        private ButtonState _StandardButtonState = ButtonState.Unselected;
        private Form ParentLinkForBackGroundWork;
        /// <summary>
        /// Last MainState reported by each frame. ManageStates combines the two into _GlobalState,
        /// and the Calculate button and DoFramesLoaded read that result.
        /// </summary>
        private MainState _StandardState;
        private MainState _CustomState;
        private MainState _GlobalState;
        /// <summary>
        /// Both frames stay null until GenerateFromCommandLineArgs runs. Many handlers here
        /// dereference them without a check, so those handlers assume the frames already exist.
        /// </summary>
        private ImportTools.CustomProblems.CustomFrame CustomFrame { get; set; }
        private StandardFrame StandardFrame { get; set; }
        /// <summary>
        /// Shared between the DragEnter and DragDrop handlers. DragEnter decides what is being
        /// dragged and whether it may be dropped, and DragDrop only acts on that stored decision.
        /// </summary>
        private DragDropInfo _DragDropInfo;
        private bool _AllowDropping;
        private event EventHandler BackgroundWorkFinished;
        
        public MainForm()
        {
            // Visual styles apply only to the window frame, so client-area controls draw in the
            // classic look. The custom painting of labels and the Stop button relies on that look.
            System.Windows.Forms.Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.NonClientAreaEnabled;
            // Runs before InitializeComponent so resource strings and layout load in the culture
            // chosen on the command line.
            SetCultureFromCommandLineArgs();
            InitializeComponent();
            // Sets the minimum size and then sizes the window to it, so the form opens at 800x600
            // and not at the designer's client size.
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Height=this.MinimumSize.Height;
            this.Width =this.MinimumSize.Width;
            btnCancel.DialogResult=DialogResult.Cancel;
            btnCancel.Text=LangThermalUtility.txtCancel;
            this.Text=LangThermalUtility.txtThermalUtility;
            lblCustom.Text=LangThermalUtility.txtCustomProblems;
            lblStandard.Text=LangThermalUtility.txtStandardProblems;
            InitializeMainButtons();
            this.Paint += new PaintEventHandler(PaintDivisionLine);
            // KeyPreview lets ProcessKeys see key presses before the focused child control does.
            // Without it, the Ctrl+Shift+M shortcut would not work while a frame has focus.
            SetUpDragDrop();
            KeyPreview = true;
            KeyDown += new KeyEventHandler(ProcessKeys);
            
        }

        /// <summary>
        /// Scans every argument, including the executable path, for a bare language code. The match
        /// ignores case and surrounding spaces, and the first match wins because of the return. For
        /// example, " NL " becomes "nl" and sets the UI culture of this thread and the culture of
        /// LangThermalUtility. If no argument matches, the system culture stays.
        /// </summary>
        private void SetCultureFromCommandLineArgs()
        {
            string[] args = System.Environment.GetCommandLineArgs();
            string arg;
            CultureInfo Culture;
            foreach (string iniFileName in args)
            {
                arg = iniFileName.Trim().ToLower();
                if (arg == "en" || arg == "es" || arg == "nl" || arg == "fr")
                {
                    Culture = new CultureInfo(arg);
                    Thread.CurrentThread.CurrentUICulture = Culture;
                    LangThermalUtility.Culture = Culture;
                    return;
                }
            }
        }

        /// <summary>
        /// Builds both frames from up to two list files found among the command-line arguments.
        /// Each list file holds one problem path per line, and only lines naming an existing file
        /// are kept. Both frames are always created, with an empty array when no list file was
        /// given. This method must run before DoFramesLoaded and before any tab, drag or button
        /// handler that touches the frames.
        /// </summary>
        private void GenerateFromCommandLineArgs()
        {
            string[] args = System.Environment.GetCommandLineArgs();
            string[] Problems = new string[] { };
            string CustomInputFile = "";
            string StandardInputFile = "";
            string IniFileName;
            // Determine whether the file with custom problems and/or standard problems are defined in the command line
            foreach (string iniFileName in args)
            {
                // Only existing files count, and only the file name is compared, in upper case. So
                // "c:\x\customsets.bfp" qualifies, and when two arguments match, the later one
                // wins.
                if (File.Exists(iniFileName))
                {
                    if (Path.GetFileName(iniFileName).ToUpper() == "CUSTOMSETS.BFP")
                    {
                        CustomInputFile = iniFileName;
                    }
                    else if (Path.GetFileName(iniFileName).ToUpper() == "STANDARDSETS.BFP")
                    {
                        StandardInputFile = iniFileName;
                    }
                }
            }
            // Open the custom problems
            if (CustomInputFile != "")
            {
                StreamReader IniStream = new StreamReader(CustomInputFile);
                int i = 0;
                while (!IniStream.EndOfStream)
                {
                    IniFileName = IniStream.ReadLine();
                    if (File.Exists(IniFileName))
                    {
                        // The array grows by one for each accepted line. For example, three
                        // existing paths give a length of 3, and a missing path in between is
                        // skipped without leaving a gap.
                        Array.Resize(ref Problems, i + 1);
                        Problems[i] = IniFileName;
                        i++;
                    }
                }
            }
            CustomFrame = new ImportTools.CustomProblems.CustomFrame(Problems);
            CustomFrame.Parent = this;
            CustomFrame.Dock = DockStyle.None;
            // Places the frame between the label row and the bottom buttons with a 5-pixel gap
            // above it. It stretches to the form width minus a 5-pixel margin and 17 more pixels.
            // With Width 800 and Left 8, this gives 770. The anchors then keep it sized on resize.
            CustomFrame.Top = pnlStandard.Bottom + 5;
            CustomFrame.Height = btnCalculate.Top - pnlStandard.Bottom - 10;
            CustomFrame.Left = pnlCustom.Left;
            CustomFrame.Width = this.Width - 5 - 17 - CustomFrame.Left;
            CustomFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            CustomFrame.CenterPlots();
            // The handler is subscribed before the state is copied, so later changes reach
            // ManageCustomSate. The initial value still has to be read directly here.
            CustomFrame.StateChanged += new EventHandler<StatusChangedArgs>(ManageCustomSate);
            CustomFrame.Refresh();
            _CustomState = CustomFrame.CurrentState;

            // Open the standard problems
            Array.Resize(ref Problems, 0);
            if (StandardInputFile != "")
            {
                StreamReader IniStream = new StreamReader(StandardInputFile);
                int i = 0;
                while (!IniStream.EndOfStream)
                {
                    IniFileName = IniStream.ReadLine();
                    if (File.Exists(IniFileName))
                    {
                        Array.Resize(ref Problems, i + 1);
                        Problems[i] = IniFileName;
                        i++;
                    }
                }
            }
            StandardFrame = new ImportTools.StandardProblems.StandardFrame(Problems);
            StandardFrame.Parent = this;
            StandardFrame.Dock = DockStyle.None;
            StandardFrame.Top = pnlStandard.Bottom + 5;
            StandardFrame.Height = btnCalculate.Top - pnlStandard.Bottom - 10;
            StandardFrame.Left = pnlCustom.Left;
            StandardFrame.Width = this.Width - 5 - 17 - StandardFrame.Left;
            StandardFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            StandardFrame.StatusChanged += new EventHandler<StatusChangedArgs>(ManageStandardSate);
            StandardFrame.Refresh();

            // Captures the standard frame's starting state the same way, so ManageStates has both
            // inputs before DoFramesLoaded calls it.
            _StandardState = StandardFrame.CurrentState;
        }

        /// <summary>
        /// Stores the state reported by the standard frame and recomputes the combined state and
        /// buttons.
        /// </summary>
        private void ManageStandardSate(object sender, StatusChangedArgs args)
        {
            _StandardState = args.MainState;
            ManageStates();
        }

        /// <summary>
        /// Stores the custom frame's new state, and when that frame has finished or failed to open,
        /// chains into the standard calculation. The standard tab is only selected and started when
        /// its frame reports ReadyToCalculate, so one Calculate click can run both lists in turn.
        /// </summary>
        private void ManageCustomSate(object sender, StatusChangedArgs args)
        {
            _CustomState = args.MainState;
            ManageStates();
            if (_CustomState == MainState.AllSetsCalculated || _CustomState == MainState.OpenError)
            {
                if (_StandardState == MainState.ReadyToCalculate && StandardFrame != null)
                {
                    ActivateStandard(null, null);
                    StandardFrame.StartCalculation();
                }
            }
        }

        /// <summary>
        /// Merges the two frame states by priority. An OpenError on one side is ignored in favor of
        /// the other side. A CalculationFailed on either side wins next. Equal states pass through.
        /// Calculating on either side means Calculating. Any other mix gives NoDataToCalculate. For
        /// example, Standard=ReadyToCalculate with Custom=AllSetsCalculated falls through to
        /// NoDataToCalculate, and with OpenError on both sides the result is OpenError.
        /// </summary>
        private void ManageStates()
        {
            if (_StandardState == MainState.OpenError)
            {
                _GlobalState = _CustomState;
            }
            else if (_CustomState == MainState.OpenError)
            {
                _GlobalState = _StandardState;
            }
            else if (_StandardState == MainState.CalculationFailed || _CustomState == MainState.CalculationFailed)
            {
                _GlobalState = MainState.CalculationFailed;
            }
            else if (_StandardState == _CustomState)
            {
                _GlobalState = _StandardState;
            }
            else if (_StandardState == MainState.Calculating || _CustomState == MainState.Calculating)
            {
                _GlobalState = MainState.Calculating;
            }
            else
            {
                _GlobalState = MainState.NoDataToCalculate;
            }
            // Maps the merged state onto the buttons. While calculating, only Stop is usable. Once
            // every set is done, Calculate turns into an enabled OK that closes the form. After a
            // failure, OK stays disabled. On OpenError, Cancel is also relabeled Close.
            switch (_GlobalState)
            {
                case MainState.NoDataToCalculate:
                    btnCancel.Enabled = true;
                    btnCalculate.Text = LangThermalUtility.txtCalculate;
                    btnCalculate.DialogResult = DialogResult.None;
                    btnCalculate.Enabled = true;
                    btnStop.Visible = false;
                    break;
                case MainState.ReadyToCalculate:
                    btnCancel.Enabled = true;
                    btnCalculate.Text = LangThermalUtility.txtCalculate;
                    btnCalculate.DialogResult = DialogResult.None;
                    btnCalculate.Enabled = true;
                    btnStop.Visible = false;
                    break;
                case MainState.Calculating:
                    btnCancel.Enabled = false;
                    btnCalculate.Text = LangThermalUtility.txtOK;
                    btnCalculate.DialogResult = DialogResult.OK;
                    btnCalculate.Enabled = false;
                    btnStop.Visible = true;
                    break;
                case MainState.AllSetsCalculated:
                    btnCancel.Enabled = true;
                    btnCalculate.Text = LangThermalUtility.txtOK;
                    btnCalculate.DialogResult = DialogResult.OK;
                    btnCalculate.Enabled = true;
                    btnStop.Visible = false;
                    break;
                case MainState.CalculationFailed:
                    btnCancel.Enabled = true;
                    btnCalculate.Text = LangThermalUtility.txtOK;
                    btnCalculate.DialogResult = DialogResult.OK;
                    btnCalculate.Enabled = false;
                    btnStop.Visible = false;
                    break;
                case MainState.OpenError:
                    btnCancel.Text=LangThermalUtility.txtClose;
                    btnCancel.Enabled = true;
                    btnCalculate.Text = LangThermalUtility.txtOK;
                    btnCalculate.DialogResult = DialogResult.OK;
                    btnCalculate.Enabled = false;
                    btnStop.Visible = false;
                    break;
            }
            // Repaints both labels so DrawCustomIcon and DrawStandardIcon draw the status mark for
            // the new states.
            lblCustom.Refresh();
            lblStandard.Refresh();
        }

        /// <summary>
        /// Starts only the custom frame when it exists; the standard frame is started later from
        /// ManageCustomSate. In the all-calculated state, a click instead ends the form with
        /// process exit code 1. The standard branch runs only when CustomFrame is null.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            if (CustomFrame != null)
            {
                if (_GlobalState == MainState.AllSetsCalculated)
                {
                    Environment.ExitCode = 1;
                    Close(); 
                    return;
                }
                CustomFrame.StartCalculation();
                return;
            }
            if (StandardFrame != null)
            {
                if (_GlobalState == MainState.AllSetsCalculated)
                {
                    Environment.ExitCode = 1;
                    Close();
                    return;
                }
                StandardFrame.StartCalculation();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The custom frame is asked to stop, and the standard frame too while its sets calculate.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // The custom frame is asked to stop whenever it exists, even if it is idle.
            if (CustomFrame != null )
            {
                CustomFrame.AskCalulationTermination();
            }
            if (_StandardState == MainState.Calculating)
            {
                StandardFrame.AskCalulationTermination();
            }
        }

        /// <summary>
        /// Builds the frames on the UI thread after the form first appears, then runs the same
        /// completion step the background worker path would trigger.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            GenerateFromCommandLineArgs();
            MainForm_BackgroundWorkFinished(sender, e);
        }

        /// <summary>
        /// Lays out the two label panels side by side: custom at (8,8), 200 wide, and standard 11
        /// pixels to its right. Both stay disabled until DoFramesLoaded finds a frame. Hooks custom
        /// painting for the status marks and the Stop button, and moves Stop to the left edge, 5
        /// pixels above the Calculate button's top.
        /// </summary>
        private void InitializeMainButtons()
        {
            pnlCustom.Left = 8;
            pnlCustom.Top = 8;
            pnlCustom.Width = 200;
            pnlCustom.Enabled = false;

            pnlStandard.Top = pnlCustom.Top;
            pnlStandard.Left = pnlCustom.Right+11;
            pnlStandard.Width = 200;
            pnlStandard.Enabled = false;

            lblCustom.Paint += new PaintEventHandler(DrawCustomIcon);
            lblStandard.Paint += new PaintEventHandler(DrawStandardIcon);
            btnStop.Paint += new PaintEventHandler(DrawStopButton);
            btnStop.Font = new System.Drawing.Font("Calibri", 7, System.Drawing.FontStyle.Bold);
            btnStop.Left = pnlCustom.Left;
            btnStop.Top = btnCalculate.Top - 5;
        }

        /// <summary>
        /// Each state gives the label a fixed style. Selected gets a Gainsboro fill with a 3D
        /// border, DropEnabled gets gray text on a light fill with a single border, and Unselected
        /// gets the plain control color with no border.
        /// </summary>
        private ButtonState CustomButtonState
        {
            get { return _CustomButtonState; }
            set 
            { 
                _CustomButtonState = value;
                switch (_CustomButtonState)
                {
                    case ButtonState.DropEnabled:
                        lblCustom.ForeColor = Color.DimGray;
                        lblCustom.BackColor = SystemColors.ControlLight;
                        pnlCustom.BorderStyle = BorderStyle.FixedSingle;
                        break;
                    case ButtonState.Unselected:
                        lblCustom.ForeColor = Color.Black;
                        lblCustom.BackColor = SystemColors.Control;
                        pnlCustom.BorderStyle = BorderStyle.None;
                        break;
                    case ButtonState.Selected:
                        lblCustom.ForeColor = Color.Black;
                        lblCustom.BackColor = Color.Gainsboro;
                        pnlCustom.BorderStyle = BorderStyle.Fixed3D;
                        break;
                }
            }
        }

        private ButtonState StandardButtonState
        {
            get { return _StandardButtonState; }
            set
            {
                _StandardButtonState = value;
                switch (_StandardButtonState)
                {
                    case ButtonState.DropEnabled:
                        lblStandard.ForeColor = Color.DimGray;
                        lblStandard.BackColor = SystemColors.ControlLight;
                        pnlStandard.BorderStyle = BorderStyle.FixedSingle;
                        break;
                    case ButtonState.Unselected:
                        lblStandard.ForeColor = Color.Black;
                        lblStandard.BackColor = SystemColors.Control;
                        pnlStandard.BorderStyle = BorderStyle.None;
                        break;
                    case ButtonState.Selected:
                        lblStandard.ForeColor = Color.Black;
                        lblStandard.BackColor = Color.Gainsboro;
                        pnlStandard.BorderStyle = BorderStyle.Fixed3D;
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the custom frame when it has problems. If both lists are empty, it hides both
        /// frames and deselects both labels. Otherwise it hands over to ActivateStandard. The two
        /// methods call each other only when the other list is non-empty, so the recursion ends
        /// after one hop.
        /// </summary>
        private void ActivateCustom(object sender, EventArgs e)
        {
            if (CustomFrame.Count > 0)
            {
                CustomButtonState = ButtonState.Selected;
                StandardButtonState = ButtonState.Unselected;
                StandardFrame.Hide();
                CustomFrame.Show();
            }
            else if (StandardFrame.Count == 0)
            {
                CustomButtonState = ButtonState.Unselected;
                StandardButtonState = ButtonState.Unselected;
                StandardFrame.Hide();
                CustomFrame.Hide();
            }
            else
            {
                ActivateStandard(sender, e);
            }
        }

        /// <summary>
        /// Mirror of ActivateCustom. It is also called with null arguments from code, for example
        /// after a drop or when the standard calculation is started.
        /// </summary>
        private void ActivateStandard(object sender, EventArgs e)
        {
            if (StandardFrame.Count > 0)
            {
                CustomButtonState = ButtonState.Unselected;
                StandardButtonState = ButtonState.Selected;
                CustomFrame.Hide();
                StandardFrame.Show();
            }
            else if (CustomFrame.Count == 0)
            {
                CustomButtonState = ButtonState.Unselected;
                StandardButtonState = ButtonState.Unselected;
                StandardFrame.Hide();
                CustomFrame.Hide();
            }
            else
            {
                ActivateCustom(sender, e);
            }
        }

        /// <summary>
        /// Draws etched separators as a dark line with a light line one pixel to its right. The
        /// first sits midway between the panels and the second at the same half-gap past the
        /// standard panel. With the layout from InitializeMainButtons, 0.5*(208+219) truncates to
        /// 213, and 419+5 gives 424.
        /// </summary>
        private void PaintDivisionLine(object sender, PaintEventArgs e)
        {
            int iX = (int)(0.5*(pnlCustom.Right + pnlStandard.Left));
            e.Graphics.DrawLine(SystemPens.ButtonShadow, iX, pnlCustom.Top + 2, iX, pnlCustom.Bottom - 2);
            e.Graphics.DrawLine(SystemPens.ButtonHighlight, iX + 1, pnlCustom.Top + 2, iX + 1, pnlCustom.Bottom - 2);

            iX = pnlStandard.Right + (int)(0.5*(pnlStandard.Left - pnlCustom.Right));
            e.Graphics.DrawLine(SystemPens.ButtonShadow, iX, pnlCustom.Top + 2, iX, pnlCustom.Bottom - 2);
            e.Graphics.DrawLine(SystemPens.ButtonHighlight, iX + 1, pnlCustom.Top + 2, iX + 1, pnlCustom.Bottom - 2);
        }

        /// <summary>
        /// Appends each list's count to its label, for example the custom title followed by " (3)".
        /// Both frames must already exist.
        /// </summary>
        private void UpdateButtonTitles()
        {
                lblCustom.Text = string.Format("{0} ({1})",LangThermalUtility.txtCustomProblems,CustomFrame.Count);
                lblCustom.ForeColor = Color.Black;
                lblStandard.Text = string.Format("{0} ({1})",LangThermalUtility.txtStandardProblems,StandardFrame.Count);
                lblStandard.ForeColor = Color.Black;
        }

        /// <summary>
        /// Draws a status box at the label's right end as a square with the label's height as its
        /// side. With a 124x19 label, it starts at x=105. Nothing is drawn for an empty list, for
        /// Ready or Calculating, or for a state without a case, such as OpenError.
        /// </summary>
        private void DrawCustomIcon(object obj, PaintEventArgs e)
        {
            if (CustomFrame != null)
            {
                if (CustomFrame.Count > 0)
                {
                    switch (_CustomState)
                    {
                        case MainState.ReadyToCalculate:
                        case MainState.Calculating:
                            break;
                        case MainState.CalculationFailed:
                            CheckPanel.PlotCheckBox(e.Graphics, lblCustom.Height, Status.Failed, lblCustom.Width - lblCustom.Height, 0, false, false);
                            break;
                        case MainState.AllSetsCalculated:
                            CheckPanel.PlotCheckBox(e.Graphics, lblCustom.Height, Status.ReadyToWork, lblCustom.Width - lblCustom.Height, 0, false, false);
                            break;
                        case MainState.NoDataToCalculate:
                            CheckPanel.PlotCheckBox(e.Graphics, lblCustom.Height, Status.NotChecked, lblCustom.Width - lblCustom.Height, 0, false, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Same status mark as DrawCustomIcon, driven by _StandardState and the standard label's
        /// size.
        /// </summary>
        private void DrawStandardIcon(object obj, PaintEventArgs e)
        {
            if (StandardFrame != null)
            {
                if (StandardFrame.Count > 0)
                {
                    switch (_StandardState)
                    {
                        case MainState.ReadyToCalculate:
                        case MainState.Calculating:
                            break;
                        case MainState.CalculationFailed:
                            CheckPanel.PlotCheckBox(e.Graphics, lblStandard.Height, Status.Failed, lblStandard.Width - lblStandard.Height, 0, false, false);
                            break;
                        case MainState.AllSetsCalculated:
                            CheckPanel.PlotCheckBox(e.Graphics, lblStandard.Height, Status.ReadyToWork, lblStandard.Width - lblStandard.Height, 0, false, false);
                            break;
                        case MainState.NoDataToCalculate:
                            CheckPanel.PlotCheckBox(e.Graphics, lblStandard.Height, Status.NotChecked, lblStandard.Width - lblStandard.Height, 0, false, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Paints a red octagon labeled STOP over the button. The first vertex sits at 22.5
        /// degrees, and each next one is 45 degrees further, converted to radians, so the flat
        /// edges lie horizontal and vertical. For a 31-pixel-high button, the radius is 12.4 around
        /// the center (15.5, 15.5).
        /// </summary>
        private void DrawStopButton(object obj, PaintEventArgs e)
        {
            if (btnStop.Visible)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                PointF[] Vertices = new PointF[8];
                float dAngle = 22.5f * 0.0174532925F;
                float inc = 360f / (float)8 * 0.0174532925F;
                float r = (float)(0.4*btnStop.Height);
                PointF c = new PointF(0.5f * btnStop.Width, 0.5f * btnStop.Height);
                for (int i = 0; i < 8; i++)
                {
                    Vertices[i] = new PointF(c.X + r * (float)Math.Cos(dAngle), c.Y + r * (float)Math.Sin(dAngle));
                    dAngle = dAngle + inc;
                }
                e.Graphics.FillPolygon(Brushes.Red, Vertices);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString("STOP", btnStop.Font, Brushes.White,c, format);
            }
        }

        /// <summary>
        /// Each label panel accepts drops meant for the other list, and clicking a label switches
        /// to its tab. The labels fill their panels, so the Click handlers sit on the labels.
        /// </summary>
        private void SetUpDragDrop()
        {
            pnlStandard.AllowDrop = true;
            pnlStandard.DragEnter += new DragEventHandler(EnterCustomOnStandard);
            pnlStandard.DragDrop += new DragEventHandler(DragCustomOnStandard);
            pnlStandard.DragLeave += new EventHandler(LeaveCustomOnStandard);
            lblStandard.Click += new EventHandler(ActivateStandard);

            pnlCustom.AllowDrop = true;
            pnlCustom.DragEnter += new DragEventHandler(EnterStandardOnCustom);
            pnlCustom.DragDrop += new DragEventHandler(DragStandardOnCustom);
            pnlCustom.DragLeave += new EventHandler(LeaveStandardOnCustom);
            lblCustom.Click += new EventHandler(ActivateCustom);
        }

        /// <summary>
        /// Decides whether a drag may land on the standard list. A drag from the custom frame
        /// qualifies when it carries a DragDropInfo with conversion allowed, method
        /// StationaryTemperatures and an existing source file. A payload that allows conversion but
        /// fails those checks is refused outright. With no such payload, an Explorer file drop is
        /// checked instead.
        /// </summary>
        private void EnterCustomOnStandard(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            _DragDropInfo = (DragDropInfo)e.Data.GetData(typeof(DragDropInfo));
            _AllowDropping = (_DragDropInfo != null && _DragDropInfo.AllowConversion
                            && _DragDropInfo.Method == CalculationMethod.StationaryTemperatures
                            && _DragDropInfo.SourceFilePath != null && File.Exists(_DragDropInfo.SourceFilePath));
            if (_AllowDropping)
            {
                StandardButtonState = ButtonState.DropEnabled;
                ShowTip(DragDropMessage.ConvertToStandard);
                e.Effect = DragDropEffects.Move;
            }
            else if (_DragDropInfo != null && _DragDropInfo.AllowConversion)
            {
                e.Effect = DragDropEffects.None;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] FilesToDrop = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string FileName in FilesToDrop)
                {
                    // The first existing .ini file in the dropped set is used and the rest are
                    // ignored. Index -1 marks that the item did not come from the other frame's
                    // list.
                    if (File.Exists(FileName) && Path.GetExtension(FileName).ToLower() == ".ini")
                    {
                        _DragDropInfo = new DragDropInfo();
                        _DragDropInfo.AllowConversion = true;
                        _DragDropInfo.Index = -1;
                        _DragDropInfo.Method = CalculationMethod.StationaryTemperatures;
                        _DragDropInfo.SourceFilePath = FileName;
                        _AllowDropping = true;
                        StandardButtonState = ButtonState.DropEnabled;
                        ShowTip(DragDropMessage.ConvertToStandard);
                        e.Effect = DragDropEffects.Move;
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Acts only on what EnterCustomOnStandard stored. If the standard frame accepts the file,
        /// the item is removed from the custom list, the standard tab is shown and the counts are
        /// refreshed. Otherwise the label style is restored according to the frame's visibility.
        /// </summary>
        private void DragCustomOnStandard(object sender, DragEventArgs e)
        {
            if (_AllowDropping)
            {
                if (StandardFrame.AddProblem(_DragDropInfo.SourceFilePath))
                {
                    CustomFrame.RemoveProblem(_DragDropInfo.Index);
                    ActivateStandard(null, null);
                    UpdateButtonTitles();
                    // Reads _StandardState as last reported through ManageStandardSate. A
                    // CalculationFailed state here produces the conflicts tip and not the success
                    // tip.
                    if (_StandardState != MainState.CalculationFailed)
                    {
                        ShowTip(DragDropMessage.ConvertedToStandard);
                    }
                    else
                    {
                        ShowTip(DragDropMessage.ConflictsInStandard);
                    }
                }
                else
                {
                    ShowTip(DragDropMessage.CannotConvertToStandard);
                    if (StandardFrame.Visible)
                    {
                        StandardButtonState = ButtonState.Selected;
                    }
                    else
                    {
                        StandardButtonState = ButtonState.Unselected;
                    }
                }
            }
        }

        /// <summary>
        /// Undoes the DropEnabled styling when the drag leaves without dropping.
        /// </summary>
        private void LeaveCustomOnStandard(object sender, EventArgs e)
        {
            if (StandardFrame.Visible)
            {
                StandardButtonState = ButtonState.Selected;
            }
            else
            {
                StandardButtonState = ButtonState.Unselected;
            }
        }

        /// <summary>
        /// Mirror of EnterCustomOnStandard for drops on the custom label. It requires method Custom
        /// and uses the custom-side tooltips.
        /// </summary>
        private void EnterStandardOnCustom(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            _DragDropInfo = (DragDropInfo)e.Data.GetData(typeof(DragDropInfo));
            _AllowDropping = (_DragDropInfo != null && _DragDropInfo.AllowConversion
                            && _DragDropInfo.Method == CalculationMethod.Custom
                            && _DragDropInfo.SourceFilePath != null &&  File.Exists(_DragDropInfo.SourceFilePath));
            if (_AllowDropping)
            {
                CustomButtonState = ButtonState.DropEnabled;
                ShowTip(DragDropMessage.ConvertToFEM);
                e.Effect = DragDropEffects.Move;
            }
            else if (_DragDropInfo != null && _DragDropInfo.AllowConversion)
            {
                e.Effect = DragDropEffects.None;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] FilesToDrop = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string FileName in FilesToDrop)
                {
                    if (File.Exists(FileName) && Path.GetExtension(FileName).ToLower() == ".ini")
                    {
                        _DragDropInfo = new DragDropInfo();
                        _DragDropInfo.AllowConversion = true;
                        _DragDropInfo.Index = -1;
                        _DragDropInfo.Method = CalculationMethod.Custom;
                        _DragDropInfo.SourceFilePath = FileName;
                        _AllowDropping = true;
                        CustomButtonState = ButtonState.DropEnabled;
                        ShowTip(DragDropMessage.ConvertToFEM);
                        e.Effect = DragDropEffects.Move;
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Mirror of DragCustomOnStandard: the file is added to the custom frame, and on success it
        /// is removed from the standard list at the stored Index.
        /// </summary>
        private void DragStandardOnCustom(object sender, DragEventArgs e)
        {
            if (_AllowDropping)
            {
                if (CustomFrame.AddProblem(_DragDropInfo.SourceFilePath))
                {
                    StandardFrame.RemoveProblem(_DragDropInfo.Index);
                    ActivateCustom(null, null);
                    UpdateButtonTitles();
                    if (_CustomState != MainState.CalculationFailed)
                    {
                        ShowTip(DragDropMessage.ConvertedToFEM);
                    }
                    else
                    {
                        ShowTip(DragDropMessage.ConflictsInFEM);
                    }
                }
                else
                {
                    ShowTip(DragDropMessage.CannotConvertToFEM);
                    if (CustomFrame.Visible)
                    {
                        CustomButtonState = ButtonState.Selected;
                    }
                    else
                    {
                        CustomButtonState = ButtonState.Unselected;
                    }
                }
            }
        }

        /// <summary>
        /// Restores the custom label style when a drag leaves its panel without dropping.
        /// </summary>
        private void LeaveStandardOnCustom(object sender, EventArgs e)
        {
            if (CustomFrame.Visible)
            {
                CustomButtonState = ButtonState.Selected;
            }
            else
            {
                CustomButtonState = ButtonState.Unselected;
            }
        }

        /// <summary>
        /// Hides any tip on either label first, so only one message shows at a time. Standard
        /// messages anchor to lblStandard and custom ones to lblCustom, at 93% of the label's width
        /// and half its height above its bottom, for 2000 milliseconds. Yellow marks a pending
        /// conversion, green a success and tomato a refusal or conflict.
        /// </summary>
        private void ShowTip(DragDropMessage message)
        {
            ttMessage.Hide(lblStandard);
            ttMessage.Hide(lblCustom);
            switch (message)
            {
                case DragDropMessage.ConvertToStandard:
                    ttMessage.BackColor = Color.LightGoldenrodYellow;
                    ttMessage.ForeColor = Color.Black;
                    ttMessage.Show(LangThermalUtility.txtConvertToStandard, lblStandard, (int)(lblStandard.Left + 0.93 * lblStandard.Width), (int)(lblStandard.Bottom - 0.5 * lblStandard.Height), 2000);
                    break;
                case DragDropMessage.CannotConvertToStandard:
                    ttMessage.BackColor = Color.Tomato;
                    ttMessage.ForeColor = Color.Black;
                    ttMessage.Show(LangThermalUtility.txtCannotConvertToStandard, lblStandard, (int)(lblStandard.Left + 0.93 * lblStandard.Width), (int)(lblStandard.Bottom - 0.5 * lblStandard.Height), 2000);
                    break;
                case DragDropMessage.ConvertedToStandard:
                    ttMessage.BackColor = Color.LightGreen;
                    ttMessage.ForeColor = Color.Black;
                    ttMessage.Show(LangThermalUtility.txtConvertedToStandard, lblStandard, (int)(lblStandard.Left + 0.93 * lblStandard.Width), (int)(lblStandard.Bottom - 0.5 * lblStandard.Height), 2000);
                    break;
                case DragDropMessage.ConflictsInStandard:
                    ttMessage.BackColor = Color.Tomato;
                    ttMessage.ForeColor = Color.Black;
                    ttMessage.Show(LangThermalUtility.txtThereAreConflicts, lblStandard, (int)(lblStandard.Left + 0.93 * lblStandard.Width), (int)(lblStandard.Bottom - 0.5 * lblStandard.Height), 2000);
                    break;
                case DragDropMessage.ConvertToFEM:
                    ttMessage.BackColor = Color.LightGoldenrodYellow;
                    ttMessage.ForeColor = Color.Black;
                    ttMessage.Show(LangThermalUtility.txtConvertToFEM, lblCustom, (int)(lblCustom.Left + 0.93 * lblCustom.Width), (int)(lblCustom.Bottom - 0.5 * lblCustom.Height), 2000);
                    break;
                case DragDropMessage.CannotConvertToFEM:
                    ttMessage.BackColor = Color.Tomato;
                    ttMessage.ForeColor = Color.Black;
                    ttMessage.Show(LangThermalUtility.txtCannotConvertToFEM, lblCustom, (int)(lblCustom.Left + 0.93 * lblCustom.Width), (int)(lblCustom.Bottom - 0.5 * lblCustom.Height), 2000);
                    break;
                case DragDropMessage.ConvertedToFEM:
                    ttMessage.BackColor = Color.LightGreen;
                    ttMessage.ForeColor = Color.Black;
                    ttMessage.Show(LangThermalUtility.txtConvertedToFEM, lblCustom, (int)(lblCustom.Left + 0.93 * lblCustom.Width), (int)(lblCustom.Bottom - 0.5 * lblCustom.Height), 2000);
                    break;
                case DragDropMessage.ConflictsInFEM:
                    ttMessage.BackColor = Color.Tomato;
                    ttMessage.ForeColor = Color.Black;
                    ttMessage.Show(LangThermalUtility.txtThereAreConflicts, lblCustom, (int)(lblCustom.Left + 0.93 * lblCustom.Width), (int)(lblCustom.Bottom - 0.5 * lblCustom.Height), 2000);
                    break;
            }
        }

        /// <summary>
        /// Draws a tooltip as a filled rectangle and border in ttMessage.BackColor, with the text
        /// in ttMessage.ForeColor at the top-left corner. It therefore shows the colors ShowTip
        /// last set.
        /// </summary>
        private void DrawToolTip(object obj,DrawToolTipEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            SizeF sBorder = e.Graphics.MeasureString(e.ToolTipText, e.Font, 500);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            Brush foreBrush = new SolidBrush(ttMessage.ForeColor);
            Brush backBrush = new SolidBrush(ttMessage.BackColor);
            e.Graphics.FillRectangle(backBrush, e.Bounds);
            e.Graphics.DrawRectangle(new Pen(ttMessage.BackColor, 1), e.Bounds);
            e.Graphics.DrawString(e.ToolTipText, e.Font, foreBrush, 0, 0, format);
        }

        /// <summary>
        /// Ctrl+Shift+M reaches this handler from any child control because of KeyPreview, and it
        /// calls SwitchHidenMenu on the custom frame.
        /// </summary>
        private void ProcessKeys(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.M)
            {
                CustomFrame.SwitchHidenMenu();
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Get things ready in the background thread.
            // Do any preliminary loading of necessary data here.
            GenerateFromCommandLineArgs();
        }

        /// <summary>
        /// Completes startup once the frames exist. It enables the labels, selects the custom tab
        /// first, which falls back to standard when that list is empty, and computes the buttons
        /// and titles. It then closes the custom frame's progress window, runs the FEM core
        /// self-test and reports an OpenError start.
        /// </summary>
        private void DoFramesLoaded()
        {
            // Now we are going back to user interface.
            // Show the user interface stuff.
            if (CustomFrame != null || StandardFrame != null)
            {
                pnlCustom.Enabled = true;
                pnlStandard.Enabled = true;
            }
            if (CustomFrame !=null)
            {
                ActivateCustom(null, null);
            }
            else if (StandardFrame != null)
            {
                ActivateStandard(null, null);
            }
            // Must run after the frames are built, since ManageStates reads both stored states and
            // UpdateButtonTitles reads both counts.
            ManageStates();
            UpdateButtonTitles();
            // Hide the progress bar the was set in the
            //  custom frame object (which belongs to this form)
            if (CustomFrame.Progress != null)
            {
                CustomFrame.Progress.Close();
            }
            // Test the BSThermics.dll
            if (!FEM_Tester.PerformTest())
            {
                MessageBox.Show(this, "FEM core reported a failed test!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (_GlobalState == MainState.OpenError)
            {
                MessageBox.Show(LangThermalUtility.txtUnableToLaunch, LangThermalUtility.txtThermalUtility);
            }
        }

        /// <summary>
        /// Raises BackgroundWorkFinished only when something has subscribed, so completion with no
        /// listeners does nothing.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (BackgroundWorkFinished != null)
            {
                BackgroundWorkFinished(this, EventArgs.Empty); // Notify whatever we want to notify
            }
        }

        /// <summary>
        /// Shared completion step. MainForm_Shown calls it directly right after building the
        /// frames.
        /// </summary>
        private void MainForm_BackgroundWorkFinished(object sender, EventArgs e)
        {
            DoFramesLoaded(); // Do stuff with results
        }


    }
}
