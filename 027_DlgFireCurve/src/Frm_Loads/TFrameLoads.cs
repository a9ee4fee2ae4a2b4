using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using static Diamonds.Units.MainInterface;
using Language;

namespace Frm_Loads
{
	/// <summary>
	/// Side panel of load tools. It stacks a header "button" panel and a foldable tool panel for
	/// each load feature, and resizes itself to the visible panels through OnSizeChange.
	/// </summary>
	[TUnitName("Frm_Loads")]
	public partial class TFrameLoads : TFrame
	{
		// Main panel and its componeNts
		public TPanel pnlLoads;
		public TBevel Bevel2;
		public TSpeedButton sbCombinations;
		public TSpeedButton sbLoadCases;
		public TSpeedButton sbPointLoadOnBar;
		public TSpeedButton sbPointMomentOnBar;
		public TSpeedButton sbTimeCombinations;
		public TSpeedButton sbTranslateLoads;
		public TSpeedButton sbDistributedMomentOnBar;
		public TSpeedButton sbDistributedLoadOnBar;
		public TSpeedButton sbPointLoadOnNode;
		public TSpeedButton sbPointMomentOnNode;
		public TSpeedButton sbPrescribedDisplacement;
		public TSpeedButton sbSurfaceLoad;
		public TSpeedButton sbDistributedLoads;
		public TSpeedButton sbDeleteLoads;
		public TComboBox cbLoadCases;
		public TComboBox cbSubloadcases;
		// Panels with loads features

		public TPanel pnlWindButton;
		public TPanel btnWind;
		public TImage imgWind;

		public TPanel pnlTemperature;
		public TSpeedButton sbTemperatureOnBar;
		public TSpeedButton sbTemperatureOnPlate;
		public TPanel pnlTemperatureButton;
		public TPanel btnTemperature;
		public TImage imgTemperature;

		public TPanel pnlSnowButton;
		public TPanel btnSnow;
		public TImage imgSnow;

		public TPanel pnlWind;
		public TSpeedButton sbWindOnLight;
		public TSpeedButton sbWindOnPlate;
		public TSpeedButton sbWindLoadOnFrame;
		public TSpeedButton sbWindSettings;
		public TSpeedButton sbWindSurfaceLoadOnFrame;

		public TPanel pnlSnow;
		public TSpeedButton sbSnowGenerator;
		public TSpeedButton sbSnowOnPlate;
		public TSpeedButton sbSnowOnFrame;
		public TSpeedButton sbDistributedSnowLoads;

		public TPanel pnlSeismicButton;
		public TPanel btnSeismic;
		public TImage imgSeismic;

		public TPanel pnlSeismic;
		public TSpeedButton sbSeismic;
		public TSpeedButton sbDesactivateSeismic;

		public TPanel pnlDynamicButton;
		public TPanel btnDynamic;
		public TImage imgDynamic;

		public TPanel pnlDynamic;
		public TSpeedButton sbDynamic;
		public TSpeedButton sbDomain;

		public TPanel pnlTrain;
		public TSpeedButton sbAddTrain;
		public TSpeedButton sbTrainSettings;
		public TSpeedButton sbAnimateTrain;
		public TSpeedButton sbTrainLibrary;

		public TPanel pnlTrainButton;
		public TPanel btnTrain;
		public TImage imgTrain;

		public TPanel pnlFire;
		public TSpeedButton sbAssignFireCurve;
		public TSpeedButton sbAssignFireToBar;

		public TPanel pnlFireButton;
		public TPanel btnFire;
		public TImage imgFire;
		public TImageList imglArrows;
		public TTaalbox Taalbox1;
		public TSpeedButton sbRemoveFire;
		public TSpeedButton SBScaleLoads;

		// Internal state
		internal bool FAllowEvents;
		internal EWindGeneratorType FWindGeneratorType;
		internal bool FLockTemperature;
		internal bool FLockDynamics;
		internal bool FLockSeismic;
		internal bool FLockWind;
		internal bool FLockSnow;
		internal bool FLockTrainLoads;
		internal bool FLockFire;
		internal TOnSizeChange FOnSizeChange;

		// Events:
		public TOnProcessing OnProcessing;
		public TOnIndexChanged OnLoadChanged;
		public TOnIndexChanged OnSubLoadChanged;

		#region public methods

		public void btnTemperatureClick(System.Object Sender)
		{
			// Clicks are ignored while FAllowEvents is false. Otherwise the tool panel flips
			// between open and closed, based on its current visibility.
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfTemperature, !this.pnlTemperature.Visible);
		} // end procedure ...ButtonClick

		public void imgTemperatureClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfTemperature, !this.pnlTemperature.Visible);
		} // end procedure ...ButtonClick

		public void btnSnowClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfSnow, !this.pnlSnow.Visible);
		} // end procedure ...ButtonClick

		public void imgSnowClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfSnow, !this.pnlSnow.Visible);
		} // end procedure ...ButtonClick

		public void btnWindClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfWind, !this.pnlWind.Visible);
		} // end procedure ...ButtonClick

		public void imgWindClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfWind, !this.pnlWind.Visible);
		} // end procedure ...ButtonClick

		public void btnSeismicClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfSeismic, !this.pnlSeismic.Visible);
		} // end procedure ...ButtonClick

		public void imgSeismicClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfSeismic, !this.pnlSeismic.Visible);
		} // end procedure ...ButtonClick

		public void btnDynamicClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfDynamic, !this.pnlDynamic.Visible);
		} // end procedure ...ButtonClick

		public void imgDynamicClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfDynamic, !this.pnlDynamic.Visible);
		} // end procedure ...ButtonClick

		public void btnTrainClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfTrainLoads, !this.pnlTrain.Visible);
		} // end procedure ...ButtonClick

		public void imgTrainClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfTrainLoads, !this.pnlTrain.Visible);
		} // end procedure ...ButtonClick

		public void btnFireClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfFire, !this.pnlFire.Visible);
		} // end procedure ...ButtonClick

		public void imgFireClick(System.Object Sender)
		{
			if (this.FAllowEvents)
				this.SwitchPanel(EPanelFeature.pfFire, !this.pnlFire.Visible);
		} // end procedure ...ButtonClick

		public void cbLoadCasesDropDown(System.Object Sender)
		{
			// Focus is set only on a visible combo box, because VCL raises an error when a hidden
			// control is asked to take focus.
			if (this.cbLoadCases.Visible)
				this.cbLoadCases.SetFocus();
		} // end procedure ...DropDown

		public void cbSubloadcasesDropDown(System.Object Sender)
		{
			if (this.cbSubloadcases.Visible)
				this.cbSubloadcases.SetFocus();
		} // end procedure ...DropDown

		public void cbSubloadcasesChange(System.Object Sender)
		{
			// This passes the combo box's own ItemIndex, which is -1 when the text matches no
			// item.
			if (this.OnSubLoadChanged != null)
				this.OnSubLoadChanged(this.SubLoadCaseIndex);
		} // end procedure ...Change

		public void cbLoadCasesChange(System.Object Sender)
		{
			if (this.OnLoadChanged != null)
				this.OnLoadChanged(this.LoadCaseIndex);
		} // end procedure ...Change

		// These methods handle Entering and Leaving an object
		internal void EnterPanel(System.Object Sender)
		{
			TPanel Panel = null;
			// When the pointer is over the arrow image, the header panel that holds it is
			// highlighted instead. Header and image therefore react as one button.
			if (Sender is TPanel)
				Panel = ((TPanel)(Sender));
			else if (Sender is TImage && ((TControl)(((TImage)(Sender)))).Parent is TPanel)
				Panel = ((TPanel)(((TControl)(((TImage)(Sender)))).Parent));
			if ((Panel != null))
			{
				// Double buffering is turned on before the colour change so the highlight repaints
				// without flicker.
				Panel.DoubleBuffered = true;
				Panel.Color = (TColor)(Windows.RGB(254, 254, 254));

			} // end if
		} // end procedure EnterPanel

		// This method handles Entering and Leaving an object
		internal void LeavePanel(System.Object Sender)
		{
			TPanel Panel = null;
			if (Sender is TPanel)
				Panel = ((TPanel)(Sender));
			else if (Sender is TImage && ((TControl)(((TImage)(Sender)))).Parent is TPanel)
				Panel = ((TPanel)(((TControl)(((TImage)(Sender)))).Parent));
			// Leaving restores the standard face colour. Senders that are neither a panel nor an
			// image inside a panel are ignored.
			if ((Panel != null))
				Panel.Color = TColor.clBtnFace;
		} // end procedure LeavePanel

		internal void HidePanel(System.Object Sender)
		{
		} // end procedure HidePanel

		internal void OrderPanels()
		{
		} // end procedure OrderPanels

		// This method resizes the height of the frame by addition of the individual panel heights
		internal void FitHeight()
		{
			int i, iComps;
			TPanel Panel;
			int iHeight = 0;

			// Only panels whose Parent is the frame itself count. Panels nested inside other
			// panels would otherwise be added twice.
			iComps = TComponentHelper.get_ComponentCount(this) - 1;
			int _temp_iComps = iComps;
			for (i = 0; i <= _temp_iComps; i++)
			{
					if (TComponentHelper.get_Components(this, i) is TPanel && ((TControl)TComponentHelper.get_Components(this, i)).Parent == this)
					{
						Panel = ((TPanel)(TComponentHelper.get_Components(this, i)));
						// Hidden panels add nothing, so folded or locked features take no room.
						// For example, visible panels of 25, 25 and 60 give 110, and the frame
						// becomes 113 high.
						if (Panel.Visible) 
							iHeight += (Panel.Height);
					}
			} // end for

			// The listener gets the new height before the frame's own Height changes, so it sees
			// the target size while the old one is still in effect.
			if (this.FOnSizeChange != null)
				this.FOnSizeChange(Width, iHeight + 3);
			// The extra 3 keeps a small margin below the last panel. It must match the value
			// passed to FOnSizeChange.
			this.Height = iHeight + 3;
		} // end procedure FitHeight

		// These methods set and get the load case index and name of this frame
		internal void setLoadCaseIndex(int index)
		{
			// Accepted values run from -1, meaning no selection, up to Count-1. Anything else is
			// ignored without firing OnLoadChanged. A valid index fires the event even when it
			// equals the current selection.
			if ((index > -2) && (index < (this.cbLoadCases.Items.Count)))
			{
				cbLoadCases.ItemIndex = index;
				if (this.OnLoadChanged != null)
					this.OnLoadChanged(index);
			} // end if
		} // end procedure setLoadCaseIndex

		internal void setSubLoadCaseIndex(int index)
		{
			// This follows the same rule as setLoadCaseIndex: -1 to Count-1 is accepted and fires
			// OnSubLoadChanged, and anything else is ignored.
			if ((index > -2) && (index < (this.cbSubloadcases.Items.Count)))
			{
				cbSubloadcases.ItemIndex = index;
				if (this.OnSubLoadChanged != null)
					this.OnSubLoadChanged(index);
			} // end if
		} // end procedure setSubLoadCaseIndex

		internal void setWindGeneratorType(EWindGeneratorType value)
		{
			FWindGeneratorType = value;
			switch (value)
			{
				// For wgLightingColumns only the light-column wind button shows.
				case EWindGeneratorType.wgLightingColumns: this.sbWindLoadOnFrame.Visible = false;
					this.sbWindOnLight.Visible = true;
					break;
				case EWindGeneratorType.wgFrames: this.sbWindLoadOnFrame.Visible = true;
					// For wgFrames the frame wind button takes the light-column button's place, so
					// the two share one slot and only one of them is visible at a time. Values
					// other than these two leave both buttons as they are.
					this.sbWindLoadOnFrame.Top = this.sbWindOnLight.Top;
					this.sbWindLoadOnFrame.Left = this.sbWindOnLight.Left;
					this.sbWindOnLight.Visible = false;
					break;
			}
		}

		internal void setLoadCaseName(string value)
		{
			// Setting Text may leave ItemIndex at -1 if the name is not one of the items.
			this.cbLoadCases.Text = value;
		} // end procedure setLoadCaseName

		internal void setSubLoadCaseName(string value)
		{
			this.cbSubloadcases.Text = value;
		} // end procedure setSubLoadCaseName

		internal int getLoadCaseIndex() { return cbLoadCases.ItemIndex; }
		// end procedure getLoadCaseIndex

		internal int getSubLoadCaseIndex() { return cbSubloadcases.ItemIndex; }
		// end procedure getSubLoadCaseIndex

		internal int getNumberOfLoadCases() { return cbLoadCases.Items.Count; }
		// end procedure getNumberOfLoadCases

		internal int getNumberOfSubLoadCases() { return cbSubloadcases.Items.Count; }
		// end procedure getNumberOfSubLoadCases

		internal bool getWithLoadCases() { return cbLoadCases.Items.Count > 0; }
		// end procedure getWithLoadCases

		internal bool getSubWithLoadCases() { return cbSubloadcases.Items.Count > 0; }
		// end procedure getSubWithLoadCases

		internal bool getAnimateTrainLoads() { return sbAnimateTrain.Down; }
		// end procedure getAnimateTrainLoads

		internal string getLoadCaseName() { return cbLoadCases.Text; }
		// end procedure getLoadCaseName

		internal string getSubLoadCaseName() { return cbSubloadcases.Text; }
		// end procedure getSubLoadCaseName

		internal bool getLoadTranslationOn() { return sbTranslateLoads.Down; }
		// End procedure getLoadTranslationOn

		#endregion

		#region private methods
		public TFrameLoads(System.ComponentModel.Component Owner) : base(Owner)
		{
			// The order here matters. The hover handlers are hooked before anything else, the
			// events gate is opened next, and the wind button layout is fixed before
			// CollapseAllPanels folds every feature and refits the height.
			DoubleBuffered = true;
			this.btnTemperature.OnMouseEnter = EnterPanel;
			this.btnSnow.OnMouseEnter = EnterPanel;
			this.btnWind.OnMouseEnter = EnterPanel;
			this.btnSeismic.OnMouseEnter = EnterPanel;
			this.btnDynamic.OnMouseEnter = EnterPanel;
			this.btnTrain.OnMouseEnter = EnterPanel;
			this.btnFire.OnMouseEnter = EnterPanel;
			this.btnTemperature.OnMouseLeave = LeavePanel;
			this.btnSnow.OnMouseLeave = LeavePanel;
			this.btnWind.OnMouseLeave = LeavePanel;
			this.btnSeismic.OnMouseLeave = LeavePanel;
			this.btnDynamic.OnMouseLeave = LeavePanel;
			this.btnTrain.OnMouseLeave = LeavePanel;
			this.btnFire.OnMouseLeave = LeavePanel;
			this.imgTemperature.OnMouseEnter = EnterPanel;
			this.imgSnow.OnMouseEnter = EnterPanel;
			this.imgWind.OnMouseEnter = EnterPanel;
			this.imgSeismic.OnMouseEnter = EnterPanel;
			this.imgDynamic.OnMouseEnter = EnterPanel;
			this.imgTrain.OnMouseEnter = EnterPanel;
			this.imgFire.OnMouseEnter = EnterPanel;
			this.imgTemperature.OnMouseLeave = LeavePanel;
			this.imgSnow.OnMouseLeave = LeavePanel;
			this.imgWind.OnMouseLeave = LeavePanel;
			this.imgSeismic.OnMouseLeave = LeavePanel;
			this.imgDynamic.OnMouseLeave = LeavePanel;
			this.imgTrain.OnMouseLeave = LeavePanel;
			this.imgFire.OnMouseLeave = LeavePanel;
			// Click handlers do nothing until this is true. CollapseAllPanels calls SwitchPanel
			// directly, so it does not depend on this flag.
			this.FAllowEvents = true;
			this.WindGeneratorType = EWindGeneratorType.wgFrames;
			CollapseAllPanels();
			// The width is fixed and is what FitHeight reports to the size listener.
			this.Width = 102;
		} // end constructor

		// This method handles the sliding of all the feature panels
		public void SwitchPanel(EPanelFeature Panel, bool Show)
		{
			// A fresh bitmap is made on every call, and each case hands it to its arrow image.
			// Image 0 of imglArrows marks an open panel and image 1 a closed one.
			TBitmap Bitmap = new TBitmap();

			switch (Panel)
			{
				case EPanelFeature.pfTemperature:
					// A locked feature never opens, whatever Show says. The lock flag must
					// therefore be set before this call to keep the panel shut.
					this.pnlTemperature.Visible = (Show && !FLockTemperature);
					// The tool panel is placed directly under its header each time, so it follows
					// the header if headers move.
					this.pnlTemperature.Top = this.pnlTemperatureButton.Top + this.pnlTemperatureButton.Height;
					// Change arrowpicture on the button
					if (this.pnlTemperature.Visible)
						this.imglArrows.GetBitmap(0, Bitmap);
					else
						this.imglArrows.GetBitmap(1, Bitmap);
					this.imgTemperature.Picture.Bitmap = Bitmap;
					break;
				case EPanelFeature.pfSeismic:
					this.pnlSeismic.Visible = (Show && !FLockSeismic);
					this.pnlSeismic.Top = this.pnlSeismicButton.Top + this.pnlSeismicButton.Height;
					// Change arrowpicture on the button
					if (this.pnlSeismic.Visible)
						this.imglArrows.GetBitmap(0, Bitmap);
					else
						this.imglArrows.GetBitmap(1, Bitmap);
					this.imgSeismic.Picture.Bitmap = Bitmap;
					break;
				case EPanelFeature.pfDynamic:
					this.pnlDynamic.Visible = (Show && !FLockDynamics);
					this.pnlDynamic.Top = this.pnlDynamicButton.Top + this.pnlDynamicButton.Height;
					// Change arrowpicture on the button
					if (this.pnlDynamic.Visible)
						this.imglArrows.GetBitmap(0, Bitmap);
					else
						this.imglArrows.GetBitmap(1, Bitmap);
					this.imgDynamic.Picture.Bitmap = Bitmap;
					break;
				case EPanelFeature.pfWind:
					this.pnlWind.Visible = Show && !FLockWind;
					this.pnlWind.Top = this.pnlWindButton.Top + this.pnlWindButton.Height;
					// Change arrowpicture on the button
					if (this.pnlWind.Visible) 
						this.imglArrows.GetBitmap(0, Bitmap);
					else 
						this.imglArrows.GetBitmap(1, Bitmap);
					this.imgWind.Picture.Bitmap = Bitmap;
					break;
				case EPanelFeature.pfSnow:
					this.pnlSnow.Visible = Show && !FLockSnow;
					this.pnlSnow.Top = this.pnlSnowButton.Top + this.pnlSnowButton.Height;
					// Change arrowpicture on the button
					if (this.pnlSnow.Visible)
						this.imglArrows.GetBitmap(0, Bitmap);
					else
						this.imglArrows.GetBitmap(1, Bitmap);
					this.imgSnow.Picture.Bitmap = Bitmap;
					break;
				case EPanelFeature.pfTrainLoads:
					this.pnlTrain.Visible = Show && !FLockTrainLoads;
					this.pnlTrain.Top = this.pnlTrainButton.Top + this.pnlTrainButton.Height;
					// Change arrowpicture on the button
					if (this.pnlTrain.Visible)
						this.imglArrows.GetBitmap(0, Bitmap);
					else
						this.imglArrows.GetBitmap(1, Bitmap);
					this.imgTrain.Picture.Bitmap = Bitmap;
					break;
				case EPanelFeature.pfFire:
					this.pnlFire.Visible = Show && !FLockFire;
					this.pnlFire.Top = this.pnlFireButton.Top + this.pnlFireButton.Height;
					// Change arrowpicture on the button
					if (this.pnlFire.Visible)
						this.imglArrows.GetBitmap(0, Bitmap);
					else
						this.imglArrows.GetBitmap(1, Bitmap);
					this.imgFire.Picture.Bitmap = Bitmap;
					break;
			}

			// The height is refit after every switch, including calls for values that match no
			// case.
			FitHeight();
		} // end procedure SwitchPanel;

		public void EnablePanel(EPanelFeature Panel, bool Enable)
		{
			switch (Panel)
			{
				case EPanelFeature.pfTemperature:
					// For temperature this changes Enabled. Every other feature changes Visible.
					// Nothing here refits the height.
					this.pnlTemperature.Enabled = (Enable && !FLockTemperature);
					this.pnlTemperature.Top = this.pnlTemperatureButton.Top + this.pnlTemperatureButton.Height;
					break;
				case EPanelFeature.pfSeismic:
					this.pnlSeismic.Visible = (Enable && !FLockSeismic);
					this.pnlSeismic.Top = this.pnlSeismicButton.Top + this.pnlSeismicButton.Height;
					break;
				case EPanelFeature.pfDynamic:
					this.pnlDynamic.Visible = (Enable && !FLockDynamics);
					this.pnlDynamic.Top = this.pnlDynamicButton.Top + this.pnlDynamicButton.Height;
					break;
				case EPanelFeature.pfWind:
					this.pnlWind.Visible = (Enable && !FLockWind);
					this.pnlWind.Top = this.pnlWindButton.Top + this.pnlWindButton.Height;
					break;
				case EPanelFeature.pfSnow:
					this.pnlSnow.Visible = (Enable && !FLockSnow);
					this.pnlSnow.Top = this.pnlSnowButton.Top + this.pnlSnowButton.Height;
					break;
				case EPanelFeature.pfTrainLoads:
					this.pnlTrain.Visible = (Enable && !FLockTrainLoads);
					this.pnlTrain.Top = this.pnlTrainButton.Top + this.pnlTrainButton.Height;
					break;
				case EPanelFeature.pfFire:
					this.pnlFire.Visible = (Enable && !FLockFire);
					this.pnlFire.Top = this.pnlFireButton.Top + this.pnlFireButton.Height;
					break;
			}

		} // end procedure EnablePanel;

		// This method lock/unlock a panel to be displayed over the backround frame
		public void LockPanel(EPanelFeature Panel, bool Lock)
		{
			// The flag is stored first so that SwitchPanel and EnablePanel, called later, keep
			// honouring it.
			switch (Panel)
			{
				case EPanelFeature.pfTemperature:
					FLockTemperature = Lock;
					break;
				case EPanelFeature.pfSeismic:
					FLockSeismic = Lock;
					break;
				case EPanelFeature.pfDynamic:
					FLockDynamics = Lock;
					break;
				case EPanelFeature.pfWind:
					FLockWind = Lock;
					break;
				case EPanelFeature.pfSnow:
					FLockSnow = Lock;
					break;
				case EPanelFeature.pfTrainLoads:
					FLockTrainLoads = Lock;
					break;
				case EPanelFeature.pfFire:
					FLockFire = Lock;
					break;
			}
			// Locking hides both the header and the tool panel, so the feature vanishes from the
			// frame entirely. Unlocking shows the header again.
			{
				switch (Panel)
				{
					case EPanelFeature.pfTemperature:
						this.pnlTemperatureButton.Visible = !Lock;
						this.pnlTemperature.Visible = !Lock;
						this.pnlTemperature.Top = this.pnlTemperatureButton.Top + this.pnlTemperatureButton.Height;
						break;
					case EPanelFeature.pfSeismic:
						this.pnlSeismicButton.Visible = !Lock;
						this.pnlSeismic.Visible = !Lock;
						this.pnlSeismic.Top = this.pnlSeismicButton.Top + this.pnlSeismicButton.Height;
						break;
					case EPanelFeature.pfDynamic:
						this.pnlDynamicButton.Visible = !Lock;
						this.pnlDynamic.Visible = !Lock;
						this.pnlDynamic.Top = this.pnlDynamicButton.Top + this.pnlDynamicButton.Height;
						break;
					case EPanelFeature.pfWind:
						this.pnlWindButton.Visible = !Lock;
						this.pnlWind.Visible = !Lock;
						this.pnlWind.Top = this.pnlWindButton.Top + this.pnlWindButton.Height;
						break;
					case EPanelFeature.pfSnow:
						this.pnlSnowButton.Visible = !Lock;
						this.pnlSnow.Visible = !Lock;
						this.pnlSnow.Top = this.pnlSnowButton.Top + this.pnlSnowButton.Height;
						break;
					case EPanelFeature.pfTrainLoads:
						this.pnlTrainButton.Visible = !Lock;
						this.pnlTrain.Visible = !Lock;
						this.pnlTrain.Top = this.pnlTrainButton.Top + this.pnlTrainButton.Height;
						break;
					case EPanelFeature.pfFire:
						this.pnlFireButton.Visible = !Lock;
						this.pnlFire.Visible = !Lock;
						this.pnlFire.Top = this.pnlFireButton.Top + this.pnlFireButton.Height;
						break;
				}
			} // end of header and panel visibility
			if (!Lock)
				this.SwitchPanel(Panel, Lock);

		} // end procedure LockPanel

		// This method collapes all panels
		public void CollapseAllPanels()
		{
			// This walks the enum by integer from pfTemperature up to, but not including,
			// pfSelfWeightOrder. Every feature value must sit in that range, and any new value
			// placed there is switched too. The do-while always runs at least once, so
			// pfTemperature must never equal pfSelfWeightOrder.
			EPanelFeature Panel = EPanelFeature.pfTemperature;
			do
			{
				this.SwitchPanel(Panel, false);
				// This relies on the EPanelFeature values being consecutive integers.
				Panel = ((EPanelFeature)((int)(Panel)) + 1);
			} while (!(Panel == EPanelFeature.pfSelfWeightOrder));
		} // end procedure CollapseAllpanels

		/// Public methods

		/*   This method clears all the loads from the combo box
		***************************************************************/
		public void ClearAllLoads()
		{
			cbLoadCases.Items.Clear();
			cbLoadCases.Text = "";
			cbLoadCases.Enabled = false;
			// The sub load case box is both cleared and hidden. It reappears only when
			// AddSubLoadCase adds an item.
			cbSubloadcases.Items.Clear();
			cbSubloadcases.Text = "";
			cbSubloadcases.Enabled = false;
			cbSubloadcases.Visible = false;

		} // end procedure ClearAllLoads

		/*   This method clears all the loadCases from the combo box
		***************************************************************/
		public void ClearLoadCases()
		{
			cbLoadCases.Items.Clear();
			cbLoadCases.Text = "";
			cbLoadCases.Enabled = false;
		} // end procedure ClearLoadCases

		/*   This method clears all the subLoadCases from the combo box
		***************************************************************/
		public void ClearSubLoadCases()
		{
			// Hidden along with clearing. AddSubLoadCase makes the box visible again.
			cbSubloadcases.Items.Clear();
			cbSubloadcases.Text = "";
			cbSubloadcases.Enabled = false;
			cbSubloadcases.Visible = false;

		} // end procedure ClearSubLoadCases

		/*   This method disables the load case selection
		***************************************************************/
		public void DisableLoadSelection()
		{
			cbLoadCases.Enabled = false;
			cbSubloadcases.Enabled = false;
			// ItemIndex is set on the combo boxes directly rather than through the properties, so
			// clearing the selection here raises no OnLoadChanged or OnSubLoadChanged.
			cbLoadCases.ItemIndex = -1;
			cbSubloadcases.ItemIndex = -1;
			sbCombinations.Enabled = false;
			sbTimeCombinations.Enabled = false;
		} // end procedure DisableLoadSelection

		/*   This method enables the combinations buttons
		***************************************************************/
		public void EnableCombinations()
		{
			sbCombinations.Enabled = true;
			sbTimeCombinations.Enabled = true;
		} // end procedure EnableCombinations

		// This method add a new load case to the load cases panel
		public void AddLoadCase(string Name)
		{
			// Adding a name always enables the box. Duplicate names are added as separate items.
			cbLoadCases.Items.Add(Name);
			cbLoadCases.Enabled = true;

		} // end procedure AddLoadCase

		// This method add a new sub load case to the sub load cases panel
		public void AddSubLoadCase(string Name)
		{
			// Adding the first sub load case is what makes the box visible.
			cbSubloadcases.Items.Add(Name);
			cbSubloadcases.Enabled = true;
			cbSubloadcases.Visible = true;

		} // end procedure AddSubLoadCase

		// This method is used to refresh the current subload case
		public void RefreshSubLoadCase()
		{
			// The event fires with the current index even when it is -1 or unchanged, so listeners
			// must accept that.
			if (this.OnSubLoadChanged != null)
				this.OnSubLoadChanged(cbSubloadcases.ItemIndex);
		} // end procedure

		// This method is used to set the current taalbox language
		public void SetTaalbox()
		{
			// The language byte and the folder both come from the main form on every call, so a
			// language change takes effect only when this is called again.
			Taalbox1.Execute((byte)MainFormInterface.GetLanguage(), false, MainFormInterface.GetDirectoryTaalbox());
		}

		#endregion

		#region Property definitions with set and get

		// This property contains the current load case number
		[Browsable(false)]
		public int LoadCaseIndex
		{
			get { return getLoadCaseIndex(); }
			set { setLoadCaseIndex(value); }
		}

		// This property contains the current sub load case number
		[Browsable(false)]
		public int SubLoadCaseIndex
		{
			get { return getSubLoadCaseIndex(); }
			set { setSubLoadCaseIndex(value); }
		}

		// This property contains the total number of load cases
		[Browsable(false)]
		public int NumberOfLoadCases
		{
			get { return getNumberOfLoadCases(); }
		}

		// This property contains the total number of subLoad cases
		[Browsable(false)]
		public int NumberOfSubLoadCases
		{
			get { return getNumberOfSubLoadCases(); }
		}

		// This property contains the current load case name
		[Browsable(false)]
		public string LoadCaseName
		{
			get { return getLoadCaseName(); }
			set { setLoadCaseName(value); }
		}

		// This property contains the current sub load case name
		[Browsable(false)]
		public string SubLoadCaseName
		{
			get { return getSubLoadCaseName(); }
			set { setSubLoadCaseName(value); }
		}

		// This property returns wether or not load cases have been defined
		[Browsable(false)]
		public bool HasLoadCases
		{
			get { return getWithLoadCases(); }
		}

		// This property returns wether or not sub load cases have been defined
		[Browsable(false)]
		public bool HasSubLoadCases
		{
			get { return getSubWithLoadCases(); }
		}

		// This property stores the type of wind generator being used (frames or lighting columns)
		[Browsable(false)]
		public EWindGeneratorType WindGeneratorType
		{
			get { return FWindGeneratorType; }
			set { setWindGeneratorType(value); }
		}

		// This property returns if the user wants to see the animation of the train loads
		[Browsable(false)]
		public bool AnimateTrainLoads
		{
			get { return getAnimateTrainLoads(); }
		}

		// This property returns if the user wants to see the load translation over iterations
		[Browsable(false)]
		public bool LoadTranslationOn
		{
			get { return getLoadTranslationOn(); }
		}

		/// <summary>
		/// The size listener gets the frame width and the new height each time FitHeight runs.
		/// </summary>
		[Browsable(false)]
		public event TOnSizeChange OnSizeChange
		{
			// Only one handler is kept. Adding a second replaces the first, and removal clears it
			// only when the same delegate is given.
			add { FOnSizeChange = value; }
			remove { if (FOnSizeChange == value) FOnSizeChange = null; }
		}
		#endregion
		}

} // end unit Frm_Loads
