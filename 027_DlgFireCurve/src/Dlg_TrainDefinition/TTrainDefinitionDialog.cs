/*
 * Edits a working copy of a load train: its name, whether it is in global coordinates, its length
 * L and a list of elements shown one per grid row in eight columns. DlgSetup copies the caller's
 * train into FTrain, builds the column descriptions and hooks FTrain.OnChange to refresh the
 * controls. Grid edits, the load-count spin box, the radio button and the length box write into
 * FTrain, and UpdateGUI writes FTrain back into every control. The made flag must be true for
 * UpdateGUI or a grid edit to have any effect, so it is cleared while setup, import or a cell
 * store is in progress. The header row draws small icons whose axes are rotated by the main form's
 * view angles.
 */
using System;
using System.ComponentModel;
using System.IO;
using Borland.Vcl;
using ElnoLia.Components;
using GalreTia;
using static GalreTia.Units.Dlg_ErrorBox;
using Galretia.Units;
using Diamonds;
using static Diamonds.Units.MainInterface;
using Language;
using static Galretia.Units.GeneralTools;
using static Borland.Vcl.Units.Graphics;

namespace Dlg_TrainDefinition {

	public partial class TTrainDefinitionDialog : TForm {
		public TButton Button2;
		public TButton Button1;
		public TPanel Panel1;
		public TEdit editLength;
		public TEdit editName;
		public TLabel Label1;
		public TLabel Label2;
		public TLabel Label5;
		public TRadioButton rbGlobal;
		public TRadioButton rbLocal;
		public TSpinEditBS spinLoadCount;
		public TStringGrid StringGrid1;
		public TLabel Label3;
		public TTaalbox Taalbox1;
		public TSpeedButton btnImport;
		public TSpeedButton btnExport;
		/// <summary>
		/// When false, UpdateGUI and StringGrid1SetEditText do nothing; every path that clears it
		/// sets it back to true afterwards, including the import error handler.
		/// </summary>
		internal bool made;
		/// <summary>
		/// Working train the controls edit; DlgSetup replaces it with a new instance, and the Train
		/// property exposes it to the caller.
		/// </summary>
		internal TTrain FTrain;
		/// <summary>
		/// One entry per grid column, eight after DlgSetup; each converts between program and
		/// display units and supplies the header title.
		/// </summary>
		internal TColumnInformation[] info;
		/// <summary>
		/// True only while the length box has focus; UpdateL passes it to GetUserUnit to choose how
		/// L is formatted.
		/// </summary>
		internal bool FDisplayFullLength;
		/// <summary>
		/// View angle about y, read from the main form in DlgSetup; it goes straight into Math.Sin
		/// and Math.Cos, so it is in radians.
		/// </summary>
		internal double LocAxisRotY;
		internal double LocAxisRotX;
		/// <summary>
		/// Puts the grid into edit mode on a click, so typing goes straight into the cell.
		/// </summary>
		public void StringGrid1Click(object Sender){
			StringGrid1.EditorMode = true;
		}

		/// <summary>
		/// Row 0 is the header: columns 0 and 1 get the train icon, 2 to 4 a point-load arrow with
		/// orientation ACol-1 (1 to 3), and 5 to 7 a moment arc with orientation ACol-4 (1 to 3).
		/// The title is drawn at top+55, inside the 75-pixel header height set in DlgSetup.
		/// </summary>
		public void StringGrid1DrawCell(object Sender, Int32 ACol, Int32 ARow, TRect Rect, TGridDrawState State){
			if (ARow == 0){
				switch ( ACol ){
					case 0:
					case 1:{
						DrawTrain(ACol, StringGrid1.Canvas, Rect.Left + 30, Rect.Top + 30 );
						break;}
					case 2:
					case 3:
					case 4:{
						DrawPointLoad(ACol - 1, StringGrid1.Canvas, Rect.Left + 30, Rect.Top + 30, 28 );
						break;}
					case 5:
					case 6:
					case 7:{
						DrawMomentLoad(ACol - 4, StringGrid1.Canvas, Rect.Left + 30, Rect.Top + 30, 28 );
						break;}
				}
				StringGrid1.Canvas.Font.Color = clBlack;
				StringGrid1.Canvas.TextOut(Rect.Left + 10, Rect.Top + 55, info[ACol].Title() );
			}
			else
			{
				string t;
				// Columns 0 and 1 both show element value 0, but column 0 shows it measured from
				// the other end as L minus the value: with L = 20 and a stored 5, column 0 shows
				// 15 and column 1 shows 5. From column 1 onward, column n shows value n-1.
				if (ACol == 0){ // coordinate conversion
					t = info[ACol].DisplayValue(checked(FTrain.L - FTrain.Elements[ARow - 1].IndexedValue(0)), false);
				}
				else{
					t = info[ACol].DisplayValue(FTrain.Elements[ARow - 1].IndexedValue(ACol - 1), false);
				}
				// Fills the cell white first so the new text does not overlap what was drawn there
				// before.
				StringGrid1.Canvas.Brush.Color = clWhite;
				StringGrid1.Canvas.FillRect(Rect);
				StringGrid1.Canvas.Font.Color = clBlack;
				StringGrid1.Canvas.TextOut(Rect.Left + 2, Rect.Top + 2, t);
			}
		}

		/// <summary>
		/// Uses the same column-to-value mapping as drawing, but passes true to DisplayValue for
		/// the text placed in the cell editor, where drawing passes false.
		/// </summary>
		public void StringGrid1GetEditText(object Sender, Int32 ACol, Int32 ARow, ref string Value){
			if (ACol == 0){// coordinate conversion
				Value = info[ACol].DisplayValue(checked(FTrain.L - FTrain.Elements[ARow - 1].IndexedValue(0)), true);
			}
			else{
				Value = info[ACol].DisplayValue(FTrain.Elements[ARow - 1].IndexedValue(ACol - 1), true);
			}
		}

		public void StringGrid1SelectCell(object Sender, Int32 ACol, Int32 ARow, ref bool CanSelect){
		}

		/// <summary>
		/// Text that is not a number is dropped, and the repaint in UpdateGUI puts the stored value
		/// back in the cell. A number is converted to program units, and column 0 is mirrored
		/// before it is stored: with L = 20, typing 15 stores 5 as value 0. The made flag is
		/// cleared while the value is stored and set again before UpdateGUI, so the refresh runs
		/// only after the store.
		/// </summary>
		public void StringGrid1SetEditText(object Sender, Int32 ACol, Int32 ARow, string Value){
			if (made){
				made = false;
				if (GeneralTools.IsDouble(Value, true)){
					double t = info[ACol].ProgramValue(StringToFloat(Value));
					if (ACol == 0){ // coordinate conversion
						FTrain.Elements[ARow - 1].SetIndexedValue(ACol, checked(FTrain.L - t));
					}
					else{
						FTrain.Elements[ARow - 1].SetIndexedValue(ACol - 1, t);
					}
				}
				made = true;
				UpdateGUI();
			}
		}

		public void spinLoadCountChange(object Sender){
			// Resizes the element list to the new count while keeping L; the grid gets one extra
			// row for the header.
			FTrain.ChangeLength(spinLoadCount.Value, FTrain.L);
			StringGrid1.RowCount = spinLoadCount.Value + 1;
			StringGrid1.Repaint();
		}

		public void rbGlobalClick(object Sender){
			FTrain.InGlobalCoordinateSystem = rbGlobal.Checked;
		}

		public void editNameChange(object Sender){
			FTrain.Name = editName.Text;
		}

		public void editLengthEnter(object Sender){
			// Switches to the full length form before the user starts editing, then posts a
			// message to the edit control's window.
			FDisplayFullLength = true;
			UpdateL();
			Borland.Vcl.Units.Windows.PostMessage(editLength.Handle, 177, IntPtr.Zero, new IntPtr(-1));
		}

		public void editLengthExit(object Sender){
			// If the text is not a number, L is left unchanged and the box just returns to the
			// normal form.
			if (Galretia.Units.GeneralTools.IsDouble(editLength.Text, true)){
				// Unit kind 1 is the same kind DlgSetup uses for the Label5 caption and UpdateL
				// uses to display L.
				double hh = ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetProgramUnit(1, StringToFloat(editLength.Text));
				// The offset is the change in length, so it must be worked out before L is
				// overwritten: going from L = 20 to 25 offsets the elements by 5.
				FTrain.OffsetElements(checked(hh - FTrain.L));
				FTrain.L = hh;
			}
			FDisplayFullLength = false;
			UpdateL();
		}
	
		/// <summary>
		/// Nothing happens if the dialog is cancelled or the chosen file does not exist.
		/// </summary>
		public void btnImportClick(object Sender){
			try {
				TOpenDialog d = MainFormInterface.GetOpenDialog();
				MainFormInterface.SetInitialDir(d, Diamonds.Units.INIOp.GetPreferencePath());
				d.Filter = "text files (*.txt)|*.txt"; d.DefaultExt = "*.txt";
				d.Title = "Import load train definition";
				d.FileName = "";
				if (d.Execute()){
					string fname = d.FileName;
					if (File.Exists(fname)){
						// The flag is cleared while the file is read and the spin box is set, then
						// restored before one full refresh.
						made = false;
						FTrain.ReadFromFile(fname);
						spinLoadCount.Value = FTrain.Elements != null ? FTrain.Elements.Length : 0;
						made = true;
						UpdateGUI();
					}
				}
			} 
			catch (Exception X){
				// Restores the flag on failure as well; otherwise later grid edits and refreshes
				// would be ignored.
				made = true;
				ErrorBox.Show(X, "");
			}
		}

		public void btnExportClick(object Sender){
			try {
				TSaveDialog d = MainFormInterface.GetSaveDialog();
				MainFormInterface.SetInitialDir(d, Diamonds.Units.INIOp.GetPreferencePath());
				d.Filter = "text files (*.txt)|*.txt"; d.DefaultExt = "*.txt";
				d.Title = "Export load train definition";
				// Adds the overwrite prompt to whatever options the shared save dialog already
				// has.
				d.Options = d.Options | TOpenOptions.ofOverwritePrompt;
				d.FileName = "";
				if (d.Execute()){
					FTrain.WriteToFile(d.FileName);
				}
			} 
			catch (Exception X){
				ErrorBox.Show(X, "");
			}
		}

		/// <summary>
		/// Key 27 closes the form and key 13 sets the modal result to OK, which also ends a modal
		/// dialog. The two checks are independent.
		/// </summary>
		public void spinLoadCountKeyDown(object Sender, ref ushort Key, TShiftState Shift){
			if (Key == 27){
				Close();
			}
			if (Key == 13){
				ModalResult = TModalResult.mrOk;
			}
		}

		/// <summary>
		/// Must run before the dialog is used, because it creates FTrain and the column list that
		/// drawing and editing index into. The made flag stays false until the end, so the control
		/// changes made here do not trigger refreshes.
		/// </summary>
		internal void DlgSetup(TTrain input){
			made = false;
			Taalbox1.Execute(MainFormInterface.GetLanguage(), false, MainFormInterface.GetDirectoryTaalbox());

			Label5.Caption = ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits(1, false);
			LocAxisRotX = MainFormInterface.GetRotationX();
			LocAxisRotY = MainFormInterface.GetRotationY();
			// The header row is 75 pixels high so it can hold the 28-pixel icons drawn around
			// top+30 and the title at top+55.
			StringGrid1.set_RowHeights(0, 75);

			// Eight columns: two lengths, three forces and three moments, in the order the header
			// icons use.
			Array.Resize(ref info, 8);

			info[0] = new TColumnInformation("d1", displType.dLength);
			info[1] = new TColumnInformation("d2", displType.dLength);
			info[2] = new TColumnInformation("Fx", displType.dLoad);
			info[3] = new TColumnInformation("Fy", displType.dLoad);
			info[4] = new TColumnInformation("Fz", displType.dLoad);
			info[5] = new TColumnInformation("Mx", displType.dMoment);
			info[6] = new TColumnInformation("My", displType.dMoment);
			info[7] = new TColumnInformation("Mz", displType.dMoment);

			FTrain = new TTrain();
			if (input != null){
				FTrain.Name = input.Name;
				FTrain.InGlobalCoordinateSystem = input.InGlobalCoordinateSystem;
				FTrain.L = input.L;
				// The spin box is set here, while made is still false, so UpdateGUI has no effect
				// yet.
				spinLoadCount.Value = input.Elements != null ? input.Elements.Length : 0;
				// Elements are sized with the already copied length L. Each
				// element is then copied by Assign, so the caller's train is not changed while the
				// dialog edits.
				FTrain.ChangeLength(input.Elements != null ? input.Elements.Length : 0, FTrain.L);
				// The loop count comes from FTrain.Elements after ChangeLength, and each element
				// is indexed in input.Elements with the same index.
				for (int i = 0; i <= (FTrain.Elements != null ? FTrain.Elements.Length : 0) - 1; i ++){
					FTrain.Elements[i].Assign(input.Elements[i]);
				}
			}
			else{
				// With no input train, a new train in global coordinates gets as many elements as
				// the spin box currently shows, with a length of 0.
				FTrain.InGlobalCoordinateSystem = true;
				FTrain.ChangeLength(spinLoadCount.Value, 0.0);
			}
			// Hooked up after the copy, so each later change that FTrain reports refreshes the
			// controls through TrainChanged.
			FTrain.OnChange = TrainChanged;
			made = true;
			UpdateGUI();
		}

		internal void TrainChanged(object sender){
			UpdateGUI();
		}

		/// <summary>
		/// Rotates P first about y by LocAxisRotY, then about x by LocAxisRotX, and the order
		/// changes the result. With LocAxisRotY = π/2 and LocAxisRotX = 0, the point (1,0,0)
		/// becomes (0,0,-1).
		/// </summary>
		internal void TransformationRotationXetY(ref Galretia.doublexyz P){
			Galretia.doublexyz r = new Galretia.doublexyz();
			// rotation about the y axis
			r.x = P.x * Math.Cos(LocAxisRotY) + P.z * Math.Sin(LocAxisRotY);
			r.y = P.y;
			r.z = -P.x * Math.Sin(LocAxisRotY) + P.z * Math.Cos(LocAxisRotY);
			P = r;
			// rotation about the x axis
			r.x = P.x;
			r.y = P.y * Math.Cos(LocAxisRotX) - P.z * Math.Sin(LocAxisRotX);
			r.z = P.y * Math.Sin(LocAxisRotX) + P.z * Math.Cos(LocAxisRotX);
			P = r;
		}
	

		/// <summary>
		/// Draws the three rotated unit axes in gray, each size pixels long. It then draws one of
		/// them as a coloured arrow: orientation 1 is x in red, 2 is y in green and 3 is z in blue.
		/// Screen y is subtracted because canvas y grows downward, and the z component of each
		/// rotated axis is dropped in the projection.
		/// </summary>
		internal void DrawPointLoad(int Orientation, TCanvas ACanvas, int cx, int cy, int size){
			TPoint a, p1, p2, p3;
			Galretia.doublexyz X = new Galretia.doublexyz(), y = new Galretia.doublexyz(), z = new Galretia.doublexyz();
			TColor bKleur, vKleur;
			bKleur = ACanvas.Pen.Color;
			vKleur = ACanvas.Brush.Color;
			X.x = 1.0; X.y = 0.0; X.z = 0.0; y.x = 0.0; y.y = 1.0; y.z = 0.0; z.x = 0.0; z.y = 0.0; z.z = 1.0;
			TransformationRotationXetY(ref X);
			TransformationRotationXetY(ref y);
			TransformationRotationXetY(ref z);
			a.X = cx;
			a.Y = cy;
			p1.X = a.X + (int)Math.Round(size * X.x);
			p1.Y = a.Y - (int)Math.Round(size * X.y);
			p2.X = a.X + (int)Math.Round(size * y.x);
			p2.Y = a.Y - (int)Math.Round(size * y.y);
			p3.X = a.X + (int)Math.Round(size * z.x);
			p3.Y = a.Y - (int)Math.Round(size * z.y);
			ACanvas.Pen.Color = clGray;
			ACanvas.Pen.Width = 1;
			ACanvas.MoveTo(a.X, a.Y);
			ACanvas.LineTo(p1.X, p1.Y);
			ACanvas.MoveTo(a.X, a.Y);
			ACanvas.LineTo(p2.X, p2.Y);
			ACanvas.MoveTo(a.X, a.Y);
			ACanvas.LineTo(p3.X, p3.Y);
			switch (Orientation){
				case 1:
					ACanvas.Pen.Color = clRed;
					ACanvas.Brush.Color = clRed;
					// The shaft runs out to 3/4 of size. The two head corners sit a third of the
					// way out, offset by size/4 to either side, perpendicular to the projected
					// axis.
					p1.X = a.X + (int)Math.Round(3 * size / 4.0 * X.x);
					p1.Y = a.Y - (int)Math.Round(3 * size / 4.0 * X.y);
					p2.X = a.X + (int)Math.Round(size / 3.0 * X.x) - (int)Math.Round(size / 4.0 * X.y);
					p2.Y = a.Y - (int)Math.Round(size / 3.0 * X.y) - (int)Math.Round(size / 4.0 * X.x);
					p3.X = a.X + (int)Math.Round(size / 3.0 * X.x) + (int)Math.Round(size / 4.0 * X.y);
					p3.Y = a.Y - (int)Math.Round(size / 3.0 * X.y) + (int)Math.Round(size / 4.0 * X.x);
					break;
				case 2:
					ACanvas.Pen.Color = clGreen;
					ACanvas.Brush.Color = clGreen;
					p1.X = a.X + (int)Math.Round(3 * size / 4.0 * y.x);
					p1.Y = a.Y - (int)Math.Round(3 * size / 4.0 * y.y);
					p2.X = a.X + (int)Math.Round(size / 3.0 * y.x) - (int)Math.Round(size / 4.0 * y.y);
					p2.Y = a.Y - (int)Math.Round(size / 3.0 * y.y) - (int)Math.Round(size / 4.0 * y.x);
					p3.X = a.X + (int)Math.Round(size / 3.0 * y.x) + (int)Math.Round(size / 4.0 * y.y);
					p3.Y = a.Y - (int)Math.Round(size / 3.0 * y.y) + (int)Math.Round(size / 4.0 * y.x);
					break;
				case 3:
					ACanvas.Pen.Color = clBlue;
					ACanvas.Brush.Color = clBlue;
					p1.X = a.X + (int)Math.Round(3 * size / 4.0 * z.x);
					p1.Y = a.Y - (int)Math.Round(3 * size / 4.0 * z.y);
					p2.X = a.X + (int)Math.Round(size / 3.0 * z.x) - (int)Math.Round(size / 4.0 * z.y);
					p2.Y = a.Y - (int)Math.Round(size / 3.0 * z.y) - (int)Math.Round(size / 4.0 * z.x);
					p3.X = a.X + (int)Math.Round(size / 3.0 * z.x) + (int)Math.Round(size / 4.0 * z.y);
					p3.Y = a.Y - (int)Math.Round(size / 3.0 * z.y) + (int)Math.Round(size / 4.0 * z.x);
					break;
			}
			// When the chosen axis points straight at the viewer, its projection rounds to the
			// centre and all four points coincide. The shaft is then drawn 6 pixels wide so it
			// still shows as a dot.
			if ((a.X == p1.X) && (p1.X == p2.X) && (p2.X == p3.X) && (a.Y == p1.Y) && (p1.Y == p2.Y) && (p2.Y == p3.Y)){
				ACanvas.Pen.Width = 6;
			}
			else{
				ACanvas.Pen.Width = 3;
			}
			ACanvas.MoveTo(a.X, a.Y);
			ACanvas.LineTo(p1.X, p1.Y);
			ACanvas.Pen.Width = 1;
			TPoint[] punten = new TPoint[3];
			punten[0] = a;
			punten[1] = p2;
			punten[2] = p3;
			// The filled triangle has its apex at the centre and its base at the size/3 corners,
			// so the head sits at the centre end of the shaft.
			ACanvas.Polygon(punten);
			ACanvas.Pen.Color = bKleur;
			ACanvas.Brush.Color = vKleur;
		}

		/// <summary>
		/// Draws the same gray axes, then a half circle of radius 3/4 size made of six 30-degree
		/// segments. The half circle lies in the plane of the two axes other than the chosen one:
		/// orientation 1 uses z and y, 2 uses z and x, and 3 uses x and y. A filled arrowhead is
		/// drawn at its end.
		/// </summary>
		internal void DrawMomentLoad(int Orientation, TCanvas ACanvas, int cx, int cy, int size){
			int i;
			TPoint cpunt, vpunt1, vpunt2, punt3, punt4 = new TPoint();
			TColor bKleur = ACanvas.Pen.Color;
			Galretia.doublexyz X = new Galretia.doublexyz(), y = new Galretia.doublexyz(), z = new Galretia.doublexyz();
			TColor vKleur = ACanvas.Brush.Color;
			X.x = 1; X.y = 0; X.z = 0; y.x = 0; y.y = 1; y.z = 0; z.x = 0; z.y = 0; z.z = 1;
			TransformationRotationXetY(ref X);
			TransformationRotationXetY(ref y);
			TransformationRotationXetY(ref z);
			cpunt.X = cx;
			cpunt.Y = cy;
			vpunt1.X = cpunt.X + (int)Math.Round(size * X.x);
			vpunt1.Y = cpunt.Y - (int)Math.Round(size * X.y);
			vpunt2.X = cpunt.X + (int)Math.Round(size * y.x);
			vpunt2.Y = cpunt.Y - (int)Math.Round(size * y.y);
			punt3.X = cpunt.X + (int)Math.Round(size * z.x);
			punt3.Y = cpunt.Y - (int)Math.Round(size * z.y);
			ACanvas.Pen.Color = clGray;
			ACanvas.Pen.Width = 1;
			ACanvas.MoveTo(cpunt.X, cpunt.Y);
			ACanvas.LineTo(vpunt1.X, vpunt1.Y);
			ACanvas.MoveTo(cpunt.X, cpunt.Y);
			ACanvas.LineTo(vpunt2.X, vpunt2.Y);
			ACanvas.MoveTo(cpunt.X, cpunt.Y);
			ACanvas.LineTo(punt3.X, punt3.Y);
			ACanvas.Pen.Width = 3;
			switch (Orientation){
				case 1:
					ACanvas.Pen.Color = clRed;
					ACanvas.Brush.Color = clRed;
					// After the last pass (i = 5, so the end angle is 6·π/6 = π), vpunt2 holds the
					// end point of the arc, and the arrowhead below is built from it.
					for (i = 0; i <= 5; ++i){
						vpunt1.X = cpunt.X - (int)Math.Round(3 * size / 4.0 * Math.Cos(i * Math.PI / 6.0) * z.x) - (int)Math.Round(3 * size / 4.0 * Math.Sin(i * Math.PI / 6.0) * y.x);
						vpunt1.Y = cpunt.Y + (int)Math.Round(3 * size / 4.0 * Math.Cos(i * Math.PI / 6.0) * z.y) - (int)Math.Round(3 * size / 4.0 * Math.Sin(i * Math.PI / 6.0) * y.y);
						vpunt2.X = cpunt.X - (int)Math.Round(3 * size / 4.0 * Math.Cos((i + 1) * Math.PI / 6.0) * z.x) - (int)Math.Round(3 * size / 4.0 * Math.Sin((i + 1) * Math.PI / 6.0) * y.x);
						vpunt2.Y = cpunt.Y + (int)Math.Round(3 * size / 4.0 * Math.Cos((i + 1) * Math.PI / 6.0) * z.y) - (int)Math.Round(3 * size / 4.0 * Math.Sin((i + 1) * Math.PI / 6.0) * y.y);
						ACanvas.MoveTo(vpunt1.X, vpunt1.Y);
						ACanvas.LineTo(vpunt2.X, vpunt2.Y);
					}
					vpunt2.X = vpunt2.X + (int)Math.Round(size / 3.0 * y.x);
					vpunt2.Y = vpunt2.Y + (int)Math.Round(size / 3.0 * y.y);
					punt3.X = vpunt2.X - (int)Math.Round(size / 4.0 * z.x) - (int)Math.Round(size / 3.0 * y.x);
					punt3.Y = vpunt2.Y + (int)Math.Round(size / 4.0 * z.y) - (int)Math.Round(size / 3.0 * y.y);
					punt4.X = vpunt2.X + (int)Math.Round(size / 4.0 * z.x) - (int)Math.Round(size / 3.0 * y.x);
					punt4.Y = vpunt2.Y - (int)Math.Round(size / 4.0 * z.y) - (int)Math.Round(size / 3.0 * y.y);
					break;
				case 2:
					ACanvas.Pen.Color = clGreen;
					ACanvas.Brush.Color = clGreen;
					for (i = 0; i <= 5; ++i){
						vpunt1.X = cpunt.X + (int)Math.Round(3 * size / 4.0 * Math.Cos(i * Math.PI / 6.0) * z.x) + (int)Math.Round(3 * size / 4.0 * Math.Sin(i * Math.PI / 6.0) * X.x);
						vpunt1.Y = cpunt.Y - (int)Math.Round(3 * size / 4.0 * Math.Cos(i * Math.PI / 6.0) * z.y) - (int)Math.Round(3 * size / 4.0 * Math.Sin(i * Math.PI / 6.0) * X.y);
						vpunt2.X = cpunt.X + (int)Math.Round(3 * size / 4.0 * Math.Cos((i + 1) * Math.PI / 6.0) * z.x) + (int)Math.Round(3 * size / 4.0 * Math.Sin((i + 1) * Math.PI / 6.0) * X.x);
						vpunt2.Y = cpunt.Y - (int)Math.Round(3 * size / 4.0 * Math.Cos((i + 1) * Math.PI / 6.0) * z.y) - (int)Math.Round(3 * size / 4.0 * Math.Sin((i + 1) * Math.PI / 6.0) * X.y);
						ACanvas.MoveTo(vpunt1.X, vpunt1.Y);
						ACanvas.LineTo(vpunt2.X, vpunt2.Y);
					}
					vpunt2.X = vpunt2.X - (int)Math.Round(size / 3.0 * X.x);
					vpunt2.Y = vpunt2.Y + (int)Math.Round(size / 3.0 * X.y);
					punt3.X = vpunt2.X + (int)Math.Round(size / 4.0 * z.x) + (int)Math.Round(size / 3.0 * X.x);
					punt3.Y = vpunt2.Y - (int)Math.Round(size / 4.0 * z.y) - (int)Math.Round(size / 3.0 * X.y);
					punt4.X = vpunt2.X - (int)Math.Round(size / 4.0 * z.x) + (int)Math.Round(size / 3.0 * X.x);
					punt4.Y = vpunt2.Y + (int)Math.Round(size / 4.0 * z.y) - (int)Math.Round(size / 3.0 * X.y);
					break;
				case 3:
					ACanvas.Pen.Color = clBlue;
					ACanvas.Brush.Color = clBlue;
					for (i = 0; i <= 5; ++i){
						vpunt1.X = cpunt.X + (int)Math.Round(3 * size / 4.0 * Math.Cos(i * Math.PI / 6.0) * X.x) - (int)Math.Round(3 * size / 4.0 * Math.Sin(i * Math.PI / 6.0) * y.x);
						vpunt1.Y = cpunt.Y - (int)Math.Round(3 * size / 4.0 * Math.Cos(i * Math.PI / 6.0) * X.y) - (int)Math.Round(3 * size / 4.0 * Math.Sin(i * Math.PI / 6.0) * y.y);
						vpunt2.X = cpunt.X + (int)Math.Round(3 * size / 4.0 * Math.Cos((i + 1) * Math.PI / 6.0) * X.x) - (int)Math.Round(3 * size / 4.0 * Math.Sin((i + 1) * Math.PI / 6.0) * y.x);
						vpunt2.Y = cpunt.Y - (int)Math.Round(3 * size / 4.0 * Math.Cos((i + 1) * Math.PI / 6.0) * X.y) - (int)Math.Round(3 * size / 4.0 * Math.Sin((i + 1) * Math.PI / 6.0) * y.y);
						ACanvas.MoveTo(vpunt1.X, vpunt1.Y);
						ACanvas.LineTo(vpunt2.X, vpunt2.Y);
					}
					vpunt2.X = vpunt2.X + (int)Math.Round(size / 3.0 * y.x);
					vpunt2.Y = vpunt2.Y + (int)Math.Round(size / 3.0 * y.y);
					punt3.X = vpunt2.X + (int)Math.Round(size / 4.0 * X.x) - (int)Math.Round(size / 3.0 * y.x);
					punt3.Y = vpunt2.Y - (int)Math.Round(size / 4.0 * X.y) - (int)Math.Round(size / 3.0 * y.y);
					punt4.X = vpunt2.X - (int)Math.Round(size / 4.0 * X.x) - (int)Math.Round(size / 3.0 * y.x);
					punt4.Y = vpunt2.Y + (int)Math.Round(size / 4.0 * X.y) - (int)Math.Round(size / 3.0 * y.y);
					break;
			}
			// The arc was drawn with a 3-pixel pen; the head outline goes back to 1 pixel.
			ACanvas.Pen.Width = 1;
			TPoint[] punten = new TPoint[3];
			punten[0] = vpunt2;
			punten[1] = punt3;
			punten[2] = punt4;
			ACanvas.Polygon(punten);
			ACanvas.Pen.Color = bKleur;
			ACanvas.Brush.Color = vKleur;
		}

		/// <summary>
		/// Draws a fixed-size pixel icon around (cx, cy): a track with end ticks at x+4 and x-17,
		/// three black shapes, and one shape in the colour from ColorTool. It then adds a gray
		/// dimension marker whose side depends on Position. Position 0 puts the marker at x+4 and 1
		/// at x-17, so the two header columns differ only by the end the marker starts from.
		/// </summary>
		internal void DrawTrain(int Position, TCanvas ACanvas, int cx, int cy){
			TPoint[] GRID_WAGON = new TPoint[4];
			TPoint cpunt;
			TColor cl1 = ACanvas.Pen.Color, cl2 = ACanvas.Brush.Color;
			cpunt.X = cx;
			cpunt.Y = cy;
			ACanvas.Pen.Color = clBlack;
			ACanvas.Brush.Color = clBlack;
			ACanvas.Pen.Width = 1;
			ACanvas.MoveTo(cpunt.X + 4, cpunt.Y + 3);
			ACanvas.LineTo(cpunt.X + 4, cpunt.Y + 6);
			ACanvas.MoveTo(cpunt.X + 4, cpunt.Y + 4);
			ACanvas.LineTo(cpunt.X - 17, cpunt.Y + 4);
			ACanvas.MoveTo(cpunt.X - 17, cpunt.Y + 3);
			ACanvas.LineTo(cpunt.X - 17, cpunt.Y + 6);
			GRID_WAGON[0].X = cpunt.X + 6;
			GRID_WAGON[0].Y = cpunt.Y + 3;
			GRID_WAGON[1].X = GRID_WAGON[0].X + 1;
			GRID_WAGON[1].Y = GRID_WAGON[0].Y;
			GRID_WAGON[2].X = GRID_WAGON[1].X;
			GRID_WAGON[2].Y = GRID_WAGON[1].Y + 2;
			GRID_WAGON[3].X = GRID_WAGON[0].X;
			GRID_WAGON[3].Y = GRID_WAGON[2].Y;
			ACanvas.Polygon(GRID_WAGON);
			GRID_WAGON[0].X = cpunt.X + 9;
			GRID_WAGON[0].Y = cpunt.Y + 3;
			GRID_WAGON[1].X = GRID_WAGON[0].X + 1;
			GRID_WAGON[1].Y = GRID_WAGON[0].Y;
			GRID_WAGON[2].X = GRID_WAGON[1].X;
			GRID_WAGON[2].Y = GRID_WAGON[1].Y + 2;
			GRID_WAGON[3].X = GRID_WAGON[0].X;
			GRID_WAGON[3].Y = GRID_WAGON[2].Y;
			ACanvas.Polygon(GRID_WAGON);
			// Array.Resize keeps the first four points, but all seven are assigned again before
			// the next polygon is drawn.
			Array.Resize(ref GRID_WAGON, 7);
			GRID_WAGON[0].X = cpunt.X + 12;
			GRID_WAGON[0].Y = cpunt.Y + 3;
			GRID_WAGON[1].X = GRID_WAGON[0].X + 2;
			GRID_WAGON[1].Y = GRID_WAGON[0].Y;
			GRID_WAGON[2].X = GRID_WAGON[1].X;
			GRID_WAGON[2].Y = GRID_WAGON[1].Y - 2;
			GRID_WAGON[3].X = GRID_WAGON[2].X + 3;
			GRID_WAGON[3].Y = GRID_WAGON[2].Y + 3;
			GRID_WAGON[4].X = GRID_WAGON[2].X;
			GRID_WAGON[4].Y = GRID_WAGON[3].Y + 3;
			GRID_WAGON[5].X = GRID_WAGON[4].X;
			GRID_WAGON[5].Y = GRID_WAGON[4].Y - 2;
			GRID_WAGON[6].X = GRID_WAGON[0].X;
			GRID_WAGON[6].Y = GRID_WAGON[5].Y;
			ACanvas.Polygon(GRID_WAGON);
			ACanvas.Pen.Color = Diamonds.Units.ColorTool.GetGalreTiaColor();
			ACanvas.Brush.Color = Diamonds.Units.ColorTool.GetGalreTiaColor();
			GRID_WAGON[0].X = cpunt.X - 4;
			GRID_WAGON[0].Y = cpunt.Y + 1;
			GRID_WAGON[1].X = GRID_WAGON[0].X + 2;
			GRID_WAGON[1].Y = GRID_WAGON[0].Y - 3;
			GRID_WAGON[2].X = GRID_WAGON[1].X - 2;
			GRID_WAGON[2].Y = GRID_WAGON[1].Y;
			GRID_WAGON[3].X = GRID_WAGON[2].X;
			GRID_WAGON[3].Y = GRID_WAGON[2].Y - 12;
			GRID_WAGON[4].X = GRID_WAGON[3].X - 0;
			GRID_WAGON[4].Y = GRID_WAGON[3].Y;
			GRID_WAGON[5].X = GRID_WAGON[4].X;
			GRID_WAGON[5].Y = GRID_WAGON[2].Y;
			GRID_WAGON[6].X = GRID_WAGON[5].X - 2;
			GRID_WAGON[6].Y = GRID_WAGON[5].Y;
			ACanvas.Polygon(GRID_WAGON);
			ACanvas.Pen.Color = clGray;
			switch (Position){
				case 0:{
					ACanvas.MoveTo(cpunt.X + 4, cpunt.Y);
					ACanvas.LineTo(cpunt.X + 4, cpunt.Y - 13);
					ACanvas.MoveTo(cpunt.X + 4, cpunt.Y - 10);
					ACanvas.LineTo(cpunt.X - 4, cpunt.Y - 10);
					ACanvas.MoveTo(cpunt.X + 6, cpunt.Y - 12);
					ACanvas.LineTo(cpunt.X + 1, cpunt.Y - 7);
					break;}
				case 1:{
					ACanvas.MoveTo(cpunt.X - 17, cpunt.Y);
					ACanvas.LineTo(cpunt.X - 17, cpunt.Y - 13);
					ACanvas.MoveTo(cpunt.X - 17, cpunt.Y - 10);
					ACanvas.LineTo(cpunt.X - 4, cpunt.Y - 10);
					ACanvas.MoveTo(cpunt.X - 15, cpunt.Y - 12);
					ACanvas.LineTo(cpunt.X - 20, cpunt.Y - 7);
					break;}
			}
			// This gray stroke is drawn for every Position, after the position-specific marker.
			ACanvas.MoveTo(cpunt.X - 2, cpunt.Y - 12);
			ACanvas.LineTo(cpunt.X - 7, cpunt.Y - 7);
			ACanvas.Pen.Color = cl1;
			ACanvas.Brush.Color = cl2;
		}

		/// <summary>
		/// Does nothing while made is false. Otherwise it writes every control from FTrain,
		/// repaints the grid and enables Button1 only when the train contains loads.
		/// </summary>
		internal void UpdateGUI(){
			if (made){
				editName.Text = FTrain.Name;
				rbGlobal.Checked = FTrain.InGlobalCoordinateSystem;
				rbLocal.Checked = !FTrain.InGlobalCoordinateSystem;
				UpdateL();
				spinLoadCount.Value = FTrain.Elements != null ? FTrain.Elements.Length : 0;
				StringGrid1.Repaint();
				Button1.Enabled = FTrain.ContainsLoads();
			}
		}
	
		internal void UpdateL(){
			// The text depends on FDisplayFullLength, so entering and leaving the box reformats
			// the same L differently.
			editLength.Text = ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit(1, FTrain.L, FDisplayFullLength);
		}

		/// <summary>
		/// The setter only replaces the reference. Unlike DlgSetup, it neither refreshes the
		/// controls nor hooks OnChange.
		/// </summary>
		[Browsable(false)]
		public TTrain Train{
			get{ return FTrain; }
			set{ FTrain = value; }
		}
	
		/// <summary>
		/// Does no setup of its own; DlgSetup does all initialisation.
		/// </summary>
		public TTrainDefinitionDialog(Component AOwner): base(AOwner){
		}
	}
}
