/*
 * Frame that lays out a row of controls for editing a train track's stops. Two combo boxes choose
 * which end point is the first stop and which is the last, two edits hold the start and end
 * offsets, and up to four combo boxes pick intermediate stop points. Assigning Track fills the
 * combo boxes from the track's point numbers, hooks the track's stop-change notification to
 * Render, and renders. Render recomputes the positions, updates the length label and copies the
 * stop indices from the track into the combo boxes while FAllowStopsValidation is false. Offsets
 * are converted between user units and program units through the main form's units parameters each
 * time they are shown or edited.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Frm_TrainTrack
{
	public partial class TTrainTrackFrame : Borland.Vcl.TFrame
	{
        public Borland.Vcl.TLabel lblStart;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TEdit edStart;
        public Borland.Vcl.TEdit edEnd;
        public Borland.Vcl.TComboBox cmbStop1;
        public Borland.Vcl.TComboBox cmbStop3;
        public Borland.Vcl.TComboBox cmbStop4;
        public Borland.Vcl.TComboBox cmbStop5;
        public Borland.Vcl.TComboBox cmbStop2;
        public Borland.Vcl.TComboBox cmbStop6;
        public Borland.Vcl.TLabel lblEnd;
        public Borland.Vcl.TBevel Bevel1;
        public Language.TTaalbox Taalbox;

		public TTrainTrackFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Item 0 of cmbStop1 is the first point and item 1 is the last. If the choice disagrees
		/// with where stop 0 now lies, the stop order is reversed before the frame is rendered
		/// again.
		/// </summary>
		public void cmbStop1Change(object Sender)
		{
			if (FAllowStopsValidation)
			{
				if ((((cmbStop1.ItemIndex == 0) && (this.FTrack.GetStopIndex(0) != 0))
					|| ((cmbStop1.ItemIndex == 1) && (this.FTrack.GetStopIndex(0) == 0))))
				{
					FlipStops();
				}
				Render();
			}
		}
		

		public void cmbStop3Change(object Sender)
		{
			if (FAllowStopsValidation)
			{
				// Intermediate combo boxes have "-" as item 0, so subtracting 1 maps "-" to -1 and
				// the point at list position i to index i. For example, ItemIndex 3 stores 2 for
				// stop 1.
				ValidateStops(1, cmbStop3.ItemIndex - 1);
			}
		}


		public void cmbStop4Change(object Sender)
		{
			if (FAllowStopsValidation)
			{
				ValidateStops(2, cmbStop4.ItemIndex - 1);
			}
		}


		public void cmbStop5Change(object Sender)
		{
			if (FAllowStopsValidation)
			{
				ValidateStops(3, cmbStop5.ItemIndex - 1);
			}
		}


		public void cmbStop6Change(object Sender)
		{
			if (FAllowStopsValidation)
			{
				ValidateStops(4, cmbStop6.ItemIndex - 1);
			}
		}


		/// <summary>
		/// cmbStop2 shows the end opposite to cmbStop1, so its tests are inverted: choosing item 0
		/// while stop 0 is already at the first point means the stops must be flipped.
		/// </summary>
		public void cmbStop2Change(object Sender)
		{
			if (FAllowStopsValidation)
			{
				if ((((cmbStop2.ItemIndex == 0) && (this.FTrack.GetStopIndex(0) == 0))
					|| ((cmbStop2.ItemIndex == 1) && (this.FTrack.GetStopIndex(0) != 0))))
				{
					FlipStops();
				}
				Render();
			}
		}


		public void edStartEnter(object Sender)
		{
			FDisplayFullStart = true;
			UpdateStart();
            // Selects all the text (start 0, end -1). The message is posted rather than sent, so
            // it is processed after the focus messages already queued.
            Borland.Vcl.Units.Windows.PostMessage(this.edStart.Handle, Borland.Vcl.Units.Windows.EM_SETSEL, IntPtr.Zero, new IntPtr(-1));
		}
		

		public void edStartExit(object Sender)
		{
			// Text that does not parse is dropped: the offset keeps its old value, and UpdateStart
			// below rewrites the edit from the stored value.
			if (Galretia.Units.GeneralTools.IsDouble(edStart.Text, true))
			{
				this.FTrack.StartOffset = ((GalreTia.TBasicUnits)(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()))
					.GetProgramUnit(1, Galretia.Units.GeneralTools.StringToFloat(edStart.Text));
				RenderLabel2();
			}
			FDisplayFullStart = false;
			UpdateStart();
		}


		public void edEndEnter(object Sender)
		{
			FDisplayFullEnd = true;
			UpdateEnd();
            Borland.Vcl.Units.Windows.PostMessage(this.edEnd.Handle, Borland.Vcl.Units.Windows.EM_SETSEL, IntPtr.Zero, new IntPtr(-1));
		}


		public void edEndExit(object Sender)
		{
			if (Galretia.Units.GeneralTools.IsDouble(edEnd.Text, true))
			{
				this.FTrack.EndOffset = ((GalreTia.TBasicUnits)(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()))
					.GetProgramUnit(1, Galretia.Units.GeneralTools.StringToFloat(edEnd.Text));
				RenderLabel2();
			}
			// Clearing the full-display flag before the refresh makes the edit show the short form
			// once focus has left.
			FDisplayFullEnd = false;
			UpdateEnd();
		}
		

		internal void UpdateStart()
		{
			// The last argument selects the full form while the edit has focus.
			edStart.Text = ((GalreTia.TBasicUnits)(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()))
				.GetUserUnit(1, FTrack.StartOffset, FDisplayFullStart);
		}
		

		internal void UpdateEnd()
		{
			edEnd.Text = ((GalreTia.TBasicUnits)(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()))
				.GetUserUnit(1, FTrack.EndOffset, FDisplayFullEnd);
		}


		internal int FMarginLeft;
		internal int FMarginLeftRequired;
		/// <summary>
		/// Track being edited. Most methods read it, so Track must be assigned before any rendering
		/// or editing.
		/// </summary>
		internal Diamonds.TTrainTrack FTrack;
		/// <summary>
		/// Guard for the combo change handlers. It is false while Render sets the combo boxes from
		/// the track and true afterwards.
		/// </summary>
		internal bool FAllowStopsValidation;
		internal double FTrainLength;
		internal bool FDisplayFullStart;
		internal bool FDisplayFullEnd;
		/// <summary>
		/// A new train length only recolours and relabels Label2; the other controls are not laid
		/// out again.
		/// </summary>
		internal void SetTrainLength([In] double val)
		{
			FTrainLength = val;
			RenderLabel2();
		}
		

		internal void SetTrack([In] Diamonds.TTrainTrack tr)
		{
			FTrack = tr;
			// This assignment replaces any handler the track already had, so stop changes made
			// elsewhere cause this frame to render again.
			FTrack.OnStopsChanged =
				new Borland.Vcl.TNotifyEvent(this.StopsChanged);
			UpdateStart();
			UpdateEnd();
			cmbStop1.Items.Clear();
			cmbStop1.Items.Add(Borland.Vcl.Units.SysUtils.IntToStr( FTrack.PointNumbers[0]));
			// cmbStop1 gets exactly two items, the first point number and the last. cmbStop2
			// receives the same pair.
			cmbStop1.Items.Add(Borland.Vcl.Units.SysUtils.IntToStr( FTrack.PointNumbers[(FTrack.PointNumbers != null ? FTrack.PointNumbers.Length : 0) - 1]));
			cmbStop2.Items.Clear();
			for (int i = 0; i <= cmbStop1.Items.Count - 1; i++)
			{
				cmbStop2.Items.Add(cmbStop1.Items[i]);
			}
			cmbStop3.Items.Clear();
			// The leading "-" entry lets an intermediate stop be unset. ValidateStops turns it
			// into stop index -1.
			cmbStop3.Items.Add("-");
			int pointCount = FTrack.PointNumbers != null ? FTrack.PointNumbers.Length : 0;
			for (int i = 0; i <= pointCount - 1; i++)
			{
				cmbStop3.Items.Add(Borland.Vcl.Units.SysUtils.IntToStr( FTrack.PointNumbers[i]));
			}
			cmbStop4.Items.Clear();
			cmbStop5.Items.Clear();
			cmbStop6.Items.Clear();
			for (int i = 0; i <= cmbStop3.Items.Count - 1; i++)
			{
				cmbStop4.Items.Add(cmbStop3.Items[i]);
				cmbStop5.Items.Add(cmbStop3.Items[i]);
				cmbStop6.Items.Add(cmbStop3.Items[i]);
			}
			Render();
		}
		

		internal void SetMarginLeft([In] int val)
		{
			FMarginLeft = val;
			Render();
		}
		

		internal void StopsChanged(object Sender)
		{
			Render();
		}
		

		internal void ValidateStops(int stopindex, int newindex)
		{
			// Reads every stop index into an array, replaces one entry, and writes every index
			// back, starting at 0.
			int[] si = new int[Math.Max(FTrack.GetNumberOfStops(), 0)];
			for (int i = 0; i <= si.Length - 1; i++)
			{
				si[i] = FTrack.GetStopIndex(i);
			}
			si[stopindex] = newindex;
			for (int i = 0; i <= si.Length - 1; i++)
			{
				FTrack.SetStopIndex(i, si[i]);
			}
			RenderLabel2();
		}
		

		internal void FlipStops()
		{
			int[] si = new int[Math.Max(FTrack.GetNumberOfStops(), 0)];
			for (int i = 0; i <= si.Length - 1; i++)
			{
				// Stores the indices in reverse: stops at point indices 0, 3 and 7 become 7, 3 and
				// 0.
				si[si.Length - 1 - i] = FTrack.GetStopIndex(i);
			}
			for (int i = 0; i <= si.Length - 1; i++)
			{
				FTrack.SetStopIndex(i, si[i]);
			}
			// The train is mirrored whenever the first stop no longer sits at point index 0.
			// Callers render afterwards.
			FTrack.MirrorTrain = FTrack.GetStopIndex(0) != 0;
		}
		

		internal void RenderLabel2()
		{
			double L = FTrack.FunctionalLength();
			// The label turns red when the track's functional length is shorter than the train.
			if (L >= FTrainLength)
			{
                Label2.Font.Color = (Borland.Vcl.TColor)Borland.Vcl.Units.Graphics.clWindowText;
			}
			else
			{
                this.Label2.Font.Color = (Borland.Vcl.TColor)Borland.Vcl.Units.Graphics.clRed;
			}
			Label2.Caption = ((GalreTia.TBasicUnits)(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()))
				.GetUserUnit(1, FTrack.TotalLength(), false) + " " + ((GalreTia.TBasicUnits)(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()))
				.GetUnits(1, false);
			// Right edge of the label plus a 12-pixel gap. Render starts the controls after the
			// larger of this value and FMarginLeft.
			FMarginLeftRequired = Label2.Left + Label2.Width + 12;
			Bevel1.Left = FMarginLeft;
		}


        [Browsable(false)]
		public Diamonds.TTrainTrack Track
		{
            get { return FTrack;}
            [param: In]
            set { SetTrack(value); }
		}

        [Browsable(false)]
        public int LeftMargin
        {
            get { return FMarginLeft; }
            [param: In] set { SetMarginLeft(value); }
        }

        [Browsable(false)]
        public int LeftMarginRequired
        {
            get { return FMarginLeftRequired; }
        }

        [Browsable(false)]
        public double TrainLength
		{
            get { return FTrainLength; }
            [param: In] set { SetTrainLength(value); }
		}


		public void Render()
		{
			try
			{
				RenderLabel2();
				int left;
				// Example: FMarginLeft 100 and a required margin of 130 give left = 136. With
				// Width 600 this leaves 600 - 136 - 6 = 458 pixels available.
				if (FMarginLeft >= FMarginLeftRequired)
				{
					left = FMarginLeft + 6;
				}
				else
				{
					left = FMarginLeftRequired + 6;
				}
				int available = Width - left - 6;
				FAllowStopsValidation = false;
				lblStart.Caption = ((GalreTia.TBasicUnits)(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()))
					.GetUnits(1, false);
				cmbStop1.Left = left;
				edStart.Left = cmbStop1.Left + cmbStop1.Width + 1;
				lblStart.Left = edStart.Left + edStart.Width + 1;
				lblEnd.Caption = ((GalreTia.TBasicUnits)(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()))
					.GetUnits(1, false);
				// cmbStop2, lblEnd and edEnd are placed from the far edge leftwards, each 1 pixel
				// from the next.
				cmbStop2.Left = left + available - cmbStop2.Width;
				lblEnd.Left = cmbStop2.Left - lblEnd.Width - 1;
				edEnd.Left = lblEnd.Left - edEnd.Width - 1;
				int first = lblStart.Left + lblStart.Width + 3;
				// The intermediate stops share the gap between lblStart and edEnd evenly. With
				// first 200, edEnd.Left 503 and 4 stops, step is 300 / 3 = 100, which centres
				// cmbStop3 at 300 and cmbStop4 at 400.
				int step = (edEnd.Left - 3 - first) / (FTrack.GetNumberOfStops() - 1);
				cmbStop3.Left = first + step - cmbStop3.Width / 2;
				// Only boxes for stops that exist are visible, so a track with two stops shows
				// none.
				cmbStop3.Visible = FTrack.GetNumberOfStops() > 2;
				cmbStop4.Left = first + 2 * step - cmbStop4.Width / 2;
				cmbStop4.Visible = FTrack.GetNumberOfStops() > 3;
				cmbStop5.Left = first + 3 * step - cmbStop5.Width / 2;
				cmbStop5.Visible = FTrack.GetNumberOfStops() > 4;
				cmbStop6.Left = first + 4 * step - cmbStop6.Width / 2;
				cmbStop6.Visible = FTrack.GetNumberOfStops() > 5;
				if (FTrack.GetStopIndex(0) == 0)
				{
					cmbStop1.ItemIndex = 0;
					cmbStop2.ItemIndex = 1;
				}
				else
				{
					cmbStop1.ItemIndex = 1;
					cmbStop2.ItemIndex = 0;
				}
				// Combo items are shifted by 1 for the leading "-", the inverse of ValidateStops.
				// Stop counts other than 3 to 6 leave the intermediate boxes unchanged.
				switch (FTrack.GetNumberOfStops())
				{
					case 3:
						cmbStop3.ItemIndex = FTrack.GetStopIndex(1) + 1;
						break;
					case 4:
						cmbStop3.ItemIndex = FTrack.GetStopIndex(1) + 1;
						cmbStop4.ItemIndex = FTrack.GetStopIndex(2) + 1;
						break;
					case 5:
						cmbStop3.ItemIndex = FTrack.GetStopIndex(1) + 1;
						cmbStop4.ItemIndex = FTrack.GetStopIndex(2) + 1;
						cmbStop5.ItemIndex = FTrack.GetStopIndex(3) + 1;
						break;
					case 6:
						cmbStop3.ItemIndex = FTrack.GetStopIndex(1) + 1;
						cmbStop4.ItemIndex = FTrack.GetStopIndex(2) + 1;
						cmbStop5.ItemIndex = FTrack.GetStopIndex(3) + 1;
						cmbStop6.ItemIndex = FTrack.GetStopIndex(4) + 1;
						break;
				}
				FAllowStopsValidation = true;
			}
			catch (Exception e)
			{
				// Errors are shown to the user instead of being passed to the caller.
				GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(e, "");
			}
		}


		/// <summary>
		/// Returns the horizontal centre, from Left and Width, of the control numbered 0..7 in this
		/// order: cmbStop1, edStart, edEnd, cmbStop2, then cmbStop3 to cmbStop6. Any other number
		/// gives -1.
		/// </summary>
		public int ElementCenter(int ind)
		{
			Borland.Vcl.TControl element = null;
			int center = -1;
			switch (ind)
			{
				case 0:
					element = cmbStop1;
					break;
				case 1:
					element = edStart;
					break;
				case 2:
					element = edEnd;
					break;
				case 3:
					element = cmbStop2;
					break;
				case 4:
					element = cmbStop3;
					break;
				case 5:
					element = cmbStop4;
					break;
				case 6:
					element = cmbStop5;
					break;
				case 7:
					element = cmbStop6;
					break;
			}
			if (element != null)
			{
				center = element.Left + element.Width / 2;
			}
			return center;
		}
	}
}
