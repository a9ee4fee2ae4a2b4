/*
 * Lays out and paints a button's glyph and caption. The glyph comes from a source bitmap whose
 * equal-width cells sit side by side and are picked by button state. Draw computes glyph and text
 * positions with CalcButtonLayout, then paints the glyph with DrawButtonGlyph and the caption with
 * DrawButtonText. DrawButtonGlyph asks CreateButtonGlyph for an image-list index, and each state's
 * index is built only once and cached in FIndexs. The image list is borrowed from the shared
 * BtnGlyphBasics.GlyphCache. Invalidate empties the per-state cache and returns the list whenever
 * the glyph or cell count changes, so the next paint rebuilds from the current bitmap.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Themes = Borland.Vcl.Units.Themes;
using ElnoLia.Components.Units;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ElnoLia.Components
{
	[TUnitName("ElnoLia.Components.BtnGlyphBasics")]
	public partial class TButtonGlyph : IDisposable
	{
		/// <summary>
		/// Source bitmap holding every state cell side by side; CreateButtonGlyph slices it
		/// horizontally into NumGlyphs cells of width Width / NumGlyphs.
		/// </summary>
		internal TBitmap FOriginal;

		/// <summary>
		/// Image list borrowed from the shared glyph cache, sized to one cell; it is null until
		/// CreateButtonGlyph first needs it and is set back to null by Invalidate.
		/// </summary>
		internal TGlyphList FGlyphList;

		/// <summary>
		/// Image-list index per button state, or -1 when that state has not been built; an entry is
		/// only not -1 while FGlyphList is non-null, which lets Invalidate delete entries without a
		/// null check.
		/// </summary>
		internal int[] FIndexs = new int[4];

		/// <summary>
		/// Colour masked out of fixed-transparency glyphs and used as the background pass for
		/// disabled multi-cell glyphs; refreshed from the bitmap whenever the glyph changes.
		/// </summary>
		internal TColor FTransparentColor;

		internal bool FWordWrap;

		internal TNumGlyphs FNumGlyphs;

		internal bool FPaintOnGlass;

		internal TNotifyEvent FOnChange;

		[Browsable(false)]
		public TBitmap Glyph
		{
			get
			{
				TBitmap result = FOriginal;
				return result;
			}
			set
			{
				SetGlyph(value);
			}
		}

		[Browsable(false)]
		public TNumGlyphs NumGlyphs
		{
			get
			{
				TNumGlyphs result = FNumGlyphs;
				return result;
			}
			set
			{
				SetNumGlyphs(value);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent result = FOnChange;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnChange == value)
				{
					set_OnChange(null);
				}
			}
		}

		[Browsable(false)]
		public bool WordWrap
		{
			get { bool result = FWordWrap; return result; }
			[param: In(/*NA*/)]
			set { SetWordWrap(value); }
		}

		[Browsable(false)]
		public bool PaintOnGlass
		{
			get
			{
				bool result = FPaintOnGlass;
				return result;
			}
			set
			{
				FPaintOnGlass = value;
			}
		}

		protected internal bool Disposed_;

		/// <summary>
		/// Forces BtnGlyphBasics' static initializer to run before this type is used, so the shared
		/// GlyphCache field is set up first.
		/// </summary>
		static TButtonGlyph()
		{
			RuntimeHelpers.RunClassConstructor(typeof(BtnGlyphBasics).TypeHandle);
		}

		/// <summary>
		/// Runs as the bitmap's OnChange handler and from SetNumGlyphs; it reacts only when the
		/// sender is FOriginal, re-reading its transparent colour and discarding cached images
		/// before notifying the listener.
		/// </summary>
		internal void GlyphChanged(object Sender)
		{
			if (object.Equals(Sender, FOriginal))
			{
				FTransparentColor = FOriginal.TransparentColor;
				Invalidate();
				if (FOnChange != null)
				{
					FOnChange(this);
				}
			}
		}

		internal void SetGlyph(TBitmap Value)
		{
			// Cached images are dropped before the bitmap is replaced so no stale cell survives
			// under the old indices.
			Invalidate();
			FOriginal.Assign(Value);
			// The cell count is guessed only for square cells: a 64x16 bitmap gives 4, an 80x16
			// one gives 5, which is above 4 and falls back to 1, and a 50x16 one leaves NumGlyphs
			// unchanged.
			if (Value?.Height > 0)
			{
				FTransparentColor = Value.TransparentColor;
				if (Value.Width % Value.Height == 0)
				{
					int glyphs = Value.Width / Value.Height;
					if (glyphs > 4)
					{
						glyphs = 1;
					}
					SetNumGlyphs((TNumGlyphs)(byte)glyphs);
				}
			}
		}

		internal void SetNumGlyphs(TNumGlyphs Value)
		{
			// Zero and an unchanged count are ignored; passing Glyph (which is FOriginal) to
			// GlyphChanged makes its sender check pass, so the listener is notified.
			if (Value != FNumGlyphs && (int)Value != 0)
			{
				Invalidate();
				FNumGlyphs = Value;
				GlyphChanged(Glyph);
			}
		}

		/// <summary>
		/// Deletes every built state image from the list, marks each state unbuilt, and hands the
		/// list back to the shared cache; the next CreateButtonGlyph call fetches a fresh list
		/// sized for the current cell.
		/// </summary>
		internal void Invalidate()
		{
			TButtonState tButtonState = TButtonState.bsUp;
			do
			{
				if (FIndexs[(int)tButtonState] != -1)
				{
					FGlyphList.Delete(FIndexs[(int)tButtonState]);
				}
				FIndexs[(int)tButtonState] = -1;
				tButtonState = (TButtonState)(byte)(tButtonState + 1);
			}
			while (tButtonState <= TButtonState.bsExclusive);
			if (BtnGlyphBasics.GlyphCache != null)
			{
				BtnGlyphBasics.GlyphCache.ReturnList(FGlyphList);
			}
			FGlyphList = null;
		}

		private static void DoDrawText([In] ref g Frame, [In] TButtonGlyph Self, [THandle] IntPtr DC, [In] string Text, int TextLen, ref TRect TextRect, uint TextFlags)
		{
			// On glass, text goes through the themed DrawThemeTextEx using the push-button part
			// and the canvas font colour; otherwise it uses the plain DrawText API.
			if (Self.FPaintOnGlass)
			{
				DTTOPTS dTTOPTS = default(DTTOPTS);
				dTTOPTS.dwSize = (uint)Marshal.SizeOf(typeof(DTTOPTS));
				dTTOPTS.dwFlags = 8193u;
				dTTOPTS.crText = (uint)Graphics.ColorToRGB(Frame.Canvas.Font.Color);
				TThemedElementDetails elementDetails = Themes.ThemeServices().GetElementDetails(TThemedButton.tbPushButtonNormal);
				UxTheme.DrawThemeTextEx(Themes.ThemeServices().get_Theme(TThemedElement.teButton), DC, elementDetails.Part, elementDetails.State, Text, TextLen, TextFlags, ref TextRect, ref dTTOPTS);
			}
			else
			{
				Borland.Vcl.Units.Windows.DrawText(DC, Text, TextLen, ref TextRect, TextFlags);
			}
		}

		internal void DrawButtonGlyph(TCanvas Canvas, [In] TPoint GlyphPos, TButtonState State, bool Transparent)
		{
			TRect Rect = default(TRect);
			IntPtr DC = IntPtr.Zero;
			// Nothing is drawn for a missing or zero-sized glyph; otherwise CreateButtonGlyph
			// builds the state's image on first use and returns its index.
			if (FOriginal != null && FOriginal.Width != 0 && FOriginal.Height != 0)
			{
				int imgItem = CreateButtonGlyph(State);
				if (Themes.ThemeServices().ThemesEnabled)
				{
					// The themed rectangle covers one cell: for a 64x16 bitmap with 4 cells at
					// (5,7) it spans (5,7)-(21,23).
					Rect.Left = GlyphPos.X;
					Rect.Top = GlyphPos.Y;
					Rect.Right = Rect.Left + FOriginal.Width / (int)FNumGlyphs;
					Rect.Bottom = Rect.Top + FOriginal.Height;
					TThemedButton element;
					switch (State)
					{
						case TButtonState.bsDisabled:
							element = TThemedButton.tbPushButtonDisabled;
							break;
						case TButtonState.bsDown:
						case TButtonState.bsExclusive:
							element = TThemedButton.tbPushButtonPressed;
							break;
						default:
							element = TThemedButton.tbPushButtonNormal;
							break;
					}
					TThemedElementDetails elementDetails = Themes.ThemeServices().GetElementDetails(element);
					if (FPaintOnGlass)
					{
						// On glass the icon is drawn into a buffered-paint context and then made
						// opaque over the rectangle; EndBufferedPaint sits in finally so the
						// buffer is always released if drawing throws.
						IntPtr PaintBuffer = UxTheme.BeginBufferedPaint(Canvas.Handle, ref Rect, 2u, IntPtr.Zero, ref DC);
						try
						{
							Themes.ThemeServices().DrawIcon(DC, elementDetails, Rect, FGlyphList.Handle, imgItem);
							UxTheme.BufferedPaintMakeOpaque(PaintBuffer, Rect);
						}
						finally
						{
							UxTheme.EndBufferedPaint(PaintBuffer, unchecked((LongBool)(-1)));
						}
					}
					else
					{
						Themes.ThemeServices().DrawIcon(Canvas.Handle, elementDetails, Rect, FGlyphList.Handle, imgItem);
					}
				}
				else if (Transparent || State == TButtonState.bsExclusive)
				{
					Borland.Vcl.Units.CommCtrl.ImageList_DrawEx(FGlyphList.Handle, imgItem, Canvas.Handle, GlyphPos.X, GlyphPos.Y, 0, 0, (uint)Graphics.clNone, (uint)Graphics.clNone, 1u);
				}
				else
				{
					Borland.Vcl.Units.CommCtrl.ImageList_DrawEx(FGlyphList.Handle, imgItem, Canvas.Handle, GlyphPos.X, GlyphPos.Y, 0, 0, (uint)Graphics.ColorToRGB(Graphics.clBtnFace), (uint)Graphics.clNone, 0u);
				}
			}
		}

		internal void DrawButtonText(TCanvas Canvas, [In] string Caption, TRect TextBounds, TButtonState State, int Flags)
		{
			g frame;
			frame.Canvas = Canvas;
			frame.Canvas.Brush.Style = TBrushStyle.bsClear;
			// A disabled caption is drawn twice: first one pixel down and right in the highlight
			// colour, then at the original place in the shadow colour, so the highlight shows as
			// an offset edge.
			if (State == TButtonState.bsDisabled)
			{
				Types.OffsetRect(ref TextBounds, 1, 1);
				frame.Canvas.Font.Color = Graphics.clBtnHighlight;
				TButtonGlyph.DoDrawText(ref frame, this, frame.Canvas.Handle, Caption, Caption?.Length ?? 0, ref TextBounds, (uint)(4 | Flags));
				Types.OffsetRect(ref TextBounds, -1, -1);
				frame.Canvas.Font.Color = Graphics.clBtnShadow;
				TButtonGlyph.DoDrawText(ref frame, this, frame.Canvas.Handle, Caption, Caption?.Length ?? 0, ref TextBounds, (uint)(4 | Flags));
			}
			else
			{
				TButtonGlyph.DoDrawText(ref frame, this, frame.Canvas.Handle, Caption, Caption?.Length ?? 0, ref TextBounds, (uint)(4 | Flags));
			}
		}

		internal void CalcButtonLayout(TCanvas Canvas, [In] TRect Client, [In] TPoint Offset, [In] string Caption, TButtonLayout Layout, int Margin, int Spacing, bool CenterGlyph, ref TPoint GlyphPos, ref TRect TextBounds, int BiDiFlags)
		{
			// When this BiDi bit is set, left and right glyph layouts are swapped; top and bottom
			// are left as they are.
			if ((BiDiFlags & 2u) == 2u)
			{
				if (Layout == TButtonLayout.blGlyphLeft)
				{
					Layout = TButtonLayout.blGlyphRight;
				}
				else if (Layout == TButtonLayout.blGlyphRight)
				{
					Layout = TButtonLayout.blGlyphLeft;
				}
			}
			// Client size and single-cell glyph size; with no bitmap the glyph counts as 0x0, and
			// spacing is dropped when there is no caption or the glyph has no width.
			TPoint tPoint = Types.Point(Client.Right - Client.Left, Client.Bottom - Client.Top);
			TPoint tPoint2;
			if (FOriginal != null)
			{
				tPoint2 = Types.Point(FOriginal.Width / (int)FNumGlyphs, FOriginal.Height);
			}
			else
			{
				tPoint2 = Types.Point(0, 0);
			}
			if ((Caption?.Length ?? 0) == 0 || tPoint2.X == 0)
			{
				Spacing = 0;
			}
			// Layouts ordered before blGlyphTop get the glyph centred vertically and the switch
			// below sets X; the others are centred horizontally and the switch sets Y. For a
			// 100x30 client with a 16x16 glyph, Y = (30-16+1)/2 = 7.
			if (Layout < TButtonLayout.blGlyphTop)
			{
				GlyphPos.Y = (tPoint.Y - tPoint2.Y + 1) / 2;
			}
			else
			{
				GlyphPos.X = (tPoint.X - tPoint2.X + 1) / 2;
			}
			switch (Layout)
			{
				case TButtonLayout.blGlyphLeft:
					GlyphPos.X = Margin;
					break;
				case TButtonLayout.blGlyphRight:
					GlyphPos.X = tPoint.X - Margin - tPoint2.X;
					break;
				case TButtonLayout.blGlyphTop:
					GlyphPos.Y = Margin;
					break;
				case TButtonLayout.blGlyphBottom:
					GlyphPos.Y = tPoint.Y - Margin - tPoint2.Y;
					break;
			}
			// A captionless glyph can be centred in both directions, overriding the margin
			// placement.
			if ((Caption?.Length ?? 0) == 0 && CenterGlyph)
			{
				GlyphPos.X = (tPoint.X - tPoint2.X + 1) / 2;
				GlyphPos.Y = (tPoint.Y - tPoint2.Y + 1) / 2;
			}
			// Positions so far are relative to the client; the client origin and press offset are
			// added here. For blGlyphLeft, Margin 4 and a client at 0,0, the glyph sits at (4,7).
			GlyphPos.X = GlyphPos.X + (Client.Left + Offset.X);
			GlyphPos.Y = GlyphPos.Y + (Client.Top + Offset.Y);
			TPoint tPoint3;
			if ((Caption?.Length ?? 0) > 0)
			{
				// The starting text rectangle reserves the space beside the glyph: in the
				// blGlyphLeft example with Spacing 4 it runs from 4+16+4 = 24 to Client.Right.
				// DrawText then rewrites TextBounds, and its new size is taken as the text extent.
				switch (Layout)
				{
					case TButtonLayout.blGlyphLeft:
						TextBounds = Types.Rect(GlyphPos.X + tPoint2.X + Spacing, 0, Client.Right, 0);
						break;
					case TButtonLayout.blGlyphRight:
						TextBounds = Types.Rect(0, 0, GlyphPos.X - Spacing, 0);
						break;
					case TButtonLayout.blGlyphTop:
						TextBounds = Types.Rect(0, GlyphPos.Y + tPoint2.Y + Spacing, Client.Right - Client.Left, 0);
						break;
					case TButtonLayout.blGlyphBottom:
						TextBounds = Types.Rect(0, 0, Client.Right - Client.Left, GlyphPos.Y - Spacing);
						break;
				}
				Borland.Vcl.Units.Windows.DrawText(Canvas.Handle, Caption, Caption?.Length ?? 0, ref TextBounds, (uint)(1024 | BiDiFlags));
				tPoint3 = Types.Point(TextBounds.Right - TextBounds.Left, TextBounds.Bottom - TextBounds.Top);
			}
			else
			{
				TextBounds = Types.Rect(0, 0, 0, 0);
				tPoint3 = Types.Point(0, 0);
			}
			// The measured text is centred across the layout: vertically for side layouts, and
			// horizontally too when Margin is -1; for stacked layouts only horizontally.
			if (Layout < TButtonLayout.blGlyphTop)
			{
				TextBounds.Top = (tPoint.Y - tPoint3.Y + 1) / 2;
				TextBounds.Bottom = TextBounds.Top + tPoint3.Y;
				if (Margin == -1)
				{
					TextBounds.Left = (tPoint.X - tPoint3.X + 1) / 2;
					TextBounds.Right = TextBounds.Left + tPoint3.X;
				}
			}
			else
			{
				TextBounds.Left = (tPoint.X - tPoint3.X + 1) / 2;
				TextBounds.Right = TextBounds.Left + tPoint3.X;
			}
			// The press offset is added to the text only when themes are off; the glyph position
			// always includes it.
			if (!Themes.ThemeServices().ThemesEnabled)
			{
				Types.OffsetRect(ref TextBounds, Offset.X, Offset.Y);
			}
		}

		public TButtonGlyph()
		{
			// The bitmap's change event is wired to GlyphChanged, and the first instance creates
			// the shared glyph cache.
			FOriginal = new TBitmap();
			FOriginal.OnChange = GlyphChanged;
			FTransparentColor = Graphics.clOlive;
			FWordWrap = true;
			FNumGlyphs = TNumGlyphs.ng1;
			FPaintOnGlass = false;
			TButtonState tButtonState = TButtonState.bsUp;
			do
			{
				FIndexs[(int)tButtonState] = -1;
				tButtonState = (TButtonState)(byte)(tButtonState + 1);
			}
			while (tButtonState <= TButtonState.bsExclusive);
			if (BtnGlyphBasics.GlyphCache == null)
			{
				BtnGlyphBasics.GlyphCache = new TGlyphCache();
			}
		}

		/// <summary>
		/// Disposed_ keeps a second call from freeing twice; the shared cache is freed and cleared
		/// only when it reports empty, so it stays alive while other glyph objects still hold
		/// lists.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FOriginal.Free();
				Invalidate();
				if (BtnGlyphBasics.GlyphCache != null && BtnGlyphBasics.GlyphCache.Empty())
				{
					BtnGlyphBasics.GlyphCache.Free();
					BtnGlyphBasics.GlyphCache = null;
				}
				Disposed_ = true;
			}
		}

		public TRect Draw(TCanvas Canvas, [In] TRect Client, [In] TPoint Offset, [In] string Caption, TButtonLayout Layout, int Margin, int Spacing, TButtonState State, bool Transparent, bool CenterGlyph, int BiDiFlags)
		{
			// Word wrap is passed on as an extra bit in BiDiFlags, which reaches both the text
			// measuring in CalcButtonLayout and the final DrawText.
			if (FWordWrap)
			{
				BiDiFlags |= 16;
			}
			TRect TextBounds = default(TRect);
			TPoint GlyphPos = default(TPoint);
			// Layout must run first because it fills GlyphPos and TextBounds for the two paint
			// calls; the returned rectangle is the one the caption was drawn in.
			CalcButtonLayout(Canvas, Client, Offset, Caption, Layout, Margin, Spacing, CenterGlyph, ref GlyphPos, ref TextBounds, BiDiFlags);
			DrawButtonGlyph(Canvas, GlyphPos, State, Transparent);
			DrawButtonText(Canvas, Caption, TextBounds, State, BiDiFlags);
			return TextBounds;
		}

		public int CreateButtonGlyph(TButtonState State)
		{
			// With fewer than three cells there is no separate down image, so a down button reuses
			// the up image and its cache slot.
			if (State == TButtonState.bsDown && NumGlyphs < TNumGlyphs.ng3)
			{
				State = TButtonState.bsUp;
			}
			// A state is built only when its slot is -1 and the bitmap has some size; otherwise
			// the cached index, which can still be -1, is returned.
			if (FIndexs[(int)State] == -1 && (FOriginal.Width | FOriginal.Height) != 0)
			{
				int glyphWidth = FOriginal.Width / (int)FNumGlyphs;
				int glyphHeight = FOriginal.Height;
				if (FGlyphList == null)
				{
					if (BtnGlyphBasics.GlyphCache == null)
					{
						BtnGlyphBasics.GlyphCache = new TGlyphCache();
					}
					FGlyphList = BtnGlyphBasics.GlyphCache.GetList(glyphWidth, glyphHeight);
				}
				TBitmap tBitmap = new TBitmap();
				try
				{
					tBitmap.Width = glyphWidth;
					tBitmap.Height = glyphHeight;
					TBitmap tBitmap2;
					TRect Source = Types.Rect(0, 0, glyphWidth, glyphHeight);
					tBitmap.Canvas.Brush.Color = Graphics.clBtnFace;
					tBitmap.Palette = Graphics.CopyPalette(FOriginal.Palette);
					TButtonState tButtonState = State;
					// A state whose cell is not in the bitmap falls back to cell 0. With 4 cells
					// of width 16, state index 2 copies x 16*2 = 32 to 48.
					if ((int)tButtonState >= (int)NumGlyphs)
					{
						tButtonState = TButtonState.bsUp;
					}
					TRect tRect = Types.Rect((int)tButtonState * glyphWidth, 0, ((int)tButtonState + 1) * glyphWidth, glyphHeight);
					switch (State)
					{
						default:
							tBitmap.Canvas.CopyRect(Source, FOriginal.Canvas, tRect);
							// Fixed transparency masks with the stored colour; otherwise clDefault
							// is passed to AddMasked.
							if (FOriginal.TransparentMode == TTransparentMode.tmFixed)
							{
								FIndexs[(int)State] = FGlyphList.AddMasked(tBitmap, FTransparentColor);
							}
							else
							{
								FIndexs[(int)State] = FGlyphList.AddMasked(tBitmap, Graphics.clDefault);
							}
							break;
						case TButtonState.bsDisabled:
							{
								tBitmap2 = null;
								TBitmap tBitmap3 = null;
								try
								{
									tBitmap2 = new TBitmap();
									tBitmap3 = new TBitmap();
									tBitmap3.Assign(FOriginal);
									tBitmap3.HandleType = TBitmapHandleType.bmDDB;
									// With several cells the disabled image is made from the
									// state's own cell: each monochrome mask pass paints
									// highlight, then shadow, then button face into the result.
									if ((int)NumGlyphs > 1)
									{
										TCanvas canvas = tBitmap.Canvas;
										canvas.CopyRect(Source, tBitmap3.Canvas, tRect);
										tBitmap2.Monochrome = true;
										tBitmap2.Width = glyphWidth;
										tBitmap2.Height = glyphHeight;
										tBitmap3.Canvas.Brush.Color = Graphics.clWhite;
										tBitmap2.Canvas.CopyRect(Source, tBitmap3.Canvas, tRect);
										canvas.Brush.Color = Graphics.clBtnHighlight;
										IntPtr handle = canvas.Handle;
										Borland.Vcl.Units.Windows.SetTextColor(handle, 0u);
										Borland.Vcl.Units.Windows.SetBkColor(handle, 16777215u);
										Borland.Vcl.Units.Windows.BitBlt(handle, 0, 0, glyphWidth, glyphHeight, tBitmap2.Canvas.Handle, 0, 0, 14812998u);
										tBitmap3.Canvas.Brush.Color = Graphics.clGray;
										tBitmap2.Canvas.CopyRect(Source, tBitmap3.Canvas, tRect);
										canvas.Brush.Color = Graphics.clBtnShadow;
										handle = canvas.Handle;
										Borland.Vcl.Units.Windows.SetTextColor(handle, 0u);
										Borland.Vcl.Units.Windows.SetBkColor(handle, 16777215u);
										Borland.Vcl.Units.Windows.BitBlt(handle, 0, 0, glyphWidth, glyphHeight, tBitmap2.Canvas.Handle, 0, 0, 14812998u);
										tBitmap3.Canvas.Brush.Color = (TColor)Graphics.ColorToRGB(FTransparentColor);
										tBitmap2.Canvas.CopyRect(Source, tBitmap3.Canvas, tRect);
										canvas.Brush.Color = Graphics.clBtnFace;
										handle = canvas.Handle;
										Borland.Vcl.Units.Windows.SetTextColor(handle, 0u);
										Borland.Vcl.Units.Windows.SetBkColor(handle, 16777215u);
										Borland.Vcl.Units.Windows.BitBlt(handle, 0, 0, glyphWidth, glyphHeight, tBitmap2.Canvas.Handle, 0, 0, 14812998u);
									}
									else
									{
										// With a single cell the disabled image is made from the
										// whole bitmap cut to one cell's width, then drawn twice:
										// highlight shifted by (1,1) and shadow at (0,0) over a
										// button-face fill.
										tBitmap2.Assign(FOriginal);
										tBitmap2.HandleType = TBitmapHandleType.bmDDB;
										tBitmap2.Canvas.Brush.Color = Graphics.clBlack;
										tBitmap2.Width = glyphWidth;
										if (tBitmap2.Monochrome)
										{
											tBitmap2.Canvas.Font.Color = Graphics.clWhite;
											tBitmap2.Monochrome = false;
											tBitmap2.Canvas.Brush.Color = Graphics.clWhite;
										}
										tBitmap2.Monochrome = true;
										TCanvas canvas2 = tBitmap.Canvas;
										canvas2.Brush.Color = Graphics.clBtnFace;
										canvas2.FillRect(Source);
										canvas2.Brush.Color = Graphics.clBtnHighlight;
										Borland.Vcl.Units.Windows.SetTextColor(canvas2.Handle, 0u);
										Borland.Vcl.Units.Windows.SetBkColor(canvas2.Handle, 16777215u);
										Borland.Vcl.Units.Windows.BitBlt(canvas2.Handle, 1, 1, glyphWidth, glyphHeight, tBitmap2.Canvas.Handle, 0, 0, 14812998u);
										canvas2.Brush.Color = Graphics.clBtnShadow;
										Borland.Vcl.Units.Windows.SetTextColor(canvas2.Handle, 0u);
										Borland.Vcl.Units.Windows.SetBkColor(canvas2.Handle, 16777215u);
										Borland.Vcl.Units.Windows.BitBlt(canvas2.Handle, 0, 0, glyphWidth, glyphHeight, tBitmap2.Canvas.Handle, 0, 0, 14812998u);
									}
								}
								finally
								{
									tBitmap3.Free();
									tBitmap2.Free();
								}
								FIndexs[(int)State] = FGlyphList.AddMasked(tBitmap, Graphics.clDefault);
								break;
							}
					}
				}
				finally
				{
					tBitmap.Free();
				}
				// The finished image lives in the image list, so the source bitmap is made dormant
				// once the state image is built.
				FOriginal.Dormant();
			}
			return FIndexs[(int)State];
		}

		public void SetWordWrap([In] bool Value)
		{
			FWordWrap = Value;
		}

		/// <summary>
		/// Free and the class-information helpers below only forward to TObjectHelper with this
		/// object, or with Self cast to the class reference type.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4)]
		public static string ClassName(o Self)
		{
			return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
		}

		[TMethod(4)]
		public static bool ClassNameIs(o Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
		}

		[TMethod(4)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(o Self)
		{
			return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
		}

		[TMethod(4)]
		public static Type ClassInfo(o Self)
		{
			return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
		}

		[TMethod(4)]
		public static bool InheritsFrom(o Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
		}

		[TMethod(4)]
		public static MemberInfo MethodAddress(o Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
		}

		[TMethod(4)]
		public static string MethodName(o Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
