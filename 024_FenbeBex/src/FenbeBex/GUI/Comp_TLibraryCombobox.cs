/*
 * Wraps a combo box and a filter button in a panel and binds them to a library selection view
 * model, turning typed text into a live search. Typing sends the text to the view model as a
 * search and opens the list. The view model answers through two handlers. The list-changed handler
 * reloads the items and restores the caret. The "SelectedItem" handler moves ItemIndex to the
 * selected Guid. Initialize must run before the control is used, because most methods read
 * viewModel directly. TExtComboBox separately resizes its drop-down window to fit the number of
 * items.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using FenbeBex.ViewModel;

namespace FenbeBex.GUI
{
    [TUnitNameAttribute("FenbeBex.GUI.LibraryCombobox")]
    public partial class TExtComboBox : TComboBox
    {
        /// <summary>
        /// Resizes the open list window whenever the drop-down count changes, not only when items
        /// change.
        /// </summary>
        protected internal override void SetDropDownCount([In] int Value)
        {
            base.SetDropDownCount(Value);
            AdjustDropDownHeight();
        }

        /// <summary>
        /// Sizes the list to between 1 and DropDownCount rows. For example, 30 items with
        /// DropDownCount 10, ItemHeight 16 and Height 21 give 16*10+21+2 = 183 pixels. The first
        /// call resizes the window hidden and without redraw; the second shows it again.
        /// </summary>
        protected internal void AdjustDropDownHeight()
        {
            int LCount = ItemCount;
            if (LCount > DropDownCount)
                LCount = DropDownCount;
            if (LCount < 1)
                LCount = 1;

            // FDroppingDown is true only while the resize call runs; the finally block resets it
            // even if that call throws.
            FDroppingDown = true;
            try
            {
                Windows.SetWindowPos(FDropHandle, IntPtr.Zero, 0, 0,
                  Width, ItemHeight * (LCount - 0) + Height + 2, Windows.SWP_HIDEWINDOW | Windows.SWP_NOACTIVATE | Windows.SWP_NOMOVE | Windows.SWP_NOREDRAW | Windows.SWP_NOZORDER);
            }
            finally
            {
                FDroppingDown = false;
            }

            // NOSIZE and NOMOVE keep the size just set, so this call only makes the window visible
            // again.
            Windows.SetWindowPos(FDropHandle, IntPtr.Zero, 0, 0, 0, 0,
              Windows.SWP_SHOWWINDOW | Windows.SWP_NOACTIVATE | Windows.SWP_NOMOVE | Windows.SWP_NOSIZE | Windows.SWP_NOZORDER);
        }


        public TExtComboBox(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    [TUnitNameAttribute("FenbeBex.GUI.LibraryCombobox")]
    public partial class TLibraryCombobox : TCustomPanel
    {
        #region Interface
        #region Types

        #endregion
        #region Constants
        /// <summary>
        /// Upper limit on the visible rows: ViewModelCollectionChanged uses the smaller of this and
        /// the item count.
        /// </summary>
        internal const byte cMaxListLength = (byte)10;
        #endregion
        #region Members

        #region Components
        internal TComboBox ComboBox;
        internal TSpeedButton FilterButton;
        internal TPopupMenu FilterPopupMenu;
        #endregion
        #region ViewModels
        internal ILibrarySelectionViewModel viewModel;
        internal TFilterPanel filterVM;
        #endregion
        #region Event Variables
        internal TNotifyEvent FOnChange;
        #endregion
        #region Other Variables, mostly for Windows Callback
        /// <summary>
        /// True when the last key pressed was Up or Down, so ComboBoxChange treats the text change
        /// as browsing and does not start a search.
        /// </summary>
        internal bool keyUpDown;
        /// <summary>
        /// Text typed by the user; a non-empty value means a search is active. ComboBoxCloseUp
        /// clears it.
        /// </summary>
        internal string searchText;
        /// <summary>
        /// Caret position saved in ComboBoxChange and restored after the item list or the selection
        /// is refreshed, since both replace the edit text.
        /// </summary>
        internal int cursPos;
        #endregion
        #endregion

        #region Methods
        internal bool Searching()
        {
            return !string.IsNullOrEmpty(searchText);
        }
        /// <summary>
        /// Sets up a 162x21 panel. The combo box fills the width except for a square button, as
        /// wide as the panel is high, on the right: 162-21 = 141 for the combo, button at x = 141.
        /// The button is one pixel taller when themed and one pixel shorter otherwise. Its glyph
        /// comes from a bitmap resource named "Filter" in this module.
        /// </summary>
        internal void CreateComponents()
        {
            Left = 0;
            Top = 0;
            Width = 162;
            Height = 21;
            BevelOuter = TBevelCut.bvNone;

            ComboBox = new TComboBox(this);
            ComboBox.Parent = this;
            ComboBox.TabOrder = 0;
            ComboBox.Left = 0;
            ComboBox.Top = 0;
            ComboBox.Width = Width - Height;
            ComboBox.Height = Height;
            ComboBox.Anchors = TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom;
            ComboBox.AutoComplete = false;
            ComboBox.OnChange = ComboBoxChange;
            ComboBox.OnKeyDown = ComboBoxKeyDown;
            ComboBox.OnCloseUp = ComboBoxCloseUp;
            ComboBox.OnSelect = ComboBoxSelect;

            FilterPopupMenu = new TPopupMenu(this);

            FilterButton = new TSpeedButton(this);
            FilterButton.Parent = this;
            FilterButton.Left = ComboBox.Width;
            FilterButton.Top = ComboBox.Top;
            FilterButton.Width = Height;
            if (Themes.ThemeControl(FilterButton))
                FilterButton.Height = Height + 1;
            else
                FilterButton.Height = Height - 1;
            FilterButton.Caption = "";
            TBitmap nbmp = new TBitmap();
            nbmp.Handle = Windows.LoadBitmap(WinUtils.HInstance(), "Filter");
            FilterButton.Glyph = nbmp;
            FilterButton.Anchors = TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom;
            FilterButton.Flat = true;
            FilterButton.OnClick = ShowFilterPopup;
        }

        internal bool GetFilterBtnVisible()
        {
            return FilterButton.Visible;
        }

        internal void SetFilterBtnVisible([In] bool Value)
        {
            FilterButton.Visible = Value;
        }

        /// <summary>
        /// Searches the view list for the object equal to the view model's selected Guid and stops
        /// at the first match. On a match it sets ItemIndex, fires OnChange and returns true.
        /// Otherwise it clears the selection to -1 and returns false without firing OnChange.
        /// </summary>
        internal bool UpdateCBItemIndex()
        {
            int I, Index = -1;
            bool Result = false;
            Guid LItem = viewModel.GetSelected();

            for (I = 0; (I <= (viewModel.GetViewList().Count) - 1) && (Index == -1); I++)
            {
                if (LItem == (Guid)viewModel.GetViewList().get_Objects(I))
		            Index = I;
            }
            if (Index != -1)
            {
                ComboBox.ItemIndex = Index;
                if (FOnChange != null)
                    FOnChange(this);
                Result = true;
            }
            else
                ComboBox.ItemIndex = -1;
            return Result;
        }

        /// <summary>
        /// Setting ItemIndex overwrites the edit text with the item text, so during a search the
        /// typed text and the caret are put back afterwards.
        /// </summary>
        internal void ViewModelPropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem")
            {
                UpdateCBItemIndex();

                if (Searching())
                {
                    ComboBox.Text = searchText;
                    ComboBox.SelStart = cursPos;
                }
            }   
        }
        /// <summary>
        /// Rebinds the items to the current filtered list and shows at most cMaxListLength rows.
        /// For example, 4 matches give 4 rows and 25 matches give 10. The caret is restored because
        /// replacing the items moves it.
        /// </summary>
        internal void ViewModelCollectionChanged(object sender, GalreTia.Gateway.Client.NotifyCollectionChangedEventArgs e)
        {
            ComboBox.Items = viewModel.GetViewList();
            ComboBox.DropDownCount = System.Math.Min(ComboBox.Items.Count, cMaxListLength);
            ComboBox.SelStart = cursPos;
        }

        /// <summary>
        /// The search sent to the view model can raise list-changed and SelectedItem events that
        /// call back into this control before the method returns.
        /// </summary>
        internal void ComboBoxChange(object Sender)
        {
            // Remember cursor position to restore it after the list update

            cursPos = ComboBox.SelStart;

            if (!keyUpDown)
            {
                searchText = ComboBox.Text;
                viewModel.SetSearch(searchText);

                ComboBox.DroppedDown = true;

                // Sending WM_SETCURSOR with zero parameters asks the control to update the mouse
                // cursor now, while the list is open.
                Windows.SendMessage(ComboBox.Handle, Windows.WM_SETCURSOR, IntPtr.Zero, IntPtr.Zero);  // refresh the mouse cursor of the control

            }
        }
        /// <summary>
        /// Return commits the highlighted item only if ItemIndex is within the item list; otherwise
        /// it goes back to the view model's selection. Escape clears the search and then restores
        /// the selection.
        /// </summary>
        internal void ComboBoxKeyDown(object Sender, ref UInt16 Key, TShiftState Shift)
        {
            if ((Key == Windows.VK_UP) || (Key == Windows.VK_DOWN))
                keyUpDown = true; // arrow keys only browse the list
            else
                keyUpDown = false;

            switch (Key)
            {
                case Windows.VK_RETURN:
                    if ((ComboBox.ItemIndex >= 0) && (ComboBox.Items.Count > 0) && (ComboBox.ItemIndex < ComboBox.Items.Count))
                        ComboBoxSelect(Sender);
                    else
                        UpdateCBItemIndex();
                    break;

                case Windows.VK_ESCAPE:
			        // Reverse to current index
                    ComboBoxCloseUp(Sender);
                    // Runs after ComboBoxCloseUp has reset the search text, so the lookup happens
                    // once the search is cleared.
                    UpdateCBItemIndex();
			        break;
            }
        }
        /// <summary>
        /// Only calls SetSearch when a search is active, so closing the list without typing leaves
        /// the view model untouched.
        /// </summary>
        internal void ComboBoxCloseUp(object Sender)
        {
            if (!string.IsNullOrEmpty(searchText))
            {
                searchText = "";
                viewModel.SetSearch(searchText);
            }
        }
        /// <summary>
        /// Passes the item object (the item's Guid) at ItemIndex to the view model; the caller must
        /// make sure ItemIndex is valid, as ComboBoxKeyDown checks.
        /// </summary>
        internal void ComboBoxSelect(object Sender)
        {
            viewModel.Select(ComboBox.Items.get_Objects(ComboBox.ItemIndex));
            if (FOnChange != null)
                FOnChange(this);
        }
        /// <summary>
        /// Shows the filter menu at the button's lower-left corner, converted from parent client
        /// coordinates to screen coordinates.
        /// </summary>
        internal void ShowFilterPopup(object Sender)
        {
            TPoint Point = new TPoint();

            Point.X = FilterButton.Left;
            Point.Y = FilterButton.Top + FilterButton.Height;
            Point = ((TControl)FilterButton.Parent).ClientToScreen(Point);
            FilterPopupMenu.Popup(Point.X, Point.Y);
        }
        /// <summary>
        /// Disabling always applies; enabling applies only after the view model reports that its
        /// items are loaded.
        /// </summary>
        protected internal override void SetEnabled(bool Value)
        {
            if ((Value && viewModel.ItemsLoaded()) || !Value)
            {
                base.SetEnabled(Value);
                ComboBox.Enabled = Value;
                FilterButton.Enabled = Value;
            }
        }

        public TLibraryCombobox(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            keyUpDown = false;
            CreateComponents();
        }

        /// <summary>
        /// The Disposed_ flag makes repeat calls do nothing. Before the base destroy, the handlers
        /// are detached and the search and filtered view are reset on the view model.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                if (viewModel != null)
                {
                    viewModel.RemoveViewListChangedEventHandler(ViewModelCollectionChanged);
                    viewModel.RemovePropertyChangedEventHandler(ViewModelPropertyChanged);

                    viewModel.SetSearch("");
                    viewModel.StopFilteredView();
                }
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Stores the view model and subscribes to it. Builds the filter menu items from the view
        /// model's selection filter set, replacing any existing entries. Then selects the current
        /// item.
        /// </summary>
        public void Initialize(ILibrarySelectionViewModel vm)
        {
            int I;

            viewModel = vm;
            AttachVMChangeHandlers();

            filterVM = new TFilterPanel(viewModel.GetSelectionFilterSet(), FilterPopupMenu);

            FilterPopupMenu.Items.Clear();
            for (I = 0; I <= (filterVM.GetMenus().Count) - 1; I++)
            {
                FilterPopupMenu.Items.Add(filterVM.GetMenus()[I] as TMenuItem);
            }

            UpdateCBItemIndex();
        }

        public void AttachVMChangeHandlers()
        {
            viewModel.AddViewListChangedEventHandler(ViewModelCollectionChanged);
            viewModel.AddPropertyChangedEventHandler(ViewModelPropertyChanged);
        }
        /// <summary>
        /// Does nothing if Initialize has not run yet.
        /// </summary>
        public void ReleaseVMChangeHandlers()
        {
            if (viewModel != null)
            {
                viewModel.RemovePropertyChangedEventHandler(ViewModelPropertyChanged);
                viewModel.RemoveViewListChangedEventHandler(ViewModelCollectionChanged);
            }
        }

        /// <summary>
        /// Synchronized accessors lock on the instance while reading or writing FOnChange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return FOnChange;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Reads and writes FilterButton.Visible directly; there is no separate stored field.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool FilterButtonVisible
        {
            get { return GetFilterBtnVisible(); }
            [param: In]
            set { SetFilterBtnVisible(value); }
        }
        #endregion
        #region Events
        /// <summary>
        /// Holds one handler at a time: add replaces the current handler, and remove clears it
        /// whatever handler is passed.
        /// </summary>
        public event TNotifyEvent OnChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.set_OnChange(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.set_OnChange(null); }
        }
        #endregion

        #endregion
    }

}
