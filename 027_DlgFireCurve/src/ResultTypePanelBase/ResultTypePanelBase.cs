/*
 * Builds a panel of 33-pixel square speed buttons, one per result type, that act as one selection
 * group and flow into rows. TResultTypePanelBase creates TResultTypeButton children in AddButton
 * and records in lineBreaks the result types that begin a new row. UpdateGUI then places the
 * visible buttons left to right, wrapping at the panel width. Buttons are looked up by scanning
 * the panel's Components for a matching ResultType. Most changing calls are wrapped in
 * OnBeginUpdate/OnEndUpdate, and selecting a button fires OnChange with that button as sender.
 */
namespace ResultTypePanelBase
{
    [global::Borland.Delphi.TUnitNameAttribute("ResultTypePanelBase")]
    public partial class TMarkedSpeedButton : Borland.Vcl.TSpeedButton
    {
        /// <summary>
        /// When true, Paint adds a small triangle in the top-right corner on top of the normal
        /// button face.
        /// </summary>
        internal bool FMarked;
        /// <summary>
        /// Repaint is needed because a change of mark alone would not trigger a redraw.
        /// </summary>
        internal void SetMarked(bool value)
        {
            FMarked = value;
            Repaint();
        }

        /// <summary>
        /// Draws the base button first so that the mark lands on top of it. The mark is drawn only
        /// while the button is marked and visible.
        /// </summary>
        protected internal override void Paint()
        {
            base.Paint();
            if (FMarked)
            {
                if (this.@Visible)
                {
                    int c;
                    int d;
                    Borland.Vcl.TColor color;
                    int w;
                    // The width comes from the canvas clip rectangle, so the triangle is anchored
                    // to the right edge of the area being painted.
                    Borland.Vcl.TRect R = Canvas.@ClipRect;
                    w = R.GetWidth();
                    int h = Canvas.@ClipRect.GetHeight();
                    // A pressed button gets one fixed color for the mark and an unpressed button
                    // another, so the mark stays distinct from the face in both states.
                    if (this.@Down)
                        color = (Borland.Vcl.TColor)8421504;
                    else
                        color = (Borland.Vcl.TColor)32768;
                    // Draws three rows of shrinking length against the right edge. With w 33: row
                    // 0 fills x 29..32, row 1 fills x 30..32, and row 2 fills x 31..32, which
                    // gives a 4-3-2 pixel triangle.
                    int y = 0;
                    do
                    {
                        int _temp1 = w - 1;
                        // c is the leftmost pixel for row y, at w-4+y. It is then lowered by one
                        // so the inner loop can stop when d reaches it.
                        c = w - 1 - 3 + y;
                        d = _temp1;
                        if (c <= d)
                        {
                            c = c - 1;
                            do
                            {
                                Canvas.set_Pixels(d, y, color);
                                d = d - 1;
                            } while (!(d == c));
                        }

                        y = y + 1;
                    } while (!(y == 3));
                }
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(true)]
        public bool Marked
        {
            get
            {
                bool result = FMarked;
                return result;
            }
            set
            {
                SetMarked(value);
            }
        }

        static TMarkedSpeedButton()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ResultTypePanelBase.Units.ResultTypePanelBase).TypeHandle);
        }

        public TMarkedSpeedButton(global::System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    [global::Borland.Delphi.TUnitNameAttribute("ResultTypePanelBase")]
    public partial class TResultTypeButton : TMarkedSpeedButton
    {
        internal Diamonds.TResultType FResultType;
        internal bool FResultTypeEnabled;
        internal bool FMarked;
        /// <summary>
        /// Always remembers the requested state. It changes Enabled directly only when the button
        /// has no parent or the parent is enabled, so a disabled panel keeps its buttons off, and
        /// SetEnabledPanel later reapplies the remembered flag.
        /// </summary>
        internal void SetResultTypeEnabled([global::System.Runtime.InteropServices.InAttribute()] bool value)
        {
            FResultTypeEnabled = value;
            bool tempMustDisable;
            if (this.@Parent == null)
                tempMustDisable = true;
            else
                tempMustDisable = ((Borland.Vcl.TControl)this.@Parent).@Enabled;
            if (tempMustDisable)
                this.@Enabled = value;
        }

        /// <summary>
        /// The glyph is set before FResultType, from the bitmap GetImage loads for value. A zero
        /// handle means no bitmap was loaded, and then "*" is shown as the caption so the button is
        /// not blank.
        /// </summary>
        internal void SetResultType(Diamonds.TResultType value)
        {
            Glyph = GetImage(global::Borland.Delphi.Units.@System.__nef0726f7190bd53527b35cfc(this) as TResultTypeButton.ResultTypeButtonMetaClass, value);
            if (Glyph.Handle != System.IntPtr.Zero)
                Caption = "";
            else
                Caption = "*";
            FResultType = value;
        }

        public TResultTypeButton(global::System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FResultType = (Diamonds.TResultType)0;
            FResultTypeEnabled = true;
            FMarked = false;
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool ResultTypeEnabled
        {
            get
            {
                bool result = FResultTypeEnabled;
                return result;
            }
            set
            {
                SetResultTypeEnabled(value);
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public Diamonds.TResultType ResultType
        {
            get
            {
                Diamonds.TResultType result = FResultType;
                return result;
            }
            set
            {
                SetResultType(value);
            }
        }

        /// <summary>
        /// Builds the resource name "rt" plus the index that TResultConverter gives for rt (index 5
        /// gives "rt5"). It loads that bitmap from the module instance and forces 24-bit pixels.
        /// The caller owns the new TBitmap.
        /// </summary>
        [global::Borland.Delphi.TMethodAttribute(4u)]
        public static Borland.Vcl.TBitmap GetImage(TResultTypeButton.ResultTypeButtonMetaClass Self, Diamonds.TResultType rt)
        {
            Borland.Vcl.TBitmap result;
            int i = Diamonds.TResultConverter.ConvertToResultTypeIndex(Diamonds.TResultConverter.__n633cd7b3d8497cfcf8415999.__nb235c1e93c71e7796b98d39c, rt);
            string s = "rt" + Borland.Vcl.Units.@SysUtils.IntToStr(i);
            result = new Borland.Vcl.TBitmap();
            result.Handle = Borland.Vcl.Units.@Windows.LoadBitmap(Borland.Vcl.Units.@WinUtils.HInstance(), s);
            result.PixelFormat = Borland.Vcl.TPixelFormat.pf24bit;
            return result;
        }

        static TResultTypeButton()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ResultTypePanelBase.Units.ResultTypePanelBase).TypeHandle);
        }
    }

    [global::Borland.Delphi.TUnitNameAttribute("ResultTypePanelBase")]
    public partial class TResultTypePanelBase : Borland.Vcl.TPanel
    {
        /// <summary>
        /// Single handler, fired by a button click or a programmatic selection. The sender is the
        /// button concerned.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent FOnChange;
        /// <summary>
        /// OnBeginUpdate and OnEndUpdate are raised in pairs around batch changes. The end event is
        /// raised from a finally block, so it fires even when the change throws.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent FOnBeginUpdate;
        internal Borland.Vcl.TNotifyEvent FOnEndUpdate;
        internal bool FEnabledPanel;
        /// <summary>
        /// Result types whose buttons start a new row. AddButton fills it and UpdateGUI reads it.
        /// </summary>
        internal Diamonds.TResultType[] lineBreaks;
        /// <summary>
        /// FHSpace and FVSpace are extra pixels between columns and between rows, on top of the
        /// 33-pixel button size.
        /// </summary>
        internal int FHSpace;
        internal int FVSpace;
        /// <summary>
        /// Forwards the clicked button as sender, so handlers can read its ResultType.
        /// </summary>
        internal void SpeedButtonClick(object Sender)
        {
            if ((object)FOnChange != null) FOnChange(Sender);
        }

        /// <summary>
        /// EnableDisable is applied to the panel first, then the panel itself is forced back to
        /// Enabled. When enabling, each result button gets Enabled from its own ResultTypeEnabled,
        /// so buttons switched off individually stay off.
        /// </summary>
        internal void SetEnabledPanel([global::System.Runtime.InteropServices.InAttribute()] bool value)
        {
            Galretia.Units.GeneralTools.EnableDisable(this, value);
            this.@Enabled = true;
            FEnabledPanel = value;
            if (FEnabledPanel)
            {
                int z = 0;
                int x;
                int _temp1 = Borland.Vcl.TComponentHelper.get_ComponentCount(this) - 1;
                x = z;
                if (_temp1 >= x)
                {
                    _temp1 = _temp1 + 1;
                    do
                    {
                        if ((object)Borland.Vcl.TComponentHelper.get_Components(this, x) is TResultTypeButton)
                        {
                            TResultTypeButton btn = (TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x);
                            btn.@Enabled = btn.ResultTypeEnabled;
                        }

                        x = x + 1;
                    } while (!(x == _temp1));
                }
            }
        }

        /// <summary>
        /// The new button is owned by and parented to the panel. GroupIndex 1 with AllowAllUp makes
        /// the buttons exclusive while still letting every button be up.
        /// </summary>
        internal void AddButton(Diamonds.TResultType resultType, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] [global::System.Runtime.InteropServices.OptionalAttribute()] bool newLine)
        {
            TResultTypeButton newButton;
            newButton = new TResultTypeButton(this);
            newButton.@Parent = this;
            newButton.@Width = 33;
            newButton.@Height = 33;
            newButton.@Flat = true;
            newButton.@AllowAllUp = true;
            newButton.@GroupIndex = 1;
            newButton.@OnClick = SpeedButtonClick;
            // The button is already in Components at this point, so ComponentCount-1 is its own
            // index (the first component is named btnResultType0).
            newButton.@Name = "btnResultType" + Borland.Vcl.Units.@SysUtils.IntToStr(Borland.Vcl.TComponentHelper.get_ComponentCount(this) - 1);
            newButton.@ResultType = resultType;
            // Records the result type of a button that opens a row. The array grows by one entry
            // per such button.
            if ((newLine) && (Borland.Vcl.TComponentHelper.get_ComponentCount(this) != 0))
            {
                int newLength = (lineBreaks != null ? lineBreaks.Length : 0) + 1;
                global::System.Array.Resize(ref lineBreaks, newLength);
                lineBreaks[newLength - 1] = newButton.@ResultType;
            }
        }

        /// <summary>
        /// Linear scan in creation order. If several buttons share a result type, the first one
        /// wins. Returns null when none matches.
        /// </summary>
        internal TResultTypeButton GetButton(Diamonds.TResultType rt)
        {
            int x;
            TResultTypeButton result = null;
            for (x = 0; x < Borland.Vcl.TComponentHelper.get_ComponentCount(this) && (object)result == null; x++)
            {
                if ((((object)Borland.Vcl.TComponentHelper.get_Components(this, x) is TResultTypeButton)) && (((TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x)).ResultType == rt))
                    result = (TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x);
            }

            return result;
        }

        /// <summary>
        /// Reports false for a result type that has no button.
        /// </summary>
        internal bool GetResultTypeState(Diamonds.TResultType rt)
        {
            TResultTypeButton temp1;
            bool result = false;
            temp1 = GetButton(rt);
            if ((object)temp1 != null) result = temp1.ResultTypeEnabled;
            return result;
        }

        /// <summary>
        /// Also false when no button matches, so a missing button reads the same as a hidden one.
        /// </summary>
        internal bool GetResultTypeVisibility(Diamonds.TResultType rt)
        {
            TResultTypeButton temp1;
            bool result = false;
            temp1 = GetButton(rt);
            if ((object)temp1 != null) result = temp1.@Visible;
            return result;
        }

        /// <summary>
        /// Changing the enabled state does not move buttons, so no layout pass is made here, unlike
        /// the visibility setter.
        /// </summary>
        internal void SetResultTypeState(Diamonds.TResultType rt, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] [global::System.Runtime.InteropServices.OptionalAttribute()] bool enabled)
        {
            if ((object)FOnBeginUpdate != null) FOnBeginUpdate(this);
            try
            {
                TResultTypeButton temp1;
                temp1 = GetButton(rt);
                if ((object)temp1 != null) temp1.ResultTypeEnabled = enabled;
            }
            finally
            {
                if ((object)FOnEndUpdate != null) FOnEndUpdate(this);
            }
        }

        /// <summary>
        /// Hiding or showing a button changes the flow, so the layout is rebuilt inside the same
        /// update bracket.
        /// </summary>
        internal void SetResultTypeVisibility(Diamonds.TResultType rt, [global::System.Runtime.InteropServices.InAttribute()] bool visible)
        {
            if ((object)FOnBeginUpdate != null) FOnBeginUpdate(this);
            try
            {
                TResultTypeButton temp1;
                temp1 = GetButton(rt);
                if ((object)temp1 != null) temp1.@Visible = visible;
                UpdateGUI();
            }
            finally
            {
                if ((object)FOnEndUpdate != null) FOnEndUpdate(this);
            }
        }

        internal void SetHorizontalSpacing(int value)
        {
            if ((object)FOnBeginUpdate != null) FOnBeginUpdate(this);
            try
            {
                FHSpace = value;
                UpdateGUI();
            }
            finally
            {
                if ((object)FOnEndUpdate != null) FOnEndUpdate(this);
            }
        }

        internal void SetVerticalSpacing(int value)
        {
            if ((object)FOnBeginUpdate != null) FOnBeginUpdate(this);
            try
            {
                FVSpace = value;
                UpdateGUI();
            }
            finally
            {
                if ((object)FOnEndUpdate != null) FOnEndUpdate(this);
            }
        }

        /// <summary>
        /// Does nothing when no button has the given result type.
        /// </summary>
        internal void SetMarked(Diamonds.TResultType rt, bool value)
        {
            TResultTypeButton temp1;
            temp1 = GetButton(rt);
            if ((object)temp1 != null)
                temp1.Marked = value;
        }

        /// <summary>
        /// Flow layout. Alignment is switched off so that resizing ClientHeight here is not
        /// overridden, and it is restored to alClient in finally even if placing fails.
        /// </summary>
        internal void UpdateGUI()
        {
            bool fulfillsRequirement = default(bool);
            this.@Align = Borland.Vcl.TAlign.alNone;
            try
            {
                int iFeature;
                TResultTypeButton btn;
                int x;
                int nextX = (int)this.@Margins.@Left;
                int nextY = (int)this.@Margins.@Top;
                // Trace with Width 100, both margins 1 and FHSpace 0. The first button goes at x 1
                // and the second at x 34. The third would need 67+33=100 > 99, so it wraps to x 0,
                // y 34.
                double rowW = @Width;
                // Despite its name, this becomes true once a visible button has been placed in the
                // current row. A line break therefore takes effect only if the row already holds
                // something.
                bool isFirstBtn = false;
                int y = 0;
                int _temp1 = Borland.Vcl.TComponentHelper.get_ComponentCount(this) - 1;
                x = y;
                if (_temp1 >= x)
                {
                    _temp1 = _temp1 + 1;
                    do
                    {
                        if ((object)Borland.Vcl.TComponentHelper.get_Components(this, x) is TResultTypeButton)
                        {
                            btn = (TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x);
                            iFeature = 0;
                            fulfillsRequirement = false;
                            // Checks whether this button's result type is recorded in lineBreaks
                            // as starting a new row.
                            while ((iFeature < (((lineBreaks != null) ? lineBreaks.Length : 0))) && (!fulfillsRequirement))
                            {
                                fulfillsRequirement = ((lineBreaks)[iFeature]) == btn.ResultType;
                                iFeature = iFeature + 1;
                            }

                            // Forced break: a new row starts at x 0 rather than the left margin,
                            // 33+FVSpace lower.
                            if (fulfillsRequirement & isFirstBtn)
                            {
                                nextX = 0;
                                nextY = nextY + 33 + FVSpace;
                                isFirstBtn = false;
                            }

                            // Hidden buttons take no space. A hidden line-break button still ends
                            // a non-empty row.
                            if (btn.@Visible)
                            {
                                // Wraps when a button with spacing would pass the right margin.
                                fulfillsRequirement = (nextX + FHSpace + 33) > (rowW - (int)this.@Margins.@Right);
                                if (fulfillsRequirement)
                                {
                                    nextX = 0;
                                    nextY = nextY + 33 + FVSpace;
                                }

                                btn.@Left = nextX;
                                btn.@Top = nextY;
                                nextX = nextX + 33 + FHSpace;
                                isFirstBtn = true;
                                // Updated after every placed button, so the panel ends up tall
                                // enough for the last row plus the top margin.
                                this.@ClientHeight = btn.@Top + btn.@Height + (int)this.@Margins.@Top;
                            }
                        }

                        x = x + 1;
                    } while (!(x == _temp1));
                }
            }
            finally
            {
                this.@Align = Borland.Vcl.TAlign.alClient;
            }
        }

        /// <summary>
        /// Returns the first pressed button's result type, or 0 when none is down.
        /// </summary>
        internal Diamonds.TResultType GetResultType()
        {
            int x;
            Diamonds.TResultType result = (Diamonds.TResultType)0;
            for (x = 0; x < Borland.Vcl.TComponentHelper.get_ComponentCount(this) && ((ushort)result == 0); x++)
            {
                if ((((object)Borland.Vcl.TComponentHelper.get_Components(this, x) is TResultTypeButton)) && (((TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x)).Down))
                    result = ((TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x)).ResultType;
            }

            return result;
        }

        /// <summary>
        /// Same as passing allowOnChange true with no fallback type.
        /// </summary>
        public void SetActiveResultType(Diamonds.TResultType rt)
        {
            SetActiveResultType(rt, true);
        }

        public void SetActiveResultType(Diamonds.TResultType rt, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool allowOnChange)
        {
            SetActiveResultType(rt, (Diamonds.TResultType)0, allowOnChange);
        }

        /// <summary>
        /// A defaultRt of 0 means no fallback. When rt has no button, the call retries once with
        /// defaultRt through the two-argument overload, whose own fallback is 0, so it cannot
        /// recurse further. When neither has a button, nothing happens.
        /// </summary>
        public void SetActiveResultType(Diamonds.TResultType rt, Diamonds.TResultType defaultRt, bool allowOnChange)
        {
            TResultTypeButton btn;
            btn = GetButton(rt);
            if (((object)btn == null && (ushort)defaultRt != 0))
            {
                SetActiveResultType(defaultRt, allowOnChange);
            }
            else
            {
                if ((object)btn != null)
                {
                    // Pressing a button in group 1 releases any other pressed button in the group,
                    // so exactly one stays down.
                    btn.@Down = true;
                    if (((object)FOnChange != null) && (allowOnChange))
                        FOnChange(btn);
                }
            }
        }

        /// <summary>
        /// Picks the first button, in creation order, that is both enabled by flag and visible, and
        /// selects it with OnChange fired. When there is no such button, the selection is left as
        /// it was.
        /// </summary>
        public void ActivateFirst()
        {
            int x = 0;
            bool found = false;
            TResultTypeButton firstBtn = default(TResultTypeButton);
            while (x < Borland.Vcl.TComponentHelper.get_ComponentCount(this) && !(found))
            {
                if ((((object)Borland.Vcl.TComponentHelper.get_Components(this, x) is TResultTypeButton)))
                {
                    firstBtn = (TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x);
                    int _temp1;
                    if ((!((firstBtn.ResultTypeEnabled) && (firstBtn.@Visible)))) _temp1 = 0;
                    else
                        _temp1 = 1;
                    found = (_temp1 != 0);
                }

                x = x + 1;
            }

            if (found)
                SetActiveResultType(firstBtn.ResultType);
        }

        /// <summary>
        /// Same search as ActivateFirst, but it selects without firing OnChange.
        /// </summary>
        public void ActivateRT()
        {
            int x = 0;
            bool found = false;
            TResultTypeButton firstBtn = default(TResultTypeButton);
            while (x < Borland.Vcl.TComponentHelper.get_ComponentCount(this) && !(found))
            {
                if ((((object)Borland.Vcl.TComponentHelper.get_Components(this, x) is TResultTypeButton)))
                {
                    firstBtn = (TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x);
                    int _temp1;
                    if ((!((firstBtn.ResultTypeEnabled) && (firstBtn.@Visible)))) _temp1 = 0;
                    else
                        _temp1 = 1;
                    found = (_temp1 != 0);
                }

                x = x + 1;
            }

            if (found)
                SetActiveResultType(firstBtn.ResultType, (Diamonds.TResultType)0, false);
        }

        /// <summary>
        /// Appends one button to the current row and re-lays out the panel.
        /// </summary>
        public void Add(Diamonds.TResultType rt)
        {
            if ((object)FOnBeginUpdate != null) FOnBeginUpdate(this);
            try
            {
                AddButton(rt, false);
                UpdateGUI();
            }
            finally
            {
                if ((object)FOnEndUpdate != null) FOnEndUpdate(this);
            }
        }

        /// <summary>
        /// Each inner array is one row. Its first entry is added with newLine true, so it is
        /// recorded in lineBreaks. A null inner array adds nothing, and layout runs once after all
        /// buttons exist.
        /// </summary>
        public void Add(Diamonds.TResultType[][] rt)
        {
            if ((object)FOnBeginUpdate != null) FOnBeginUpdate(this);
            try
            {
                int iLine = 0;
                int x;
                int _temp1 = (rt != null ? rt.Length : 0) - 1;
                x = iLine;
                if (_temp1 >= x)
                {
                    _temp1 = _temp1 + 1;
                    do
                    {
                        int iOption = 0;
                        int _temp2 = ((rt)[x] != null ? ((rt)[x]).Length : 0) - 1;
                        int _temp3 = iOption;
                        if (_temp2 >= _temp3)
                        {
                            _temp2 = _temp2 + 1;
                            do
                            {
                                AddButton((rt)[x][iOption], iOption == 0);
                                iOption = iOption + 1;
                            } while (!(iOption == _temp2));
                        }

                        x = x + 1;
                    } while (!(x == _temp1));
                }

                UpdateGUI();
            }
            finally
            {
                if ((object)FOnEndUpdate != null) FOnEndUpdate(this);
            }
        }

        /// <summary>
        /// The argument list is copied and treated as a single row, so its first type is recorded
        /// as a line break. Added to a panel that already shows buttons, it starts on a new row.
        /// </summary>
        public void Add(params Diamonds.TResultType[] rt)
        {
            if (rt != null) rt = (Diamonds.TResultType[])rt.Clone();
            Diamonds.TResultType[][] lines = new Diamonds.TResultType[1][];
            lines[0] = rt;
            Add(lines);
        }

        /// <summary>
        /// Walks Components from the end because destroying a button removes it from the list.
        /// Going backwards keeps the indices still to be visited valid.
        /// </summary>
        public void Clear()
        {
            if ((object)FOnBeginUpdate != null) FOnBeginUpdate(this);
            try
            {
                int x = Borland.Vcl.TComponentHelper.get_ComponentCount(this) - 1;
                if (x >= 0)
                {
                    do
                    {
                        if ((object)Borland.Vcl.TComponentHelper.get_Components(this, x) is TResultTypeButton)
                        {
                            TResultTypeButton btn = (TResultTypeButton)Borland.Vcl.TComponentHelper.get_Components(this, x);
                            btn.Destroy();
                        }

                        x = x - 1;
                    } while (!(x == -1));
                }
            }
            finally
            {
                if ((object)FOnEndUpdate != null) FOnEndUpdate(this);
            }
        }

        /// <summary>
        /// Counts only result buttons, so other owned components are ignored.
        /// </summary>
        public int Count()
        {
            int _1, x;
            int result = 0;
            int y = 0;
            _1 = Borland.Vcl.TComponentHelper.get_ComponentCount(this) - 1;
            x = y;
            if (_1 >= x)
            {
                _1 = _1 + 1;
                do
                {
                    if ((object)Borland.Vcl.TComponentHelper.get_Components(this, x) is TResultTypeButton)
                    {
                        result = result + 1;
                    }

                    x = x + 1;
                } while (!(x == _1));
            }

            return result;
        }

        /// <summary>
        /// Left and right margins of 1, client alignment, no bevels, no line breaks and zero extra
        /// spacing. Buttons are added later through Add.
        /// </summary>
        public TResultTypePanelBase(global::System.ComponentModel.Component AOwner) : base(AOwner)
        {
            this.@Margins.@Left = (Borland.Vcl.TMarginSize)1;
            this.@Margins.@Right = (Borland.Vcl.TMarginSize)1;
            this.@Align = Borland.Vcl.TAlign.alClient;
            this.@BevelInner = Borland.Vcl.TBevelCut.bvNone;
            this.@BevelOuter = Borland.Vcl.TBevelCut.bvNone;
            lineBreaks = new Diamonds.TResultType[0];
            FEnabledPanel = true;
            FHSpace = 0;
            FVSpace = 0;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnChange()
        {
            Borland.Vcl.TNotifyEvent result = FOnChange;
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// As with the other events here, add replaces any existing handler, and remove clears it
        /// only if it matches.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnChange
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnChange() == value) set_OnChange((Borland.Vcl.TNotifyEvent)null);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnBeginUpdate()
        {
            Borland.Vcl.TNotifyEvent result = FOnBeginUpdate;
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnBeginUpdate(Borland.Vcl.TNotifyEvent Value)
        {
            FOnBeginUpdate = Value;
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnBeginUpdate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnBeginUpdate(value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnBeginUpdate() == value) set_OnBeginUpdate((Borland.Vcl.TNotifyEvent)null);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnEndUpdate()
        {
            Borland.Vcl.TNotifyEvent result = FOnEndUpdate;
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndUpdate(Borland.Vcl.TNotifyEvent Value)
        {
            FOnEndUpdate = Value;
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnEndUpdate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnEndUpdate(value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnEndUpdate() == value) set_OnEndUpdate((Borland.Vcl.TNotifyEvent)null);
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool EnabledPanel
        {
            get
            {
                bool result = FEnabledPanel;
                return result;
            }
            set
            {
                SetEnabledPanel(value);
            }
        }

        /// <summary>
        /// Indexed by result type: reads or sets a button's remembered enabled flag. A missing
        /// button reads as false and ignores writes.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerNameAttribute("EnabledResultType")]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool this[Diamonds.TResultType rt]
        {
            get
            {
                bool result = GetResultTypeState(rt);
                return result;
            }
            set
            {
                SetResultTypeState(rt, value);
            }
        }

        /// <summary>
        /// Reading gives the pressed button's type or 0. Writing presses the matching button and
        /// fires OnChange.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public Diamonds.TResultType ActiveResultType
        {
            get
            {
                Diamonds.TResultType result = GetResultType();
                return result;
            }
            set
            {
                SetActiveResultType(value);
            }
        }

        /// <summary>
        /// get_VisibleResultType and set_VisibleResultType are explicit accessor methods for
        /// per-type visibility. The setter re-lays out the panel.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public bool get_VisibleResultType(Diamonds.TResultType rt)
        {
            bool result = GetResultTypeVisibility(rt);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public void set_VisibleResultType(Diamonds.TResultType rt, bool visible)
        {
            SetResultTypeVisibility(rt, visible);
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public int HorizontalSpacing
        {
            get
            {
                int result = FHSpace;
                return result;
            }
            set
            {
                SetHorizontalSpacing(value);
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public int VerticalSpacing
        {
            get
            {
                int result = FVSpace;
                return result;
            }
            set
            {
                SetVerticalSpacing(value);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public void set_Marked(Diamonds.TResultType rt, bool value)
        {
            SetMarked(rt, value);
        }

        /// <summary>
        /// Makes sure the unit's static initializer has run before this class is used.
        /// </summary>
        static TResultTypePanelBase()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ResultTypePanelBase.Units.ResultTypePanelBase).TypeHandle);
        }
    }
}
