/*
 * Shows a start-up and about screen and keeps its controls in step with a TSplashViewModel.
 * DlgSetup binds the view model, builds the status frame inside Panel1 and wires the numbered
 * language buttons. After that, the view model's property-change notifications drive the form:
 * Strings refreshes only the l1 to l4 labels, Closed ends or frees the form, and any other
 * property runs TryClose and a full UpdateGUI. User input mostly sets view-model properties or
 * calls its actions rather than changing controls directly. Mouse-move handlers give hover
 * feedback by turning link labels gray, and moving over the detail images turns them white again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Galretia;
using FenbeBex.GUI;
using FenbeBex.Units;
using FenbeBex.ViewModel;
using GalreTia;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace FenbeBex.View
{
	[TUnitName("FenbeBex.View.Splash")]
	public partial class TSplashForm : TForm
	{
		/// <summary>
		/// Gray marks a hovered or pressed link and unlicensed text, white is the link color
		/// restored by imgDetailedMouseMove, and maroon is the text color used when a license is
		/// present.
		/// </summary>
		private static readonly TColor ColorGray = (TColor)0x808080;

		private static readonly TColor ColorWhite = (TColor)0xFFFFFF;

		private static readonly TColor ColorMaroon = (TColor)0x000080;

		public TImage imgLicenseInfo;

		public TImage imgOK;

		public TImage imgMessageOK;

		public TLabel l1;

		public TLabel l2;

		public TLabel l3;

		public TLabel l4;

		public TLabel lblRevision;

		public TLabel lblMessageOK;

		public TLabel lblOK;

		public TLabel lblBuild;

		public TLabel Label5;

		public TLabel lblLicenseInfo;

		public TLabel Label7;

		public TLabel lblBetaWarning;

		public TPanel Panel1;

		public TRadioButton language1;

		public TRadioButton language2;

		public TRadioButton language3;

		public TRadioButton language4;

		public TRadioButton language5;

		public TRadioButton language6;

		public TShape Shape1;

		public TSpeedButton SpeedButton1;

		public TRadioButton language7;

		public TRadioButton language8;

		public TStaticText txtGeneralMessage;

		public TLabel Label2;

		public TRadioButton RBDemo1;

		public TRadioButton RBDemo2;

		public TRadioButton RBDemo3;

		public TImage imgBackgroundNoLicense;

		public TImage imgBackgroundWithButtons;

		public TImage imgBackgroundWithoutButtons;

		public TImage imgDetailed;

		public TImage imgDetailedNoLicense;

		public TImage imgBackGroundNoLicenseWithButtons;

		public TImage imgLicenseInfoNoLicense;

		public TLabel lblOKNoLicense;

		public TLabel lblLicenseInfoNoLicense;

		public TImage imgOKNoLicense;

		public TLabel lblDemoWarning1;

		public TLabel lblDemoWarning2;

		public TLabel lblDemoWarning3;

		public TLabel lblDemoWarning4;

		public TRadioButton language9;

		public TRadioButton language10;

		public TRadioButton language11;

		public TRadioButton language12;

		public TLabel Label3;

		public TImage imgDetailedHlp;

		public TImage imgDetailedNoLicenseHlp;

		/// <summary>
		/// Created and parented to Panel1 in DlgSetup and released in FormDestroy; it is null
		/// before setup, which UpdateGUI checks.
		/// </summary>
		internal TSystemStatusFrame statusFrame;

		/// <summary>
		/// Records whether a license was present when DlgSetup ran.
		/// </summary>
		internal bool initialLicense;

		/// <summary>
		/// Becomes true once DlgSetup has finished.
		/// </summary>
		internal bool made;

		/// <summary>
		/// Backing field for SplashClosed, holding at most one handler.
		/// </summary>
		internal TNotifyEvent FSplashClosed;

		/// <summary>
		/// Set by the DlgSetup overload that takes a TSplashViewModel; the handlers below use it
		/// without a null check, so that overload must have run first.
		/// </summary>
		protected internal TSplashViewModel vm;

		/// <summary>
		/// RBDemo1's designed top, captured in FormCreate; UpdateImagePanelGUI stacks the three
		/// license radio buttons down from here.
		/// </summary>
		protected internal int radioTop;


		/// <summary>
		/// SpeedButton1 is visible only while StatusShowing, so this cancel is reachable only then.
		/// </summary>
		public void SpeedButton1Click(object Sender)
		{
			this.vm.Abort();
		}

		/// <summary>
		/// Gray stays on the hovered label until imgDetailedMouseMove sets it back to white.
		/// </summary>
		public void imgLicenseInfoMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			this.lblLicenseInfo.Font.Color = ColorGray;
		}

		public void imgOKMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			this.lblOK.Font.Color = ColorGray;
		}

		public void Label5Click(object Sender)
		{
			Galretia.Units.GeneralTools.ExploreWeb(this.Handle, "www.vendor.example");
		}

		public void Label5MouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			this.Label5.Font.Color = ColorGray;
		}

		/// <summary>
		/// Closing goes through the view model; the form itself reacts in
		/// OnViewModelPropetyChanged.
		/// </summary>
		public void imgOKClick(object Sender)
		{
			this.vm.Closed = true;
		}

		public void imgLicenseInfoClick(object Sender)
		{
			this.vm.ShowLicenseInfo();
		}

		/// <summary>
		/// Moving over the background detail images resets every hover-grayed link label to white.
		/// </summary>
		public void imgDetailedMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			this.Label3.Font.Color = ColorWhite;
			this.Label5.Font.Color = ColorWhite;
			this.lblLicenseInfo.Font.Color = ColorWhite;
			this.lblOK.Font.Color = ColorWhite;
			this.lblMessageOK.Font.Color = ColorWhite;
			this.lblLicenseInfoNoLicense.Font.Color = ColorWhite;
			this.lblOKNoLicense.Font.Color = ColorWhite;
		}

		/// <summary>
		/// Key code 13 only grays the visible OK label as press feedback; the close itself waits
		/// for key up.
		/// </summary>
		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			if (Key == 13)
			{
				if (this.imgMessageOK.Visible)
				{
					this.lblMessageOK.Font.Color = ColorGray;
				}
				else
				{
					this.lblOK.Font.Color = ColorGray;
				}
			}
		}

		/// <summary>
		/// Closes on release of key code 13, but only while imgOK is visible; any other key, or the
		/// same key while imgOK is hidden, is ignored.
		/// </summary>
		public void FormKeyUp(object Sender, ref ushort Key, TShiftState Shift)
		{
			if (this.imgOK.Visible)
			{
				if (Key == 13)
				{
					this.imgMessageOK.Visible = false;
					this.vm.Closed = true;
				}
			}
		}

		/// <summary>
		/// The null check and reset let a form that never ran DlgSetup, or a second call, skip the
		/// teardown.
		/// </summary>
		public void FormDestroy(object Sender)
		{
			if (this.statusFrame != null)
			{
				this.statusFrame.Destroy();
				this.statusFrame.Free();
				this.statusFrame = null;
			}
		}

		/// <summary>
		/// Saves RBDemo1's designed position before any layout pass moves it.
		/// </summary>
		public void FormCreate(object Sender)
		{
			this.BorderStyle = TBorderStyle.bsNone;
			this.radioTop = this.RBDemo1.Top;
		}

		/// <summary>
		/// Dismisses the message overlay by clearing MessageShowing.
		/// </summary>
		public void imgMessageOKClick(object Sender)
		{
			this.vm.MessageShowing = false;
		}

		/// <summary>
		/// Shared handler: Sender must be a TLabel, otherwise the as-cast yields null and the Font
		/// access throws.
		/// </summary>
		public void lblMessageOKMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			((Sender as TLabel)).Font.Color = ColorGray;
		}

		/// <summary>
		/// Each of the three license choices goes to the view model: RBDemo1 checks for a license,
		/// RBDemo2 only hides the choice, and RBDemo3 activates a trial.
		/// </summary>
		public void RBDemo1Click(object Sender)
		{
			this.vm.CheckLicense();
		}

		public void RBDemo3Click(object Sender)
		{
			this.vm.ActivateTrial();
		}

		public void RBDemo2Click(object Sender)
		{
			this.vm.LicenseChoiceShowing = false;
		}

		public void imgOKNoLicenseMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			this.lblOKNoLicense.Font.Color = ColorGray;
		}

		public void imgLicenseInfoNoLicenseMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			this.lblLicenseInfoNoLicense.Font.Color = ColorGray;
		}

		public void imgMessageOKMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			this.lblMessageOK.Font.Color = ColorGray;
		}

		public void Label1Click(object Sender)
		{
			Galretia.Units.GeneralTools.ExploreWeb(this.Handle, "http://support.vendor.example/knowledge-base/trouble-starting-up/");
		}

		/// <summary>
		/// Button numbers are treated as 1-based: with three cultures the third button picks
		/// culture object 2, and any button numbered above three is ignored. The culture list is
		/// then hidden and the form redrawn directly.
		/// </summary>
		internal void OnLanguageButtonClick(object Sender)
		{
			int buttonNumber = Galretia.Units.GeneralTools.getButtonNumber(((Sender as TRadioButton)).Name);
			if (buttonNumber <= this.vm.Cultures.Count)
			{
				this.vm.CurrentCulture = (string)this.vm.Cultures.get_Objects(buttonNumber - 1);
				this.vm.CulturesShowing = false;
				this.UpdateGUI();
			}
		}


		/// <summary>
		/// Does nothing once vm.Closed is set, so no control is touched while the form closes; the
		/// status frame is told whether the demo or no-license state applies.
		/// </summary>
		internal void UpdateGUI()
		{
			if (!this.vm.Closed)
			{
				this.UpdateImagePanelGUI();
				this.UpdateStringListGUI();
				if ((this.statusFrame != null))
				{
					this.statusFrame.Update((this.vm.IsDemo) || (this.vm.NoLicense));
				}
			}
		}

		/// <summary>
		/// Walks the labels l1 to l4 by name, and a missing label is skipped while its slot still
		/// counts. With StringsShowing set and two strings, l1 and l2 show them while l3 and l4 are
		/// blanked and hidden; with StringsShowing clear, all four are hidden.
		/// </summary>
		internal void UpdateStringListGUI()
		{
			int num = 0;
			Component tComponent;
			do
			{
				// The 0-based counter becomes the 1-based names l1 to l4.
				tComponent = base.FindComponent(SysUtils.Format("l%d", new object[]
				{
					num + 1
				}));
				if (tComponent != null)
				{
					if (!this.vm.StringsShowing)
					{
						((tComponent as TLabel)).Visible = false;
					}
					else
					{
						((tComponent as TLabel)).Transparent = true;
						if (num < this.vm.Strings.Count)
						{
							((tComponent as TLabel)).Visible = true;
							((tComponent as TLabel)).Caption = this.vm.Strings.get_Strings(num);
						}
						else
						{
							((tComponent as TLabel)).Caption = "";
							((tComponent as TLabel)).Visible = false;
						}
					}
				}
				num++;
			}
			while (num != 4);
		}

		/// <summary>
		/// Strings changes redraw only the string labels, and Closed skips the redraw entirely. In
		/// the fallback branch the language is set on TBDTaalBox before UpdateGUI reads its
		/// captions from TBDTaalBox.
		/// </summary>
		internal void OnViewModelPropetyChanged(object Sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Strings")
			{
				this.UpdateStringListGUI();
			}
			else
			{
				if (e.PropertyName == "Closed")
				{
					// Bit 8 of FormState marks a modal show: a modal form is ended through
					// ModalResult, a modeless one is hidden and then freed directly.
					if (((int)base.FormState & 8) != 0)
					{
						base.ModalResult = TModalResult.mrOk;
					}
					else
					{
						this.Hide();
						this.Free();
					}
				}
				else
				{
					if (e.PropertyName == "CurrentCulture")
					{
						Galretia.TBDTaalBox.Language = TGlobalVariables.GetLanguage(GalreTia.TLocal.CurrentCulture, this.vm.CurrentCulture);
					}
					this.vm.TryClose();
					this.UpdateGUI();
				}
			}
		}

		/// <summary>
		/// Derives visibility, enabling, layout and captions entirely from view-model state, so it
		/// can be rerun any number of times.
		/// </summary>
		protected internal void UpdateImagePanelGUI()
		{
			this.txtGeneralMessage.Visible = this.vm.MessageShowing;
			this.imgMessageOK.Visible = this.vm.MessageShowing;
			this.lblMessageOK.Visible = this.vm.MessageShowing;
			this.SpeedButton1.Visible = this.vm.StatusShowing;
			this.imgOK.Enabled = !this.vm.StringsShowing;
			this.lblOK.Enabled = this.imgOK.Enabled;
			this.imgOKNoLicense.Enabled = this.imgOK.Enabled;
			this.lblOKNoLicense.Enabled = this.imgOK.Enabled;
			this.txtGeneralMessage.Caption = this.vm.GeneralMessage;
			this.Panel1.Visible = this.vm.StatusShowing;
			// True while any overlay (cultures, message, status or license choice) is up; revision
			// and build are hidden then.
			bool flag = (this.vm.CulturesShowing) || (this.vm.MessageShowing) || (this.vm.StatusShowing) || (this.vm.LicenseChoiceShowing);
			// While status shows, the help variants of the detail image replace the plain ones;
			// otherwise the plain ones show only under an overlay. NoLicense picks one image of
			// each pair.
			if (this.vm.StatusShowing)
			{
				this.imgDetailed.Visible = false;
				this.imgDetailedNoLicense.Visible = false;
				this.imgDetailedHlp.Visible = !this.vm.NoLicense;
				this.imgDetailedNoLicenseHlp.Visible = (this.vm.NoLicense);
			}
			else
			{
				this.imgDetailed.Visible = ((flag) && (!this.vm.NoLicense));
				this.imgDetailedNoLicense.Visible = ((flag) && (this.vm.NoLicense));
				this.imgDetailedHlp.Visible = false;
				this.imgDetailedNoLicenseHlp.Visible = false;
			}
			this.lblRevision.Visible = !flag;
			this.lblBuild.Visible = !flag;
			// Walks language1, language2 and on through language1.Parent.FindComponent and stops
			// at the first number with no component. A button shows only while cultures are listed
			// and a culture exists for its number.
			TRadioButton tRadioButton = this.language1;
			if (tRadioButton != null)
			{
				do
				{
					int buttonNumber = Galretia.Units.GeneralTools.getButtonNumber((((TRadioButton)tRadioButton)).Name);
					((TRadioButton)tRadioButton).Visible = ((buttonNumber <= this.vm.Cultures.Count) && (this.vm.CulturesShowing));
					if (this.vm.NoLicense)
					{
						((TRadioButton)tRadioButton).Font.Color = ColorGray;
					}
					else
					{
						((TRadioButton)tRadioButton).Font.Color = ColorMaroon;
					}
					buttonNumber++;
					Component tComponent = this.language1.Parent.FindComponent("language" + buttonNumber);
					if (tComponent != null)
					{
						tRadioButton = ((TRadioButton)(tComponent));
					}
					else
					{
						tRadioButton = null;
					}
				}
				while (tRadioButton != null);
			}
			this.Label7.Visible = this.vm.CulturesShowing;
			this.Shape1.Visible = this.vm.CulturesShowing;
			// These overwrite the values set from StringsShowing above, so for lblOK and imgOK
			// only CulturesShowing counts, while the unlicensed OK pair keeps the StringsShowing
			// value.
			this.lblOK.Enabled = !this.vm.CulturesShowing;
			this.imgOK.Enabled = !this.vm.CulturesShowing;
			this.Label3.Visible = this.vm.StatusShowing;
			this.Label5.Visible = !this.vm.StringsShowing;
			this.Label2.Visible = this.vm.LicenseChoiceShowing;
			this.RBDemo1.Visible = (this.vm.LicenseChoiceShowing) && (this.vm.LicenseSearchPossible);
			this.RBDemo2.Visible = this.vm.LicenseChoiceShowing;
			this.RBDemo3.Visible = (this.vm.LicenseChoiceShowing) && (this.vm.TrialPossible);
			// Stacks the buttons from radioTop and leaves no gap for RBDemo1 when license search
			// is off. With radioTop 100, height 17 and every margin 3: RBDemo1 goes to 100,
			// RBDemo2 to 123 and RBDemo3 to 146; without license search, RBDemo2 moves up to 103.
			int num = this.radioTop;
			if (this.vm.LicenseSearchPossible)
			{
				this.RBDemo1.Top = num;
				num += this.RBDemo1.Height + (int)this.RBDemo1.Margins.Bottom;
			}
			this.RBDemo2.Top = num + (int)this.RBDemo2.Margins.Top;
			num = (num + (int)this.RBDemo2.Margins.Top + this.RBDemo2.Height + (int)this.RBDemo2.Margins.Bottom);
			if (this.vm.TrialPossible)
			{
				this.RBDemo3.Top = num + (int)this.RBDemo3.Margins.Top;
			}
			if (this.vm.NoLicense)
			{
				this.Label7.Font.Color = ColorGray;
				this.txtGeneralMessage.Font.Color = ColorGray;
			}
			else
			{
				this.Label7.Font.Color = ColorMaroon;
				this.txtGeneralMessage.Font.Color = ColorMaroon;
			}
			// When licensed, the about view shows the license-info and OK pair; when unlicensed,
			// the NoLicense pair shows for the about view or the demo.
			this.lblLicenseInfo.Visible = ((this.vm.IsAboutShowing) && (!this.vm.NoLicense));
			this.imgLicenseInfo.Visible = this.lblLicenseInfo.Visible;
			this.lblOK.Visible = this.lblLicenseInfo.Visible;
			this.imgOK.Visible = this.lblLicenseInfo.Visible;
			this.lblLicenseInfoNoLicense.Visible = (((this.vm.IsAboutShowing) || (this.vm.IsDemo)) && (this.vm.NoLicense));
			this.imgLicenseInfoNoLicense.Visible = this.lblLicenseInfoNoLicense.Visible;
			this.lblOKNoLicense.Visible = this.lblLicenseInfoNoLicense.Visible;
			this.imgOKNoLicense.Visible = this.lblLicenseInfoNoLicense.Visible;
			// The four backgrounds split the cases so exactly one is visible: licensed with or
			// without the about view, and unlicensed with about-or-demo versus neither.
			this.imgBackgroundWithButtons.Visible = ((this.vm.IsAboutShowing) && (!this.vm.NoLicense));
			this.imgBackgroundWithoutButtons.Visible = ((!this.vm.IsAboutShowing) && (!this.vm.NoLicense));
			this.imgBackgroundNoLicense.Visible = ((!this.vm.IsAboutShowing) && (!this.vm.IsDemo) && (this.vm.NoLicense));
			this.imgBackGroundNoLicenseWithButtons.Visible = (((this.vm.IsAboutShowing) || (this.vm.IsDemo)) && (this.vm.NoLicense));
			this.lblDemoWarning1.Visible = ((this.vm.IsAboutShowing) && (this.vm.NoLicense));
			this.lblDemoWarning2.Visible = this.lblDemoWarning1.Visible;
			this.lblDemoWarning3.Visible = this.lblDemoWarning1.Visible;
			this.lblDemoWarning4.Visible = this.lblDemoWarning1.Visible;
			// Captions are fetched from TBDTaalBox by numeric text ID on every pass, and the
			// unlicensed and message OK labels copy the primary captions.
			this.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 51);
			this.lblLicenseInfo.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 52);
			this.lblLicenseInfoNoLicense.Caption = this.lblLicenseInfo.Caption;
			this.lblOK.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 53);
			this.lblOKNoLicense.Caption = this.lblOK.Caption;
			this.lblMessageOK.Caption = this.lblOK.Caption;
			this.lblDemoWarning1.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 54);
			this.lblDemoWarning2.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 55);
			this.lblDemoWarning3.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 56);
			this.lblDemoWarning4.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 58);
			this.Label2.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 57);
			this.RBDemo1.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 59);
			this.RBDemo2.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 60);
			this.RBDemo3.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 61);
		}

		/// <summary>
		/// For the basic view model every control is hidden, leaving only the plain background plus
		/// revision and build. Each caption is set before Width is read, so the right-alignment
		/// uses the new text.
		/// </summary>
		public void DlgSetup(TSplashViewModelBasic vm)
		{
			this.lblRevision.Caption = vm.Revision;
			// Right-aligns at x = 470: a label 60 pixels wide gets Left 410.
			this.lblRevision.Left = 470 - this.lblRevision.Width;
			this.lblBuild.Caption = vm.Build;
			this.lblBuild.Left = 470 - this.lblBuild.Width;
			for (int i = 0; i != base.ControlCount; i++)
			{
				base.get_Controls(i).Visible = false;
			}
			this.imgBackgroundWithoutButtons.Visible = true;
			this.lblRevision.Visible = true;
			this.lblBuild.Visible = true;
		}

		/// <summary>
		/// IsAllowedToClose stays false for the whole setup and is turned back on only after the
		/// first UpdateGUI. The property-change handler is attached first, so any change raised
		/// during setup reaches the form, and UpdateGUI's null check on statusFrame covers changes
		/// made before the frame exists.
		/// </summary>
		public void DlgSetup(TSplashViewModel vm)
		{
			this.vm = vm;
			this.vm.IsAllowedToClose = false;
			this.vm.set_OnPropertyChanged(new PropertyChangedEventHandler(OnViewModelPropetyChanged));
			this.vm.RefreshGatewayStatus();
			this.initialLicense = !vm.NoLicense;
			// The frame has to exist before its ErrorReceived is bound as the gateway error
			// callback below.
			this.statusFrame = new TSystemStatusFrame(this);
			this.statusFrame.Parent = this.Panel1;
			this.statusFrame!.Align = TAlign.alClient;
			// The frame is set up only when the view model has a Model; without one it still
			// receives gateway errors.
			if (this.vm.Model is not null)
			{
				this.statusFrame.Setup(this.vm.Model, vm.IsDemo || vm.NoLicense);
			}
			this.vm.set_OnGatewayErrorReceived(new Galretia.TErrorReceived(this.statusFrame.ErrorReceived));
			// Each language button gets its culture name as caption when one exists, and every
			// button gets OnLanguageButtonClick either way; visibility is left to
			// UpdateImagePanelGUI.
			TRadioButton tRadioButton = this.language1;
			if (tRadioButton != null)
			{
				do
				{
					int buttonNumber = Galretia.Units.GeneralTools.getButtonNumber(tRadioButton.Name);
					if (buttonNumber <= this.vm.Cultures.Count)
					{
						tRadioButton.Caption = this.vm.Cultures.get_Strings(buttonNumber - 1);
					}
					tRadioButton.OnClick = this.OnLanguageButtonClick;
					buttonNumber++;
					Component tComponent = this.language1.Parent.FindComponent("language" + buttonNumber);
					if (tComponent is not null)
					{
						tRadioButton = ((TRadioButton)(tComponent));
					}
					else
					{
						tRadioButton = null;
					}
				}
				while (tRadioButton != null);
			}
			this.lblRevision.Caption = vm.Revision;
			this.lblRevision.Left = 470 - this.lblRevision.Width;
			this.lblBetaWarning.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TLocal.CurrentCulture, 50);
			// The beta warning shows only when IsBeta is set.
			this.lblBetaWarning.Visible = ((this.vm.IsBeta));
			this.lblBuild.Caption = vm.Build;
			this.lblBuild.Left = 470 - this.lblBuild.Width;
			this.UpdateGUI();
			this.made = true;
			this.vm.IsAllowedToClose = true;
        }

		/// <summary>
		/// Single-handler event: adding replaces any handler already held, and removing clears it
		/// only when that same handler is passed. The accessors and the get/set methods are
		/// synchronized on the instance.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent SplashClosed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_SplashClosed(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_SplashClosed() == value)
				{
					set_SplashClosed(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_SplashClosed()
		{
			return this.FSplashClosed;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_SplashClosed(TNotifyEvent Value)
		{
			this.FSplashClosed = Value;
		}

		/// <summary>
		/// Runs the type initializer of FenbeBex.View.Units.Splash before this form type is first
		/// used.
		/// </summary>
		static TSplashForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(FenbeBex.View.Units.Splash).TypeHandle);
		}

		public TSplashForm(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Passes all three arguments to the base CreateNew constructor unchanged.
		/// </summary>
		[TIdentifier("CreateNew")]
		public TSplashForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.doBlendForm), In] TCustomForm.__n0be0df517a220723ab663310 b) : base(AOwner, Dummy, b)
		{
		}
	}
}
