/*
 * Implements a dialog that shows and edits the fire curve and exposure time for a set of selected
 * bars, and draws the chosen curve on an image. FLocalFireInfo is the working copy. ShowData
 * writes it into the controls and replots, and GetData reads the controls back into it.
 * FShowingData stops the change events that ShowData itself triggers from writing half-updated
 * values back. The lock buttons restore values from FOriginalFireInfo. CopyUnlockedInfo pushes the
 * unlocked fields onto every selected fire info and clears paint results and section factors for
 * those that changed. GoToSectionSelectionForm collects one section info per parent section, shows
 * the section sets dialog and writes the chosen derived IDs back to the bars.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using static FenbeBex.TLib;
using Diamonds;
using Frm_FireCoatings;

namespace Dlg_FireCurve {

    [TUnitName("Dlg_FireCurve")]
    public partial class TFireCurveForm : TForm {
        /// <summary>
        /// Section type together with the derived section infos collected for it
        /// </summary>
        internal struct TDerivedSectionInfoList {
            /// <summary>
            /// The section type that CopyDerivedSectionInfosToLocalObject matches against each
            /// selected bar's section.
            /// </summary>
            public Galretia.ESectionType SectionType;
            /// <summary>
            /// Holds at most one entry per parent section ID, and grows by one element each time a
            /// new parent section is found.
            /// </summary>
            public TSectionInfo[] DerivedSectionInfos;
        }

        /// <summary>
        /// Plot margins in pixels, set to 50 and 45 in the static constructor. PlotCurve takes the
        /// plot height as image height minus 2*mx and the width as image width minus 2*my.
        /// </summary>
        public static readonly int mx;
        public static readonly int my;
        /// <summary>
        /// Number of line segments used to draw the curve (180), so 181 sample points are taken
        /// from time 0 to the exposure time.
        /// </summary>
        public static readonly int cresolution;
        public TImage imgGraphic;
        public TPanel pnlGraphic;
        public TButton btnOk;
        public TButton btnCancel;
        public TComboBox cbFireCurve;
        public TLabel lblCurve;
        public TLabel lblFireResistance;
        public TEdit eFireResistance;
        public TLabel lblResistanceUnit;
        public TSpeedButton sbAddFunction;
        public TSpeedButton sbRemoveFunction;
        public TSpeedButton sbEditFunction;
        public Language.TTaalbox Taalbox;
        public TSpeedButton sbLockFireCurve;
        public TSpeedButton sbLockExposureTime;
        public TSpeedButton sbHelp;
        /// <summary>
        /// Combo box positions match store indices, because ReloadCombo adds one item per curve in
        /// store order.
        /// </summary>
        internal TFireStore FFireStore;
        /// <summary>
        /// Working copy edited by the dialog. FOriginalFireInfo is only read, to restore values
        /// when a lock is switched on.
        /// </summary>
        internal TFireInfo FLocalFireInfo;
        internal TFireInfo FOriginalFireInfo;
        internal IModelBar[] FSelectedBars;
        /// <summary>
        /// Fire infos of the selection that CopyUnlockedInfo overwrites with the unlocked local
        /// values.
        /// </summary>
        internal TFireInfo[] FSelectedFireInfos;
        /// <summary>
        /// True only while ShowData runs; GetData does nothing while it is set.
        /// </summary>
        internal bool FShowingData;
        internal byte FLanguage;
        internal string FTaalboxPath;
        internal TFrameFireCoating FFrameFireCoating;
        internal TSectionSetsDatabase FSectionSetsDatabase;
        internal Guid FDefaultMaterial;
        /// <summary>
        /// In modes 0 and 1, CopyUnlockedInfo copies the curve and time; in modes 0 and 2, the
        /// coating frame also contributes.
        /// </summary>
        internal int FViewMode;
        /// <summary>
        /// One flag per selected fire info, set when its exposure time or curve changed. The
        /// deletion loops read the bar at the same index, so this array and FSelectedBars are used
        /// as parallel arrays.
        /// </summary>
        public bool[] FSelectedFireInfosPaintRemove;
        public TSectionUtilityRunner SectionUtilityRunner;
        /// <summary>
        /// Redraws the graph from the current combo selection and local exposure time.
        /// </summary>
        public void FormPaint(object Sender) {
            PlotCurve();
        }

        public void cbFireCurveChange(object Sender) {
            // GetData stores the new selection, then ShowData refreshes the buttons, the edit text
            // and the plot. The ItemIndex assignment inside ShowData is ignored by the guard.
            GetData();
            ShowData();
        }

        public void eFireResistanceChange(object Sender) {
            // Only GetData runs here, so the edit text is not reformatted while the user types.
            GetData();
        }

        public void sbAddFunctionClick(object Sender) {
            TCustomFireCurve NewFunction = default(TCustomFireCurve);
            // The editor returns true only when confirmed. The new curve is then added to the
            // store and the combo is rebuilt so it gains an item.
            if (Dlg_FireCurveEditor.Units.Dlg_FireCurveEditor.ShowFireCurveEditorDialog(ref NewFunction, FLanguage, FTaalboxPath)) {
                FireStore.AddFireCurve(((TFireCurve)(NewFunction)));
                ReloadCombo();
                // The new curve becomes the local selection only while the curve is unlocked;
                // otherwise ShowData keeps showing the locked curve.
                if (!FireCurveLocked) {
                    FLocalFireInfo.FireCurveID = ((TFireCurve)(NewFunction)).ID;
                }
                ShowData();
            }
        }

        public void sbRemoveFunctionClick(object Sender) {
            int i;
            bool Proceed = true;
            // Also rejects the empty trailing combo item, whose index equals NumberOfCurves.
            if (((cbFireCurve.ItemIndex < 0) || (cbFireCurve.ItemIndex >= FireStore.NumberOfCurves))) {
                return;
            }
            TFireInfo[] stop1 = FSelectedFireInfos;
            // Asks for confirmation at most once, as soon as any selected fire info uses the
            // curve. 6 is the VCL mrYes result, so any other answer cancels the removal.
            for (i = 0; i <= (stop1 != null ? stop1.Length : 0) - 1; i++) {
                if ((FireStore.get_FireCurve(cbFireCurve.ItemIndex).ID == FSelectedFireInfos[i].FireCurveID)) {
                    Proceed = (Borland.Vcl.Units.Dialogs.MessageDlg(Taalbox.GetString(1580), TMsgDlgType.mtWarning, (TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo), 0) == 6);
                    break;
                }
            }
            if (Proceed) {
                // The store is indexed by combo position, which ReloadCombo keeps identical to
                // store order.
                FireStore.RemoveFireCurve(cbFireCurve.ItemIndex);
                ReloadCombo();
                ShowData();
            }
        }

        public void sbEditFunctionClick(object Sender) {
            int ItemIndex = cbFireCurve.ItemIndex;
            // Only custom curves can be edited. Built-in curves fail the type test, and nothing
            // happens.
            if ((ItemIndex > -1) && (ItemIndex < FireStore.NumberOfCurves) && (FireStore.get_FireCurve(ItemIndex) is TCustomFireCurve)) {
                TCustomFireCurve CustomFireCurve = (FireStore.get_FireCurve(ItemIndex) as TCustomFireCurve);
                // The curve is edited in place, so the dialog's return value is not needed. The
                // combo is rebuilt anyway so a changed name appears.
                Dlg_FireCurveEditor.Units.Dlg_FireCurveEditor.ShowFireCurveEditorDialog(ref CustomFireCurve, FLanguage, FTaalboxPath);
                ReloadCombo();
                // Clear inside ReloadCombo resets the selection, so the previous index is put back
                // before ShowData.
                cbFireCurve.ItemIndex = ItemIndex;
                ShowData();
            }
        }

        public void sbLockFireCurveClick(object Sender) {
            // FireCurveLocked is true when the button is not Down. Locking puts back the original
            // curve ID and disables the combo; unlocking only re-enables it.
            if (FireCurveLocked) {
                FLocalFireInfo.FireCurveID = FOriginalFireInfo.FireCurveID;
                ShowData();
                cbFireCurve.Enabled = false;
            }
            else {
                cbFireCurve.Enabled = true;
            }
        }

        public void sbLockExposureTimeClick(object Sender) {
            // Same pattern as the curve lock: locking restores the original exposure time and
            // disables the edit.
            if (ExposureTimeLocked) {
                FLocalFireInfo.ExposureTime = FOriginalFireInfo.ExposureTime;
                ShowData();
                eFireResistance.Enabled = false;
            }
            else {
                eFireResistance.Enabled = true;
            }
        }

        public void btnHelpClick(object Sender) {
            // Opens the help topic given by the form's HelpContext.
            Borland.Vcl.Units.Forms.Application.HelpContext(HelpContext);
        }

        /// <summary>
        /// Displays the fire curve data
        /// </summary>
        internal void ShowData() {
            FShowingData = true;
            try {
                // With no store or no local info, only the plot is redrawn.
                if (((FireStore != null) && (FLocalFireInfo != null))) {
                    TFireCurve FireCurve = FireStore.GetFireCurveWithID(FLocalFireInfo.FireCurveID);
                    if ((FireCurve != null)) {
                        // IndexOnStore is the curve's position in the store, which is also its
                        // combo index.
                        cbFireCurve.ItemIndex = FireCurve.IndexOnStore;
                        eFireResistance.Text = Borland.Vcl.Units.SysUtils.Format("%1.f", new object[] {
                                    FLocalFireInfo.ExposureTime});
                        // Curve types ordered below fctCustomFunction are built-in and cannot be
                        // removed or edited. Types ordered above it leave the buttons as they
                        // were.
                        if (FireCurve.CurveType < EFireCurveType.fctCustomFunction) {
                            sbRemoveFunction.Enabled = false;
                            sbEditFunction.Enabled = false;
                        }
                        else if (FireCurve.CurveType == EFireCurveType.fctCustomFunction) {
                            sbRemoveFunction.Enabled = true;
                            sbEditFunction.Enabled = true;
                        }
                    }
                    else {
                        // An unknown ID, such as the -1 that GetData stores for the empty item,
                        // clears the combo selection.
                        cbFireCurve.ItemIndex = -1;
                    }
                }
                PlotCurve();
            }
            finally {
                // Cleared in finally so an exception in plotting cannot leave GetData permanently
                // disabled.
                FShowingData = false;
            }
        }

        /// <summary>
        /// Gets the fire curve data from the fire curve dialog
        /// </summary>
        internal void GetData() {
            if (!FShowingData) {
                if ((FLocalFireInfo != null)) {
                    // Any index outside the store range, including the trailing empty item and -1,
                    // is stored as curve ID -1.
                    if (((cbFireCurve.ItemIndex > -1) 
                                && (cbFireCurve.ItemIndex < FireStore.NumberOfCurves))) {
                        FLocalFireInfo.FireCurveID = FireStore.get_FireCurve(cbFireCurve.ItemIndex).ID;
                        if ((FireStore.get_FireCurve(cbFireCurve.ItemIndex).CurveType == EFireCurveType.fctCustomFunction)) {
                            sbRemoveFunction.Enabled = true;
                        }
                        else {
                            sbRemoveFunction.Enabled = false;
                        }
                    }
                    else {
                        FLocalFireInfo.FireCurveID = -1;
                    }
                    // Passing min 0 means zero, negative or unparsable text keeps the previous
                    // exposure time and turns the edit red. For example, "0" is not greater than
                    // 0, so the old value stays.
                    FLocalFireInfo.ExposureTime = ExtractValue(ref eFireResistance, FLocalFireInfo.ExposureTime, 0);
                }
                PlotCurve();
            }
        }

        /// <summary>
        /// Plots the current curve
        /// </summary>
        internal void PlotCurve() {
            int n;
            int m;
            int k;
            int l;
            double R = 0;
            string s;
            double t;
            TFireCurve FireCurve;
            // The combo index picks the curve. No selection or the empty item gives null, and then
            // only the grid and axis titles are drawn.
            if (((cbFireCurve.ItemIndex > -1) && (cbFireCurve.ItemIndex < FireStore.NumberOfCurves))) {
                FireCurve = FireStore.get_FireCurve(cbFireCurve.ItemIndex);
            }
            else {
                FireCurve = null;
            }
            n = (imgGraphic.Height - (2 * mx));
            m = (imgGraphic.Width - (2 * my));
            // With no curve the time axis spans 30 and R stays 0, so every temperature label reads
            // 0.
            t = 30;
            if ((FireCurve != null)) {
                t = FLocalFireInfo.ExposureTime;
                // R is the reference value over the range from 0 to t. It labels the top grid
                // line, and temperatures are divided by it to get heights.
                R = FireCurve.getReferenceOnRange(0, t);
            }
            imgGraphic.Canvas.Pen.Width = 1;
            imgGraphic.Canvas.Pen.Color = Borland.Vcl.Units.Graphics.clWhite;
            imgGraphic.Canvas.Brush.Color = Borland.Vcl.Units.Graphics.clWhite;
            // Clears the whole image to white before redrawing.
            imgGraphic.Canvas.Rectangle(0, 0, imgGraphic.Width, imgGraphic.Height);
            imgGraphic.Canvas.Pen.Color = Borland.Vcl.Units.Graphics.clGray;
            imgGraphic.Canvas.Font.Color = Borland.Vcl.Units.Graphics.clBlack;
            imgGraphic.Canvas.Font.Orientation = 0;
            // Draws 11 grid lines in each direction at tenths of the plot. Line i is labelled
            // R*(1-i/10); with R = 900, i = 0 is labelled 900 at the top and i = 5 is labelled
            // 450. The bottom label (i = 10) is not drawn.
            for (int i = 0; i <= 10; i++) {
                l = ((int)System.Math.Round((i / 10.0) * n) + my);
                imgGraphic.Canvas.MoveTo(mx, l);
                imgGraphic.Canvas.LineTo((m + mx), l);
                s = Borland.Vcl.Units.SysUtils.Format("%.0f", new object[] {
                            (R * (1 - (i / 10.0)))});
                if ((i != 10)) {
                    imgGraphic.Canvas.TextOut((mx - imgGraphic.Canvas.TextWidth(s) - 2), (l - (int)System.Math.Round(0.5 * imgGraphic.Canvas.TextHeight(s))), s);
                }
                // Vertical lines are labelled t*i/10 below the plot, so t = 60 gives 0, 6, ... 60.
                k = ((int)System.Math.Round((i / 10.0) * m) + mx);
                imgGraphic.Canvas.MoveTo(k, my);
                imgGraphic.Canvas.LineTo(k, (n + my));
                s = Borland.Vcl.Units.SysUtils.Format("%.0f", new object[] {
                            (t * i / 10.0)});
                imgGraphic.Canvas.TextOut((k - (int)System.Math.Round(0.5 * imgGraphic.Canvas.TextWidth(s))), (n + my + 2), s);
            }
            // Restricts drawing to the plot rectangle so curve parts above R stay inside. Win32
            // SelectClipRgn copies the region, so the handle can be deleted at once.
            IntPtr ClipRegion = Borland.Vcl.Units.Windows.CreateRectRgn(mx, my, m + mx, n + my);
            Borland.Vcl.Units.Windows.SelectClipRgn(imgGraphic.Canvas.Handle, ClipRegion);
            Borland.Vcl.Units.Windows.DeleteObject(ClipRegion);
            if ((FireCurve != null)) {
                imgGraphic.Canvas.Pen.Color = Borland.Vcl.Units.Graphics.clBlack;
                imgGraphic.Canvas.Pen.Width = 2;
                // Starts the pen at the bottom-left corner (time 0, temperature 0) before drawing
                // the first segment.
                imgGraphic.Canvas.MoveTo(mx, (n + my));
                for (int i = 0; i <= cresolution; i++) {
                    k = ((int)System.Math.Round(((double)(m * i) / cresolution)) + mx);
                    // y = n*(1 - T/R) puts T = R at the top and T = 0 at the bottom. For example,
                    // with n = 300 and T = R/2, the point is 150 pixels below the top margin.
                    l = ((int)System.Math.Round((n * (1 - (FireCurve.getTemperature((t * i / cresolution)) / R)))) + my);
                    imgGraphic.Canvas.LineTo(k, l);
                }
            }
            // Removes clipping so node markers near the edges and the axis titles in the margins
            // can be drawn.
            Borland.Vcl.Units.Windows.SelectClipRgn(imgGraphic.Canvas.Handle, ((IntPtr)(0)));
            if ((FireCurve is TCustomFireCurve)) {
                imgGraphic.Canvas.Pen.Color = Borland.Vcl.Units.Graphics.clRed;
                imgGraphic.Canvas.Pen.Width = 1;
                imgGraphic.Canvas.Brush.Color = Borland.Vcl.Units.Graphics.clWhite;
                // Each node of a custom curve is drawn as a 6-pixel square at its time and
                // temperature. The current node is filled red and the others white.
                for (int i = 0; i <= (FireCurve as TCustomFireCurve).NumberOfNodes - 1; i++) {
                    if (((FireCurve as TCustomFireCurve).CurrentNode == i)) {
                        imgGraphic.Canvas.Brush.Color = Borland.Vcl.Units.Graphics.clRed;
                    }
                    else {
                        imgGraphic.Canvas.Brush.Color = Borland.Vcl.Units.Graphics.clWhite;
                    }
                    // Node times are scaled by t, so nodes later than the exposure time land to
                    // the right of the plot area.
                    k = (int)(mx + System.Math.Round((m * (FireCurve as TCustomFireCurve).get_NodeTime(i) / t)));
                    l = (int)(my + System.Math.Round((n * (1 - (FireCurve as TCustomFireCurve).get_NodeTemperature(i) / R))));
                    imgGraphic.Canvas.Rectangle((k - 3), (l - 3), (k + 3), (l + 3));
                }
            }
            imgGraphic.Canvas.Brush.Color = Borland.Vcl.Units.Graphics.clWhite;
            // Orientation is in tenths of a degree, so 900 writes the °C axis title vertically in
            // the left margin.
            imgGraphic.Canvas.Font.Orientation = 900;
            s = Borland.Vcl.Units.SysUtils.Format(Diamonds.Units.MainInterface.MainFormInterface.GetLanguageString(1435), new object[] {
                        "°C"});
            imgGraphic.Canvas.TextOut((int)(System.Math.Round((0.5 * mx)) - imgGraphic.Canvas.TextHeight(s)), (int)(System.Math.Round((0.5 * n)) + imgGraphic.Canvas.TextWidth(s)), s);
            imgGraphic.Canvas.Font.Orientation = 0;
            s = Borland.Vcl.Units.SysUtils.Format(Diamonds.Units.MainInterface.MainFormInterface.GetLanguageString(1436), new object[] {
                        "min"});
            // Centres the minutes title under the time labels, half a margin below the plot.
            imgGraphic.Canvas.TextOut((int)(mx + System.Math.Round((0.5 * (m - imgGraphic.Canvas.TextWidth(s))))), (int)System.Math.Round((n + (1.5 * my))), s);
        }

        /// <summary>
        /// (Re)fills the curve selection combo box
        /// </summary>
        internal void ReloadCombo() {
            // One item per curve in store order keeps combo index equal to store index. The
            // trailing empty item lets the user choose no curve.
            cbFireCurve.Clear();
            int stop1 = (FireStore.NumberOfCurves - 1);
            for (int i = 0; i <= stop1; i++) {
                if ((FFireStore.get_FireCurve(i).CurveType != EFireCurveType.fctCustomFunction)) {
                    cbFireCurve.Items.Add(Diamonds.Units.FireCurves.GetFireCurveName(FFireStore.get_FireCurve(i).CurveType, false));
                }
                else {
                    cbFireCurve.Items.Add((FFireStore.get_FireCurve(i) as TCustomFireCurve).Name);
                }
            }
            cbFireCurve.Items.Add("");
        }

        /// <summary>
        /// Go to the section sets form for the selected bars of the given section type
        /// </summary>
        internal void GoToSectionSelectionForm(Galretia.ESectionType SectionType) {
            // Collects the section infos for this section type and hands them to the section sets
            // dialog.
            TDerivedSectionInfoList DerivedSectionInfoList = default(TDerivedSectionInfoList);
            DerivedSectionInfoList.SectionType = SectionType;
            CopyDerivedSectionInfosToLocalObject(ref DerivedSectionInfoList, this);
            // The runner delegate lets the dialog call back through RunSectionUtility into
            // whatever SectionUtilityRunner the form was given.
            bool Changed = Dlg_SectionSets.Units.Dlg_SectionSets.ShowSectionSetsForm(FSectionSetsDatabase, DerivedSectionInfoList.DerivedSectionInfos, FDefaultMaterial, new TSectionUtilityRunner(this.RunSectionUtility), FLanguage, FTaalboxPath);
            if (Changed) {
                // Derived section IDs are written back to the bars only when the dialog reports a
                // change.
                CopyLocalObjectToDerivedSectionInfos(ref DerivedSectionInfoList, this);
            }
        }

        internal void RunSectionUtility(ref TDerivedFireSection Section) {
            // Does nothing when no runner has been assigned.
            if ((SectionUtilityRunner != null)) {
                SectionUtilityRunner(ref Section);
            }
        }
        internal void setExposureTimeLocked([In()] bool Value) {
            // Down is the inverse of locked. Calling the click handler applies the restore and
            // enable state just as a user click would.
            sbLockExposureTime.Down = (!Value);
            sbLockExposureTimeClick(null);
        }
        internal void setFireCurveLocked([In()] bool Value) {
            sbLockFireCurve.Down = (!Value);
            sbLockFireCurveClick(null);
        }

        /// <summary>
        /// Returns the parsed edit value only when it is strictly greater than min; otherwise it
        /// returns v. The edit turns white for an accepted value and red for a rejected one. With
        /// the default min of 0.001, "0.0005" returns v, and parse exceptions are caught and also
        /// return v.
        /// </summary>
        internal double ExtractValue(ref TEdit e, [Optional()  , DefaultParameterValue(1.0)] double v, [Optional()  , DefaultParameterValue(0.001)] double min) {
            double result;
            try {
                if (Galretia.Units.GeneralTools.IsDouble(e.Text, true)) {
                    result = Galretia.Units.GeneralTools.StringToFloat(e.Text);
                    if ((result > min)) {
                        e.Color = Borland.Vcl.Units.Graphics.clWhite;
                    }
                    else {
                        result = v;
                        e.Color = Borland.Vcl.Units.Graphics.clRed;
                    }
                }
                else {
                    result = v;
                    e.Color = Borland.Vcl.Units.Graphics.clRed;
                }
            }
            catch (Exception) {
                result = v;
                e.Color = Borland.Vcl.Units.Graphics.clRed;
            }
            return result;
        }
        internal bool getExposureTimeLocked() {
            // Locked means the button is up.
            bool result = (!sbLockExposureTime.Down);
            return result;
        }
        internal bool getFireCurveLocked() {
            bool result = (!sbLockFireCurve.Down);
            return result;
        }
        internal Guid GetFirstMaterial() {
            int i;
            Guid result = Guid.Empty;
            // First pass: the ID of the first bar that has a material.
            for (i = 0; i <= (FSelectedBars != null ? FSelectedBars.Length : 0) - 1 && result == Guid.Empty; i++) {
                if (FSelectedBars[i].GetMaterial() != null) {
                    result = ((GalreTia.TDatabaseItem)(FSelectedBars[i].GetMaterial())).ID;
                }
            }
            if (result == Guid.Empty) {
                // Second pass, only if the first found nothing: the default material for the
                // section's default material type of the first bar that has a section. If neither
                // pass finds anything, Guid.Empty is returned.
                for (i = 0; i <= (FSelectedBars != null ? FSelectedBars.Length : 0) - 1 && result == Guid.Empty; i++) {
                    if (FSelectedBars[i].GetSection() != null) {
                        result = ((GalreTia.TDatabaseItem)(Ops.get_DefaultMaterial(FSelectedBars[i].GetSection().GetDefaultMaterialType()))).ID;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Destructor. Frees the fire coating frame
        /// </summary>
        public override void Destroy() {
            // Disposed_ makes repeated calls do nothing. The finally block runs the base
            // destructor even if freeing the coating frame throws.
            if (!Disposed_) {
                try {
                    if ((FFrameFireCoating != null)) {
                        FFrameFireCoating.Destroy();
                    }
                }
                finally {
                    base.Destroy();
                }
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Filter the bars for which unlocked parameters have changed
        /// </summary>
        public void CopyUnlockedInfo() {
            int i;
            int j;
            int l;
            double pSectionFactor;
            int FromID;
            Guid PaintMaterialID = default(Guid);
            int k;
            int n;
            int num6;
            int InfoCount;
            // Curve and time are copied only in view modes 0 and 1.
            if (ViewMode >= 0 && ViewMode < 2) {
                InfoCount = (FSelectedFireInfos == null) ? 0 : FSelectedFireInfos.Length;
                bool[] NewPaintRemove = new bool[InfoCount];
                // The flag array is resized to the number of fire infos, keeping old flags up to
                // the shorter length.
                if (FSelectedFireInfosPaintRemove != null) {
                    Array.Copy(FSelectedFireInfosPaintRemove, NewPaintRemove, System.Math.Min(FSelectedFireInfosPaintRemove.Length, InfoCount));
                }
                FSelectedFireInfosPaintRemove = NewPaintRemove;
                for (i = 0; i <= InfoCount - 1; i++) {
                    // pSectionFactor and FromID keep the exposure time and curve ID from before
                    // the copy, so changes can be detected afterwards.
                    pSectionFactor = FSelectedFireInfos[i].ExposureTime;
                    FromID = (int)FSelectedFireInfos[i].FireCurveID;
                    if (!ExposureTimeLocked) {
                        FSelectedFireInfos[i].ExposureTime = LocalFireInfo.ExposureTime;
                    }
                    if (!FireCurveLocked) {
                        FSelectedFireInfos[i].FireCurveID = LocalFireInfo.FireCurveID;
                    }
                    // The flag is set when the time moved by more than 0.01 or the curve ID
                    // changed. For example, 30 to 30.005 is not flagged, while 30 to 60 is.
                    FSelectedFireInfosPaintRemove[i] = !(Math.Abs((pSectionFactor - FSelectedFireInfos[i].ExposureTime)) <= 0.01
                                && (FromID == FSelectedFireInfos[i].FireCurveID));
                }
                num6 = ((FSelectedFireInfosPaintRemove == null) ? 0 : FSelectedFireInfosPaintRemove.Length) - 1;
                for (j = 0; j <= num6; j++) {
                    // For each flagged index, the coating material is taken from the last fire
                    // info whose parent bar number equals that bar's element number. If none
                    // matches, PaintMaterialID keeps its previous value.
                    if (FSelectedFireInfosPaintRemove[j] && FFireStore != null && FFireStore.FireResults != null) {
                        for (k = 0; k <= ((FSelectedFireInfos == null) ? 0 : FSelectedFireInfos.Length) - 1; k++) {
                            if (FSelectedFireInfos[k].ParentBarNumber
                                        == ((IModelElement)FSelectedBars[j]).ElementNumber) {
                                PaintMaterialID = FSelectedFireInfos[k].SectionProperties.CoatingMaterialID;
                            }
                        }
                        FFireStore.FireResults.DeletePaintResult(((IModelElement)FSelectedBars[j]).ElementNumber, PaintMaterialID);
                        if (FSelectedBars[j].FireInfo != null && FSelectedBars[j].FireInfo.SectionProperties != null) {
                            // Section factors are cleared along with the paint result, when the
                            // bar has section properties.
                            FSelectedBars[j].FireInfo.SectionProperties.RemoveSectionFactors();
                        }
                    }
                }
            }
            // In modes 0 and 2, the coating frame can set further flags by reference. The same
            // deletion pass then runs again over the updated flags.
            switch (ViewMode) {
                case 0:
                case 2:
                    if ((FFrameFireCoating != null)) {
                        FFrameFireCoating.CopyUnlockedInfo(ref FSelectedFireInfosPaintRemove);
                        num6 = ((FSelectedFireInfosPaintRemove == null) ? 0 : FSelectedFireInfosPaintRemove.Length) - 1;
                        for (l = 0; l <= num6; l++) {
                            if (FSelectedFireInfosPaintRemove[l] && FFireStore != null && FFireStore.FireResults != null) {
                                for (n = 0; n <= ((FSelectedFireInfos == null) ? 0 : FSelectedFireInfos.Length) - 1; n++) {
                                    if (FSelectedFireInfos[n].ParentBarNumber
                                                == ((IModelElement)FSelectedBars[l]).ElementNumber) {
                                        PaintMaterialID = FSelectedFireInfos[n].SectionProperties.CoatingMaterialID;
                                    }
                                }
                                FFireStore.FireResults.DeletePaintResult(((IModelElement)FSelectedBars[l]).ElementNumber, PaintMaterialID);
                                if (FSelectedBars[l].FireInfo != null && FSelectedBars[l].FireInfo.SectionProperties != null) {
                                    FSelectedBars[l].FireInfo.SectionProperties.RemoveSectionFactors();
                                }
                            }
                        }
                    }
                    break;
            }
        }

        [Browsable(false)]
        public Diamonds.TFireStore FireStore {
            // Read-only access to the store of fire curves used by the combo and plot.
            get {
                TFireStore result = FFireStore;
                return result;
            }
        }

        [Browsable(false)]
        public Diamonds.TFireInfo LocalFireInfo {
            get {
                TFireInfo result = FLocalFireInfo;
                return result;
            }
        }

        [Browsable(false)]
        public bool ExposureTimeLocked {
            // Reading asks the lock button. Setting it moves the button and runs its click
            // handler.
            get {
                bool result = getExposureTimeLocked();
                return result;
            }
            [param: In()]
            set {
                setExposureTimeLocked(value);
            }
        }

        [Browsable(false)]
        public bool FireCurveLocked {
            get {
                bool result = getFireCurveLocked();
                return result;
            }
            [param: In()]
            set {
                setFireCurveLocked(value);
            }
        }

        [Browsable(false)]
        public Diamonds.TSectionSetsDatabase SectionSetsDatabase {
            get {
                TSectionSetsDatabase result = FSectionSetsDatabase;
                return result;
            }
            set {
                FSectionSetsDatabase = value;
            }
        }

        [Browsable(false)]
        public int ViewMode {
            get {
                int result = FViewMode;
                return result;
            }
            [param: In()]
            internal set {
                FViewMode = value;
            }
        }

        static TFireCurveForm() {
            // Runs the unit's class constructor before the margins and resolution are set.
            RuntimeHelpers.RunClassConstructor(typeof(Dlg_FireCurve.Units.Dlg_FireCurve).TypeHandle);
            mx = 50;
            my = 45;
            cresolution = 180;
        }
        [TIdentifier("CreateNew")]
        public TFireCurveForm(System.ComponentModel.Component AOwner, [Optional()  , DefaultParameterValue(0)] int Dummy, [In()  , Optional()  , DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)(0))] TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a) {
        }

        /// <summary>
        /// Adds the section info of each selected bar of the list's section type, once per parent section
        /// </summary>
        private static void CopyDerivedSectionInfosToLocalObject(ref TDerivedSectionInfoList List, TFireCurveForm Self) {
            // For example, bars with sections A, A and B, all of the list's type, give two
            // entries: one for A and one for B. Each bar is expected to return a section from
            // GetSection.
            int BarCount = (Self.FSelectedBars != null) ? Self.FSelectedBars.Length : 0;
            for (int i = 0; i <= BarCount - 1; i++) {
                if (Self.FSelectedBars[i].GetSection().SectionType == List.SectionType) {
                    bool Found = false;
                    int InfoCount = (List.DerivedSectionInfos != null) ? List.DerivedSectionInfos.Length : 0;
                    for (int j = 0; j <= InfoCount - 1; j++) {
                        if (List.DerivedSectionInfos[j].ParentSectionID == Self.FSelectedBars[i].SectionID) {
                            Found = true;
                            break;
                        }
                    }
                    if (!Found) {
                        // The array grows by one element per new parent section, copying the
                        // existing entries first.
                        TSectionInfo[] NewInfos = new TSectionInfo[InfoCount + 1];
                        if (InfoCount > 0) {
                            Array.Copy(List.DerivedSectionInfos, NewInfos, InfoCount);
                        }
                        List.DerivedSectionInfos = NewInfos;
                        NewInfos[InfoCount] = Self.FSelectedBars[i].FireInfo.SectionProperties.SectionInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the chosen derived sections back to the selected bars
        /// </summary>
        private static void CopyLocalObjectToDerivedSectionInfos(ref TDerivedSectionInfoList List, TFireCurveForm Self) {
            int BarCount = (Self.FSelectedBars != null) ? Self.FSelectedBars.Length : 0;
            // For each bar, the first entry whose parent section ID equals the bar's SectionID
            // supplies its derived section ID. Bars with no matching entry are left unchanged.
            for (int i = 0; i <= BarCount - 1; i++) {
                int InfoCount = (List.DerivedSectionInfos != null) ? List.DerivedSectionInfos.Length : 0;
                for (int j = 0; j <= InfoCount - 1; j++) {
                    if (Self.FSelectedBars[i].SectionID == List.DerivedSectionInfos[j].ParentSectionID) {
                        Self.FSelectedBars[i].FireInfo.SectionProperties.SectionInfo.DerivedSectionID = List.DerivedSectionInfos[j].DerivedSectionID;
                        break;
                    }
                }
            }
        }
    }
}
