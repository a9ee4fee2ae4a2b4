/*
 * Edits a collection of XY functions as two branches split at x = 0, checks each function's
 * points, and draws a preview of the selected one. Setting Functions picks the X and Y unit
 * categories from the collection's category and checks every function. Setting FunctionIndex
 * splits that function's points into FNeg and FPos. Each Change* method edits one branch, rebuilds
 * the function's point arrays from both branches, raises change notifications and re-checks the
 * selected function. Functions must be set before a function is selected, edited or drawn, because
 * those paths read FFunctions.
 */
namespace CustomFunctionVM {
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    /// <summary>
    ///Delphi class 'TCustomFunctionVM'
    ///<para>
    ///Defined in Unit 'CustomFunctionVM'
    ///</para></summary>
    [TUnitNameAttribute("CustomFunctionVM")]
    public partial class TCustomFunctionVM : ViewModel.TViewModel {
        
        /// <summary>
        /// Position of the selected function in FFunctions. The constructor sets it to -1, which
        /// means nothing is selected, and every Change* method then does nothing.
        /// </summary>
        internal int FIndex;
        
        /// <summary>
        /// The collection being edited. Point edits are written straight into its TXYFunction
        /// objects through TransferFieldsToFunction.
        /// </summary>
        internal Diamonds.TXYFunctionCollection FFunctions;
        
        /// <summary>
        /// Holds one check result per function, in the same order as FFunctions. SetFunctions and
        /// AddNewFunction keep its length in step with the collection.
        /// </summary>
        internal TFunctionValidation[] FFunctionsValidity;
        
        /// <summary>
        /// Unit category used for X values, set only in SetFunctions. It is passed to the unit
        /// conversions in CheckFunction and Draw and to GiveStringX.
        /// </summary>
        internal int FCatX;
        
        /// <summary>
        /// Unit category used for Y values, set only in SetFunctions next to FCatX. It is read in
        /// the same places, with GiveStringY for the symbol.
        /// </summary>
        internal int FCatY;
        
        /// <summary>
        /// Editable form of the selected function's points with x below zero.
        /// TransferFunctionToFields fills it and TransferFieldsToFunction writes it back.
        /// </summary>
        internal TBranchInformation FNeg;
        
        /// <summary>
        /// Editable form of the selected function's points with x above zero, kept the same way as
        /// FNeg.
        /// </summary>
        internal TBranchInformation FPos;
        
        /// <summary>
        /// Source of localized text for the messages in CheckFunction and the default name in
        /// AddNewFunction. It must be assigned before those methods run.
        /// </summary>
        public Language.TTaalbox Taalbox;
        
        /// <summary>
        /// Does nothing when the index is unchanged. The new index is not range-checked here, and
        /// TransferFunctionToFields leaves the branches as they are for an out-of-range index.
        /// </summary>
        internal void SetIndex([In()] int val) {
            if ((val != this.FIndex)) {
                this.FIndex = val;
                this.TransferFunctionToFields();
                this.OnPropertyChanged("FunctionIndex");
                this.OnPropertyChanged("Validity");
            }
        }
        
        /// <summary>
        /// Replaces the collection, derives the unit categories and checks every function. An
        /// unknown category throws before any validity state changes, but FFunctions has already
        /// been replaced at that point.
        /// </summary>
        internal void SetFunctions([In()] Diamonds.TXYFunctionCollection val) {
            int i;
            int n;
            this.FFunctions = val;
            // Each supported collection category maps to a fixed pair of X and Y unit categories.
            // The X value is always 1 or 2, and the Y value is 6, 7, 8, 9 or 27, which are the
            // values GiveStringX and GiveStringY know.
            switch (this.FFunctions.Category) {
                case 25:
                    this.FCatX = 1;
                    this.FCatY = 6;
                    break;
                case 26:
                    this.FCatX = 2;
                    this.FCatY = 9;
                    break;
                case 31:
                    this.FCatX = 1;
                    this.FCatY = 7;
                    break;
                case 27:
                    this.FCatX = 2;
                    this.FCatY = 27;
                    break;
                case 30:
                    this.FCatX = 1;
                    this.FCatY = 8;
                    break;
                // Any other category gets a localized exception message from the shared text
                // table.
                default:
                    throw new System.Exception(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TTextGroup.Default, 132));
            }
            // ResizeArray keeps the old entries, but the loop below overwrites every slot, so no
            // stale result survives.
            this.FFunctionsValidity = ResizeArray(this.FFunctionsValidity, this.FFunctions.Count);
            n = (this.FFunctionsValidity.Length - 1);
            for (i = 0; (i <= n); i = (i + 1)) {
                this.FFunctionsValidity[i] = this.CheckFunction(this.FFunctions.GetXYFunction(i));
            }
            this.OnPropertyChanged("Functions");
            this.OnPropertyChanged("Validity");
        }
        
        /// <summary>
        /// Checks a function's points in order and stops at the first point that fails. A point
        /// fails when its x and y have opposite signs, or when its x is smaller than the x before
        /// it. Reason is left empty when the function passes.
        /// </summary>
        internal TFunctionValidation CheckFunction(Diamonds.TXYFunction fxy) {
            int i;
            double val;
            TFunctionValidation Result = new TFunctionValidation();
            Result.Valid = true;
            Result.Reason = "";
            i = 0;
            // Very low start value, so the first point always passes the ordering test.
            val = -1e+199;
            double[] xValues = fxy.GetXValues();
            double[] yValues = fxy.GetYValues();
            // A null X array counts as zero points, so the result stays valid.
            while (((i < ((xValues == null) 
                            ? 0 
                            : xValues.Length)) 
                        && Result.Valid)) {
                // x·y must not be negative, with a 1e-12 tolerance. A point on an axis passes. For
                // example (-1, 2) gives -2 and fails, while (-1, -2) gives 2 and passes.
                Result.Valid = ((xValues[i] * yValues[i]) > -1e-12);
                if (!Result.Valid) {
                    // The message shows both values converted to user units through the X and Y
                    // categories.
                    Result.Reason = ((((this.Taalbox.GetString(26) + " [ ") 
                                + (Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(this.FCatX, xValues[i], false) + " * ")) 
                                + Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(this.FCatY, yValues[i], false)) 
                                + " >= 0 ?]");
                }
                // The ordering test runs only when the sign test passed, so Reason always
                // describes the first rule that failed. Equal x values in a row are allowed.
                if (Result.Valid) {
                    Result.Valid = (xValues[i] >= val);
                    if (!Result.Valid) {
                        Result.Reason = ((((this.Taalbox.GetString(27) + " [ ") 
                                    + (Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(this.FCatX, xValues[i], false) + " >= ")) 
                                    + Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(this.FCatX, val, false)) 
                                    + " ?]");
                    }
                }
                // Remember this x so the next point is compared against it.
                val = xValues[i];
                i = (i + 1);
            }
            return Result;
        }
        
        /// <summary>
        /// Re-checks only the selected function. FIndex must be in range, or the array access
        /// throws.
        /// </summary>
        internal void CheckValidity() {
            this.FFunctionsValidity[this.FIndex] = this.CheckFunction(this.FFunctions.GetXYFunction(this.FIndex));
            this.OnPropertyChanged("Validity");
        }
        
        /// <summary>
        /// Splits the selected function's points at x = 0. Values within 1e-9 of zero count as
        /// zero, and each side becomes one branch kind: Fixed, Free, Value or UserDefined.
        /// </summary>
        internal void TransferFunctionToFields() {
            if (((this.FIndex >= 0) 
                        && (this.FIndex < this.FFunctions.Count))) {
                int i;
                int n;
                int ineg;
                int ipos;
                Diamonds.TXYFunction fxy = this.FFunctions.GetXYFunction(this.FIndex);
                double[] xy = fxy.GetXValues();
                double[] yy = fxy.GetYValues();
                int count = ((xy == null) 
                            ? 0 
                            : xy.Length);
                // ineg ends as the last index with x < -1e-9 before the first positive x, and ipos
                // as the first index with x > 1e-9. Both stay -1 when no such point exists.
                ipos = -1;
                ineg = -1;
                i = 0;
                // For x = [-2, -1, 0, 1, 2] the loop ends with ineg = 1 and ipos = 3.
                while (((i < count) 
                            && (ipos < 0))) {
                    if ((xy[i] < -1e-09)) {
                        ineg = i;
                    }
                    else {
                        if ((xy[i] > 1e-09)) {
                            ipos = i;
                        }
                    }
                    i = (i + 1);
                }
                // With more than three points, a zero x that carries a nonzero y just before the
                // only positive point is moved into the positive branch. For x = [-2, -1, 0, 1]
                // with y = [-4, -2, 5, 3], ipos becomes 2 and the branch holds (0, 5) and (1, 3).
                if ((ipos == (count - 1))) {
                    if (((count > 3) 
                                && ((xy[(ipos - 1)] == 0) 
                                && (yy[(ipos - 1)] != 0)))) {
                        ipos = (ipos - 1);
                    }
                }
                // The same adjustment on the negative side moves a zero-x point with a nonzero y
                // that follows the only negative point into the negative branch.
                if ((ineg == 0)) {
                    if (((count > 3) 
                                && ((xy[(ineg + 1)] == 0) 
                                && (yy[(ineg + 1)] != 0)))) {
                        ineg = (ineg + 1);
                    }
                }
                // No point below -1e-9 makes the branch Fixed. TransferFieldsToFunction writes
                // Fixed as x = -1e-10, which falls inside that tolerance, so the kind survives a
                // round trip.
                if ((ineg < 0)) {
                    this.FNeg.BranchType = EBranchType.Fixed;
                }
                else {
                    // A single negative point at index 0 becomes Free when its y is zero.
                    // Otherwise it becomes Value with slope y/x, so the point (-1, -3) gives Value
                    // 3.
                    if ((ineg == 0)) {
                        if ((System.Math.Abs(yy[ineg]) < 1e-09)) {
                            this.FNeg.BranchType = EBranchType.Free;
                        }
                        else {
                            this.FNeg.BranchType = EBranchType.Value;
                            this.FNeg.Value = (yy[ineg] / xy[ineg]);
                        }
                    }
                    else {
                        // Several negative points are copied as a UserDefined branch, indices 0 to
                        // ineg, in their stored order.
                        this.FNeg.BranchType = EBranchType.UserDefined;
                        this.FNeg.XValues = ResizeArray(this.FNeg.XValues, (ineg + 1));
                        this.FNeg.YValues = ResizeArray(this.FNeg.YValues, this.FNeg.XValues.Length);
                        n = ineg;
                        for (i = 0; (i <= n); i = (i + 1)) {
                            this.FNeg.XValues[i] = xy[i];
                            this.FNeg.YValues[i] = yy[i];
                        }
                    }
                }
                // The positive side mirrors the negative one. Fixed means no point above 1e-9, and
                // a lone last point gives Free or Value.
                if ((ipos < 0)) {
                    this.FPos.BranchType = EBranchType.Fixed;
                }
                else {
                    // Only a positive point that is the last point of the function is read as a
                    // Free or Value end.
                    if ((ipos == (count - 1))) {
                        if ((System.Math.Abs(yy[ipos]) < 1e-09)) {
                            this.FPos.BranchType = EBranchType.Free;
                        }
                        else {
                            this.FPos.BranchType = EBranchType.Value;
                            this.FPos.Value = (yy[ipos] / xy[ipos]);
                        }
                    }
                    else {
                        // Otherwise every point from ipos to the end is copied, count - ipos
                        // entries. In the example above that gives x = [1, 2].
                        this.FPos.BranchType = EBranchType.UserDefined;
                        this.FPos.XValues = ResizeArray(this.FPos.XValues, (count - ipos));
                        this.FPos.YValues = ResizeArray(this.FPos.YValues, this.FPos.XValues.Length);
                        n = (this.FPos.XValues.Length - 1);
                        for (i = 0; (i <= n); i = (i + 1)) {
                            this.FPos.XValues[i] = xy[(i + ipos)];
                            this.FPos.YValues[i] = yy[(i + ipos)];
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the selected function's X and Y arrays from FNeg, an origin point and FPos, in
        /// that order. This is the reverse of TransferFunctionToFields.
        /// </summary>
        internal void TransferFieldsToFunction() {
            int ip;
            int i;
            int n;
            Diamonds.TXYFunction fxy = this.FFunctions.GetXYFunction(this.FunctionIndex);
            // Sizing pass: 1 for the origin, plus 1 for each Fixed, Free or Value branch, plus the
            // point count for each UserDefined branch. Two branches of two points each give 5.
            ip = 1;
            if ((this.FNeg.BranchType == EBranchType.UserDefined)) {
                ip = (ip + ((this.FNeg.XValues == null) 
                            ? 0 
                            : this.FNeg.XValues.Length));
            }
            else {
                if ((((this.FNeg.BranchType == EBranchType.Fixed) 
                            || (this.FNeg.BranchType == EBranchType.Free)) 
                            || (this.FNeg.BranchType == EBranchType.Value))) {
                    ip = (ip + 1);
                }
            }
            if ((this.FPos.BranchType == EBranchType.UserDefined)) {
                ip = (ip + ((this.FPos.XValues == null) 
                            ? 0 
                            : this.FPos.XValues.Length));
            }
            else {
                if ((((this.FPos.BranchType == EBranchType.Fixed) 
                            || (this.FPos.BranchType == EBranchType.Free)) 
                            || (this.FPos.BranchType == EBranchType.Value))) {
                    ip = (ip + 1);
                }
            }
            // The arrays are filled left to right. ip is reset so it can serve as the write
            // cursor.
            double[] p = new double[ip];
            double[] y = new double[ip];
            // Each non-user branch kind is written as one marker point that
            // TransferFunctionToFields can read back. Fixed is a tiny x with a unit y, Free is x =
            // ±1 with y = 0, and Value is x = ±1 with y = ±Value.
            ip = 0;
            switch (this.FNeg.BranchType) {
                case EBranchType.Fixed:
                    p[ip] = -1e-10;
                    y[ip] = -1;
                    ip = (ip + 1);
                    break;
                case EBranchType.Free:
                    p[ip] = -1;
                    y[ip] = 0;
                    ip = (ip + 1);
                    break;
                case EBranchType.Value:
                    p[ip] = -1;
                    y[ip] = -this.FNeg.Value;
                    ip = (ip + 1);
                    break;
                case EBranchType.UserDefined:
                    n = (((this.FNeg.XValues == null) 
                                ? 0 
                                : this.FNeg.XValues.Length) - 1);
                    for (i = 0; (i <= n); i = (i + 1)) {
                        p[ip] = this.FNeg.XValues[i];
                        y[ip] = this.FNeg.YValues[i];
                        ip = (ip + 1);
                    }
                    break;
            }
            // The origin (0, 0) always sits between the two branches.
            p[ip] = 0;
            y[ip] = 0;
            ip = (ip + 1);
            // The last branch does not advance ip, because no point follows it.
            switch (this.FPos.BranchType) {
                case EBranchType.Fixed:
                    p[ip] = 1e-10;
                    y[ip] = 1;
                    break;
                case EBranchType.Free:
                    p[ip] = 1;
                    y[ip] = 0;
                    break;
                case EBranchType.Value:
                    p[ip] = 1;
                    y[ip] = this.FPos.Value;
                    break;
                case EBranchType.UserDefined:
                    n = (((this.FPos.XValues == null) 
                                ? 0 
                                : this.FPos.XValues.Length) - 1);
                    for (i = 0; (i <= n); i = (i + 1)) {
                        p[ip] = this.FPos.XValues[i];
                        y[ip] = this.FPos.YValues[i];
                        ip = (ip + 1);
                    }
                    break;
            }
            // Writes the new arrays into the TXYFunction held by the collection, so the edit
            // applies to the collection itself.
            fxy.SetXValues(p);
            fxy.SetYValues(y);
        }
        
        /// <summary>
        /// Setting this runs SetIndex, which reloads the branches whenever the value changes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int FunctionIndex {
            get {
                int Result = FIndex;
                return Result;
            }
            [param: In()]
            set {
                this.SetIndex(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public Diamonds.TXYFunctionCollection Functions {
            get {
                Diamonds.TXYFunctionCollection Result = FFunctions;
                return Result;
            }
            [param: In()]
            set {
                this.SetFunctions(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TFunctionValidation[] FunctionsValidity {
            get {
                TFunctionValidation[] Result = FFunctionsValidity;
                return Result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int CategoryX {
            get {
                int Result = FCatX;
                return Result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int CategoryY {
            get {
                int Result = FCatY;
                return Result;
            }
        }
        
        /// <summary>
        /// Both slope values start at 1, so the default user-defined points made by the
        /// ChangeXBranchType methods are not flat.
        /// </summary>
        public TCustomFunctionVM() : 
                base() {
            // -1 marks that no function is selected yet.
            this.FIndex = -1;
            this.FNeg.Value = 1;
            this.FPos.Value = 1;
        }
        
        /// <summary>
        /// Returns FPos for Draw and for outside callers.
        /// </summary>
        public TBranchInformation GetPositiveBranch() {
            TBranchInformation Result = this.FPos;
            return Result;
        }
        
        public TBranchInformation GetNegativeBranch() {
            TBranchInformation Result = this.FNeg;
            return Result;
        }
        
        /// <summary>
        /// Adds a function made of the points (-1, 0), (0, 0) and (1, 0), which reads back as two
        /// Free branches. It then selects the new function. Any exception is shown in the error box
        /// and not rethrown.
        /// </summary>
        public void AddNewFunction() {
            int i;
            bool found;
            Diamonds.TXYFunction fxy;
            int k;
            string name;
            double[] p;
            double[] y;
            try {
                fxy = new Diamonds.TXYFunction();
                fxy.Name = this.Taalbox.GetString(13);
                name = fxy.Name;
                k = 0;
                found = true;
                // Finds a unique name. If the base name is taken, it tries "(1)", "(2)" and so on,
                // and rescans the whole collection for each candidate. With the base name and
                // "(1)" both taken, the result ends in "(2)".
                while (found) {
                    found = false;
                    i = 0;
                    while ((!found 
                                && (i < this.FFunctions.Count))) {
                        // CompareStr is case-sensitive, so names that differ only in case count as
                        // different.
                        found = (Borland.Vcl.Units.SysUtils.CompareStr(name, this.FFunctions.GetXYFunction(i).Name) == 0);
                        i = (i + 1);
                    }
                    if (found) {
                        k = (k + 1);
                        name = ((fxy.Name + "(") 
                                    + (Borland.Vcl.Units.SysUtils.IntToStr(k) + ")"));
                    }
                }
                fxy.Name = name;
                // New double arrays are zero-filled, so only the end x values need to be set.
                p = new double[3];
                y = new double[3];
                p[0] = -1;
                p[2] = 1;
                fxy.SetXValues(p);
                fxy.SetYValues(y);
                this.FFunctions.Add(fxy);
                // Adds one validity slot for the appended function and checks it right away.
                this.FFunctionsValidity = ResizeArray(this.FFunctionsValidity, (((this.FFunctionsValidity == null) 
                                ? 0 
                                : this.FFunctionsValidity.Length) + 1));
                this.FFunctionsValidity[(this.FFunctionsValidity.Length - 1)] = this.CheckFunction(fxy);
                this.OnPropertyChanged("Functions");
                this.OnPropertyChanged("Validity");
                // Selecting through the property runs SetIndex, which loads the new branches and
                // raises FunctionIndex.
                this.FunctionIndex = (this.FFunctions.Count - 1);
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Changes the negative branch kind, then rebuilds the points, notifies and re-checks. It
        /// does nothing when no valid function is selected.
        /// </summary>
        public void ChangeNegBranchType(EBranchType bt) {
            try {
                if (((this.FIndex >= 0) 
                            && (this.FIndex < this.FFunctions.Count))) {
                    this.FNeg.BranchType = bt;
                    // The first switch to UserDefined seeds two points on the line of slope Value:
                    // (-2, -2V) and (-1, -V). Points that already exist are reused.
                    if (((bt == EBranchType.UserDefined) 
                                && (this.FNeg.XValues == null))) {
                        this.FNeg.XValues = ResizeArray(this.FNeg.XValues, 2);
                        this.FNeg.YValues = ResizeArray(this.FNeg.YValues, 2);
                        this.FNeg.XValues[0] = -2;
                        this.FNeg.YValues[0] = (-2 * this.FNeg.Value);
                        this.FNeg.XValues[1] = -1;
                        this.FNeg.YValues[1] = -this.FNeg.Value;
                    }
                    this.TransferFieldsToFunction();
                    this.OnPropertyChanged("NegBranch");
                    this.CheckValidity();
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Changes under 1e-9 are ignored, so no rebuild or notification happens for them.
        /// </summary>
        public void ChangeNegValue(double val) {
            try {
                if (((this.FIndex >= 0) 
                            && ((this.FIndex < this.FFunctions.Count) 
                            && (System.Math.Abs((val - this.FNeg.Value)) > 1e-09)))) {
                    this.FNeg.Value = val;
                    this.TransferFieldsToFunction();
                    this.OnPropertyChanged("NegBranch");
                    this.CheckValidity();
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Resizes the negative user-defined branch and keeps the points nearest the origin, which
        /// are the last entries. Extra points are added at the far, left end.
        /// </summary>
        public void ChangeNegFunctionSize(int size) {
            int i;
            int adif;
            int isize;
            int n;
            try {
                if (((this.FIndex >= 0) 
                            && (this.FIndex < this.FFunctions.Count))) {
                    isize = ((this.FNeg.XValues == null) 
                                ? 0 
                                : this.FNeg.XValues.Length);
                    if ((size != isize)) {
                        adif = (size - isize);
                        // Shrinking first shifts the last entries to the front so that truncation
                        // drops the outer points. [-2.2, -2, -1] resized to 1 becomes [-1].
                        if (((isize > 0) 
                                    && (adif < 0))) {
                            n = ((isize + adif) - 1);
                            for (i = 0; (i <= n); i = (i + 1)) {
                                this.FNeg.XValues[i] = this.FNeg.XValues[(i - adif)];
                                this.FNeg.YValues[i] = this.FNeg.YValues[(i - adif)];
                            }
                        }
                        // ResizeArray keeps the prefix and zero-fills any growth.
                        this.FNeg.XValues = ResizeArray(this.FNeg.XValues, size);
                        this.FNeg.YValues = ResizeArray(this.FNeg.YValues, size);
                        // Growing shifts the old points right by adif. Then each new front slot
                        // gets 1.1 times the point after it. [-2, -1] resized to 3 becomes [-2.2,
                        // -2, -1].
                        if (((isize > 0) 
                                    && (adif > 0))) {
                            n = (this.FNeg.XValues.Length - 1);
                            for (i = n; (i >= adif); i = (i - 1)) {
                                this.FNeg.XValues[i] = this.FNeg.XValues[(i - adif)];
                                this.FNeg.YValues[i] = this.FNeg.YValues[(i - adif)];
                            }
                            for (i = (adif - 1); (i >= 0); i = (i - 1)) {
                                this.FNeg.XValues[i] = (this.FNeg.XValues[(i + 1)] * 1.1);
                                this.FNeg.YValues[i] = (this.FNeg.YValues[(i + 1)] * 1.1);
                            }
                        }
                        this.TransferFieldsToFunction();
                        this.OnPropertyChanged("NegBranch");
                        this.CheckValidity();
                    }
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Replaces one X value of the negative branch. ind must be valid for XValues, because the
        /// comparison reads that slot before anything else.
        /// </summary>
        public void ChangeNegFunctionXValue(int ind, double val) {
            try {
                if (((this.FIndex >= 0) 
                            && ((this.FIndex < this.FFunctions.Count) 
                            && (System.Math.Abs((val - this.FNeg.XValues[ind])) > 1e-09)))) {
                    this.FNeg.XValues[ind] = val;
                    TransferFieldsToFunction();
                    this.OnPropertyChanged("NegBranch");
                    this.CheckValidity();
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Same as ChangeNegFunctionXValue, but for a Y value of the negative branch.
        /// </summary>
        public void ChangeNegFunctionYValue(int ind, double val) {
            try {
                if (((this.FIndex >= 0) 
                            && ((this.FIndex < this.FFunctions.Count) 
                            && (System.Math.Abs((val - this.FNeg.YValues[ind])) > 1e-09)))) {
                    this.FNeg.YValues[ind] = val;
                    TransferFieldsToFunction();
                    this.OnPropertyChanged("NegBranch");
                    this.CheckValidity();
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Mirrors ChangeNegBranchType. The seed points are (1, V) and (2, 2V), and PosBranch is
        /// raised.
        /// </summary>
        public void ChangePosBranchType(EBranchType bt) {
            try {
                if (((this.FIndex >= 0) 
                            && (this.FIndex < this.FFunctions.Count))) {
                    this.FPos.BranchType = bt;
                    if (((bt == EBranchType.UserDefined) 
                                && (this.FPos.XValues == null))) {
                        this.FPos.XValues = ResizeArray(this.FPos.XValues, 2);
                        this.FPos.YValues = ResizeArray(this.FPos.YValues, 2);
                        this.FPos.XValues[0] = 1;
                        this.FPos.YValues[0] = this.FPos.Value;
                        this.FPos.XValues[1] = 2;
                        this.FPos.YValues[1] = (2 * this.FPos.Value);
                    }
                    this.TransferFieldsToFunction();
                    this.OnPropertyChanged("PosBranch");
                    this.CheckValidity();
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Mirrors ChangeNegValue for the positive branch.
        /// </summary>
        public void ChangePosValue(double val) {
            try {
                if (((this.FIndex >= 0) 
                            && ((this.FIndex < this.FFunctions.Count) 
                            && (System.Math.Abs((val - this.FPos.Value)) > 1e-09)))) {
                    this.FPos.Value = val;
                    this.TransferFieldsToFunction();
                    this.OnPropertyChanged("PosBranch");
                    this.CheckValidity();
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Resizes the positive branch at its far, right end. Shrinking drops the last points.
        /// Growing appends points that are each 1.1 times the one before, so [1, 2] resized to 3
        /// becomes [1, 2, 2.2].
        /// </summary>
        public void ChangePosFunctionSize(int size) {
            int i;
            int isize;
            int n;
            try {
                if (((this.FIndex >= 0) 
                            && (this.FIndex < this.FFunctions.Count))) {
                    isize = ((this.FPos.XValues == null) 
                                ? 0 
                                : this.FPos.XValues.Length);
                    if ((size != isize)) {
                        this.FPos.XValues = ResizeArray(this.FPos.XValues, size);
                        this.FPos.YValues = ResizeArray(this.FPos.YValues, size);
                        // When the branch started empty, the new points stay at zero.
                        if ((isize > 0)) {
                            n = (this.FPos.XValues.Length - 1);
                            for (i = isize; (i <= n); i = (i + 1)) {
                                this.FPos.XValues[i] = (this.FPos.XValues[(i - 1)] * 1.1);
                                this.FPos.YValues[i] = (this.FPos.YValues[(i - 1)] * 1.1);
                            }
                        }
                        this.TransferFieldsToFunction();
                        this.OnPropertyChanged("PosBranch");
                        this.CheckValidity();
                    }
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Mirrors ChangeNegFunctionXValue for the positive branch.
        /// </summary>
        public void ChangePosFunctionXValue(int ind, double val) {
            try {
                if (((this.FIndex >= 0) 
                            && ((this.FIndex < this.FFunctions.Count) 
                            && (System.Math.Abs((val - this.FPos.XValues[ind])) > 1e-09)))) {
                    this.FPos.XValues[ind] = val;
                    this.TransferFieldsToFunction();
                    this.OnPropertyChanged("PosBranch");
                    this.CheckValidity();
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Mirrors ChangeNegFunctionYValue for the positive branch.
        /// </summary>
        public void ChangePosFunctionYValue(int ind, double val) {
            try {
                if (((this.FIndex >= 0) 
                            && ((this.FIndex < this.FFunctions.Count) 
                            && (System.Math.Abs((val - this.FPos.YValues[ind])) > 1e-09)))) {
                    this.FPos.YValues[ind] = val;
                    this.TransferFieldsToFunction();
                    this.OnPropertyChanged("PosBranch");
                    this.CheckValidity();
                }
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Replaces the function at ind. The branches and the validity check are then refreshed for
        /// the selected function FIndex, which can differ from ind.
        /// </summary>
        public void AssignFunction(int ind, Diamonds.TXYFunction val) {
            if (((ind >= 0) 
                        && (ind < this.Functions.Count))) {
                this.Functions[ind] = val;
                this.OnPropertyChanged("Functions");
                this.OnPropertyChanged("Validity");
                this.TransferFunctionToFields();
                this.OnPropertyChanged("FunctionIndex");
                this.CheckValidity();
            }
        }
        
        /// <summary>
        /// Returns the axis symbol for an X category. Categories 1 and 2 are the two values
        /// SetFunctions assigns, and anything else gives "x".
        /// </summary>
        public static string GiveStringX(int category) {
            string Result;
            switch (category) {
                case 1:
                    Result = "u";
                    break;
                case 2:
                    Result = "φ";
                    break;
                default:
                    Result = "x";
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the axis symbol for a Y category. It covers all five Y values SetFunctions
        /// assigns, and anything else gives "y".
        /// </summary>
        public static string GiveStringY(int category) {
            string Result;
            switch (category) {
                case 6:
                case 7:
                case 8:
                    Result = "F";
                    break;
                case 9:
                case 27:
                    Result = "M";
                    break;
                default:
                    Result = "y";
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Draws onto the whole bitmap. The font resolution is raised by scale for the call and
        /// then restored, so text sizes grow with the pen widths.
        /// </summary>
        public void Draw(ref TBitmap bmp, double scale) {
            int pixelsPerInch;
            TCanvas canvas = bmp.Canvas;
            pixelsPerInch = canvas.Font.PixelsPerInch;
            canvas.Font.PixelsPerInch = (int)System.Math.Round((scale * pixelsPerInch));
            this.Draw(ref canvas, 0, 0, bmp.Width, bmp.Height, scale);
            canvas.Font.PixelsPerInch = pixelsPerInch;
        }
        
        /// <summary>
        /// Draws a framed grid with the origin at the centre, axis labels with units, and the two
        /// branches in maroon. The pen and font are saved first and restored at the end. Errors go
        /// to the error box.
        /// </summary>
        public void Draw(ref TCanvas ACanvas, int X, int Y, int W, int H, double scale) {
            int i;
            int N;
            int L;
            int unitWidth;
            int textHeight;
            int labelYWidth;
            int halfWidth;
            int halfHeight;
            string s1;
            string s2;
            TPoint posL;
            TPen ACanvasOld;
            TFont FontOld;
            double minX;
            double minY;
            double maxX;
            double maxY;
            double rx;
            double ry;
            double scaleX;
            double scaleY;
            double px;
            double py;
            double x1;
            double y1;
            double x2;
            double y2;
            TBranchInformation n1;
            TBranchInformation n2;
            try {
                ACanvasOld = new TPen();
                ACanvasOld.Assign(ACanvas.Pen);
                FontOld = new TFont();
                FontOld.Assign(ACanvas.Font);
                s1 = (" [" 
                            + (Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUnits(this.CategoryX, false) + "]"));
                s2 = (" [" 
                            + (Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUnits(this.CategoryY, false) + "]"));
                ACanvas.Pen.Color = TColor.clBlack;
                // ApplyScale keeps every pixel offset and pen width in proportion to scale.
                ACanvas.Pen.Width = ApplyScale(scale, 1);
                ACanvas.Font.Size = 9;
                // L is measured in the current face at size 9, before Arial is set, and is reused
                // as a margin term in both half sizes.
                L = ACanvas.TextWidth(GiveStringX(this.CategoryX));
                ACanvas.Font.Name = "Arial";
                unitWidth = ACanvas.TextWidth(s1);
                textHeight = (ACanvas.TextHeight(GiveStringX(this.CategoryX)) + ApplyScale(scale, 6));
                labelYWidth = ACanvas.TextWidth(GiveStringY(this.CategoryY));
                // halfWidth and halfHeight are the pixel distances from the origin to the frame
                // edge. Each subtracts the same label margin from half of W or H.
                halfWidth = ((W / 2) - ((L + unitWidth + ApplyScale(scale, 8)) / 2));
                halfHeight = ((H / 2) - ((L + unitWidth + ApplyScale(scale, 8)) / 2));
                // posL is the pixel position of the data origin. Screen y grows downward, so data
                // y is subtracted from posL.Y throughout.
                posL.X = (X + halfWidth + ApplyScale(scale, 1));
                posL.Y = (Y + halfHeight + L + unitWidth + ApplyScale(scale, 5));
                ACanvas.TextOut((posL.X + halfWidth + ApplyScale(scale, 5)), (posL.Y - textHeight), GiveStringX(this.CategoryX));
                ACanvas.Font.Name = "Arial";
                ACanvas.TextOut((posL.X + halfWidth + ApplyScale(scale, 5) + L + 1), (posL.Y - textHeight), s1);
                ACanvas.TextOut((posL.X + ApplyScale(scale, 10)), (Y + L + unitWidth + ApplyScale(scale, 5) - textHeight), GiveStringY(this.CategoryY));
                ACanvas.Font.Name = "Arial";
                ACanvas.TextOut((posL.X + ApplyScale(scale, 10) + labelYWidth + ApplyScale(scale, 1)), (Y + L + unitWidth + ApplyScale(scale, 5) - textHeight), s2);
                ACanvas.Pen.Color = TColor.clGray;
                ACanvas.Pen.Width = ApplyScale(scale, 1);
                // Four thin grid lines on each side of both axes, at fifths of each half size.
                for (i = 1; (i <= 4); i = (i + 1)) {
                    ACanvas.MoveTo((posL.X - (int)System.Math.Round(((i * halfWidth) / 5d))), (posL.Y + halfHeight));
                    ACanvas.LineTo((posL.X - (int)System.Math.Round(((i * halfWidth) / 5d))), (posL.Y - halfHeight));
                    ACanvas.MoveTo((posL.X + (int)System.Math.Round(((i * halfWidth) / 5d))), (posL.Y + halfHeight));
                    ACanvas.LineTo((posL.X + (int)System.Math.Round(((i * halfWidth) / 5d))), (posL.Y - halfHeight));
                    ACanvas.MoveTo((posL.X - halfWidth), (posL.Y - (int)System.Math.Round(((i * halfHeight) / 5d))));
                    ACanvas.LineTo((posL.X + halfWidth), (posL.Y - (int)System.Math.Round(((i * halfHeight) / 5d))));
                    ACanvas.MoveTo((posL.X - halfWidth), (posL.Y + (int)System.Math.Round(((i * halfHeight) / 5d))));
                    ACanvas.LineTo((posL.X + halfWidth), (posL.Y + (int)System.Math.Round(((i * halfHeight) / 5d))));
                }
                // Thicker axes through the origin, then the four sides of the frame.
                ACanvas.Pen.Width = ApplyScale(scale, 2);
                ACanvas.MoveTo((posL.X - halfWidth), posL.Y);
                ACanvas.LineTo((posL.X + halfWidth), posL.Y);
                ACanvas.MoveTo(posL.X, (posL.Y - halfHeight));
                ACanvas.LineTo(posL.X, (posL.Y + halfHeight));
                ACanvas.MoveTo((posL.X - halfWidth), (posL.Y - halfHeight));
                ACanvas.LineTo((posL.X + halfWidth), (posL.Y - halfHeight));
                ACanvas.MoveTo((posL.X - halfWidth), (posL.Y + halfHeight));
                ACanvas.LineTo((posL.X + halfWidth), (posL.Y + halfHeight));
                ACanvas.MoveTo((posL.X - halfWidth), (posL.Y - halfHeight));
                ACanvas.LineTo((posL.X - halfWidth), (posL.Y + halfHeight));
                ACanvas.MoveTo((posL.X + halfWidth), (posL.Y - halfHeight));
                ACanvas.LineTo((posL.X + halfWidth), (posL.Y + halfHeight));
                ACanvas.Pen.Color = TColor.clMaroon;
                n1 = this.GetNegativeBranch();
                n2 = this.GetPositiveBranch();
                // The extents start at 0, so the origin always lies inside the plotted range. Only
                // user-defined points widen it.
                minX = 0;
                minY = 0;
                maxX = 0;
                maxY = 0;
                if ((n1.BranchType == EBranchType.UserDefined)) {
                    N = (((n1.XValues == null) 
                                ? 0 
                                : n1.XValues.Length) - 1);
                    for (i = 0; (i <= N); i = (i + 1)) {
                        minX = System.Math.Min(n1.XValues[i], minX);
                        minY = System.Math.Min(n1.YValues[i], minY);
                    }
                }
                if ((n2.BranchType == EBranchType.UserDefined)) {
                    N = (((n2.XValues == null) 
                                ? 0 
                                : n2.XValues.Length) - 1);
                    for (i = 0; (i <= N); i = (i + 1)) {
                        maxX = System.Math.Max(n2.XValues[i], maxX);
                        maxY = System.Math.Max(n2.YValues[i], maxY);
                    }
                }
                // A Value branch has no points of its own. Its extent is the mirror of the other
                // side's extent, or 1 when the other side has no points.
                rx = 0;
                ry = 0;
                // rx is n1.Value converted by GetProgramUnit with the collection category, and
                // minY is the y that slope reaches at minX.
                if ((n1.BranchType == EBranchType.Value)) {
                    rx = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetProgramUnit(this.Functions.Category, n1.Value);
                    if ((n2.BranchType == EBranchType.UserDefined)) {
                        minX = -maxX;
                    }
                    else {
                        minX = -1;
                    }
                    minY = (-1 * System.Math.Abs((rx * minX)));
                }
                // Same as the negative case, mirrored, with ry from n2.Value.
                if ((n2.BranchType == EBranchType.Value)) {
                    ry = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetProgramUnit(this.Functions.Category, n2.Value);
                    if ((n1.BranchType == EBranchType.UserDefined)) {
                        maxX = -minX;
                    }
                    else {
                        maxX = 1;
                    }
                    maxY = System.Math.Abs((ry * maxX));
                }
                // scaleX and scaleY are data units per pixel, set so the larger side fills its
                // half. A near-zero extent falls back to 1 and avoids dividing by zero later.
                scaleX = (System.Math.Max(-minX, maxX) / halfWidth);
                scaleY = (System.Math.Max(-minY, maxY) / halfHeight);
                if ((scaleX < 1e-09)) {
                    scaleX = 1;
                }
                if ((scaleY < 1e-09)) {
                    scaleY = 1;
                }
                // Fixed draws a vertical line from the origin to the bottom edge, and Free draws a
                // horizontal line to the left edge.
                switch (n1.BranchType) {
                    case EBranchType.Fixed:
                        ACanvas.MoveTo(posL.X, (posL.Y + halfHeight));
                        ACanvas.LineTo(posL.X, posL.Y);
                        break;
                    case EBranchType.Free:
                        ACanvas.MoveTo((posL.X - halfWidth), posL.Y);
                        ACanvas.LineTo(posL.X, posL.Y);
                        break;
                    case EBranchType.Value:
                        ACanvas.MoveTo(posL.X, posL.Y);
                        // py is the slope in screen units. At or below 1 the line reaches the left
                        // edge; above 1 it ends at the bottom edge, offset by the reciprocal times
                        // the half height, e.g. 2 gives half the half height.
                        py = ((rx * scaleX) / scaleY);
                        if ((py <= 1)) {
                            ACanvas.LineTo((posL.X - halfWidth), (posL.Y + (int)System.Math.Round((py * halfWidth))));
                        }
                        else {
                            px = (scaleY / (rx * scaleX));
                            ACanvas.LineTo((posL.X - (int)System.Math.Round((px * halfHeight))), (posL.Y + halfHeight));
                        }
                        break;
                    // The first point is drawn out to the frame edge along the segment between the
                    // first two points, but only when it lies more than 2 px inside both edges.
                    // The other points are drawn as they are, and the line closes at the origin.
                    case EBranchType.UserDefined:
                        if ((((n1.XValues == null) 
                                    ? 0 
                                    : n1.XValues.Length) > 0)) {
                            px = (n1.XValues[0] / scaleX);
                            py = (n1.YValues[0] / scaleY);
                            if ((((halfWidth + px) > 2) 
                                        && ((halfHeight + py) > 2))) {
                                x1 = px;
                                y1 = py;
                                x2 = 0;
                                y2 = 0;
                                if ((n1.XValues.Length > 1)) {
                                    x2 = (n1.XValues[1] / scaleX);
                                    y2 = (n1.YValues[1] / scaleY);
                                }
                                // A flat segment extends horizontally to the left edge, and a
                                // vertical segment extends to the bottom edge.
                                if ((System.Math.Abs((y2 - y1)) < 1e-12)) {
                                    px = -halfWidth;
                                    py = y2;
                                }
                                else {
                                    if ((System.Math.Abs((x2 - x1)) < 1e-12)) {
                                        px = x2;
                                        py = -halfHeight;
                                    }
                                    else {
                                        px = -halfWidth;
                                        // Otherwise the line is extended to the left edge. If it
                                        // would pass below the bottom edge, it is cut at the
                                        // bottom edge instead, solving for x.
                                        py = ((((y2 - y1) / (x2 - x1)) * (px - x1)) + y1);
                                        if ((py < -halfHeight)) {
                                            py = -halfHeight;
                                            px = ((((x2 - x1) / (y2 - y1)) * (py - y1)) + x1);
                                        }
                                    }
                                }
                            }
                            ACanvas.MoveTo((posL.X + (int)System.Math.Round(px)), (posL.Y - (int)System.Math.Round(py)));
                            N = (n1.XValues.Length - 1);
                            for (i = 1; (i <= N); i = (i + 1)) {
                                ACanvas.LineTo((posL.X + (int)System.Math.Round((n1.XValues[i] / scaleX))), (posL.Y - (int)System.Math.Round((n1.YValues[i] / scaleY))));
                            }
                            // The line ends at the origin, whether or not the branch's last point
                            // lies there.
                            ACanvas.LineTo(posL.X, posL.Y);
                        }
                        else {
                            ACanvas.MoveTo((posL.X + halfWidth), posL.Y);
                            ACanvas.LineTo(posL.X, posL.Y);
                        }
                        break;
                }
                // The positive side mirrors the negative side. Fixed draws up to the top edge, and
                // Free draws to the right edge.
                switch (n2.BranchType) {
                    case EBranchType.Fixed:
                        ACanvas.MoveTo(posL.X, (posL.Y - halfHeight));
                        ACanvas.LineTo(posL.X, posL.Y);
                        break;
                    case EBranchType.Free:
                        ACanvas.MoveTo((posL.X + halfWidth), posL.Y);
                        ACanvas.LineTo(posL.X, posL.Y);
                        break;
                    case EBranchType.Value:
                        ACanvas.MoveTo(posL.X, posL.Y);
                        // Same slope rule as the negative Value case, drawn up and to the right.
                        py = ((ry * scaleX) / scaleY);
                        if ((py <= 1)) {
                            ACanvas.LineTo((posL.X + halfWidth), (posL.Y - (int)System.Math.Round((py * halfWidth))));
                        }
                        else {
                            px = (scaleY / (ry * scaleX));
                            ACanvas.LineTo((posL.X + (int)System.Math.Round((px * halfHeight))), (posL.Y - halfHeight));
                        }
                        break;
                    // Draws from the origin through all points except the last. The last point is
                    // then pushed out to the right or top edge along the last segment, using the
                    // same 2 px rule.
                    case EBranchType.UserDefined:
                        if ((((n2.XValues == null) 
                                    ? 0 
                                    : n2.XValues.Length) > 0)) {
                            ACanvas.MoveTo(posL.X, posL.Y);
                            N = (n2.XValues.Length - 2);
                            for (i = 0; (i <= N); i = (i + 1)) {
                                ACanvas.LineTo((posL.X + (int)System.Math.Round((n2.XValues[i] / scaleX))), (posL.Y - (int)System.Math.Round((n2.YValues[i] / scaleY))));
                            }
                            px = (n2.XValues[(n2.XValues.Length - 1)] / scaleX);
                            py = (n2.YValues[(n2.XValues.Length - 1)] / scaleY);
                            if ((((halfWidth - px) > 2) 
                                        && ((halfHeight - py) > 2))) {
                                x1 = px;
                                y1 = py;
                                x2 = 0;
                                y2 = 0;
                                if ((n2.XValues.Length > 1)) {
                                    x2 = (n2.XValues[(n2.XValues.Length - 2)] / scaleX);
                                    y2 = (n2.YValues[(n2.XValues.Length - 2)] / scaleY);
                                }
                                if ((System.Math.Abs((y2 - y1)) < 1e-12)) {
                                    px = halfWidth;
                                    py = y2;
                                }
                                else {
                                    if ((System.Math.Abs((x2 - x1)) < 1e-12)) {
                                        px = x2;
                                        py = halfHeight;
                                    }
                                    else {
                                        px = halfWidth;
                                        py = ((((y2 - y1) / (x2 - x1)) * (px - x1)) + y1);
                                        if ((py > halfHeight)) {
                                            py = halfHeight;
                                            px = ((((x2 - x1) / (y2 - y1)) * (py - y1)) + x1);
                                        }
                                    }
                                }
                            }
                            // When the extension is skipped, px and py still hold the last point
                            // itself, so this line ends exactly on it.
                            ACanvas.LineTo((posL.X + (int)System.Math.Round(px)), (posL.Y - (int)System.Math.Round(py)));
                        }
                        else {
                            ACanvas.MoveTo((posL.X + halfWidth), posL.Y);
                            ACanvas.LineTo(posL.X, posL.Y);
                        }
                        break;
                }
                // Restores the caller's pen and font. On an exception this step is skipped.
                ACanvas.Pen.Assign(ACanvasOld);
                ACanvas.Font.Assign(FontOld);
            }
            catch (System.Exception e) {
                GalreTia.TErrorbox.ShowForm(GalreTia.TErrorbox.TErrorKind.Default, e, "");
            }
        }
        
        /// <summary>
        /// Rounds half to even, as Math.Round does by default. A scale of 1.25 with value 6 gives
        /// 7.5, which becomes 8.
        /// </summary>
        private static int ApplyScale(double scale, int value) {
            int Result = (int)System.Math.Round((scale * value));
            return Result;
        }
        
        /// <summary>
        /// Returns a new array of the requested length with a negative length treated as 0, keeps
        /// the leading elements, and zero-fills the rest. A null source gives an all-default array.
        /// </summary>
        private static T[] ResizeArray<T>(T[] source, int length) {
            T[] Result = new T[System.Math.Max(length, 0)];
            if ((source != null)) {
                Array.Copy(source, Result, System.Math.Min(source.Length, Result.Length));
            }
            return Result;
        }
    }
}
