/*
 * Builds and lays out one notification card as a VCL panel, made of a header with a close mark, a
 * title row with image, title and time, and a summary row with an expand arrow. Below these sit a
 * collapsible description and a row of action buttons. Load binds a TNotificationItem, fills the
 * labels, creates one button per action and subscribes to the item's property changes, which later
 * update, re-lay out or free the card. Layout is done by hand: FrameResize sizes Panel3,
 * Panel3Resize stacks the row panels, and each row's handler places its own controls. GetMargin
 * and GetAlignment give a hidden or zero-width control no extent, which is how the collapsed
 * description drops out of the stack.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using FenbeBex.GUI;
using FenbeBex.GUI.Units;
using Borland.Delphi;
using System.Collections;

namespace FenbeBex.GUI
{
	/// <summary>
	/// Card panel; every child control is created with this card as owner and wired to the handlers
	/// below in the constructor.
	/// </summary>
	public class TGeneralNotificationDrawer : TPanel
	{
		
		/// <summary>
		/// Used only to suffix the component Name; the constructor increments it after reading,
		/// so every card gets its own suffix.
		/// </summary>
		internal static int count;
		/// <summary>
		/// Row panels stacked inside Panel3 from the top: Panel4 (close mark), Panel1 (image,
		/// title, time), Panel2 (summary, expand arrow), Panel5 (description, hidden until
		/// expanded), Panel6 (action buttons).
		/// </summary>
		internal TPanel Panel1;
		internal TPanel Panel2;
		internal TPanel Panel3;
		internal TPanel Panel4;
		internal TPanel Panel5;
		internal TPanel Panel6;
		/// <summary>
		/// Label1 shows the title, Label2 the time, Label3 the summary lines and Label4 the
		/// description lines.
		/// </summary>
		internal TLabel Label1;
		internal TLabel Label2;
		internal TLabel Label3;
		internal TLabel Label4;
		/// <summary>
		/// Created hidden; the visible click targets are lblClose and lblExpand, which share these
		/// buttons' click handlers.
		/// </summary>
		internal TSpeedButton SpeedButton1;
		internal TSpeedButton SpeedButton2;
		internal TSpeedButton SpeedButton3;
		internal TImage Image1;
		/// <summary>
		/// pnlExpand/lblExpand hold the expand arrow and pnlCloseItem/lblClose the close mark;
		/// Panel1Resize sets their widths to Label2's width, so both right-hand columns are as wide
		/// as the time text.
		/// </summary>
		internal TPanel pnlExpand;
		internal TPanel pnlCloseItem;
		internal TLabel lblExpand;
		internal TLabel lblClose;
		/// <summary>
		/// Item shown by this card; set by Load and read by the close and property-change handlers,
		/// so those need Load to have run first.
		/// </summary>
		internal TNotificationItem data;
		/// <summary>
		/// Font colours of lblClose and lblExpand while hovered and while not hovered.
		/// </summary>
		internal const TColor MOUSEENTERCOLOR = TColor.clBlack;
		internal const TColor MOUSELEAVECOLOR = (TColor) (0x00a4a0a0);
		/// <summary>
		/// DOWNARROW is shown while the description is collapsed, UPARROW while it is shown.
		/// </summary>
		internal const char UPARROW = '\u02c4';
		internal const char DOWNARROW = '\u02c5';
		
		/// <summary>
		/// Shared by SpeedButton1 and lblClose; it only calls Close on the item, and the card
		/// itself is removed in OnDataPropertyChanged when a Closed change arrives.
		/// </summary>
		internal void SpeedButton1Click(object Sender)
		{
			data.Close();
		}
		
		/// <summary>
		/// Shared by SpeedButton2, lblExpand and SpeedButton3; toggles the description panel, and
		/// only lblExpand's caption is switched to the matching arrow.
		/// </summary>
		internal void SpeedButton2Click(object Sender)
		{
			Panel5.Visible = ! (Panel5.Visible);
			((TControl) (lblExpand)).Caption = Borland.Vcl.Units.StrUtils.IfThen(Panel5.Visible, UPARROW.ToString(), DOWNARROW.ToString());
			// Re-runs the card's resize handling so the stack and the card height account for the
			// shown or hidden Panel5.
			Resize();
		}
		
		/// <summary>
		/// Lays out the title row: the image at its left margin, the title right of the image's
		/// outer edge, the time right-aligned on the title's top. Image1 takes its top from
		/// Panel1's top margin rather than its own. The last four lines copy Label2's width to the
		/// arrow and close controls of the other rows, so Panel2Resize and Panel4Resize right-align
		/// them in a column as wide as the time.
		/// </summary>
		internal void Panel1Resize(object Sender)
		{
			((TControl) (Image1)).Left = GetMargin(((TControl) (Image1)), EPosition.pLeft);
			((TControl) (Image1)).Top = GetMargin(((TControl) (Panel1)), EPosition.pTop);
			((TControl) (Label1)).Left = GetAlignment(((TControl) (Image1)), EPosition.pRight) + GetMargin(((TControl) (Label1)), EPosition.pLeft);
			((TControl) (Label1)).Top = GetMargin(((TControl) (Label1)), EPosition.pTop);
			((TControl) (Label2)).Left = ((TControl) ((TControl) (Label2)).Parent).ClientWidth - ((TControl) (Label2)).Width - GetMargin(((TControl) (Label2)), EPosition.pRight);
			((TControl) (Label2)).Top = ((TControl) (Label1)).Top;
			((TControl) (SpeedButton2)).Width = ((TControl) (Label2)).Width;
			((TControl) (SpeedButton3)).Width = ((TControl) (Label2)).Width;
			((TControl) (pnlExpand)).Width = ((TControl) (Label2)).Width;
			((TControl) (pnlCloseItem)).Width = ((TControl) (Label2)).Width;
		}
		
		/// <summary>
		/// Places the summary at its top-left margins and right-aligns the hidden SpeedButton2 and
		/// the visible pnlExpand on the same top; pnlExpand's height is reset to 13 each time, the
		/// height the constructor gives pnlCloseItem.
		/// </summary>
		internal void Panel2Resize(object Sender)
		{
			((TControl) (Label3)).Top = GetMargin(((TControl) (Label3)), EPosition.pTop);
			((TControl) (Label3)).Left = GetMargin(((TControl) (Label3)), EPosition.pLeft);
			((TControl) (SpeedButton2)).Left = ((TControl) ((TControl) (SpeedButton2)).Parent).ClientWidth - ((TControl) (SpeedButton2)).Width - GetMargin(((TControl) (SpeedButton2)), EPosition.pRight);
			((TControl) (SpeedButton2)).Top = ((TControl) (Label3)).Top;
			((TControl) (pnlExpand)).Left = ((TControl) ((TControl) (pnlExpand)).Parent).ClientWidth - ((TControl) (pnlExpand)).Width - GetMargin(((TControl) (pnlExpand)), EPosition.pRight);
			((TControl) (pnlExpand)).Top = ((TControl) (Label3)).Top;
			((TControl) (pnlExpand)).Height = 13;
		}
		
		/// <summary>
		/// Panels are stacked, each at its own top margin below the previous one's outer bottom
		/// edge and full width minus side margins. Because a hidden panel has no extent, hidden
		/// Panel5 collapses: with Panel2's outer bottom at 60, Panel5.Top becomes 60 and Panel6.Top
		/// 60 + 6 = 66.
		/// </summary>
		internal void Panel3Resize(object Sender)
		{
			// Heights come first because every Top below reads the previous panel's Height.
			DoAutoSize(((TWinControl) (Panel4)));
			DoAutoSize(((TWinControl) (Panel1)));
			DoAutoSize(((TWinControl) (Panel2)));
			DoAutoSize(((TWinControl) (Panel5)));
			DoAutoSize(((TWinControl) (Panel6)));
			
			((TControl) (Panel4)).Top = GetMargin(((TControl) (Panel4)), EPosition.pTop);
			((TControl) (Panel4)).Left = GetMargin(((TControl) (Panel4)), EPosition.pLeft);
			((TControl) (Panel4)).Width = ((TControl) ((TControl) (Panel4)).Parent).ClientWidth - GetMargin(((TControl) (Panel4)), EPosition.pLeft) - GetMargin(((TControl) (Panel4)), EPosition.pRight);
			
			((TControl) (Panel1)).Top = GetMargin(((TControl) (Panel1)), EPosition.pTop) + GetAlignment(((TControl) (Panel4)), EPosition.pBottom);
			((TControl) (Panel1)).Left = GetMargin(((TControl) (Panel1)), EPosition.pLeft);
			((TControl) (Panel1)).Width = ((TControl) ((TControl) (Panel1)).Parent).ClientWidth - GetMargin(((TControl) (Panel1)), EPosition.pLeft) - GetMargin(((TControl) (Panel1)), EPosition.pRight);
			
			((TControl) (Panel2)).Top = GetMargin(((TControl) (Panel2)), EPosition.pTop) + GetAlignment(((TControl) (Panel1)), EPosition.pBottom);
			((TControl) (Panel2)).Left = GetMargin(((TControl) (Panel2)), EPosition.pLeft);
			((TControl) (Panel2)).Width = ((TControl) ((TControl) (Panel2)).Parent).ClientWidth - GetMargin(((TControl) (Panel2)), EPosition.pLeft) - GetMargin(((TControl) (Panel2)), EPosition.pRight);
			
			((TControl) (Panel5)).Top = GetMargin(((TControl) (Panel5)), EPosition.pTop) + GetAlignment(((TControl) (Panel2)), EPosition.pBottom);
			((TControl) (Panel5)).Left = GetMargin(((TControl) (Panel5)), EPosition.pLeft);
			((TControl) (Panel5)).Width = ((TControl) ((TControl) (Panel5)).Parent).ClientWidth - GetMargin(((TControl) (Panel5)), EPosition.pLeft) - GetMargin(((TControl) (Panel5)), EPosition.pRight);
			
			((TControl) (Panel6)).Top = GetMargin(((TControl) (Panel6)), EPosition.pTop) + GetAlignment(((TControl) (Panel5)), EPosition.pBottom);
			((TControl) (Panel6)).Left = GetMargin(((TControl) (Panel6)), EPosition.pLeft);
			((TControl) (Panel6)).Width = ((TControl) ((TControl) (Panel6)).Parent).ClientWidth - GetMargin(((TControl) (Panel6)), EPosition.pLeft) - GetMargin(((TControl) (Panel6)), EPosition.pRight);
		}
		
		/// <summary>
		/// Right-aligns both the hidden SpeedButton1 and pnlCloseItem at the header's top margin.
		/// </summary>
		internal void Panel4Resize(object Sender)
		{
			((TControl) (SpeedButton1)).Top = GetMargin(((TControl) (SpeedButton1)), EPosition.pTop);
			((TControl) (SpeedButton1)).Left = ((TControl) ((TControl) (SpeedButton1)).Parent).ClientWidth - ((TControl) (SpeedButton1)).Width - GetMargin(((TControl) (SpeedButton1)), EPosition.pRight);
			((TControl) (pnlCloseItem)).Top = GetMargin(((TControl) (pnlCloseItem)), EPosition.pTop);
			((TControl) (pnlCloseItem)).Left = ((TControl) ((TControl) (pnlCloseItem)).Parent).ClientWidth - ((TControl) (pnlCloseItem)).Width - GetMargin(((TControl) (pnlCloseItem)), EPosition.pRight);
		}
		
		/// <summary>
		/// Label4 fills the width between its margins; SpeedButton3 is right-aligned with its
		/// bottom level with Label4's bottom.
		/// </summary>
		internal void Panel5Resize(object Sender)
		{
			((TControl) (Label4)).Left = GetMargin(((TControl) (Label4)), EPosition.pLeft);
			((TControl) (Label4)).Top = GetMargin(((TControl) (Label4)), EPosition.pTop);
			((TControl) (Label4)).Width = ((TControl) ((TControl) (Label4)).Parent).ClientWidth - GetMargin(((TControl) (Label4)), EPosition.pLeft) - GetMargin(((TControl) (Label4)), EPosition.pRight);
			
			((TControl) (SpeedButton3)).Left = ((TControl) ((TControl) (SpeedButton3)).Parent).ClientWidth - ((TControl) (SpeedButton3)).Width - GetMargin(((TControl) (SpeedButton3)), EPosition.pRight);
			((TControl) (SpeedButton3)).Top = ((TControl) (Label4)).Top + ((TControl) (Label4)).Height - ((TControl) (SpeedButton3)).Height;
			// A button taller than the label's bottom edge would get a negative Top; the label is
			// then pushed down by the overhang and the button pinned at 0. Example: Label4 Top 0,
			// Height 13 and button Height 20 give -7, so Label4 moves to 7 and the button to 0.
			if (((TControl) (SpeedButton3)).Top < 0)
			{
				((TControl) (Label4)).Top = ((TControl) (Label4)).Top - ((TControl) (SpeedButton3)).Top;
				((TControl) (SpeedButton3)).Top = 0;
			}
		}
		
		/// <summary>
		/// Splits Panel6's client width evenly between the action buttons, placed left to right in
		/// list order; with no buttons nothing is placed.
		/// </summary>
		internal void Panel6Resize(object Sender)
		{
			int i;
			int k;
			
			TButton Target;
			
			Target = null;
			// k starts as the client width and loses every button's left and right margin.
			// Example: width 300 and three buttons with 3-pixel side margins give k = 282, so each
			// button is 94 wide.
			k = ((TControl) (Panel6)).ClientWidth;
			for (i = 0; i <= actionButtons.Count - 1; i++)
			{
				k -= GetMargin(((TButton)(actionButtons[i])), EPosition.pLeft) + GetMargin(((TButton)(actionButtons[i])), EPosition.pRight);
			}
			if (actionButtons.Count > 0)
			{
				// The first button starts at its own left margin; each later one starts at the
				// previous button's right outer edge plus its own left margin. Floor can leave a
				// few pixels unused on the right.
				Target = ((TButton)(actionButtons[0]));
				((TControl) (Target)).Left = GetMargin(Target, EPosition.pLeft);
				((TControl) (Target)).Top = GetMargin(Target, EPosition.pTop);
				((TControl) (Target)).Width = Borland.Vcl.Units.Math.Floor((double) k / (double) actionButtons.Count);
			}
			for (i = 1; i <= actionButtons.Count - 1; i++)
			{
				TButton Last = Target;
				Target = ((TButton)(actionButtons[i]));
				((TControl) (Target)).Left = GetAlignment(Last, EPosition.pRight) + GetMargin(Target, EPosition.pLeft);
				((TControl) (Target)).Top = GetMargin(Target, EPosition.pTop);
				((TControl) (Target)).Width = Borland.Vcl.Units.Math.Floor((double) k / (double) actionButtons.Count);
			}
		}
		
		/// <summary>
		/// Assigning 0 clears every font style, dropping the hover underline.
		/// </summary>
		internal void Label4MouseLeave(object Sender)
		{
			Label4.Font.Style = 0;
		}
		
		internal void Label4MouseEnter(object Sender)
		{
			// The underline appears only while an action is bound to Label4, as set in Load and
			// OnDataPropertyChanged.
			if (((TControl) (Label4)).Action != null)
			{
				Label4.Font.Style = (Borland.Vcl.TFontStyles) (1 << (int) Borland.Vcl.TFontStyle.fsUnderline);
			}
		}
		
		/// <summary>
		/// Positions Panel3 within this card's margins, then fits its height to its contents; these
		/// size changes are what reach Panel3Resize and the row stacking.
		/// </summary>
		internal void FrameResize(object Sender)
		{
			((TControl) (Panel3)).Left = GetMargin(((TControl) (Panel3)), EPosition.pLeft);
			((TControl) (Panel3)).Top = GetMargin(((TControl) (Panel3)), EPosition.pTop);
			((TControl) (Panel3)).Width = ((TControl) ((TControl) (Panel3)).Parent).ClientWidth - GetMargin(((TControl) (Panel3)), EPosition.pLeft) - GetMargin(((TControl) (Panel3)), EPosition.pRight);
			
			// Starts from height 0 so the card can shrink as well as grow.
			DoAutoSize(((TWinControl) (Panel3)));
		}
		
		internal void FrameMouseLeave(object Sender)
		{
			// The highlight is reset only once the cursor, converted to the card's client
			// coordinates, is outside Panel3's bounds, so leave events raised while the cursor is
			// still over the inner controls keep it.
			if (!((TControl) (Panel3)).BoundsRect.Contains(((TControl) ((TControl) (Panel3)).Parent).ScreenToClient(Borland.Vcl.Units.Controls.Mouse.CursorPos))) {
				// Same colour value the constructor gives the card itself.
				Panel3.Color = unchecked((TColor) (-16777201));
			}
		}
		
		internal void FrameMouseEnter(object Sender)
		{
			// Highlight colour for Panel3 while the cursor is over the card.
			Panel3.Color = unchecked((TColor) (-16777188));
		}
		
		/// <summary>
		/// Shared hover handlers for lblExpand and lblClose; each recolours whichever label raised
		/// the event.
		/// </summary>
		internal void OnPnlExpandMouseEnter(object Sender)
		{
			((TControl) (Sender)).Font.Color = MOUSEENTERCOLOR;
		}
		
		internal void OnPnlExpandMouseLeave(object Sender)
		{
			((TControl) (Sender)).Font.Color = MOUSELEAVECOLOR;
		}
		
		/// <summary>
		/// Builds the whole control tree, sets parents so Panel3 holds the five row panels and
		/// wires the click, resize and hover handlers; nothing from an item is shown until Load.
		/// </summary>
		public TGeneralNotificationDrawer(System.ComponentModel.Component AOwer) : base(AOwer)
		{
			AutoSize = true;
			ParentBackground = false;
			Color = unchecked((TColor) (-16777201));
			
			Name = "NotficationPanel" + SysUtils.IntToStr(count++);
			
			AlignWithMargins = true;
			
			BevelInner = TBevelCut.bvNone;
			BevelOuter = TBevelCut.bvNone;

			Panel3 = new TPanel(this);
			((TControl) (Panel3)).Parent = this;
			Panel3.BevelInner = TBevelCut.bvNone;
			Panel3.BevelOuter = TBevelCut.bvNone;
			
			Panel1 = new TPanel(this);
			((TControl) (Panel1)).Parent = Panel3;
			Panel1.BevelInner = TBevelCut.bvNone;
			Panel1.BevelOuter = TBevelCut.bvNone;
			((TControl) (Panel1)).AlignWithMargins = true;
			((TControl) (Panel1)).Margins.Bottom = (TMarginSize) 0;
			
			Panel2 = new TPanel(this);
			((TControl) (Panel2)).Parent = Panel3;
			Panel2.BevelInner = TBevelCut.bvNone;
			Panel2.BevelOuter = TBevelCut.bvNone;
			((TControl) (Panel2)).AlignWithMargins = true;
			
			Panel4 = new TPanel(this);
			((TControl) (Panel4)).Parent = Panel3;
			Panel4.BevelInner = TBevelCut.bvNone;
			Panel4.BevelOuter = TBevelCut.bvNone;
			((TControl) (Panel4)).AlignWithMargins = true;
			
			Panel5 = new TPanel(this);
			((TControl) (Panel5)).Parent = Panel3;
			Panel5.BevelInner = TBevelCut.bvNone;
			Panel5.BevelOuter = TBevelCut.bvNone;
			// The description starts collapsed; SpeedButton2Click toggles it.
			Panel5.Visible = false;
			((TControl) (Panel5)).AlignWithMargins = true;
			
			Panel6 = new TPanel(this);
			((TControl) (Panel6)).Parent = Panel3;
			Panel6.BevelInner = TBevelCut.bvNone;
			Panel6.BevelOuter = TBevelCut.bvNone;
			((TControl) (Panel6)).AlignWithMargins = true;
			((TControl) (Panel6)).Margins.Left = (TMarginSize) 6;
			((TControl) (Panel6)).Margins.Right = (TMarginSize) 6;
			((TControl) (Panel6)).Margins.Top = (TMarginSize) 6;
			((TControl) (Panel6)).Margins.Bottom = (TMarginSize) 6;
			
			Label1 = new TLabel(this);
			((TControl) (Label1)).Parent = Panel1;
			// Title font is 1.5 times the default size, rounded down, e.g. 8 becomes 12.
			Label1.Font.Size = Borland.Vcl.Units.Math.Floor(Label1.Font.Size * 1.5);
			
			Label2 = new TLabel(this);
			((TControl) (Label2)).Parent = Panel1;
			
			Label3 = new TLabel(this);
			((TControl) (Label3)).Parent = Panel2;
			
			Label4 = new TLabel(this);
			((TControl) (Label4)).Parent = Panel5;
			
			SpeedButton1 = new TSpeedButton(this);
			((TControl) (SpeedButton1)).Parent = Panel4;
			SpeedButton1.Caption = "x";
			SpeedButton1.Font.Style = (Borland.Vcl.TFontStyles) (1 << (int) Borland.Vcl.TFontStyle.fsBold);
			SpeedButton1.Flat = true;
			((TControl) (SpeedButton1)).Height = 20;
			((TControl) (SpeedButton1)).Width = 20;
			SpeedButton1.Visible = false;
			
			pnlCloseItem = new TPanel(this);
			((TControl) (pnlCloseItem)).Parent = Panel4;
			pnlCloseItem.BevelInner = TBevelCut.bvNone;
			pnlCloseItem.BevelOuter = TBevelCut.bvNone;
			((TControl) (pnlCloseItem)).Height = 13;
			
			lblClose = new TLabel(this);
			((TControl) (lblClose)).Parent = pnlCloseItem;
			lblClose.Caption = "x";
			lblClose.OnMouseEnter = OnPnlExpandMouseEnter;
			lblClose.OnMouseLeave = OnPnlExpandMouseLeave;
			lblClose.Font.Color = MOUSELEAVECOLOR;
			lblClose.Align = TAlign.alClient;
			lblClose.Alignment = TAlignment.taRightJustify;
			
			SpeedButton2 = new TSpeedButton(this);
			((TControl) (SpeedButton2)).Parent = Panel2;
			SpeedButton2.Caption = DOWNARROW.ToString();
			SpeedButton2.Flat = true;
			SpeedButton2.Visible = false;
			
			pnlExpand = new TPanel(this);
			((TControl) (pnlExpand)).Parent = Panel2;
			pnlExpand.BevelInner = TBevelCut.bvNone;
			pnlExpand.BevelOuter = TBevelCut.bvNone;
			
			lblExpand = new TLabel(this);
			((TControl) (lblExpand)).Parent = pnlExpand;
			lblExpand.Caption = DOWNARROW.ToString();
			lblExpand.OnMouseEnter = OnPnlExpandMouseEnter;
			lblExpand.OnMouseLeave = OnPnlExpandMouseLeave;
			lblExpand.Font.Color = MOUSELEAVECOLOR;
			lblExpand.Align = TAlign.alClient;
			lblExpand.Alignment = TAlignment.taRightJustify;
			
			SpeedButton3 = new TSpeedButton(this);
			((TControl) (SpeedButton3)).Parent = Panel5;
			SpeedButton3.Caption = UPARROW.ToString();
			SpeedButton3.Flat = true;
			((TControl) (SpeedButton3)).Height = 20;
			SpeedButton3.Visible = false;
			
			Image1 = new TImage(this);
			((TControl) (Image1)).Parent = Panel1;
			Image1.AutoSize = true;
			
			// Both close controls call SpeedButton1Click and all three arrow controls call
			// SpeedButton2Click.
			SpeedButton1.OnClick = SpeedButton1Click;
			lblClose.OnClick = SpeedButton1Click;
			SpeedButton2.OnClick = SpeedButton2Click;
			lblExpand.OnClick = SpeedButton2Click;
			SpeedButton3.OnClick = SpeedButton2Click;
			
			Panel1.OnResize = Panel1Resize;
			Panel2.OnResize = Panel2Resize;
			Panel3.OnResize = Panel3Resize;
			Panel4.OnResize = Panel4Resize;
			Panel5.OnResize = Panel5Resize;
			Panel6.OnResize = Panel6Resize;
			
			Label4.OnMouseLeave = Label4MouseLeave;
			Label4.OnMouseEnter = Label4MouseEnter;
			
			OnResize = FrameResize;
			
			OnMouseLeave = FrameMouseLeave;
			OnMouseEnter = FrameMouseEnter;
			
			// Created empty so Panel6Resize works before Load adds any buttons.
			actionButtons = new ArrayList();
			
			this.DoubleBuffered = true;
			Panel1.DoubleBuffered = true;
			Panel2.DoubleBuffered = true;
			Panel3.DoubleBuffered = true;
			Panel4.DoubleBuffered = true;
			Panel5.DoubleBuffered = true;
			Panel6.DoubleBuffered = true;
		}
		
		/// <summary>
		/// Fills the card from one item. Summary and description lines are joined with a line feed
		/// and carriage return between lines and nothing before the first, so lines A and B give A,
		/// LF, CR, B.
		/// </summary>
		public void Load(TNotificationItem data)
		{
			this.data = data;
			
			Label1.Caption = data.Title;
			Label2.Caption = data.Timestamp.ToShortTimeString();
			
			Label3.Caption = "";
			for (int i = 0; i <= ((TStrings) (data.Summary)).Count - 1; i++)
			{
				Label3.Caption = Label3.Caption + Borland.Vcl.Units.StrUtils.IfThen(i == 0, "", "" + '\u000a' + '\u000d' + "") + ((TStrings) (data.Summary)).get_Strings(i);
			}
			
			// OnDataPropertyChanged keeps the close mark in step with IsRemovable later.
			pnlCloseItem.Visible = data.IsRemovable;
			
			Label4.ShowHint = true;
			// Only a non-null description action is bound here; its enabled state is checked only
			// when an Actions change arrives.
			if (data.DescriptionAction != null)
			{
				((TControl) (Label4)).Action = data.DescriptionAction;
			}
			
			Label4.Caption = "";
			for (int i = 0; i <= ((TStrings) (data.Description)).Count - 1; i++)
			{
				Label4.Caption = Label4.Caption + Borland.Vcl.Units.StrUtils.IfThen(i == 0, "", "" + '\u000a' + '\u000d' + "") + ((TStrings) (data.Description)).get_Strings(i);
			}
			
			// A new list on each call; each item action gets one TButton in Panel6, in list order,
			// which Panel6Resize lays out.
			actionButtons = new ArrayList();
			
			for (int i = 0; i <= data.Actions.Count - 1; i++)
			{
				TButton Button = new TButton(this);
				((TControl) (Button)).Parent = Panel6;
				// An entry that is not a TAction leaves the button with a null Action.
				Button.Action = data.Actions[i] as Borland.Vcl.TAction;
				actionButtons.Add(Button);
			}
			
			// From here on OnDataPropertyChanged reacts to this item's changes.
			data.AddPropertyChangedHandler(new System.ComponentModel.PropertyChangedEventHandler(OnDataPropertyChanged));
		}
		
		internal ArrayList actionButtons;
		
		internal void OnDataPropertyChanged(object Sender, PropertyChangedEventArgs e)
		{
			// Closed detaches the card from its parent and frees it, skipping the Resize at the
			// end of the method.
			if (System.String.CompareOrdinal(e.PropertyName, "Closed") == 0)
			{
				Parent = null;
				Free();
			}
			else
			{
				if (System.String.CompareOrdinal(e.PropertyName, "IsRemovable") == 0)
				{
					pnlCloseItem.Visible = data.IsRemovable;
				}
				else
				{
					// The description action is kept only when it is present and enabled.
					if (System.String.CompareOrdinal(e.PropertyName, "Actions") == 0)
					{
						if (data.DescriptionAction == null)
						{
							((TControl) (Label4)).Action = null;
						}
						else
						{
							if (! (data.DescriptionAction.Enabled))
							{
								((TControl) (Label4)).Action = null;
							}
							else
							{
								((TControl) (Label4)).Action = data.DescriptionAction;
							}
						}
						
						// With no action, any click handler on Label4 is dropped as well.
						if (((TControl) (Label4)).Action == null)
						{
							Label4.OnClick = null;
						}
						
						// Label4 is enabled in every case, and its hint shows only while an action
						// is bound.
						Label4.Enabled = true;
						
						Label4.ShowHint = ((TControl) (Label4)).Action != null;
					}
				}
				
				// Checked outside the chain above; rebuilds Label4's text with the same joining as
				// Load.
				if (System.String.CompareOrdinal(e.PropertyName, "Description") == 0)
				{
					Label4.Caption = "";
					for (int i = 0; i <= ((TStrings) (data.Description)).Count - 1; i++)
					{
						Label4.Caption = Label4.Caption + Borland.Vcl.Units.StrUtils.IfThen(i == 0, "", "" + '\u000a' + '\u000d' + "") + ((TStrings) (data.Description)).get_Strings(i);
					}
				}
				
				// Every change other than Closed, including names not handled above, re-runs the
				// card layout so changed text or controls are sized.
				Resize();
			}
		}
		
		/// <summary>
		/// Sets a control's client height to the lowest outer bottom edge among its visible
		/// children with positive height; with no such child it stays 0. Example: children with
		/// outer bottoms 23 and 35 give 35.
		/// </summary>
		internal void DoAutoSize(Borland.Vcl.TWinControl ctrl)
		{
			int i;
			
			((TControl) (ctrl)).ClientHeight = 0;
			
			for (i = 0; i <= ctrl.ControlCount - 1; i++)
			{
				if (ctrl.get_Controls(i).Visible && (ctrl.get_Controls(i).Height > 0))
				{
					((TControl) (ctrl)).ClientHeight = Borland.Vcl.Units.Math.Max(((TControl) (ctrl)).ClientHeight, GetAlignment(ctrl.get_Controls(i), EPosition.pBottom));
				}
			}
		}
		
		/// <summary>
		/// Returns a control's outer edge on one side, margin included: Left minus the left margin,
		/// Left plus Width plus the right margin, and likewise with Top and Height. Example: Top
		/// 10, Height 20 and bottom margin 3 give 33.
		/// </summary>
		internal int GetAlignment(Borland.Vcl.TControl ctrl, EPosition pos)
		{
			bool Success = false;
			int retval = 0;

			// On every side the control counts only when visible with positive width.
			if ((pos == EPosition.pTop) || (pos == EPosition.pBottom))
			{
				Success = (ctrl.Visible && (ctrl.Width > 0));
			}
			else
			{
				if ((pos == EPosition.pLeft) || (pos == EPosition.pRight))
				{
					Success = (ctrl.Visible && (ctrl.Width > 0));
				}
			}
			
			if (Success)
			{
				switch (pos)
				{
					case EPosition.pLeft:
						retval = ctrl.Left - GetMargin(ctrl, EPosition.pLeft);
						break;
					case EPosition.pRight:
						retval = ctrl.Left + ctrl.Width + GetMargin(ctrl, EPosition.pRight);
						break;
					case EPosition.pTop:
						retval = ctrl.Top - GetMargin(ctrl, EPosition.pTop);
						break;
					case EPosition.pBottom:
						retval = ctrl.Top + ctrl.Height + GetMargin(ctrl, EPosition.pBottom);
						break;
				}
			}
			else
			{
				// A control that does not count returns its bare Left or Top on either side, so it
				// takes no space and the next control starts where it would have started.
				if ((pos == EPosition.pLeft) || (pos == EPosition.pRight))
				{
					retval = ctrl.Left;
				}
				else
				{
					if ((pos == EPosition.pTop) || (pos == EPosition.pBottom))
					{
						retval = ctrl.Top;
					}
				}
			}
			
			return retval;
		}
		
		/// <summary>
		/// Returns the margin on one side when AlignWithMargins is set and the control is visible
		/// with positive width, else 0, so hidden controls add no spacing to the layout sums.
		/// </summary>
		internal int GetMargin(Borland.Vcl.TControl ctrl, EPosition pos)
		{
			bool Success = false;
			int retval = 0;

			if ((pos == EPosition.pTop) || (pos == EPosition.pBottom))
			{
				Success = (ctrl.Visible && (ctrl.Width > 0));
			}
			else
			{
				if ((pos == EPosition.pLeft) || (pos == EPosition.pRight))
				{
					Success = (ctrl.Visible && (ctrl.Width > 0));
				}
			}
			
			if (ctrl.AlignWithMargins && Success)
			{
				switch (pos)
				{
					case EPosition.pLeft:
						retval = (int) ctrl.Margins.Left;
						break;
					case EPosition.pRight:
						retval = (int) ctrl.Margins.Right;
						break;
					case EPosition.pTop:
						retval = (int) ctrl.Margins.Top;
						break;
					case EPosition.pBottom:
						retval = (int) ctrl.Margins.Bottom;
						break;
				}
			}
			else
			{
				retval = 0;
			}
			
			return retval;
		}
	}
}
