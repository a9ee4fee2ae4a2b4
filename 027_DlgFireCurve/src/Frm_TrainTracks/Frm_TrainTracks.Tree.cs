/*
 * Shows one child track frame per track, stacked in a scrolling panel, and draws a schematic above
 * them with stops, measurement marks and the train. ShowTracks rebuilds the child frames from
 * FTracks and the train length, then aligns them all to the widest required left margin and places
 * the bevels and labels to match. PaintBox1Paint then reads element centres from the first child
 * frame to position its drawing. Setting Tracks or Train rebuilds and repaints; changing the spin
 * edit sets the stop count on every track and repaints. Escape closes the parent form and Enter
 * sets its modal result to mrOk.
 */
using System;
using Borland.Vcl;
using static Diamonds.Units.MainInterface;
using Diamonds.Units;
using ElnoLia.Components;
using Diamonds;
using Frm_TrainTrack;
using Borland.Vcl.Units;

namespace Frm_TrainTracks
{
	
	[Borland.Delphi.TUnitName("Frm_TrainTracks")]
	public class TTrainTracksFrame : Borland.Vcl.TFrame
	{
		
		public TPanel Panel1;
		
		public TScrollBox ScrollBox1;
		
		public ElnoLia.Components.TSpinEditBS SpinEdit1;
		
		public TLabel Label2;
		
		public TPaintBox PaintBox1;
		
		public TLabel Label1;
		
		public TLabel Label3;
		
		public TBevel Bevel1;
		
		public TBevel Bevel2;
		
		public TBevel Bevel3;
		
		public TPanel Panel2;
		
		public Language.TTaalbox Taalbox;
		
		/// <summary>
		/// May be null; every loop over it treats null as an empty array by using an upper bound of
		/// -1.
		/// </summary>
		internal TTrainTrack[] FTracks;
		
		/// <summary>
		/// When null, no train is drawn and each child frame gets a train length of 0.
		/// </summary>
		internal TTrain FTrain;
		

		public void SpinEdit1Change(Object Sender)
		{
			var tmp1 = FTracks;
			int tmp2;
			if (tmp1 == null)
				tmp2 = -1;
			else
				tmp2 = tmp1.Length - 1;
			for (int i = 0; i <= tmp2; i++)
				FTracks[i].SetNumberOfStops(SpinEdit1.Value + 2);
			PaintBox1.Repaint();
		}
		
		public void FrameResize(Object Sender)
		{
			// The scroll box fills the panel below the paint box, with a 3-pixel gap: a 300-pixel
			// panel and a 60-pixel paint box leave 237.
			ScrollBox1.Height = Panel1.Height - PaintBox1.Height - 3;
			Panel2.Left = 0;
			Panel2.Width = ScrollBox1.Width;
			Panel2.Top = 3;
			SpinEdit1.Left = Panel1.Width / 2;
			Label2.Left = SpinEdit1.Left - Label2.Width - 3;
			Bevel1.Left = -1;
			Bevel1.Width = Panel1.Width - 1;
			Bevel1.Top = PaintBox1.Height;
			Bevel2.Top = 0;
			Bevel2.Height = Panel1.Height;
		}
		
		public void PaintBox1Paint(Object Sender)
		{
			TCanvas canv = PaintBox1.Canvas;
			TTrainTrackFrame ttf;
			int left, right, x2;
			TColor oldpen = canv.Pen.Color;
			TColor oldbrush = canv.Brush.Color;
			int oldpenwidth = canv.Pen.Width;
			if (FTracks != null)
			{
				var tmp3 = FTracks;
				if ((tmp3 != null ? tmp3.Length : 0) > 0)
				{
					// This assumes the first control of Panel2 is a TTrainTrackFrame. ShowTracks
					// guarantees that whenever FTracks is non-empty, so ShowTracks must have run
					// after FTracks was last assigned.
					ttf = (TTrainTrackFrame) Panel2.get_Controls(0);
					left = ttf.ElementCenter(0);
					right = ttf.ElementCenter(3);
					canv.Pen.Color = (TColor) 0;
					canv.Pen.Width = 1;
					canv.MoveTo(left, 40);
					canv.LineTo(right, 40);
					DrawStop(canv, left, 40);
					DrawStop(canv, right, 40);
					// Draws the intermediate stops at element centres 4 onward, one fewer than the
					// stop count minus one; with 5 stops, i runs 0..2 and uses centres 4, 5 and 6.
					for (int tmp4 = ttf.Track.GetNumberOfStops() - 3, i = 0; i <= tmp4; i++)
						DrawStop(canv, ttf.ElementCenter(4 + i), 40);
					// measurements
					DrawMeasurement(canv, ttf.ElementCenter(0), ttf.ElementCenter(1), 46);
					DrawMeasurement(canv, ttf.ElementCenter(2), ttf.ElementCenter(3), 46);
					canv.Pen.Color = (TColor) 0;
					canv.Pen.Width = 1;
					// A second, compact copy of the line sits in the left margin column, from x=7
					// to LeftMargin-7, with its measurement drawn higher at y=32.
					canv.MoveTo(7, 40);
					canv.LineTo(ttf.LeftMargin - 7, 40);
					DrawMeasurement(canv, 7, ttf.LeftMargin - 7, 32);
					DrawStop(canv, 7, 40);
					DrawStop(canv, ttf.LeftMargin - 7, 40);
					// Spacing between evenly placed stops. With LeftMargin 112 and 5 stops it is
					// (112-12)/4 = 25, which puts inner stops at x = 32, 57 and 82.
					int stoppunt = (ttf.LeftMargin - 12) / (ttf.Track.GetNumberOfStops() - 1);
					for (int tmp5 = ttf.Track.GetNumberOfStops() - 3, i = 0; i <= tmp5; i++)
						DrawStop(canv, 7 + (i + 1) * stoppunt, 40);
					if (FTrain != null)
					{
						// A length above 0.01 scales the train to the span between centres 0 and
						// 1. Otherwise x2 = 1, which makes DrawTrain take its single-stroke path.
						if (FTrain.L > 0.01)
						{
							x2 = ttf.ElementCenter(1) - ttf.ElementCenter(0);
						}
						else
						{
							x2 = 1;
						}
						// Draws the train twice: once starting at centre 1 with the symbol behind
						// it, and once ending at centre 2 with the symbol in front.
						DrawTrain(canv, FTrain, ttf.ElementCenter(1), x2, 39, true, false);
						DrawTrain(canv, FTrain, ttf.ElementCenter(2) - x2, x2, 39, true, true);
					}
				}
			}
			// Restores the pen and brush, because DrawStop, DrawMeasurement and DrawTrain change
			// them.
			canv.Pen.Color = oldpen;
			canv.Pen.Width = oldpenwidth;
			canv.Brush.Color = oldbrush;
		}
		
		public void SpinEdit1KeyDown(Object Sender, ref ushort Key, TShiftState Shift)
		{
			//  Escape-toets
			if (Key == 27)
			{
				Forms.GetParentForm(this, true).Close();
			}
			//  Enter-toets
			if (Key == 13)
			{
				// Setting ModalResult on a form shown modally closes it with mrOk.
				Forms.GetParentForm(this, true).ModalResult = TModalResult.mrOk;
			}
		}
		
		internal void SetTracks(TTrainTrack[] val)
		{
			FTracks = val;
			ShowTracks();
			PaintBox1.Repaint();
		}
		
		internal void SetTrain(TTrain val)
		{
			FTrain = val;
			ShowTracks();
			PaintBox1.Repaint();
		}
		
		internal int GetStopCount()
		{
			int Result = SpinEdit1.Value + 2;
			return Result;
		}
		
		internal void ShowTracks()
		{
			TTrainTrackFrame ttf;
			int y, maxleft;
			// Frees the components Panel2 owns, which are the child frames created with Panel2 as
			// their owner, before rebuilding them.
			Panel2.DestroyComponents();
			try
			{
				// Suppresses repainting while the frames are created and rendered twice; the
				// finally block releases the lock even if an exception occurs.
				Windows.LockWindowUpdate(this.Handle);
				y = 0;
				maxleft = 0;
				var tmp6 = FTracks;
				int tmp7;
				if (tmp6 == null)
					tmp7 = -1;
				else
					tmp7 = tmp6.Length - 1;
				// First pass: stacks the frames top to bottom and renders each one, so its
				// LeftMarginRequired can be read and the maximum kept.
				for (int i = 0; i <= tmp7; i++)
				{
					ttf = new TTrainTrackFrame(Panel2);
					ttf.Name = "ttf" + SysUtils.IntToStr(i);
					ttf.Parent = Panel2;
					ttf.Top = y;
					ttf.Left = 1;
					ttf.Width = ScrollBox1.Width - 3;
					ttf.Track = FTracks[i];
					if (Train != null)
						ttf.TrainLength = Train.L;
					else
						ttf.TrainLength = 0.0;
					ttf.Render();
					if (ttf.LeftMarginRequired > maxleft)
						maxleft = ttf.LeftMarginRequired;
					y += ttf.Height;
				}
				Panel2.Height = y;
				// Second pass: gives every frame the same margin so the columns line up. If the
				// content is taller than the scroll box, the frames are narrowed by 18 more
				// pixels; for example, a width of 400 gives 397, then 379.
				for (int tmp8 = Panel2.ControlCount - 1, i = 0; i <= tmp8; i++)
				{
					ttf = (TTrainTrackFrame) Panel2.get_Controls(i);
					ttf.LeftMargin = maxleft;
					if (y > ScrollBox1.Height)
						ttf.Width = ScrollBox1.Width - 21;
					ttf.Render();
				}
				// Centres Label1 over the margin column, shifted left by 3 pixels.
				Label1.Left = (maxleft - Label1.Width) / 2 - 3;
				Label3.Left = Label1.Left + 6;
				Bevel2.Left = maxleft + 3;
				Bevel3.Left = Bevel2.Left - 2;
				Bevel3.Top = 0;
				// Bevel3 spans at least the visible height, even when there are few tracks.
				Bevel3.Height = System.Math.Max(Panel2.Height, ScrollBox1.Height);
				Bevel3.BringToFront();
				Panel2.SendToBack();
			}
			finally
			{ Windows.LockWindowUpdate(IntPtr.Zero); }
		}
		
		/// <summary>
		/// Draws a 3×3 square crossed by a diagonal, centred on (x, y). Below it, in the ColorTool
		/// colour, it draws a 12-pixel vertical stem ending in a small stepped base.
		/// </summary>
		internal void DrawStop(TCanvas canv, int x, int y)
		{
			canv.Pen.Color = (TColor) 0;
			canv.Pen.Width = 1;
			canv.MoveTo(x - 1, y - 1);
			canv.LineTo(x + 1, y - 1);
			canv.LineTo(x + 1, y + 1);
			canv.LineTo(x - 1, y + 1);
			canv.LineTo(x - 1, y - 1);
			canv.LineTo(x + 1, y + 1);
			canv.Pen.Color = ColorTool.GetGalreTiaColor();
			canv.MoveTo(x, y + 2);
			canv.LineTo(x, y + 12);
			canv.MoveTo(x - 1, y + 12 - 2);
			canv.LineTo(x + 1, y + 12 - 2);
			canv.LineTo(x + 2, y + 12 - 1);
			canv.LineTo(x - 2, y + 12 - 1);
			canv.LineTo(x - 2, y + 12);
			canv.LineTo(x + 2, y + 12);
			canv.LineTo(x + 2, y + 12 + 1);
			canv.LineTo(x - 2, y + 12 + 1);
			canv.LineTo(x - 1, y + 12 + 2);
			canv.LineTo(x + 2, y + 12 + 2);
		}
		
		/// <summary>
		/// Draws a horizontal line with short vertical ticks at both ends and a slanted stroke
		/// through each end.
		/// </summary>
		internal void DrawMeasurement(TCanvas canv, int x1, int x2, int y)
		{
			canv.Pen.Color = ColorTool.GetGalreTiaColor();
			canv.Pen.Width = 1;
			canv.MoveTo(x1, y);
			canv.LineTo(x2, y);
			canv.MoveTo(x1, y - 2);
			canv.LineTo(x1, y + 3);
			canv.MoveTo(x2, y - 2);
			canv.LineTo(x2, y + 3);
			canv.MoveTo(x1 + 2, y - 2);
			canv.LineTo(x1 - 3, y + 3);
			canv.MoveTo(x2 + 2, y - 2);
			canv.LineTo(x2 - 3, y + 3);
		}
		
		/// <summary>
		/// Draws the train bar with fill colour 8421504 at 16 to 22 pixels above top, an optional
		/// symbol, and one marker per element.
		/// </summary>
		internal void DrawTrain(TCanvas canv, TTrain tr, int left, int len, int top, bool withSymbol, bool symbolinfront)
		{
			int right;
			TPoint[] pts = null;
			TTrainElement te;
			TPoint sp;
			canv.Pen.Color = (TColor) 8421504;
			canv.Pen.Width = 1;
			canv.Brush.Color = (TColor) 8421504;
			// A len of 1 draws a single vertical stroke instead of a filled rectangle.
			if (len == 1)
			{
				canv.MoveTo(left + 1, top - 16);
				canv.LineTo(left + 1, top - 16 - 6 - 1);
			}
			else
			{
				pts = new TPoint[4];
				pts[0].X = left;
				pts[0].Y = top - 16;
				pts[1].X = left + len;
				pts[1].Y = top - 16;
				pts[2].X = left + len;
				pts[2].Y = top - 16 - 6;
				pts[3].X = left;
				pts[3].Y = top - 16 - 6;
				canv.Polygon(pts);
			}
			if (withSymbol)
			{
				canv.Pen.Color = (TColor) 0;
				canv.Brush.Color = (TColor) 0;
				if (symbolinfront)
					sp.X = left - 20;
				else
					sp.X = left + len - 3;
				sp.Y = top - 16 - 6 - 1;
				pts = new TPoint[4];
				pts[0].X = sp.X + 6;
				pts[0].Y = sp.Y + 3;
				pts[1].X = pts[0].X + 1;
				pts[1].Y = pts[0].Y;
				pts[2].X = pts[1].X;
				pts[2].Y = pts[1].Y + 2;
				pts[3].X = pts[0].X;
				pts[3].Y = pts[2].Y;
				canv.Polygon(pts);
				pts[0].X = sp.X + 9;
				pts[0].Y = sp.Y + 3;
				pts[1].X = pts[0].X + 1;
				pts[1].Y = pts[0].Y;
				pts[2].X = pts[1].X;
				pts[2].Y = pts[1].Y + 2;
				pts[3].X = pts[0].X;
				pts[3].Y = pts[2].Y;
				canv.Polygon(pts);
				pts = new TPoint[7];
				pts[0].X = sp.X + 12;
				pts[0].Y = sp.Y + 3;
				pts[1].X = pts[0].X + 2;
				pts[1].Y = pts[0].Y;
				pts[2].X = pts[1].X;
				pts[2].Y = pts[1].Y - 2;
				pts[3].X = pts[2].X + 3;
				pts[3].Y = pts[2].Y + 3;
				pts[4].X = pts[2].X;
				pts[4].Y = pts[3].Y + 3;
				pts[5].X = pts[4].X;
				pts[5].Y = pts[4].Y - 2;
				pts[6].X = pts[0].X;
				pts[6].Y = pts[5].Y;
				canv.Polygon(pts);
			}
			canv.Pen.Color = ColorTool.GetGalreTiaColor();
			canv.Brush.Color = ColorTool.GetGalreTiaColor();
			right = left + len + 4;
			sp.Y = top - 1;
			var tmp9 = tr.Elements;
			int tmp10;
			if (tmp9 == null)
				tmp10 = -1;
			else
				tmp10 = tmp9.Length - 1;
			for (int L = 0; L <= tmp10; L++)
			{
				te = tr.Elements[L];
				if (len == 1)
				{
					sp.X = right;
				}
				else
				{
					// Each element is placed back from the bar's right end in proportion to its
					// remaining length. With L=100, Distance=25, len=80 and left=10: right=94,
					// offset=round(0.75*80)=60, so x=34. When len is 1, every marker sits at
					// right.
					sp.X = (right - (int) System.Math.Round((tr.L - te.Distance) / tr.L * len));
				}
				pts = new TPoint[7];
				pts[0].X = sp.X - 4; pts[0].Y = sp.Y + 1;
				pts[1].X = pts[0].X + 2; pts[1].Y = pts[0].Y - 3;
				pts[2].X = pts[1].X - 2; pts[2].Y = pts[1].Y;
				pts[3].X = pts[2].X; pts[3].Y = pts[2].Y - 12;
				pts[4].X = pts[3].X - 0; pts[4].Y = pts[3].Y;
				pts[5].X = pts[4].X; pts[5].Y = pts[2].Y;
				pts[6].X = pts[5].X - 2; pts[6].Y = pts[5].Y;
				canv.Polygon(pts);
			}
		}
		
		public TTrainTracksFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// After the base constructor has run, calls Taalbox.Execute with the language and
			// directory supplied by MainFormInterface.
			Taalbox.Execute((byte) MainFormInterface.GetLanguage(), false, MainFormInterface.GetDirectoryTaalbox());
		}
		
		[System.ComponentModel.Browsable(false)]
		public TTrain Train
		{
			get
			{
				TTrain Result = FTrain;
				return Result;
			}
			set
			{
				SetTrain(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TTrainTrack[] Tracks
		{
			get
			{
				TTrainTrack[] Result = FTracks;
				return Result;
			}
			set
			{
				SetTracks(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public int StopCount
		{
			get
			{
				int Result = GetStopCount();
				return Result;
			}
		}
	}
}
