/*
 * Builds a collapsible panel with a clickable header strip, a body for content controls and a
 * footer that expands or collapses every IExpandable in the body at once. The constructor creates
 * the header, body and footer panels and wires all mouse handlers, so the panel works once
 * constructed. The header click toggles the body, and the footer click toggles FShowAll and pushes
 * Expand or Collapse to the body's expandables. The footer is shown only while FExpandableContent,
 * FCanExpand and FBody.Visible are all true. That rule is recomputed after each change to those
 * flags, followed by ResetOrder so the three top-aligned panels keep their sequence.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.Math;
using GalreTia.UBSM;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Galretia;
using Galretia.Units;
using VCL = Borland.Vcl.Units;

namespace FenbeBex.GUI
{
	[TUnitName("FenbeBex.GUI.AdvancedPanel")]
	public partial class TAdvancedPanel : TPanel
	{
		public TPanel FHeader;
		public TPanel FHeaderButtonPanel;
		public TControlPanel FBody;
		public TImage FHeaderButtonImage;
		public TPanel FCloseButton;
		public TLabel FFooterLabel;
		public TPanel FFooter;
		public TImage FFooterImage;
		
		/// <summary>
		/// Font size of the close button's "x" at rest; CloseButtonMouseDown bumps it to
		/// BUTTONDOWNSIZE as press feedback and CloseButtonMouseUp restores it.
		/// </summary>
		internal const byte BUTTONSIZE = 6;
		internal const byte BUTTONDOWNSIZE = 7;
		internal const byte STRINGMORE = 196 + 1;
		internal const byte STRINGLESS = 196 + 2;
		
		/// <summary>
		/// Holds a single handler, not a multicast list; see the OnCloseClick event accessors.
		/// </summary>
		internal TNotifyEvent FOnCloseClick;
		/// <summary>
		/// True while the footer is in its expanded state; FooterClick flips it and the constructor
		/// starts it false, matching the initial footer caption and arrow.
		/// </summary>
		internal bool FShowAll;
		internal bool FExpandableContent;
		/// <summary>
		/// Cached result of CanExpand, updated only in OnBodyResize, so footer visibility changes
		/// only when the answer actually flips.
		/// </summary>
		internal bool FCanExpand;

		/// <summary>
		/// Shared by the header panel, its arrow image and the close button. A panel sender is
		/// highlighted itself, while any other control, such as the image, highlights its parent
		/// panel instead.
		/// </summary>
		public void EnterHeader(System.Object Sender)
		{
			TPanel pnl = default(TPanel);
			if (Sender is TPanel)pnl = (TPanel)Sender; else if (Sender is TControl && ((TControl)Sender).Parent is TPanel) pnl = (TPanel)((TControl)Sender).Parent;
			if (pnl != null)
			{
				pnl.DoubleBuffered = true;
				pnl.Color = MouseOverColor();
				// Propagates the highlight to owned child panels, which is how the close button
				// follows the header colour.
				CopyToChildren(pnl);
			}
		}
		
		public void LeaveHeader(System.Object Sender)
		{
			TPanel pnl = default(TPanel);
			if (Sender is TPanel) pnl = (TPanel)Sender; else if (Sender is TControl && ((TControl)Sender).Parent is TPanel) pnl = (TPanel)((TControl)Sender).Parent;
			if (pnl != null)
			{
				pnl.Color = MouseLeaveColor();
				CopyToChildren(pnl);
			}
			// Undoes the hand cursor set by HeaderMouseMove.
			VCL.Forms.Screen.Cursor = VCL.Controls.crDefault;
		}
		
		public void EnterFooter(System.Object Sender)
		{
			GeneralTools.LabelMouseEnter(FFooterLabel);
		}

		public void LeaveFooter(System.Object Sender)
		{
			GeneralTools.LabelMouseLeave(FFooterLabel);
		}
		
		/// <summary>
		/// Toggles the body. The footer visibility rule is reapplied because it depends on
		/// FBody.Visible, and the arrow bitmap shows down when open and right when closed.
		/// </summary>
		public void HeaderMouseDown(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, System.Int32 X, System.Int32 Y)
		{
			FBody.Visible = !FBody.Visible;
			FFooter.Visible = FExpandableContent && FCanExpand && FBody.Visible;
			FHeaderButtonImage.Picture.Bitmap.Handle = VCL.Windows.LoadBitmap(VCL.WinUtils.HInstance(), StrUtils.IfThen(FBody.Visible, "ArrowDown", "ArrowRight"));
			ResetOrder();
		}

		public void HeaderMouseMove(System.Object Sender, Borland.Vcl.TShiftState Shift, System.Int32 X, System.Int32 Y)
		{
			VCL.Forms.Screen.Cursor = VCL.Controls.crHandPoint;
		}

		public void CloseButtonMouseDown(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, System.Int32 X, System.Int32 Y)
		{
			((TPanel)Sender).Font.Size = BUTTONDOWNSIZE;
		}

		public void CloseButtonMouseUp(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, System.Int32 X, System.Int32 Y)
		{
			((TPanel)Sender).Font.Size = BUTTONSIZE;
		}

		public void SetTitle([In] System.String Value)
		{
			FHeaderButtonPanel.Caption = Value;
		}

		public System.String GetTitle()
		{
			return FHeaderButtonPanel.Caption;
		}
		
		/// <summary>
		/// Walks the components owned by pnl, not its parented controls, and copies pnl's colour to
		/// each owned TPanel. A child under the mouse is skipped so it keeps its own hover colour,
		/// for example the close button while the header is entered through it.
		/// </summary>
		public void CopyToChildren(TPanel pnl)
		{
			for (int I = 0; I < TComponentHelper.get_ComponentCount(pnl); I++)
			{
				TPanel child = TComponentHelper.get_Components(pnl, I) as TPanel;
				if (child != null && !child.MouseInClient) child.Color = pnl.Color;
			}
		}

		internal System.Boolean GetCloseVisible()
		{
			return FCloseButton.Visible;
		}

		internal void SetCloseVisible([In] System.Boolean Value)
		{
			FCloseButton.Visible = Value;
		}

		internal void CloseClick(System.Object Sender)
		{
			// The click is ignored when no handler is assigned.
			if (FOnCloseClick != null) FOnCloseClick(Sender);
		}
		
		internal TColor MouseOverColor()
		{
			return (TColor)(int)VCL.Windows.RGB(254, 254, 254);
		}
		
		internal TColor MouseLeaveColor()
		{
			return VCL.Graphics.clBtnFace;
		}
		
		/// <summary>
		/// Pressed state uses the same colour as hover.
		/// </summary>
		internal TColor MouseDownColor()
		{
			return MouseOverColor();
		}

		/// <summary>
		/// Toggles between the two footer captions and arrows. Body items are only expanded or
		/// collapsed when ExpandableContent is on, so the footer just changes its own look
		/// otherwise.
		/// </summary>
		internal void FooterClick(System.Object Sender)
		{
			FShowAll = !FShowAll;
			if (FShowAll) FFooterLabel.Caption = TBDTaalBox.GetString(TBDTaalBox.TTaalFile.NLService, 198); else FFooterLabel.Caption = TBDTaalBox.GetString(TBDTaalBox.TTaalFile.NLService, 197);
			FFooterImage.Picture.Bitmap.Handle = VCL.Windows.LoadBitmap(VCL.WinUtils.HInstance(), StrUtils.IfThen(FShowAll, "ArrowUp", "ArrowDown"));
			if (FExpandableContent)
			{
				var expandables = GetExpandables();
				foreach (IExpandable expandable in expandables)
				{
					if (FShowAll) expandable.Expand(); else expandable.Collapse();
				}
			}
		}
		
		/// <summary>
		/// Hooked to FBody.OnControlListChanged and called by UpdateGUI. It recomputes whether any
		/// body item can expand and touches the layout only when that answer changes.
		/// </summary>
		internal void OnBodyResize(System.Object Sender)
		{
			var result = CanExpand();
			if (result != FCanExpand)
			{
				FCanExpand = result;
				FFooter.Visible = FExpandableContent && FCanExpand && FBody.Visible;
				ResetOrder();
			}
		}
		
		/// <summary>
		/// Collects IExpandable objects from two sources: components owned by FBody, then controls
		/// parented to FBody. A null body yields an empty list.
		/// </summary>
		internal ArrayList GetExpandables()
		{
			var result = new ArrayList();
			if (FBody != null)
			{
				for (int I = 0; I < TComponentHelper.get_ComponentCount(FBody); I++)
				{
					if (TComponentHelper.get_Components(FBody, I) is IExpandable) result.Add(TComponentHelper.get_Components(FBody, I));
				}
				for (int I = 0; I < FBody.ControlCount; I++)
				{
					if (FBody.get_Controls(I) is IExpandable) result.Add(FBody.get_Controls(I));
				} 
			}
			return result;
		}

		internal bool CanExpand()
		{
			int I = default(int);
			bool result = false;
			ArrayList expandables = GetExpandables();
			// The increment stores the current item's CanExpand answer before I++, and the
			// condition stops at the first true. An empty list returns false, and with [false,
			// true, x] the loop stops after the second item without asking x.
			for (I = 0; I < expandables.Count && result == false; result = (expandables[I] as IExpandable).CanExpand(), I++) { }
			return result;
		}
		
		/// <summary>
		/// With alTop alignment, setting Top to -1 moves a panel above its top-aligned siblings, so
		/// the last one set ends first. Setting footer, body, then header gives the order header,
		/// body, footer.
		/// </summary>
		internal void ResetOrder()
		{
			FFooter.Top = -1;
			FBody.Top = -1;
			FHeader.Top = -1;
		}

		protected internal void UpdateGUI() { OnBodyResize(this); } 
		
		public TAdvancedPanel(Component AOwner) : base(AOwner)
		{
			FShowAll = false;
			FExpandableContent = false;
			BevelInner = TBevelCut.bvNone;
			BevelOuter = TBevelCut.bvNone;
			// The outer panel sizes itself to the visible header, body and footer, so hiding the
			// body or footer shrinks it.
			AutoSize = true;
			FHeader = new TPanel(this);
			((TControl)FHeader).Parent = this;
			FHeader.Align = TAlign.alTop;
			FHeader.BevelInner = TBevelCut.bvRaised;
			FHeader.BevelOuter = TBevelCut.bvLowered;
			((TControl)FHeader).Height = 18;
			((TControl)FHeader).AlignWithMargins = true;
			FBody = new TControlPanel(this);
			((TControl)FBody).Parent = this;
			FBody.Align = TAlign.alTop;
			FBody.BevelInner = TBevelCut.bvNone;
			FBody.BevelOuter = TBevelCut.bvNone;
			((TControl)FBody).AlignWithMargins = true;
			FBody.AutoSize = true;
			// Adding or removing body controls re-evaluates whether the footer is needed.
			FBody.OnControlListChanged += OnBodyResize;
			((TWinControl)FBody).DoubleBuffered = true;
			FFooter = new TPanel(this);
			((TControl)FFooter).Parent = this;
			FFooter.Align = TAlign.alTop;
			FFooter.BevelInner = TBevelCut.bvNone;
			FFooter.BevelOuter = TBevelCut.bvNone;
			((TControl)FFooter).AlignWithMargins = true;
			((TControl)FFooter).Height = 18;
			// Hidden until SetExpandableContent and a body item that can expand both allow it.
			FFooter.Visible = false;
			//Mouse for color change
			//header
			FHeaderButtonPanel = new TPanel(FHeader);
			((TControl)FHeaderButtonPanel).Parent = FHeader;
			FHeaderButtonPanel.Align = TAlign.alClient;
			FHeaderButtonPanel.BevelInner = TBevelCut.bvNone;
			FHeaderButtonPanel.BevelOuter = TBevelCut.bvNone;
			FHeaderButtonPanel.OnMouseEnter = EnterHeader;
			FHeaderButtonPanel.OnMouseLeave = LeaveHeader;
			FHeaderButtonPanel.OnMouseDown = HeaderMouseDown;
			FHeaderButtonPanel.OnMouseMove = HeaderMouseMove;
			FHeaderButtonImage = new TImage(FHeaderButtonPanel);
			((TControl)FHeaderButtonImage).Parent = FHeaderButtonPanel;
			FHeaderButtonImage.Transparent = true;
			FHeaderButtonImage.Picture.Bitmap.Handle = VCL.Windows.LoadBitmap(VCL.WinUtils.HInstance(), "ArrowDown");
			FHeaderButtonImage.Align = TAlign.alLeft;
			FHeaderButtonImage.OnMouseEnter = EnterHeader;
			FHeaderButtonImage.OnMouseLeave = LeaveHeader;
			FHeaderButtonImage.OnMouseDown = HeaderMouseDown;
			FHeaderButtonImage.Center = true;
			FHeaderButtonImage.AutoSize = true;
			((TControl)FHeaderButtonImage).AlignWithMargins = true;
			FHeaderButtonImage.OnMouseMove = HeaderMouseMove;
			// Owned by FHeaderButtonPanel, so CopyToChildren on that panel recolours it along with
			// the header.
			FCloseButton = new TPanel(FHeaderButtonPanel);
			((TControl)FCloseButton).Parent = FHeaderButtonPanel;
			FCloseButton.BevelInner = TBevelCut.bvNone;
			FCloseButton.BevelOuter = TBevelCut.bvNone;
			FCloseButton.Align = TAlign.alRight;
			FCloseButton.Font.Style = TFontStyles.fsBold;
			FCloseButton.Font.Size = BUTTONSIZE;
			FCloseButton.Caption = "x";
			((TControl)FCloseButton).Width = 18;
			FCloseButton.OnMouseEnter = EnterHeader;
			FCloseButton.OnMouseLeave = LeaveHeader;
			FCloseButton.OnMouseDown = CloseButtonMouseDown;
			FCloseButton.OnMouseUp = CloseButtonMouseUp;
			FCloseButton.OnClick = CloseClick;
			//footer
			FFooterLabel = new TLabel(FFooter);
			((TControl)FFooterLabel).Parent = FFooter;
			FFooterLabel.Align = TAlign.alClient;
			FFooterLabel.Caption = TBDTaalBox.GetString(TBDTaalBox.TTaalFile.NLService, 197);
			FFooterLabel.OnMouseEnter = EnterFooter;
			FFooterLabel.OnMouseLeave = LeaveFooter;
			FFooterLabel.OnClick = FooterClick;
			FFooterLabel.Layout = TTextLayout.tlCenter;
			FFooterImage = new TImage(FFooter);
			((TControl)FFooterImage).Parent = FFooter;
			FFooterImage.Transparent = true;
			FFooterImage.Picture.Bitmap.Handle = VCL.Windows.LoadBitmap(VCL.WinUtils.HInstance(), "ArrowDown");
			FFooterImage.Align = TAlign.alLeft;
			FFooterImage.OnMouseEnter = EnterFooter;
			FFooterImage.OnMouseLeave = LeaveFooter;
			FFooterImage.Center = true;
			FFooterImage.AutoSize = true;
			((TControl)FFooterImage).AlignWithMargins = true;
			// Shows the hand cursor over the footer arrow, as over the header.
			FFooterImage.OnMouseMove = HeaderMouseMove;
			FFooterImage.OnClick = FooterClick;
			FCanExpand = false;
		}

		/// <summary>
		/// No-op when the value is unchanged; otherwise the footer visibility is reapplied with the
		/// new flag.
		/// </summary>
		public void SetExpandableContent([In] System.Boolean Value)
		{
			if (Value != FExpandableContent)
			{
				FExpandableContent = Value;
				FFooter.Visible = FExpandableContent && FCanExpand && FBody.Visible;
				ResetOrder();
			}
		}
		
		//Must expose published properties//
		[Browsable(false)]
		public System.String Title 
		{
			get { return GetTitle(); }
			set { SetTitle(value); }
		}
		
		[Browsable(false)]
		public TControlPanel Body { get { return FBody; } set { FBody = value; } }

        [Browsable(false)]
        public System.Boolean CloseVisible 
        {
        	get { return GetCloseVisible(); }
        	set { SetCloseVisible(value); }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCloseClick()
        {
        	return FOnCloseClick;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCloseClick(TNotifyEvent Value)
        {
        	FOnCloseClick = Value;
        }
        
        [Browsable(false)]
        public event TNotifyEvent OnCloseClick
        {
        	// Adding replaces any existing handler rather than chaining it.
        	[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCloseClick(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removal clears the handler only if it is the one currently stored.
				if (FOnCloseClick == value) set_OnCloseClick(null);
			}
        }
        
        [Browsable(false)]
        public System.Boolean ExpandableContent 
        { 
        	get { return FExpandableContent; }
        	set { SetExpandableContent(value); }
        }

		static TAdvancedPanel() 
		{
			// Runs the type initializer of Units.AdvancedPanel before TAdvancedPanel is first
			// used.
			RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.AdvancedPanel).TypeHandle);
		}
	}
}
