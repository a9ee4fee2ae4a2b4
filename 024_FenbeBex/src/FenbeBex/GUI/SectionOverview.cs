/*
 * Shows one section in a frame: a type picture, a grid of dimension descriptions, material, weight
 * and type labels, and a preview rendered in the background. Load(object) turns the gateway item
 * types it recognises into a TSection and hands it to Load(TSection), which fills the static parts
 * and sizes the grid columns. UpdatePreviewImage starts TSectionVisualiser.PaintAsync and arms
 * Timer1 so a loading caption appears if rendering takes a while. The render callback posts
 * message 1025 to the frame's window, and OnVisualisationReady then places the bitmap or shows a
 * failure caption. FSection, FMaterial and FMaxTextWidth are set by Load and read by the resize
 * and preview code.
 */
using System;
using System.Text;
using Galretia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Data;
using FenbeBex;
using System.Diagnostics;
using Borland.Vcl;
using GalreTia;
using Language;
using Borland.Delphi;

namespace FenbeBex.GUI
{
	using System.Runtime.InteropServices;
	
	
	#region TSectionOverviewFrame
	
	public partial class TSectionOverviewFrame : TFrame
	{
		public TLabel Label1;
		public TLabel Label2;
		public TPanel Panel1;
		public TPanel Panel2;
		public TLabel Label3;
		public TPanel Panel3;
		public TImage Image1;
		public TImage Image2;
		public TStringGrid StringGrid1;
		public TLabel Label4;
		public TLabel Label5;
		public TPanel Panel4;
		public TTimer Timer1;
		public TTaalbox Taalbox1;
		public TLabel Label6;
		
		/// <summary>
		/// Section currently shown; null means no preview is requested and the type label stays
		/// empty.
		/// </summary>
		internal TSection FSection;
		
		internal GalreTia.Gateway.Client.MaterialOverviewItem FMaterial;
		
		/// <summary>
		/// Widest dimension caption in pixels as measured on the grid canvas; reset by every Load
		/// and used by SetGridColWidths.
		/// </summary>
		internal int FMaxTextWidth;
		
		public TSectionOverviewFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Needs a window handle because both steps measure controls and the preview posts messages
		/// to Handle.
		/// </summary>
		public void FrameResize(object Sender)
		{
			if (HandleAllocated())
			{
				UpdatePreviewImage();
				SetGridColWidths();
			}
		}

		/// <summary>
		/// Fires only while a render is pending: UpdatePreviewImage enables the timer and
		/// OnVisualisationReady disables it.
		/// </summary>
		public void Timer1Timer(object Sender)
		{
			Panel3.Caption = "Loading visualisation...";
		}

		public void Panel3Resize(object Sender)
		{
			UpdatePreviewImage();
		}

		/// <summary>
		/// Requests a square preview no larger than the panel or the image. For example, a 300x200
		/// panel with a 256x256 image gives a 200x200 render. A clone of the section is passed to
		/// the renderer rather than FSection itself. If starting the render throws, the timer is
		/// stopped and a failure caption is shown instead.
		/// </summary>
		internal void UpdatePreviewImage()
		{
			int minSize = default(int);
			
			 if (HandleAllocated() && (Image2!= null))
			{
				Image2.Visible = false;
				
				 if (FSection!= null)
				{
					try
					{
						minSize = System.Math.Min(Panel3.ClientHeight, System.Math.Min(Panel3.ClientWidth, System.Math.Min(Image2.Height, Image2.Width)));
						
						TSectionVisualiser.PaintAsync((TSection)FSection.Clone(), minSize, minSize, Panel3.Color, 1, GalreTia.UBSM.General.Standards.ST_CUSTOM_SECTIONS, System.Guid.Empty, false, VisualisationReadyCallback);
						
						Timer1.Enabled = true;
					}
					catch (System.Exception)
					{
						Timer1.Enabled = false;
						Panel3.Caption = "Failed to load image";
					}
				}
				else
				{
					Timer1.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Runs when the renderer finishes. A null Sender posts a zero WParam, which
		/// OnVisualisationReady reads as failure. Otherwise Sender is wrapped with
		/// TMessageWrapper.GetHandle so the handler can read it back as a stream.
		/// </summary>
		internal void VisualisationReadyCallback(object Sender)
		{
			if (HandleAllocated()) if (Sender == null) Borland.Vcl.Units.Windows.PostMessage(Handle, 1025, System.IntPtr.Zero, System.IntPtr.Zero); else Borland.Vcl.Units.Windows.PostMessage(Handle, 1025, TMessageWrapper.GetHandle(Sender), System.IntPtr.Zero);
		}

		/// <summary>
		/// Handles the message posted by VisualisationReadyCallback on the frame's own message
		/// queue. It stops the loading timer and either shows the failure caption or loads the
		/// posted stream into a bitmap. Any exception is only written to debug output.
		/// </summary>
		[MessageMethod(1025)]
		public virtual void OnVisualisationReady(ref TMessage Msg)
		{
			System.Exception E;
			
			 try
			{
				if (HandleAllocated())
				{
					Timer1.Enabled = false;
					
					 if (Image2!= null) if (Msg.WParam == System.IntPtr.Zero) Panel3.Caption = "Failed to load image"; else {
						
						TBitmap bmp = new TBitmap();
						bmp.LoadFromStream((TStream)(object)TMessageWrapper.GetData(ref Msg.WParam));
						
						Image2.Visible = true;
						// Draws a rectangle over the image's clip area before the new bitmap is
						// assigned.
						Image2.Canvas.Rectangle(Image2.Canvas.ClipRect);
						Image2.Picture.Bitmap = bmp;
						Panel3.Caption = "";
					}
				}
				
			}
			catch (System.Exception e)
			{
				{
					E = e;
					System.Diagnostics.Debug.WriteLine(E.Message);
				}
			}
		}

		/// <summary>
		/// Each column gets the smaller of the widest caption plus 50 and an even share of the grid
		/// width. For example, with FMaxTextWidth 120, ClientWidth 400 and 2 columns, min(170, 200)
		/// gives 170.
		/// </summary>
		internal void SetGridColWidths()
		{
			int i;
			
			for (i = 0; i <= StringGrid1.ColCount - 1; i++)
			{
				StringGrid1.set_ColWidths(i, (int)System.Math.Min((long)(FMaxTextWidth + 50), System.Convert.ToInt64(System.Math.Round((double)StringGrid1.ClientWidth / (double)StringGrid1.ColCount))));
			}
		}
		
		/// <summary>
		/// Translates the frame's captions with Taalbox1, using the global language and the
		/// application's folder; a failure is reported in a dialog and does not stop loading.
		/// </summary>
		internal void Initialize()
		{
			try
			{
				Taalbox1.Execute((byte)TGlobalVariables.Language(TGlobalVariables.Meta.Instance), false, Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName));
			}
			catch (System.Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Failed to translate frame");
			}
		}

		/// <summary>
		/// Must run after the frame has controls, since it writes labels, the picture and the grid,
		/// and measures text on the grid canvas.
		/// </summary>
		public void Load(TSection value, Galretia.TGalretiaParameters unitParameters, [Optional, DefaultParameterValue(null)] GalreTia.Gateway.Client.MaterialOverviewItem defaultMaterial)
		{
			int n = default(int);
			int m = default(int);
			TMeasurementMatrix section_sizes = default(TMeasurementMatrix);
			TStringList edimensions = default(TStringList);
			double weight = default(double);
			
			Initialize();
			
			FSection = value;
			FMaterial = defaultMaterial;
			// Reset so that column widths reflect only this section's captions.
			FMaxTextWidth = 0;
			
			try
			{
				 // Parametric sections use the full bitmap and other types the small one; if none
				 // comes back, the picture label and panel are hidden.
				 if (FSection is TParametricSection) Image1.Picture.Bitmap = QuanoNia.GetBitmap(FSection.SectionType, true); else Image1.Picture.Bitmap = QuanoNia.GetSmallBitmap(FSection.SectionType, true, true);
				
				if (Image1.Picture.Bitmap == null) {
					Label1.Visible = false;
					Panel1.Visible = false;
				}
			}
			catch (System.Exception)
			{
				Image1.Picture.Bitmap = null;
				// Caption text comes from string 207 of TBDTaalBox.
				Panel2.Caption = TBDTaalBox.GetString(TBDTaalBox.Meta.Instance, 207);
			}
			
			if (FSection is TParametricSection)
			{
				// Lays the measurement names out in at most 8 rows and 2 columns; Rows and Columns
				// count only up to the last non-empty entries.
				section_sizes = new TMeasurementMatrix((TParametricSection)FSection, 8, 2);
				
				
				if (section_sizes.Rows == 0) {
					StringGrid1.Visible = false;
					Label2.Visible = false;
				} else {
					StringGrid1.RowCount = section_sizes.Rows;
					StringGrid1.ColCount = section_sizes.Columns;
					
					for (m = 0; m <= section_sizes.Columns - 1; m++)
					{
						for (n = 0; n <= section_sizes.Rows - 1; n++)
						{
							// Matrix holds columns, so cells are addressed as (column m, row n);
							// empty slots are left blank and do not count towards the width.
							edimensions = (TStringList)section_sizes.Matrix[ m ];
							
							if (!string.IsNullOrEmpty(edimensions.get_Strings(n)))
							{
								string caption = ((TParametricSection)FSection).GetCompleteDimensionDescription(edimensions.get_Strings(n), unitParameters);
								
								FMaxTextWidth = System.Math.Max(StringGrid1.Canvas.TextWidth(caption), FMaxTextWidth);
								
								StringGrid1.set_Cells(m, n, caption);
							}
						}
					}
				}
			}
			else
			{
				Label2.Visible = false;
				
				StringGrid1.Visible = false;
			}
			
			StringGrid1.Selection = TRect.Create(0, -1, 0, -1);
			
			if (FMaterial == null)
			{
				Label4.Caption = "";
				Label6.Caption = "";
			}
			else
			{
				Label4.Caption = Borland.Vcl.Units.SysUtils.Format("%s: %s", new object[] { TBDTaalBox.GetString(TBDTaalBox.Meta.Instance, 194), FMaterial.Name.Default });
				
				if (FSection!= null)
				{
					// Weight is looked up from the section ID, the custom-sections standard and
					// the material ID, then converted with BDGetUserUnit before "kg/m" is
					// appended.
					weight = TLibrarySectionTools.GetWeight(TLibrarySectionTools.MetaTLibrarySectionTools.Instance, FSection.ID, GalreTia.UBSM.General.Standards.ST_CUSTOM_SECTIONS, FMaterial.ID);
					
					Label6.Caption = "Weight: " + unitParameters.BDGetUserUnit(12, weight, false) + " kg/m";
				}
				else 
				{
					Label6.Caption = "";
				}

			}
			
			if (FSection == null)
			{
				Label5.Caption = "";
				// Clears the weight as well, since without a section no weight applies.
				Label6.Caption = "";
			}
			else
			{
				Label5.Caption = Borland.Vcl.Units.SysUtils.Format("[%s]", new object[] { TSection.GetSectionTypeName(TSection.go.Instance, FSection.SectionType) });
			}
			
			SetGridColWidths();
		}

		/// <summary>
		/// Unwraps recognised item types into a TSection. Client items recurse on their Data. Data
		/// items build a new section, and a parametric one has its properties calculated if it has
		/// no property groups. A section with material replaces defaultMaterial with its own. Any
		/// other value gets only the translation step.
		/// </summary>
		public void Load(object value, Galretia.TGalretiaParameters unitParameters, [Optional, DefaultParameterValue(null)] GalreTia.Gateway.Client.MaterialOverviewItem defaultMaterial)
		{
			TSection newSectionType = default(TSection);
			
			Initialize();
			
			if (value is TSection)
			{
				Load((TSection)value, unitParameters, defaultMaterial);
			} 
			else if (value is GalreTia.Gateway.Client.Data.ParametricSectionItem) {
				newSectionType = new TParametricSection(true);
				
				newSectionType.SetSection(value);
				
				if (newSectionType.Properties.PropertyGroups.Count == 0)
				{
					newSectionType.InitProperties();
					
					newSectionType.CalculationOption = ESectionCalculationOption.All;
					
					newSectionType.CalculateSectionProperty(true);
				}

				Load(newSectionType, unitParameters, defaultMaterial);
			} 
			else if (value is GalreTia.Gateway.Client.ParametricSectionItem) {
				// The cast to object makes this call use the same overload again, so Data goes
				// through the type checks above.
				Load((object)(value as GalreTia.Gateway.Client.ParametricSectionItem).Data, unitParameters, defaultMaterial);
			}
			else if (value is GalreTia.Gateway.Client.CustomSectionItem) {
				Load((object)(value as GalreTia.Gateway.Client.CustomSectionItem).Data, unitParameters, defaultMaterial);
			} 
			else if (value is GalreTia.Gateway.Client.Data.CustomSectionItem) {
				newSectionType = new TCustomSection(true);
				
				newSectionType.SetSection(value);
				
				Load(newSectionType, unitParameters, defaultMaterial);
			} 
			else if (value is RSectionWithMaterialOverview) {
				Load((object)((RSectionWithMaterialOverview)value).section, unitParameters, ((RSectionWithMaterialOverview)value).material);
			}
		}
	}

	#endregion
	
	#region TSectionOverviewFrameDrawer
	
	public partial class TSectionOverviewFrameDrawer : TItemDrawer
	{
	}

	#endregion
}
