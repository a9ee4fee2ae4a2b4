/*
 * Status frame that shows whether the user is signed in to the gateway, plus a notification icon.
 * Clicking it opens either a connection-status popup or a modal login dialog, and each is kept in
 * a field so that UpdateGUI and ShowError can reach it. Gateway errors and login changes arrive as
 * window messages that end in ShowError and UpdateGUI. Notification-model changes choose the icon
 * through SetNotificationLogo, and Timer1 switches it back to the level icon after one tick.
 */
using FenbeBex;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using GalreTia.Gateway.Client.Services;
using Borland.Delphi;
using Borland.Vcl;
using Dlg_ConnectionStatus;
using Dlg_Login;
using System;
using System.Diagnostics;
using System.ComponentModel;
using Model = GalreTia.Gateway.Client.Delphi.Model;

namespace Frm_LoginStatus
{
    [TUnitNameAttribute("Frm_LoginStatus")]
    public partial class TLoginStatusFrame : TFrame
    {
        public TLabel Label2;
        public TLabel lblName;
        public TPanel Panel1;
        public TSpeedButton SpeedButton1;
        public TTimer Timer1;
        /// <summary>
        /// Set only while the modal login dialog is open, so that login updates and errors can be
        /// routed to it.
        /// </summary>
        internal TLoginForm FLogForm;
        internal TConnectionStatusForm FCSForm;
        internal Model FGatewayModel;
        internal TNotificationModel FNotificationModel;
        internal bool FGeneralNotificationLogo;

        public void FrameClick(object Sender)
        {
            // UpdateGUI makes Label2 visible only for an authenticated user, so a click opens the
            // status popup when signed in and the login dialog otherwise.
            if (this.Label2.Visible)
            {
                this.FCSForm = new TConnectionStatusForm(this);
                this.FCSForm.GatewayModel = this.GatewayModel;
                this.FCSForm.UpdateGUI();
                TPoint p = base.ClientToScreen(TPoint.Create(0, 0));
                // Aligns the popup's right edge with the frame's and places it just below: a frame
                // at 100,50 of size 200 by 30 with a popup 250 wide gives left 51 and top 80.
                int left = ((p.X + base.Width) - this.FCSForm.Width) + 1;
                int top = p.Y + base.Height;
                this.FCSForm.Show();
                this.FCSForm.Left = left;
                this.FCSForm.Top = top;
            }
            else
            {
                this.FLogForm = new TLoginForm(Borland.Vcl.Units.Forms.Application);
                this.FLogForm.CancelEnabled = true;
                // ShowModal blocks until the dialog closes, which UpdateGUI triggers through
                // NotifyLoginSuccess after a login is reported. Clearing FLogForm afterwards sends
                // later errors back to message boxes.
                this.FLogForm.ShowModal();
                this.FLogForm = null;
            }
        }

        public TLoginStatusFrame(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            this.FGeneralNotificationLogo = true;
        }

        public void FrameMouseEnter(object Sender)
        {
            this.lblName.Font.Style = (TFontStyles)(1 << (int)TFontStyle.fsUnderline);
        }

        public void FrameMouseLeave(object Sender)
        {
            this.lblName.Font.Style = default(TFontStyles);
        }

        public void SpeedButton1Click(object Sender)
        {
            this.FNotificationModel.Show();
        }

        public void Timer1Timer(object Sender)
        {
            // One-shot handler. A notification change set the flag to false, so this tick sets it
            // to true and SetNotificationLogo(false) skips the info icon and shows the icon for
            // the current level.
            this.FGeneralNotificationLogo = !this.FGeneralNotificationLogo;
            this.SetNotificationLogo(false);
            this.Timer1.Enabled = false;
        }

        internal void NotificationModelChanged(object Sender, PropertyChangedEventArgs e)
        {
            // Disabling and then enabling restarts the interval, so each new change pushes the
            // tick back.
            this.Timer1.Enabled = false;
            this.Timer1.Enabled = true;
            this.FGeneralNotificationLogo = false;
            // A result of 0 is taken as a match, so only Level changes redraw at once, using the
            // latest info; other changes wait for the timer.
            if (0 == Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(e.PropertyName, "Level"))
            {
                this.SetNotificationLogo(true);
            }
        }

        [MessageMethodAttribute(34127)]
        public virtual void WMGATEWAYERROR(ref TMessage Message)
        {
            Debug.WriteLine("> TLoginStatusFrame.WMGATEWAYERROR");
            // WParam carries the error type and LParam the message text, both unwrapped through
            // TMessageWrapper.
            ErrorType t = (ErrorType)GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.__nb8e81a11c35838f1b36a8d1c.__nb235c1e93c71e7796b98d39c, ref Message.WParam);
            string msg = (string)GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.__nb8e81a11c35838f1b36a8d1c.__nb235c1e93c71e7796b98d39c, ref Message.LParam);
            this.ShowError(t, msg);
        }

        [MessageMethodAttribute(34128)]
        public virtual void WMGATEWAYLOGINUPDATE(ref TMessage Message)
        {
            Debug.WriteLine("> TLoginStatusFrame.WMGATEWAYLOGINUPDATE");
            this.UpdateGUI();
        }

        internal void SetNotificationLogo(bool init)
        {
            // An info icon is tried first when init is set, or when the level is an error and the
            // flag is false; init uses LastInfo, the other case MaxInfo. An info value without an
            // icon below leaves done true, so the level icon is used instead.
            bool done = true;
            if ((init || (!this.FGeneralNotificationLogo && (this.FNotificationModel.Level == ENotificationLevel.ntError))))
            {
                done = false;
                switch (init?this.FNotificationModel.LastInfo:this.FNotificationModel.MaxInfo)
                {
                    case ENotificationInfo.niConnectionLost:

                        // Bitmaps are loaded by resource name from the module's own resources.
                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "NoConnection");

                        break;

                    case ENotificationInfo.niConnectionRestored:

                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "Connection");

                        break;

                    case ENotificationInfo.niReload:

                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "Reload");

                        break;

                    case ENotificationInfo.niUpdate:

                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "Update");

                        break;

                    case ENotificationInfo.niCompleted:

                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "Completed");

                        break;

                    default:

                        done = true;

                        break;
                }
            }
            if (done)
            {
                switch (this.FNotificationModel.Level)
                {
                    case ENotificationLevel.ntError:

                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "Error");

                        break;

                    case ENotificationLevel.ntConfirmation:

                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "Confirmation");

                        break;

                    case ENotificationLevel.ntNone:

                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "Notification");

                        break;

                    default:

                        this.SpeedButton1.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "Information");

                        break;
                }
            }
        }

        public void SetGatewayModel([System.Runtime.InteropServices.In()] Model Value)
        {
            this.FGatewayModel = Value;
            this.UpdateGUI();
        }

        public void UpdateGUI()
        {
            Debug.WriteLine("Frm_LoginStatus> UpdateGUI");
            bool initialized = false;
            // The defaults describe a signed-out frame: hidden panel, colour 0 and a translated
            // caption.
            int color = 0;
            string name = "";
            if (null != this.GatewayModel)
            {
                initialized = this.GatewayModel.IsAuthenticated;
                User currentuser = this.GatewayModel.CurrentUser;
                if ((null != currentuser))
                {
                    name = currentuser.DisplayName;
                    // Uses the same packing as the status popup, with red in the low byte and blue
                    // in the high one.
                    color = (currentuser.Color.R + (256 * currentuser.Color.G)) + (65536 * currentuser.Color.B);
                }
                else
                {
                    name = "";
                }
                if ((null != this.FCSForm))
                {
                    this.FCSForm.UpdateGUI();
                }
            }
            if (initialized)
            {
                if ((null != this.FLogForm))
                {
                    // This is where the open modal login dialog is closed once a login succeeds.
                    this.FLogForm.NotifyLoginSuccess();
                }
            }
            this.Panel1.Visible = initialized;
            this.Label2.Visible = initialized;
            this.Panel1.Color = ((TColor)(color));
            if (initialized)
            {
                this.lblName.Caption = name;
            }
            else
            {
                this.lblName.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.__n0c47e70943cae8c38a1ed862.__nb235c1e93c71e7796b98d39c, 190);
            }
        }

        public void ShowError(ErrorType t, string msg)
        {
            Debug.WriteLine("Frm_LoginStatus> ShowError: " + msg);
            // Errors go to the open login dialog's label; with none open, an ownerless message box
            // titled with the translated error type is shown.
            if ((null != this.FLogForm))
            {
                this.FLogForm.UpdateErrorLabel(msg);
            }
            else
            {
                Borland.Vcl.Units.Windows.MessageBox(System.IntPtr.Zero, msg, Galretia.TTranslator.ToString(Galretia.TTranslator.__n2d597801061d7b9cc130faf8.__nb235c1e93c71e7796b98d39c, t), ((uint)(Borland.Vcl.Units.Windows.MB_OK)));
            }
        }

        public void SetNofitificationModel(TNotificationModel value)
        {
            // Must run before the notification button or the logo code is used, since both read
            // FNotificationModel; each call subscribes NotificationModelChanged on the model
            // given.
            this.FNotificationModel = value;
            this.FNotificationModel.AddPropertyChangedHandler(new PropertyChangedEventHandler(this.NotificationModelChanged));
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public Model GatewayModel
        {
            get
            {
                return this.FGatewayModel;
            }
            set
            {
                this.SetGatewayModel(value);
            }
        }

        static TLoginStatusFrame()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_LoginStatus.Units.Frm_LoginStatus).TypeHandle);
        }
    }
}
