/*
 * Implements a graphic-control button that draws a glyph and caption, either through the active
 * visual theme or through plain Win32 frame and edge calls, and can stay pressed as part of a
 * group. While FDragging is set, the mouse handlers move FState between up, down and exclusive.
 * Paint reads FState, FFlat, FTransparent and FTabStyle to choose what to draw, and hands glyph
 * and caption drawing to the TButtonGlyph held in FGlyph. Buttons sharing a nonzero GroupIndex
 * under one parent coordinate through UpdateExclusive, which calls ButtonPressed on each
 * TFlatButton sibling so a newly pressed button releases the others. Most setters store a value
 * only when it changes and then invalidate; the remaining properties re-expose inherited members.
 */
namespace ElnoLia.Components {
	using System;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using Themes = Borland.Vcl.Units.Themes;
	
	using ElnoLia.Components.Units;
	
	
	[Borland.Delphi.TUnitName("ElnoLia.Components.FlatButton")]
	public partial class TFlatButton : TGraphicControl
	{
		/// <summary>
		/// Zero means the button is not grouped: SetDown then forces Down to false, and
		/// UpdateExclusive does nothing.
		/// </summary>
		internal int FGroupIndex;
		
		/// <summary>
		/// Typed as object but always used as a TButtonGlyph; created in the constructor, which
		/// also routes its change notification to GlyphChanged, and freed in Destroy.
		/// </summary>
		internal object FGlyph;
		
		internal bool FDown;
		
		/// <summary>
		/// True from a left MouseDown on an enabled button until the matching MouseUp; MouseMove
		/// only recomputes FState while this is set, and Paint clears it when the control is
		/// disabled.
		/// </summary>
		internal bool FDragging;
		
		internal bool FAllowAllUp;
		
		internal TButtonLayout FLayout;
		
		internal int FSpacing;
		
		internal bool FTransparent;
		
		internal bool FCenterGlyph;
		
		/// <summary>
		/// -1 is the lowest accepted value and is the constructor default; SetMargin ignores
		/// anything lower.
		/// </summary>
		internal int FMargin;
		
		internal bool FFlat;
		
		internal bool FMouseInControl;
		
		internal bool FTabStyle;
		
		/// <summary>
		/// Shared by the mouse handlers, SetDown, ButtonPressed and Paint; Paint also rewrites it
		/// to keep it consistent with Enabled before drawing.
		/// </summary>
		protected internal TButtonState FState;
		
		internal void GlyphChanged(System.Object Sender)
		{
			this.Invalidate();
		}
		
		/// <summary>
		/// Walks every control on the parent, this button included, and lets each TFlatButton
		/// compare the group index and release itself; ButtonPressed skips the caller by identity.
		/// </summary>
		internal void UpdateExclusive()
		{
			if ((FGroupIndex != 0) && this.Parent != null)
			{
				int First = 0;
				int Last = (this.Parent.ControlCount - 1);
				for (int I = First; I <= Last; ++I)
				{
					if (this.Parent.get_Controls(I) is TFlatButton)
					{
						(this.Parent.get_Controls(I) as TFlatButton).ButtonPressed(FGroupIndex, this);
					}
				}
			}
		}
		
		internal TBitmap GetGlyph()
		{
			TBitmap _result = (FGlyph as TButtonGlyph).Glyph;
			return _result;
		}
		
		/// <summary>
		/// Replaces the glyph bitmap and invalidates unconditionally, even if the same bitmap is
		/// assigned again.
		/// </summary>
		internal void SetGlyph(TBitmap Value)
		{
			(FGlyph as TButtonGlyph).Glyph = Value;
			this.Invalidate();
		}
		
		internal TNumGlyphs GetNumGlyphs()
		{
			TNumGlyphs _result = (FGlyph as TButtonGlyph).NumGlyphs;
			return _result;
		}
		
		/// <summary>
		/// Clamps out-of-range enum values before storing, e.g. a cast value of 7 becomes From4 and
		/// a negative value becomes From1; repaints only on a real change.
		/// </summary>
		internal void SetNumGlyphs(TNumGlyphs Value)
		{
			if (((Int32)Value) < 0)
			{
				Value = TNumGlyphs.From1;
			}
			else if (((Int32)Value) > ((Int32)TNumGlyphs.From4))
			{
				Value = TNumGlyphs.From4;
			}
			if (Value != (FGlyph as TButtonGlyph).NumGlyphs)
			{
				(FGlyph as TButtonGlyph).NumGlyphs = Value;
				this.Invalidate();
			}
		}
		
		internal bool GetWordWrap()
		{
			bool _result = (FGlyph as TButtonGlyph).WordWrap;
			return _result;
		}
		
		/// <summary>
		/// Forwards straight to the glyph object and does not invalidate here.
		/// </summary>
		internal void SetWordWrap([In()] bool Value)
		{
			(FGlyph as TButtonGlyph).WordWrap = Value;
		}
		
		internal void SetCenterGlyph([In()] bool Value)
		{
			if (Value != FCenterGlyph)
			{
				FCenterGlyph = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// An ungrouped button can never be held down, so any request becomes false. A down button
		/// can be released only if AllowAllUp is set; this stops a group from ending up with
		/// nothing pressed.
		/// </summary>
		internal void SetDown(bool Value)
		{
			if (FGroupIndex == 0)
			{
				Value = false;
			}
			if (Value != FDown)
			{
				if ((!FDown || FAllowAllUp))
				{
					FDown = Value;
					if (Value)
					{
						// Invalidates only when the state holds the enum's zero value, then marks
						// the button exclusive (held down).
						if (((Int32)FState) == 0)
						{
							this.Invalidate();
						}
						FState = TButtonState.bsExclusive;
					}
					else
					{
						FState = TButtonState.bsUp;
						this.Repaint();
					}
					// Runs after FDown is updated, so siblings see this button as Down when
					// ButtonPressed checks Button.Down.
					if (Value)
					{
						UpdateExclusive();
					}
				}
			}
		}
		
		internal void SetFlat(bool Value)
		{
			if (Value != FFlat)
			{
				FFlat = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Re-broadcasts to the group so ButtonPressed copies the new AllowAllUp onto every
		/// sibling.
		/// </summary>
		internal void SetAllowAllUp(bool Value)
		{
			if (FAllowAllUp != Value)
			{
				FAllowAllUp = Value;
				UpdateExclusive();
			}
		}
		
		/// <summary>
		/// Re-broadcasts with the new index; a sibling already down in that group is released if
		/// this button is down.
		/// </summary>
		internal void SetGroupIndex(int Value)
		{
			if (FGroupIndex != Value)
			{
				FGroupIndex = Value;
				UpdateExclusive();
			}
		}
		
		internal void SetLayout(TButtonLayout Value)
		{
			if (FLayout != Value)
			{
				FLayout = Value;
				this.Invalidate();
			}
		}
		
		internal void SetSpacing(int Value)
		{
			if (Value != FSpacing)
			{
				FSpacing = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Toggles csOpaque so the framework paints the parent behind the control only when the
		/// button is transparent.
		/// </summary>
		internal void SetTransparent(bool Value)
		{
			if (Value != FTransparent)
			{
				FTransparent = Value;
				if (Value)
				{
					this.ControlStyle &= ~TControlStyle.csOpaque;
				}
				else
				{
					this.ControlStyle |= TControlStyle.csOpaque;
				}
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Values below -1 are silently ignored, e.g. SetMargin(-2) keeps the previous margin.
		/// </summary>
		internal void SetMargin(int Value)
		{
			if (Value != FMargin && Value >= -1)
			{
				FMargin = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Only flat, enabled buttons track hover; it is called after MouseUp, after an enable
		/// change, and from MouseMove when no hover is recorded.
		/// </summary>
		internal void UpdateTracking()
		{
			if (FFlat && Enabled)
			{
				TPoint CursorPos;
				Windows.GetCursorPos(out CursorPos);
				// Hit-tests the screen cursor position against the controls, including disabled
				// ones, and compares the result with this button.
				FMouseInControl = !System.Object.Equals(Controls.FindDragTarget(CursorPos, true), this);
				if (FMouseInControl)
				{
					// Sends the message number that CMMouseLeave is bound to, so that handler runs
					// synchronously.
					this.Perform(45076, IntPtr.Zero, IntPtr.Zero);
				}
				else
				{
					this.Perform(45075, IntPtr.Zero, IntPtr.Zero);
				}
			}
		}
		#region Message handlers
		
		[MessageMethod(515)]
		public virtual void WMLButtonDblClk(ref Borland.Vcl.TWMMouse Message)
		{
			// The inherited handling runs first; the extra DblClick is raised only for a button
			// that is currently held down.
			base.WMLButtonDblClk(ref Message);
			if (FDown)
			{
				this.DblClick();
			}
		}
		
		/// <summary>
		/// Rebuilds the glyph image from h.NewState, indexed 1 when enabled and 0 when disabled,
		/// then re-evaluates hover and repaints at once.
		/// </summary>
		[MessageMethod(45068)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			(FGlyph as TButtonGlyph).CreateButtonGlyph(
				h.NewState[Enabled? 1 : 0]);
			UpdateTracking();
			this.Repaint();
		}
		
		[MessageMethod(45062)]
		public virtual void CMDialogChar(ref Borland.Vcl.TWMKey Message)
		{
			// Handles an accelerator key from the caption only when the button is enabled, visible
			// and on a showing parent; then it clicks and returns a nonzero result to mark the key
			// as consumed.
			if (((bool)(Forms.IsAccel((Char)Message.CharCode, Caption)
				 && Enabled)) && Visible 
				&& ((bool)(this.Parent != null)) 
				&& this.Parent.Showing)
			{
				this.Click();
				Message.Result = THandleHelper.op_Implicit((byte)1);
			}
			else
			{
				// The default handler takes an object by reference, so the message is boxed and
				// cast back to keep any changes it makes.
				System.Object Msg = Message;
				this.DefaultHandler(ref Msg);
				Message = Msg as Borland.Vcl.TWMKey;
			}
		}
		
		[MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			this.Invalidate();
		}
		
		[MessageMethod(45074)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			this.Invalidate();
		}
		
		[MessageMethod(45092)]
		public virtual void CMSysColorChange(ref TMessage Message)
		{
			// Rebuilds the cached glyph images for the current state so they pick up the new
			// system colours.
			TButtonGlyph OldGlyph = FGlyph as TButtonGlyph;
			this.Invalidate();
			OldGlyph.CreateButtonGlyph(FState);
		}
		
		[MessageMethod(45076)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			// Clears hover and repaints only for an enabled button; the condition also passes
			// whenever themes are enabled.
			if ((FFlat && FMouseInControl) && Enabled && (!FDragging)
				 || Themes.ThemeServices().ThemesEnabled)
			{
				FMouseInControl = false;
				if (Enabled)
				{
					this.Repaint();
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Called on each sibling by UpdateExclusive. If the pressing button and this one are both
		/// down, this one goes up and unchecks a linked action. Every other member of the group
		/// adopts the caller's AllowAllUp, so the setting stays uniform.
		/// </summary>
		internal void ButtonPressed(int Group, TFlatButton Button)
		{
			if ((Group == FGroupIndex) && !Button.Equals(this))
			{
				if (Button.Down && FDown)
				{
					FDown = false;
					FState = TButtonState.bsUp;
					if (Action is TCustomAction)
					{
						(Action as TCustomAction).Checked = false;
					}
					this.Invalidate();
				}
				FAllowAllUp = Button.AllowAllUp;
			}
		}
		
		/// <summary>
		/// Runs the inherited update first, then syncs the image index, group index and glyph from
		/// a TCustomAction; the ActionLink is read as TFlatButtonActionLink to reach its stored
		/// FImageIndex.
		/// </summary>
		protected internal override void ActionChange(System.Object Sender, bool CheckDefaults)
		{
			base.ActionChange(Sender, CheckDefaults);
			if (Sender is TCustomAction)
			{
				TCustomAction SenderAction = Sender as TCustomAction;
				TFlatButtonActionLink Link = this.ActionLink as TFlatButtonActionLink;
				if (CheckDefaults || (Link.FImageIndex != -1) 
					|| (Link.FImageIndex != SenderAction.ImageIndex))
				{
					Link.FImageIndex = SenderAction.ImageIndex;
					if (SenderAction.ImageIndex != -1)
					{
						Glyph = null;
					}
				}
				// Takes the action's group only when defaults are being checked or the button has
				// no group of its own.
				if (CheckDefaults || (GroupIndex == 0))
				{
					GroupIndex = SenderAction.GroupIndex;
				}
				// Copies an image only when the glyph is empty and the index is valid for the
				// list, e.g. index 3 with a 3-image list is skipped because valid indices run
				// 0..2.
				if (Glyph.Empty && (SenderAction.ActionList != null) 
					&& (SenderAction.ActionList.Images != null) 
					&& (SenderAction.ImageIndex >= 0) 
					&& (SenderAction.ImageIndex < SenderAction.ActionList.Images.Count))
				{
					CopyImage(SenderAction.ActionList.Images, SenderAction.ImageIndex);
				}
			}
		}
		
		/// <summary>
		/// Resizes the current glyph bitmap to the image-list cell size, fills it with fuchsia,
		/// then draws the indexed image over it at the origin.
		/// </summary>
		protected internal void CopyImage(TCustomImageList ImageList, int Index)
		{
			TBitmap Bitmap = Glyph;
			Bitmap.Width = ImageList.Width;
			Bitmap.Height = ImageList.Height;
			Bitmap.Canvas.Brush.Color = Graphics.clFuchsia;
			Bitmap.Canvas.FillRect(Types.Rect(0, 0, Bitmap.Width, Bitmap.Height));
			ImageList.Draw(Bitmap.Canvas, 0, 0, Index, true);
		}
		
		[return: TAliasType(typeof(Borland.Vcl.TControlActionLink.__n4f31168109e193225ace31bf))]
		protected internal override Borland.Vcl.TControlActionLink.__n4f31168109e193225ace31bf GetActionLinkClass()
		{
			// ActionChange reads ActionLink as TFlatButtonActionLink; this override supplies the
			// link class value taken from TFlatButtonActionLink.
			Borland.Vcl.TControlActionLink.__n4f31168109e193225ace31bf _result = TFlatButtonActionLink.t.bl;
			return _result;
		}
		
		[return: THandle()]
		protected internal override System.IntPtr GetPalette()
		{
			// The control's palette is the palette of the glyph bitmap.
			System.IntPtr _result = Glyph.Palette;
			return _result;
		}
		
		/// <summary>
		/// The glyph image is built after streaming finishes, so it reflects the loaded Enabled
		/// value: up if enabled, otherwise disabled.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			(FGlyph as TButtonGlyph).CreateButtonGlyph((
				Enabled? TButtonState.bsUp : TButtonState.bsDisabled));
		}
		
		/// <summary>
		/// Only the left button on an enabled control starts a press. A button already held down
		/// keeps its exclusive look, but dragging still starts so MouseUp can toggle it.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if ((Button == TMouseButton.mbLeft) && Enabled)
			{
				if (!FDown)
				{
					FState = TButtonState.bsDown;
					this.Invalidate();
				}
				FDragging = true;
			}
		}
		
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			// Outside the client area the state falls back to the resting look (exclusive if held,
			// up otherwise). Inside, it shows pressed (exclusive if held, down otherwise). E.g.
			// with ClientWidth 23, X = 23 counts as outside.
			if (FDragging)
			{
				TButtonState NewState = TButtonState.bsUp;
				if (!FDown)
				{
					NewState = TButtonState.bsUp;
				}
				else
				{
					NewState = TButtonState.bsExclusive;
				}
				if (((X >= 0) && (X < this.ClientWidth) 
					&& (Y >= 0)) && (Y <= this.ClientHeight))
				{
					if (FDown)
					{
						NewState = TButtonState.bsExclusive;
					}
					else
					{
						NewState = TButtonState.bsDown;
					}
				}
				// Invalidates only on a transition, so moving within the same region does not
				// repaint.
				if (NewState != FState)
				{
					FState = NewState;
					this.Invalidate();
				}
			}
			else if (!FMouseInControl)
			{
				UpdateTracking();
			}
		}
		
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if (FDragging)
			{
				FDragging = false;
				// The release counts as a click only inside the client area; releasing after
				// dragging off cancels the click.
				bool DoClick = (((X >= 0) && (X < this.ClientWidth) 
					&& (Y >= 0)) && (Y <= this.ClientHeight));
				// Ungrouped buttons always return to up; grouped ones toggle Down through SetDown,
				// which applies the AllowAllUp rule and notifies siblings.
				if (FGroupIndex == 0)
				{
					FState = TButtonState.bsUp;
					FMouseInControl = false;
					if (DoClick && ((int) FState < (int) TButtonState.bsDown 
						|| (int) FState > (int) TButtonState.bsExclusive))
					{
						this.Invalidate();
					}
				}
				else if (DoClick)
				{
					SetDown(!FDown);
					if (FDown)
					{
						this.Repaint();
					}
				}
				else
				{
					// A release outside the area on a grouped button restores the exclusive look
					// if it is still down and repaints.
					if (FDown)
					{
						FState = TButtonState.bsExclusive;
					}
					this.Repaint();
				}
				// Click fires after the state change, so handlers observe the new Down value.
				if (DoClick)
				{
					this.Click();
				}
				UpdateTracking();
			}
		}
		
		/// <summary>
		/// Before drawing, FState is made to agree with Enabled. A disabled control becomes
		/// bsDisabled and stops any drag. A re-enabled one leaves bsDisabled for exclusive, if it
		/// is down in a group, or for up.
		/// </summary>
		protected internal override void Paint()
		{
			TThemedTab Details = TThemedTab.ttTabDontCare;
			if (!Enabled)
			{
				FState = TButtonState.bsDisabled;
				FDragging = false;
			}
			else if (FState == TButtonState.bsDisabled)
			{
				if (FDown && (GroupIndex != 0))
				{
					FState = TButtonState.bsExclusive;
				}
				else
				{
					FState = TButtonState.bsUp;
				}
			}
			Canvas.Font = Font;
			bool PaintOnGlass;
			TThemedButton Button;
			TThemedToolBar ToolBar;
			TRect PaintRect;
			int PFlags;
			TPoint GlyphPos;
			// Themed path: paints the background, maps FState to a themed element, draws it, and
			// draws the glyph inside the element's content rectangle.
			if (Themes.ThemeControl(this))
			{
				// Glass painting needs themes, desktop composition and run time; it is then
				// narrowed to a parent form whose glass frame is extended and overlaps this
				// control.
				PaintOnGlass = Themes.ThemeServices().ThemesEnabled
				    && DwmApi.DwmCompositionEnabled()
				    && (((Int32)TComponentHelper.get_ComponentState(this) & 
				         (Int32)TComponentState.csDesigning) == 0);
				if (PaintOnGlass)
				{
					TCustomForm ParentForm = Forms.GetParentForm(this, true);
					PaintOnGlass = (ParentForm != null && ParentForm.GlassFrame.FrameExtended()) 
						&& ParentForm.GlassFrame.IntersectsControl(this);
				}
				if (!PaintOnGlass)
				{
					// A transparent button lets the theme draw the parent's background; an opaque
					// one asks the parent to erase it.
					if (Transparent)
					{
						Themes.ThemeServices().DrawParentBackground(IntPtr.Zero
						                                   , Canvas.Handle
						                                   , IntPtr.Zero
						                                   , false);
					}
					else
					{
						Controls.PerformEraseBackground(this, Canvas.Handle);
					}
				}
				else
				{
					// On glass the client area is filled with a stock object instead of a parent
					// background.
					TRect ClientArea = this.ClientRect;
					Windows.FillRect(Canvas.Handle
					                 , ref ClientArea
					                 , Windows.GetStockObject(4));
				}
				if (!Enabled)
				{
					Button = TThemedButton.tbPushButtonDisabled;
				}
				else
				{
					// Both down and exclusive look pressed; otherwise hover chooses between hot
					// and normal.
					switch(FState)
					{
						case TButtonState.bsDown:
						case TButtonState.bsExclusive:
							Button = TThemedButton.tbPushButtonPressed;
							break;
						default:
							if (MouseInControl)
							{
								Button = TThemedButton.tbPushButtonHot;
							}
							else
							{
								Button = TThemedButton.tbPushButtonNormal;
							}
							break;
						
					}
				}
				// Flat buttons use the matching toolbar element. When TabStyle is set, the tab
				// element takes precedence over both the toolbar and the push-button element when
				// the element is chosen below.
				ToolBar = TThemedToolBar.ttbToolBarDontCare;
				if (FFlat)
				{
					switch(Button)
					{
						case TThemedButton.tbPushButtonPressed:
							ToolBar = TThemedToolBar.ttbButtonPressed;
							break;
						case TThemedButton.tbPushButtonHot:
							ToolBar = TThemedToolBar.ttbButtonHot;
							break;
						case TThemedButton.tbPushButtonNormal:
							ToolBar = TThemedToolBar.ttbButtonNormal;
							break;
						case TThemedButton.tbPushButtonDisabled:
							ToolBar = TThemedToolBar.ttbButtonDisabled;
							break;
					}
				}
				if (FTabStyle)
				{
					// Check for tbPushButton* here and convert them to the equivalent ttTabItem* value.
					switch(Button)
					{
						case TThemedButton.tbPushButtonPressed:
							Details = TThemedTab.ttTabItemSelected;
							break;
						case TThemedButton.tbPushButtonHot:
							Details = TThemedTab.ttTabItemHot;
							break;
						case TThemedButton.tbPushButtonNormal:
							Details = TThemedTab.ttTabItemNormal;
							break;
						case TThemedButton.tbPushButtonDisabled:
							Details = TThemedTab.ttTabItemDisabled;
							break;
					}
				}
				PaintRect = this.ClientRect;
				TThemedElementDetails ElementDetail;
				if (FTabStyle)
				{
					ElementDetail = Themes.ThemeServices().GetElementDetails(Details);
				}
				else if (ToolBar == TThemedToolBar.ttbToolBarDontCare)
				{
					ElementDetail = Themes.ThemeServices().GetElementDetails(Button);
				}
				else
				{
					ElementDetail = Themes.ThemeServices().GetElementDetails(ToolBar);
				}
				Themes.ThemeServices().DrawElement(Canvas.Handle
				                          , ElementDetail, PaintRect);
				// The glyph and caption are laid out inside the content rectangle, so they stay
				// clear of the theme's border.
				PaintRect = Themes.ThemeServices().ContentRect(Canvas.Handle
				                                   , ElementDetail, PaintRect);
				if (Button == TThemedButton.tbPushButtonPressed)
				{
					// Pressed themed buttons shift the glyph one pixel right only.
					GlyphPos = Types.Point(1, 0);
				}
				else
				{
					GlyphPos = Types.Point(0, 0);
				}
				(FGlyph as TButtonGlyph).PaintOnGlass = PaintOnGlass;
				(FGlyph as TButtonGlyph).Draw(
					Canvas, PaintRect, GlyphPos, Caption
					, FLayout, FMargin, FSpacing, FState
					, Transparent, FCenterGlyph, this.DrawTextBiDiModeFlags(0));
			}
			else
			{
				// Unthemed path: draws a Win32 frame for raised buttons, or an edge for flat ones,
				// then draws the glyph.
				PaintRect = Types.Rect(0, 0, this.Width, this.Height);
				if (!FFlat)
				{
					PFlags = 8208;
					switch (FState)
					{
						case TButtonState.bsDown:
						case TButtonState.bsExclusive:
							// Adds the pressed flag to the frame-control flags for the down and
							// exclusive states.
							PFlags |= 512;
							break;
					}
					Windows.DrawFrameControl(Canvas.Handle, ref PaintRect, 4u, (uint)PFlags);
				}
				else
				{
					// A flat button shows a border only while pressed, while hovered and enabled,
					// or at design time; DownStyles is indexed 1 when pressed and FillStyles 1
					// when transparent.
					if ((((int) FState >= (int) TButtonState.bsDown 
					      && (int) FState <= (int) TButtonState.bsExclusive))
						|| (FMouseInControl && (FState != TButtonState.bsDisabled)) 
						|| (((Int32)TComponentHelper.get_ComponentState(this) & (Int32)TComponentState.csDesigning) != 0))
					{
						Windows.DrawEdge(Canvas.Handle, ref PaintRect
						                 , (uint)FlatButton.DownStyles[((int)FState >= (int)TButtonState.bsDown && (int)FState <= (int)TButtonState.bsExclusive)
						                                               ? 1 : 0]
						                 , (uint)((int)FlatButton.FillStyles[Transparent? 1 : 0] 
						                          | 15));
					}
					else
					{
						// With no border, an opaque flat button still fills with its Color; a
						// transparent one leaves the background as it is.
						if (!Transparent)
						{
							Canvas.Brush.Color = this.Color;
							Canvas.FillRect(PaintRect);
						}
					}
					// Shrinks by one pixel on each side so the glyph and pattern fill stay inside
					// the flat border.
					Windows.InflateRect(ref PaintRect, -1, -1);
				}
				switch (FState)
				{
					case TButtonState.bsDown:
					case TButtonState.bsExclusive:
						if (FState == TButtonState.bsExclusive)
						{
							// The exclusive state gets a face and highlight pattern fill, except
							// on a flat button under the mouse.
							if ((!FFlat) || !FMouseInControl)
							{
								Canvas.Brush.Bitmap = Graphics.AllocPatternBitmap(Graphics.clBtnFace, Graphics.clBtnHighlight);
								Canvas.FillRect(PaintRect);
							}
						}
						// Pressed states offset the glyph by (1,1) to give a sunken look.
						GlyphPos.X = 1;
						GlyphPos.Y = 1;
						break;
					default:
						GlyphPos.X = 0;
						GlyphPos.Y = 0;
						break;
				}
				(FGlyph as TButtonGlyph).Draw(
					Canvas, PaintRect, GlyphPos, Caption, FLayout
					, FMargin, FSpacing, FState, Transparent, FCenterGlyph
					, this.DrawTextBiDiModeFlags(0));
			}
		}
		
		protected internal bool MouseInControl
		{
			get	{
				bool _result = FMouseInControl;
				return _result;
			}
		}
		
		/// <summary>
		/// Sets defaults: 23x22 size, captured mouse and double clicks without csOpaque (so the
		/// control starts transparent), button-face colour, spacing 4, margin -1, glyph on the
		/// left, flat and transparent.
		/// </summary>
		public TFlatButton(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
			FGlyph = new TButtonGlyph();
			(FGlyph as TButtonGlyph).set_OnChange(new TNotifyEvent(this.GlyphChanged));
			this.SetBounds(0, 0, 23, 22);
			this.ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks;
			this.ParentFont = true;
			this.Color = Graphics.clBtnFace;
			FSpacing = 4;
			FMargin = -1;
			FLayout = TButtonLayout.blGlyphLeft;
			FFlat = true;
			FTabStyle = false;
			FTransparent = true;
			FCenterGlyph = false;
		}
		
		/// <summary>
		/// Disposed_ guards against a second call; the inherited destroy runs before the glyph
		/// object is freed.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				base.Destroy();
				(FGlyph as TButtonGlyph).Free();
				Disposed_ = true;
			}
		}
		
		public override void Click()
		{
			base.Click();
		}
		
		/// <summary>
		/// Copies aRect of this control's canvas into aCanvas at the origin with the same size,
		/// e.g. aRect (10,5,30,25) lands at (0,0,20,20).
		/// </summary>
		public void GetPieceOfCanvas(ref TCanvas aCanvas, TRect aRect)
		{
			TRect tmp = TRect.Create(0, 0, aRect.Right - aRect.Left, aRect.Bottom - aRect.Top);
			aCanvas.CopyRect(tmp, this.Canvas, aRect);
		}
		
		#region Property accessors
		
		/// <summary>
		/// The properties below mostly re-expose inherited members with new so they appear in the
		/// designer; setters with extra logic delegate to the Set methods above.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new TBasicAction Action
		{
			get {
				TBasicAction _result = base.Action;
				return _result;
			}
			set {
				base.Action = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((Int16)(TAlign.alNone)))]
		public new TAlign Align
		{
			get {
				TAlign _result = base.Align;
				return _result;
			}
			set {
				base.Align = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((Int16)(0)))]
		public bool AllowAllUp
		{
			get	{
				bool _result = FAllowAllUp;
				return _result;
			}
			set {
				SetAllowAllUp(value);
			}
		}
		
		public new TAnchors Anchors
		{
			get {
				TAnchors _result = base.Anchors;
				return _result;
			}
			set {
				base.Anchors = value;
			}
		}
		
		/// <summary>
		/// Each stored_ method forwards to the inherited check that decides whether the property is
		/// written when the form is streamed.
		/// </summary>
		public new bool stored_Anchors()
		{
			bool _result = base.stored_Anchors();
			return _result;
		}

		public new TBiDiMode BiDiMode
		{
			get {
				TBiDiMode _result = base.BiDiMode;
				return _result;
			}
			set {
				base.BiDiMode = value;
			}
		}
		
		public new bool stored_BiDiMode()
		{
			bool _result = base.stored_BiDiMode();
			return _result;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get {
				TSizeConstraints _result = base.Constraints;
				return _result;
			}
			[param: In()]
			set {
		        base.Constraints = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((Int16)(0)))]
		public bool CenterGlyph
		{
			get	{
				bool _result = FCenterGlyph;
				return _result;
			}
			[param: In()]
			set {
				SetCenterGlyph(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public int GroupIndex
		{
			get	{
				int _result = FGroupIndex;
				return _result;
			}
			set {
				SetGroupIndex(value);
			}
		}
		
		[System.ComponentModel.DefaultValue(((Int16)(0)))]
		[System.ComponentModel.Browsable(true)]
		public bool Down
		{
			get	{
				bool _result = FDown;
				return _result;
			}
			set {
				SetDown(value);
			}
		}
		
		public new string Caption
		{
			[return: TCaption()]
			get {
				string _result = base.Caption;
				return _result;
			}
			[param: In(), TCaption()]
			set {
				base.Caption = value;
			}
		}
		
		public new bool stored_Caption()
		{
			bool _result = base.stored_Caption();
			return _result;
		}
		
		public new bool Enabled
		{
			get {
				bool _result = base.Enabled;
				return _result;
			}
			set {
				base.Enabled = value;
			}
		}
		
		public new bool stored_Enabled()
		{
			bool _result = base.stored_Enabled();
			return _result;
		}
		
		public new TFont Font
		{
			get {
				TFont _result = base.Font;
				return _result;
			}
			set {
				base.Font = value;
			}
		}
		
		public new bool stored_Font()
		{
			bool _result = base.stored_Font();
			return _result;
		}
		
		[System.ComponentModel.Browsable(true)]
		public TBitmap Glyph
		{
			get	{
				TBitmap _result = GetGlyph();
				return _result;
			}
			set {
				SetGlyph(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((Int16)(0)))]
		public TButtonLayout Layout
		{
			get	{
				TButtonLayout _result = FLayout;
				return _result;
			}
			set {
				SetLayout(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(-1)]
		public int Margin
		{
			get	{
				int _result = FMargin;
				return _result;
			}
			set {
				SetMargin(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((Int16)(1)))]
		public TNumGlyphs NumGlyphs
		{
			get	{
				TNumGlyphs _result = GetNumGlyphs();
				return _result;
			}
			set {
				SetNumGlyphs(value);
			}
		}
		
		[System.ComponentModel.DefaultValue(((Int16)(-1)))]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentFont
		{
			get {
				bool _result = base.ParentFont;
				return _result;
			}
			set {
				base.ParentFont = value;
			}
		}
		
		[System.ComponentModel.DefaultValue(((Int16)(-1)))]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentShowHint
		{
			get {
				bool _result = base.ParentShowHint;
				return _result;
			}
			set {
				base.ParentShowHint = value;
			}
		}
		
		[System.ComponentModel.DefaultValue(((Int16)(-1)))]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentBiDiMode
		{
			get {
				bool _result = base.ParentBiDiMode;
				return _result;
			}
			set {
				base.ParentBiDiMode = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get {
				TPopupMenu _result = base.PopupMenu;
				return _result;
			}
			set {
				base.PopupMenu = value;
			}
		}
		
		public new bool ShowHint
		{
			get {
				bool _result = base.ShowHint;
				return _result;
			}
			set {
				base.ShowHint = value;
			}
		}
		
		public new bool stored_ShowHint()
		{
			bool _result = base.stored_ShowHint();
			return _result;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(4)]
		public int Spacing
		{
			get	{
				int _result = FSpacing;
				return _result;
			}
			set {
				SetSpacing(value);
			}
		}
		
		[System.ComponentModel.DefaultValue(((Int16)(0)))]
		[System.ComponentModel.Browsable(true)]
		public bool TabStyle
		{
			get	{
				bool _result = FTabStyle;
				return _result;
			}
			// Only stores the flag; no repaint is requested, so the new style appears at the next
			// Paint.
			set	{
				FTabStyle = value;
			}
		}
		
		[System.ComponentModel.DefaultValue(((Int16)(-1)))]
		[System.ComponentModel.Browsable(true)]
		public bool Transparent
		{
			get	{
				bool _result = FTransparent;
				return _result;
			}
			set {
				SetTransparent(value);
			}
		}
		
		public new bool Visible
		{
			get {
				bool _result = base.Visible;
				return _result;
			}
			set {
				base.Visible = value;
			}
		}
		
		public new bool stored_Visible()
		{
			bool _result = base.stored_Visible();
			return _result;
		}
		
		[System.ComponentModel.DefaultValue(((Int16)(-1)))]
		[System.ComponentModel.Browsable(true)]
		public bool WordWrap
		{
			get	{
				bool _result = GetWordWrap();
				return _result;
			}
			[param: In()]
			set {
				SetWordWrap(value);
			}
		}
		
		/// <summary>
		/// The event accessors are Synchronized, so each get or set locks on this instance while it
		/// forwards to the inherited event.
		/// </summary>
		public new TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent _result = base.OnClick;
				return _result;
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnClick = value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool _result = base.stored_OnClick();
			return _result;
		}
		
		public new TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent _result = base.OnDblClick;
				return _result;
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnDblClick = value;
			}
		}
		
		public new TMouseActivateEvent OnMouseActivate
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				TMouseActivateEvent _result = base.OnMouseActivate;
				return _result;
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseActivate = value;
			}
		}
		
		public new TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				TMouseEvent _result = base.OnMouseDown;
				return _result;
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseDown = value;
			}
		}
		
		public new TNotifyEvent OnMouseEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent _result = base.OnMouseEnter;
				return _result;
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseEnter = value;
			}
		}
		
		public new TNotifyEvent OnMouseLeave
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent _result = base.OnMouseLeave;
				return _result;
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseLeave = value;
			}
		}
		
		public new TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				TMouseMoveEvent _result = base.OnMouseMove;
				return _result;
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseMove = value;
			}
		}
		
		public new TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				TMouseEvent _result = base.OnMouseUp;
				return _result;
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseUp = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Forces FlatButton's static initializer to run, so the DownStyles and FillStyles tables
		/// used in Paint are ready before any button is used.
		/// </summary>
		static TFlatButton()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlatButton).TypeHandle);
		}
	}
}
