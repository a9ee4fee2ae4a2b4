/*
 * Shows a bar or plate cross-section with a uniform temperature value and its linear gradients,
 * drawn into an off-screen bitmap, with the values at the section edges written into static texts.
 * SetSection keeps one section, reads its outline extents and centroid offset G, computes the
 * scale and calls Draw. Draw paints the section and then calls DrawTemperature, which maps section
 * coordinates to pixels through ToCanvasX and ToCanvasY and places labels with
 * SetStaticTextPosition. The value setters and the resize handlers redraw; until a section is set,
 * Draw paints an empty bitmap. The copy button forwards clicks to a single stored handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

using static Diamonds.Units.MainInterface;
using GalreTia.UBSM.General;
using static GalreTia.UBSM.Tools.Sections;
using GalreTia;
using Galretia;

namespace Frm_TemperatureLoad
{
	[TUnitName("Frm_TemperatureLoad")]
	public class TTemperatureLoadFrame : TFrame
	{
	
	/// <summary>
	/// allowed holds the flags DrawTemperature checks before drawing each label pair; XMax and
	/// YMax, with XMin and YMin further down, are the current section's outline extents in section
	/// units.
	/// </summary>
	public TStaticText StaticText1;		public TStaticText StaticText2;		public TStaticText StaticText3;		public TStaticText StaticText4;		public TImage imgDrawingArea;		public TPanel pnlSections;		public TLabel Label5;		public TImage Image2;		public TImage Image3;		public TLabel lblYgrad;		public TImage Image4;		public TLabel lblZgrad;		public TStaticText stxTitle;		public TPanel Panel1;		public TPanel Panel2;		public TSpeedButton SpeedButton2;		public Diamonds.STemperatureLoadsAllowed allowed;		double XMax;		double YMax;	
	// 	Shows and draws the loads
		
        public void FrameResize(object Sender)
        {
	// The image size may have changed, so the scale is recomputed from the stored extents before
	// redrawing; with no section set the extents are zero and GetScale returns its fallback.
	scale = GetScale(XMin, XMax, YMin, YMax);
	Draw();
}

        public void Panel2Resize(object Sender)
        {
	// Same recomputation as FrameResize, run when Panel2 is resized.
	scale = GetScale(XMin, XMax, YMin, YMax);
	Draw();
}

/// <summary>
/// The value at the centroid equals total, and each gradient is the full difference across the
/// section: top minus bottom is gradientZ, right minus left is gradientY. Markers go on the bitmap,
/// while the labels are static texts placed in their parent control.
/// </summary>
internal void DrawTemperature(double total, double gradientY, double gradientZ, Galretia.doublexy G, double xMin, double xMax, double yMin, double yMax, double scale, Diamonds.STemperatureLoadsAllowed allowed, TCanvas canvas)
{
	
	double _val = 0;
	
	// Bundles canvas, scale and extents for the static coordinate helpers, which all take it by
	// ref.
	DrawingContext _f = new DrawingContext();
	
    _f.canvas = canvas;
    _f.scale = scale;
    _f.yMax = yMax;
    _f.yMin = yMin;
    _f.xMax = xMax;
    _f.xMin = xMin;
	
	// grijs vak
	_f.canvas.Brush.Style = TBrushStyle.bsClear;
	_f.canvas.Pen.Color = TColor.clGray;
	_f.canvas.Pen.Style = TPenStyle.psDot;
    // The right and bottom corners get +1 because the canvas rectangle leaves out its last column
    // and row.
    _f.canvas.Rectangle((int)(ToCanvasX(ref _f, this, _f.xMin)), (int)(ToCanvasY(ref _f, this, _f.yMax)), (int)((ToCanvasX(ref _f, this, _f.xMax)) + 1), (int)((ToCanvasY(ref _f, this, _f.yMin)) + 1));
	_f.canvas.Pen.Color = TColor.clBlack;
	_f.canvas.Pen.Style = TPenStyle.psSolid;
	
	double hy=0, hz=0;
	
	// hy and hz give the centroid's position as a fraction of width and height, since G is added
	// to the minimum corner. Example: G.x 40 on extents 0..200 gives hy 0.2.
	hy = G.x / (_f.xMax - _f.xMin);
    hz = G.y / (_f.yMax - _f.yMin);
	
	// The Z gradient flag draws the top and bottom values, the Y gradient flag the left and right
	// ones, each on its own.
	if ((allowed & Diamonds.STemperatureLoadsAllowed.tlaGradientZ) != 0) {

		// The Z pair is drawn only when the positive or negative flag is also set.
		if (((allowed & Diamonds.STemperatureLoadsAllowed.tlaPositive) != 0) || ((allowed & Diamonds.STemperatureLoadsAllowed.tlaNegative) != 0)) {
			// bovenkant
			DrawPixel(this, ref _f, _f.xMin + G.x, _f.yMin, TColor.clRed);

			// Example: total 20, gradientZ 10, hz 0.4 gives 20 + 10 * 0.6 = 26 here and 20 - 10 *
			// 0.4 = 16 below, a difference of exactly 10.
			_val = total + (gradientZ * (1 - hz));
			// The anchor sits 3 pixels left of and above the marker column at the top edge;
			// tpLeftTop makes the label end at that point.
			TPoint pos = TPoint.Create((int)(ToCanvasX(ref _f, this, _f.xMin + G.x)) - 3, (int)(ToCanvasY(ref _f, this, _f.yMax)) - 3);
			// The point is in imgDrawingArea client pixels; going through screen coordinates
			// re-expresses it in the static text's parent, where Left and Top are measured.
			pos = StaticText1.Parent.ScreenToClient(this.imgDrawingArea.ClientToScreen(pos));
			StaticText1.Visible = true;
			// The sign comes from GetSign and the magnitude from Math.Abs, so a negative value
			// shows a single minus and zero shows plus.
			SetStaticTextPosition(GetSign(_val) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit((Int32)EUnitType.uStress, Math.Abs(_val), false) + " " + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits((Int32)EUnitType.uStress, false), pos, ETextPosition.tpLeftTop, ref StaticText1);

			// onderkant
			DrawPixel(this, ref _f, _f.xMin + G.x, _f.yMax, TColor.clRed);

			_val = total - (gradientZ * hz);
			// The anchor is 3 pixels below the bottom edge, and tpLeftBottom puts the label's top
			// there.
			pos = TPoint.Create((int)(ToCanvasX(ref _f, this, _f.xMin + G.x)) - 3, (int)(ToCanvasY(ref _f, this, _f.yMin)) + 3);
			pos = StaticText2.Parent.ScreenToClient(this.imgDrawingArea.ClientToScreen(pos));
			StaticText2.Visible = true;
			SetStaticTextPosition(GetSign(_val) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit((Int32)EUnitType.uStress, Math.Abs(_val), false) + " " + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits((Int32)EUnitType.uStress, false), pos, ETextPosition.tpLeftBottom, ref StaticText2);
		}
	}
	
		// Unlike the Z pair, the Y pair needs no positive or negative flag.
		if ((allowed & Diamonds.STemperatureLoadsAllowed.tlaGradientY) != 0) {

			// linkerkant
			DrawPixel(this, ref _f, _f.xMin, _f.yMin + G.y, TColor.clRed);

			// Example: total 20, gradientY 10, hy 0.2 gives 18 on the left and 20 + 10 * 0.8 = 28
			// on the right.
			_val = total - (gradientY * hy);
			TPoint pos = TPoint.Create((int)(ToCanvasX(ref _f, this, _f.xMin)) - 3, (int)(ToCanvasY(ref _f, this, _f.yMin + G.y)) - 3);
			pos = StaticText3.Parent.ScreenToClient(this.imgDrawingArea.ClientToScreen(pos));
			StaticText3.Visible = true;
			SetStaticTextPosition(GetSign(_val) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit((Int32)EUnitType.uStress, Math.Abs(_val), false) + " " + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits((Int32)EUnitType.uStress, false), pos, ETextPosition.tpLeftTop, ref StaticText3);

			// rechterkant
			DrawPixel(this, ref _f, _f.xMax, _f.yMin + G.y, TColor.clRed);

			_val = total + (gradientY * (1 - hy));
			// The right label starts 3 pixels right of the right edge, as tpRightTop puts its left
			// side at the anchor.
			pos = TPoint.Create((int)(ToCanvasX(ref _f, this, _f.xMax)) + 3, (int)(ToCanvasY(ref _f, this, _f.yMin + G.y)) - 3);
			pos = StaticText4.Parent.ScreenToClient(this.imgDrawingArea.ClientToScreen(pos));
			StaticText4.Visible = true;
			SetStaticTextPosition(GetSign(_val) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit((Int32)EUnitType.uStress, Math.Abs(_val), false) + " " + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits((Int32)EUnitType.uStress, false), pos, ETextPosition.tpRightTop, ref StaticText4);
		}
		// Restores the solid brush that was switched to clear for the dotted outline.
		_f.canvas.Brush.Style = TBrushStyle.bsSolid;
}

/// <summary>
/// The field is stored before Draw because Draw reads Total; Label5 then shows the signed value in
/// user stress units.
/// </summary>
internal void SetTotal(double value)
{
	FTotal = value;
	Draw();
	Label5.Caption = GetSign(value) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit((Int32)EUnitType.uStress, Math.Abs(value), false) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits((Int32)EUnitType.uStress, false);
}

/// <summary>
/// Used only for plate sections, where Draw passes it in the Z gradient slot; no label shows it.
/// </summary>
internal void SetGradient(double value)
{
	FGradient = value;
	Draw();
}

internal void SetGradientZ(double value)
{
	FGradientZ = value;
	Draw();
	lblZgrad.Caption = GetSign(value) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit((Int32)EUnitType.uStress, Math.Abs(value), false) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits((Int32)EUnitType.uStress, false);
}

internal void SetGradientY(double value)
{
	FGradientY = value;
	Draw();
	lblYgrad.Caption = GetSign(value) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit((Int32)EUnitType.uStress, Math.Abs(value), false) + ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits((Int32)EUnitType.uStress, false);
}

/// <summary>
/// Shows or hides both panels at once without redrawing.
/// </summary>
internal void SetShowValues(bool value)
{
	FShowValues = value;
	this.pnlSections.Visible = FShowValues;
	this.Panel1.Visible = FShowValues;
}

/// <summary>
/// Takes effect on the next Draw, which shows or hides SpeedButton2.
/// </summary>
internal void SetShowCopyBtn(bool value)
{
	FShowCopyBtn = value;
}

    /// <summary>
    /// Fields are set directly, so the panel visibility applied by SetShowValues is not applied
    /// here.
    /// </summary>
    public TTemperatureLoadFrame(Component AOwner) : base(AOwner)
	{
		FTotal = 0;
		FGradient = 0;
		FGradientY = 0;
		FGradientZ = 0;
		FShowValues = false;
		FShowCopyBtn = true;
	}
	
	// Frame destructor
	public override void Destroy()
	{
		// Disposed_ makes repeated calls run the base destructor only once.
		if(!Disposed_) {
			base.Destroy();
			Disposed_ = true;
		}
	}
	
	// Paint control
	public void Draw()
	{
		TBitmap bmp = null;
		// A fresh bitmap the size of the image is built on every call and then assigned to the
		// image.
		bmp = new TBitmap();
		bmp.SetSize(imgDrawingArea.Width, imgDrawingArea.Height);
		if (barSection != null) {
			// Bar sections use both the Y and Z gradients.
			barSection.PaintSection(bmp.Canvas, imgDrawingArea.Height, imgDrawingArea.Width, this.Color, 1, Standards.EuroCode, System.Guid.Empty, true);
			DrawTemperature(this.Total, this.GradientY, this.GradientZ, G, XMin, XMax, YMin, YMax, scale, this.allowed, bmp.Canvas);
		}
		if (plateSection != null) {
			plateSection.paintSection(bmp.Canvas, imgDrawingArea.Height, imgDrawingArea.Width, this.Color);
			// Plates get a zero Y gradient, so the left and right labels, when drawn, both show
			// Total.
			DrawTemperature(Total, 0, Gradient, G, XMin, XMax, YMin, YMax, scale, allowed, bmp.Canvas);
		}
		imgDrawingArea.Repaint();
		imgDrawingArea.Picture.Bitmap = bmp;
		// The title is language string 1489 formatted with a converted stress value and the user's
		// stress unit.
		stxTitle.Caption = Borland.Vcl.Units.SysUtils.Format(MainFormInterface.GetLanguageString(1489), new object[]{((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUserUnit((Int32)EUnitType.uStress, 20, false), ((TBasicUnits)MainFormInterface.GetUnitsParameters()).GetUnits((Int32)EUnitType.uStress, false)});
		// Centres the title horizontally in the frame and sets it half its own height from the
		// top.
		stxTitle.Left = (int)System.Math.Round((this.Width - stxTitle.Width) * 0.5);
		stxTitle.Top = (int)System.Math.Round(stxTitle.Height * 0.5);
		if (this.FShowCopyBtn) {
			this.SpeedButton2.Visible = true;
			// Puts the copy button flush with the image's bottom-right corner.
			this.SpeedButton2.Left = this.imgDrawingArea.Left + this.imgDrawingArea.Width - this.SpeedButton2.Width;
			this.SpeedButton2.Top = this.imgDrawingArea.Top + this.imgDrawingArea.Height - this.SpeedButton2.Height;
		} else {
			this.SpeedButton2.Visible = false;
		}
	}
	
	public void SetSection(Galretia.TSection section)
	{
		// A null section is ignored and the previous section stays.
		if (section != null) {
			// Clearing the plate slot makes Draw take only the bar path; extents, scale and G must
			// all be set before Draw, which reads them.
			this.plateSection = null;
			this.barSection = section;
			Galretia.TSectionTools.GetOutlineMax(Galretia.TSectionTools.gx.th, section, ref XMin, ref XMax, ref YMin, ref YMax, SectionQuality.sqNormal, EUnitType.uDimension);
			scale = GetScale(XMin, XMax, YMin, YMax);
			// G is taken from GetYs and GetZs; DrawTemperature adds it to XMin and YMin, treating
			// it as an offset from the minimum corner.
			G.x = section.GetYs(Standards.EuroCode, section.DefaultMaterial);
			G.y = section.GetZs(Standards.EuroCode, section.DefaultMaterial);
			Draw();
		}
	}
	
	public void SetSection(GalreTia.TPlateSection section)
	{
		if (section != null) {
			this.barSection = null;
			// Unlike the bar overload, stores a new instance filled through Assign instead of the
			// caller's object.
			this.plateSection = new GalreTia.TPlateSection(null);
			this.plateSection.Assign(section);
			// This call takes its arguments in the order xMin, yMin, xMax, yMax.
			section.getClipRectangle(ref XMin, ref YMin, ref XMax, ref YMax);
			scale = GetScale(XMin, XMax, YMin, YMax);
			G = section.getG();
			Draw();
		}
	}
	
	/// <summary>
	/// Pixels per section unit with 50 pixels of margin in total; the smaller axis scale keeps the
	/// aspect ratio. Example: a 450x350 image and a 200x100 section give scaleX 2 and scaleY 3, so
	/// 2. A zero extent makes a scale infinite or NaN, and 0.0001 is returned instead.
	/// </summary>
	internal double GetScale(double xMin, double xMax, double yMin, double yMax)
	{
        double result;
        double scaleX = (imgDrawingArea.Width - 50) / (xMax - xMin);
        double scaleY = (imgDrawingArea.Height - 50) / (yMax - yMin);
        if (!double.IsNaN(scaleX) && !double.IsInfinity(scaleX) && !double.IsNaN(scaleY) && !double.IsInfinity(scaleY)) {
            result = Math.Min(scaleX, scaleY);
        } else {
            result = 0.0001;
        }
        return result;
}

	// Drawing state shared by the coordinate helpers
	private struct DrawingContext
	{
		public TCanvas canvas;
		public double scale;
		public double xMin;
		public double xMax;
		public double yMin;
		public double yMax;
	}

	/// <summary>
	/// Maps the extent midpoint to the image centre. Example: width 450, extents 0..200, scale 2:
	/// val 200 gives 225 + 100 * 2 = 425.
	/// </summary>
	private static int ToCanvasX(ref DrawingContext _f, TTemperatureLoadFrame Self, double val)
	{
		int result;
		result = (int)(System.Math.Round(Self.imgDrawingArea.Width / 2.0 + ((val - ((_f.xMin + _f.xMax) / 2)) * _f.scale)));
		return result;
	}

	/// <summary>
	/// Subtracts because canvas Y grows downward, so larger values land higher. Example: height
	/// 350, extents 0..100, scale 2: val 100 gives 175 - 50 * 2 = 75.
	/// </summary>
	private static int ToCanvasY(ref DrawingContext _f, TTemperatureLoadFrame Self, double val)
	{
		int result;
		result = (int)(System.Math.Round(Self.imgDrawingArea.Height / 2.0 - ((val - ((_f.yMin + _f.yMax) / 2)) * _f.scale)));
		return result;
	}

	/// <summary>
	/// Paints a 3x3 block of nine pixels centred on the mapped point.
	/// </summary>
	private static void DrawPixel(TTemperatureLoadFrame Self, ref DrawingContext _f, double x, double y, TColor color)
	{
		int xpos = ToCanvasX(ref _f, Self, x);
		int ypos = ToCanvasY(ref _f, Self, y);
		_f.canvas.set_Pixels(xpos - 1, ypos - 1, color);
		_f.canvas.set_Pixels(xpos, ypos - 1, color);
		_f.canvas.set_Pixels(xpos + 1, ypos - 1, color);
		_f.canvas.set_Pixels(xpos - 1, ypos, color);
		_f.canvas.set_Pixels(xpos, ypos, color);
		_f.canvas.set_Pixels(xpos + 1, ypos, color);
		_f.canvas.set_Pixels(xpos - 1, ypos + 1, color);
		_f.canvas.set_Pixels(xpos, ypos + 1, color);
		_f.canvas.set_Pixels(xpos + 1, ypos + 1, color);	}

// 	current variables

	double XMin;
	/// <summary>
	/// Extents and G stay zero until SetSection fills them.
	/// </summary>
	double YMin;
	/// <summary>
	/// After SetSection at most one of barSection and plateSection is set, and Draw chooses its
	/// painting path by which one is non-null.
	/// </summary>
	Galretia.TSection barSection;
	TPlateSection plateSection;
	double scale;
	Galretia.doublexy G;
	/// <summary>
	/// Backing fields for the properties below.
	/// </summary>
	double FTotal, FGradient, FGradientY, FGradientZ;
	bool FShowValues, FShowCopyBtn;
	TCopyTemperatureLoadClick FCopyTemperatureLoadClick;
	
	// Convert value to string with plus or minus sign
	internal string GetSign(double value)
	{
		// Zero, negative zero and NaN all yield plus, since none of them compares below 0.
		string result;
		if (value < 0) {
			result = "-";
		} else {
			result = "+";
		}
		return result;
	}
	
	// Set position of staticText

	internal void SetStaticTextPosition(string text, TPoint pt, ETextPosition position, ref TStaticText stt)
	{
		int x = 0;
		int y = 0;
	
		stt.Caption = text;
	
		// horizontal position
		switch (position) {
			case ETextPosition.tpLeftTop:
			case ETextPosition.tpLeftMiddle:
			case ETextPosition.tpLeftBottom:
				stt.Alignment = TAlignment.taRightJustify;
				x = pt.X - stt.Width;
				break;
			case ETextPosition.tpCenterTop:
			case ETextPosition.tpCenterMiddle:
			case ETextPosition.tpCenterBottom:
				stt.Alignment = TAlignment.taCenter;
				x = (int)(pt.X - System.Math.Round(stt.Width / 2.0));
				break;
			case ETextPosition.tpRightTop:
			case ETextPosition.tpRightMiddle:
			case ETextPosition.tpRightBottom:
				stt.Alignment = TAlignment.taLeftJustify;
				x = pt.X;
				break;
			default:
				break;
		}
		
		// vertical position
		switch (position) {
			case ETextPosition.tpLeftTop:
			case ETextPosition.tpCenterTop:
			case ETextPosition.tpRightTop:
				y = pt.Y - stt.Height;
				break;
			case ETextPosition.tpLeftMiddle:
			case ETextPosition.tpCenterMiddle:
			case ETextPosition.tpRightMiddle:
				y = (int)(pt.Y - System.Math.Round(stt.Height / 2.0));
				break;
			case ETextPosition.tpLeftBottom:
			case ETextPosition.tpCenterBottom:
			case ETextPosition.tpRightBottom:
				y = pt.Y;
				break;
			default:
				break;
		}

		stt.Left = x;
		stt.Top = y;

		// position inside area	
		stt.Left = Math.Max(0, Math.Min(stt.Parent.ClientWidth - stt.Width, stt.Left));
		stt.Top = Math.Max(0, Math.Min(stt.Parent.ClientHeight - stt.Height, stt.Top));
	}
	
	
	/// <summary>
	/// Each setter goes through its Set method, so assigning Total, Gradient, GradientY or
	/// GradientZ redraws; the attribute hides these from the designer's property list.
	/// </summary>
	[Browsable(false)]
	public double Total
	{
		get
		{
			double Result = FTotal;
			return Result;
		}

		set {  SetTotal(value);  }
	}

	[Browsable(false)]
	public double Gradient
	{
		get
		{
			double Result = FGradient;
			return Result;
		}

		set {  SetGradient(value);  }
	}

	[Browsable(false)]
	public double GradientY
	{
		get
		{
			double Result = FGradientY;
			return Result;
		}

		set {  SetGradientY(value);  }
	}

	[Browsable(false)]
	public double GradientZ
	{
		get
		{
			double Result = FGradientZ;
			return Result;
		}

		set {  SetGradientZ(value);  }
	}

	[Browsable(false)]
	public bool ShowValues
	{
		get
		{
			bool Result = FShowValues;
			return Result;
		}

		set {  SetShowValues(value);  }
	}

	[Browsable(false)]
	public bool ShowCopyBtn
	{
		get
		{
			bool Result = FShowCopyBtn;
			return Result;
		}

		set {  SetShowCopyBtn(value);  }
	}

	public TCopyTemperatureLoadClick get_CopyTemperatureLoadClick()
	{
		TCopyTemperatureLoadClick Result = FCopyTemperatureLoadClick;
		return Result;
	}

	public void set_CopyTemperatureLoadClick(TCopyTemperatureLoadClick Value)
	{
		FCopyTemperatureLoadClick = Value;
	}

	[Browsable(false)]
	public event TCopyTemperatureLoadClick CopyTemperatureLoadClick
	{
		add {  set_CopyTemperatureLoadClick(value);  }
		remove {  if (FCopyTemperatureLoadClick == value) { FCopyTemperatureLoadClick = null; }  }
	}

public void SpeedButton2Click(System.Object Sender)
{
	// Passes Sender through unchanged; with no handler set the click does nothing.
	if (FCopyTemperatureLoadClick != null) {
		FCopyTemperatureLoadClick(Sender);
	}
}

	}
}
