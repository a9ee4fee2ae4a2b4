/*
 * Shows the connection state of a gateway client model as a stack of status rows, each with an
 * icon or a fix button. The rows cover service, database, login, online, SQL Server instance and
 * user list, and are followed by a combined status text, an error line and a login area with a
 * user combo box and a password edit. Setup stores the model and hooks its PropertyChanged to
 * messageCapture.PropertyChangedHandler, while the constructor points the capture form's
 * PropertyChanged at this frame's PropertyChanged. Each state change there recomputes the busy and
 * found flags and calls UpdateStatus. UpdateStatus builds one RItemStatus per row, applies each
 * with SetItem, writes the combined text and then lays everything out with UpdateGUI. User names
 * are fetched through a delegate started with BeginInvoke, and errors and caret moves are handed
 * over as posted window messages.
 */
namespace FenbeBex.GUI {
    using Borland.Delphi;
    using Borland.Vcl;
    using GalreTia;
    using GalreTia.Gateway.Client;
    using GalreTia.Gateway.Client.Delphi;
    using GalreTia.Gateway.Client.Services;
    using Galretia;
    using MessageCaptureForm;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    
    
    [Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.SystemStatus")]
    public partial class TSystemStatusFrame : Borland.Vcl.TFrame {
        
        /// <summary>
        /// The itemN panels form the status rows; UpdateGUI finds them by the names "item0",
        /// "item1" and so on, so a new row must keep that numbering without gaps.
        /// </summary>
        public Borland.Vcl.TPanel item0;
        
        public Borland.Vcl.TLabel Label1;
        
        public Borland.Vcl.TImage Image8;
        
        public Borland.Vcl.TPanel Panel1;
        
        public Borland.Vcl.TPanel item1;
        
        public Borland.Vcl.TLabel Label2;
        
        public Borland.Vcl.TImage Image9;
        
        public Borland.Vcl.TPanel Panel2;

        public Borland.Vcl.TImage Image2;

        public Borland.Vcl.TPanel item2;

        public Borland.Vcl.TLabel Label4;

        public Borland.Vcl.TImage Image10;

        public Borland.Vcl.TPanel Panel5;

        public Borland.Vcl.TImage Image3;

        public Borland.Vcl.TPanel item3;

        public Borland.Vcl.TLabel Label3;

        public Borland.Vcl.TImage Image11;

        public Borland.Vcl.TPanel Panel4;

        public Borland.Vcl.TImage Image4;

        public Borland.Vcl.TPanel Panel3;

        public Borland.Vcl.TLabel Label5;

        public Borland.Vcl.TImageList ImageList1;

        public Borland.Vcl.TPanel Panel6;

        public Borland.Vcl.TEdit edPw;

        public Borland.Vcl.TImage Image1;

        public Borland.Vcl.TPanel Panel7;

        public Borland.Vcl.TPanel Panel8;

        public Borland.Vcl.TPanel Panel9;

        public Borland.Vcl.TLabel Label6;

        public Borland.Vcl.TPanel Panel11;

        public Borland.Vcl.TPanel Panel10;

        public Borland.Vcl.TSpeedButton SpeedButton1;

        public Borland.Vcl.TComboBox ComboBox1;

        public Borland.Vcl.TSpeedButton SpeedButton2;

        public Borland.Vcl.TSpeedButton SpeedButton3;

        public Borland.Vcl.TSpeedButton SpeedButton4;

        public Borland.Vcl.TSpeedButton SpeedButton5;

        public Borland.Vcl.TPanel item4;

        public Borland.Vcl.TLabel Label7;

        public Borland.Vcl.TImage Image5;

        public Borland.Vcl.TSpeedButton SpeedButton6;

        public Borland.Vcl.TPanel Panel13;

        public Borland.Vcl.TImage Image6;

        public Borland.Vcl.TPanel item5;

        public Borland.Vcl.TLabel Label8;

        public Borland.Vcl.TImage Image7;

        public Borland.Vcl.TSpeedButton SpeedButton7;

        public Borland.Vcl.TPanel Panel14;

        public Borland.Vcl.TImage Image12;

        public Borland.Vcl.TPanel Panel12;

        public Borland.Vcl.TLabel Label9;

        internal const string EMPTYNAME = "Username";

        /// <summary>
        /// Assigned only by the first Setup call; every status decision in UpdateStatus,
        /// GetLoginShowing and GetUsersNamesNeeded reads it.
        /// </summary>
        internal GalreTia.Gateway.Client.Delphi.Model model;

        /// <summary>
        /// Re-entry guard for the edit and button handlers: each handler clears it while it changes
        /// controls, so the events those changes raise skip their own work. It stays false until
        /// Setup ends.
        /// </summary>
        internal bool made;

        /// <summary>
        /// True only while Login is sending model.RequestLogin; it hides the login area and makes
        /// UpdateStatus show the login row as busy.
        /// </summary>
        internal bool loginBusy;

        /// <summary>
        /// Cached result of GetLoginShowing. UpdateStatus copies it to Panel8.Visible, and
        /// WMGATEWAYERROR uses it to pick between a dialog and the error line.
        /// </summary>
        internal bool loginShowing;

        /// <summary>
        /// Set by ContinueSearchingNames before the background fetch starts, and cleared when the
        /// result is handled or when a state property changes.
        /// </summary>
        internal bool usersBusy;

        /// <summary>
        /// Becomes true once a user list has been put into ComboBox1; after that
        /// GetUsersNamesNeeded returns false, so no further fetch starts until Setup resets it.
        /// </summary>
        internal bool usersFound;

        /// <summary>
        /// True when the last user fetch failed, either because users is null or because message
        /// 1026 arrived with a zero WParam. UpdateStatus then shows the users row as needing a fix.
        /// </summary>
        internal bool gatewayServerException;

        /// <summary>
        /// Holds the list from the last GetUsers call, or null when that call threw.
        /// </summary>
        internal Borland.Vcl.TStringList users;

        /// <summary>
        /// Created in Setup; PropertyChanged holds it for its whole body, so two notifications
        /// never update the controls at the same time.
        /// </summary>
        internal object @lock;

        /// <summary>
        /// True from Setup until Destroy; while false, PropertyChanged ignores every notification.
        /// </summary>
        internal bool respond;

        internal bool statusBusy;

        /// <summary>
        /// Shown in Panel12 by UpdateStatus whenever it is not empty.
        /// </summary>
        internal string errorMessage;

        internal GalreTia.Gateway.Client.Services.ErrorType errorMessageType;

        /// <summary>
        /// While true, TryClearErrorMessage keeps errorMessage and AddError ignores new text.
        /// UpdateStatus clears it at its end, so a stored error survives exactly one status refresh
        /// before it can be cleared.
        /// </summary>
        internal bool errorPending;

        internal RStatusFrameColorTheme colorTheme;

        internal MessageCaptureForm.TMessageCaptureForm messageCapture;

        /// <summary>
        /// Placeholder text shown in edPw while it is empty; taken from TBDTaalBox text 189 in
        /// Setup and Update.
        /// </summary>
        internal string emptyPW;

        /// <summary>
        /// Replaces the placeholder on the first keystroke. ResetEdit keeps the caret at position 0
        /// while the font has EMPTYCOLOR, so the typed character lands in front of the placeholder.
        /// For example, typing x before placeholder P gives "x"+P, which is cut back to "x".
        /// </summary>
        public void edUserChange(object Sender) {
            // Setting Text and Font below raises this event again; clearing made makes that nested
            // call do nothing.
            if (made) {
                made = false;
                string b;
                b = ((Borland.Vcl.TEdit)(Sender)).Text;
                if ((((Borland.Vcl.TEdit)(Sender)).Font.Color == this.colorTheme.EMPTYCOLOR)) {
                    ((Borland.Vcl.TEdit)(Sender)).Text = b.Substring(0, 1);
                    ((Borland.Vcl.TEdit)(Sender)).Font.Color = this.colorTheme.VALIDCOLOR;
                    // Only the password edit is masked, and only once real text replaces the
                    // placeholder.
                    if (Object.Equals(Sender, this.edPw)) {
                        ((Borland.Vcl.TEdit)(Sender)).PasswordChar = '●';
                    }
                    // Posts message 1034 with position 1, so CmSetSelection moves the caret after
                    // the kept character. Because it is posted, this runs after the current event
                    // returns rather than inside it.
                    Borland.Vcl.Units.Windows.PostMessage(this.Handle, 1034u, GalreTia.TMessageWrapper.GetHandle(GalreTia.TMessageWrapper.MetaClass.Instance, Sender), GalreTia.TMessageWrapper.GetHandle(GalreTia.TMessageWrapper.MetaClass.Instance, (object)1));
                }
                made = true;
            }
        }
        
        /// <summary>
        /// Highlights the edit's panel with ENTERCOLOR and, if the placeholder is showing, moves
        /// the caret to the start.
        /// </summary>
        public void edUserEnter(object Sender) {
            this.GetParentPanel(Sender).Color = this.colorTheme.ENTERCOLOR;
            this.ResetEdit(((Borland.Vcl.TEdit)(Sender)));
        }
        
        /// <summary>
        /// If the edit is left empty, it goes back to placeholder mode. For edPw that means the
        /// placeholder text, unmasked, since PasswordChar '\0' turns masking off, in EMPTYCOLOR so
        /// the next keystroke is recognised by edUserChange.
        /// </summary>
        public void edUserExit(object Sender) {
            if (made) {
                made = false;
                if (string.IsNullOrEmpty((Sender as Borland.Vcl.TEdit).Text)) {
                    (Sender as Borland.Vcl.TEdit).Font.Color = this.colorTheme.EMPTYCOLOR;
                    if (Object.Equals(Sender, this.edPw)) {
                        (Sender as Borland.Vcl.TEdit).Text = this.emptyPW;
                        (Sender as Borland.Vcl.TEdit).PasswordChar = '\0';
                    }
                }
                this.GetParentPanel(Sender).Color = this.colorTheme.LEAVECOLOR;
                made = true;
            }
        }
        
        /// <summary>
        /// Key 13 (Enter) submits the login; any other key keeps the caret pinned to the start
        /// while the placeholder is shown.
        /// </summary>
        public void edUserKeyDown(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift) {
            if ((Key == 13)) {
                this.Login();
            }
            else {
                this.ResetEdit(((Borland.Vcl.TEdit)(Sender)));
            }
        }
        
        /// <summary>
        /// This and the following key and mouse handlers call ResetEdit, so neither a click nor a
        /// key can leave the caret inside placeholder text.
        /// </summary>
        public void edUserKeyPress(object Sender, ref char Key) {
            this.ResetEdit(((Borland.Vcl.TEdit)(Sender)));
        }
        
        public void edUserKeyUp(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift) {
            this.ResetEdit(((Borland.Vcl.TEdit)(Sender)));
        }
        
        public void edUserMouseDown(object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
            this.ResetEdit(((Borland.Vcl.TEdit)(Sender)));
        }
        
        public void edUserMouseUp(object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
            this.ResetEdit(((Borland.Vcl.TEdit)(Sender)));
        }
        
        /// <summary>
        /// Panel7 acts as the login button. The try/finally restores made even if Login throws;
        /// while Login runs, ProcessMessages may dispatch other events, and their made-guarded
        /// handlers then skip.
        /// </summary>
        public void Panel7Click(object Sender) {
            if (made) {
                made = false;
                try {
                    this.Login();
                }
                finally {
                    made = true;
                }
            }
        }
        
        public void FrameResize(object Sender) {
            this.UpdateGUI();
        }
        
        /// <summary>
        /// Hover feedback for the login panel: BTNDOWNCOLOR on enter, BTNUPCOLOR on leave.
        /// </summary>
        public void Panel7MouseEnter(object Sender) {
            if (made) {
                made = false;
                try {
                    this.Panel7.Color = this.colorTheme.BTNDOWNCOLOR;
                }
                finally {
                    made = true;
                }
            }
        }
        
        public void Panel7MouseLeave(object Sender) {
            if (made) {
                made = false;
                try {
                    this.Panel7.Color = this.colorTheme.BTNUPCOLOR;
                }
                finally {
                    made = true;
                }
            }
        }
        
        /// <summary>
        /// Hover colour applies only to an unfocused edit, so a focused one keeps the ENTERCOLOR
        /// set by edUserEnter.
        /// </summary>
        public void edUserMouseEnter(object Sender) {
            if ((((Borland.Vcl.TWinControl)((Sender as Borland.Vcl.TEdit))).Focused() == false)) {
                this.GetParentPanel(Sender).Color = this.colorTheme.OVERCOLOR;
            }
        }
        
        public void edUserMouseLeave(object Sender) {
            if ((((Borland.Vcl.TWinControl)((Sender as Borland.Vcl.TEdit))).Focused() == false)) {
                this.GetParentPanel(Sender).Color = this.colorTheme.LEAVECOLOR;
            }
        }
        
        /// <summary>
        /// Manual refresh: rebuilds all rows from the model's current state.
        /// </summary>
        public void SpeedButton1Click(object Sender) {
            this.UpdateStatus();
        }
        
        /// <summary>
        /// The password row (Panel11) is shown only when the model reports that the chosen user
        /// name needs a password.
        /// </summary>
        public void ComboBox1Change(object Sender) {
            this.Panel11.Visible = this.model.PasswordNeeded(this.ComboBox1.Text);
        }
        
        internal void PropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs e) {
            System.Threading.Monitor.Enter(this.@lock);
            try {
                if (this.respond) {
                    if (e.PropertyName == "UserList") {
                        // GetUsers returns null when it catches an exception, so a null users list
                        // marks the gateway as failed and the combo box is left as it was.
                        this.gatewayServerException = (this.users == null);
                        if ((this.gatewayServerException == false)) {
                            this.ComboBox1.Enabled = true;
                            this.ComboBox1.Text = "";
                            this.ComboBox1.Items.Clear();
                            int count;
                            count = ((Borland.Vcl.TStrings)(this.users)).Count;
                            for (int i = 0; i < count; i++) {
                                this.ComboBox1.Items.Add(((Borland.Vcl.TStrings)(this.users)).get_Strings(i));
                            }
                            this.ComboBox1.Font.Color = Borland.Vcl.TColor.clBlack;
                            // The first user is selected so that the password-row check below
                            // looks at a real name instead of an empty one.
                            if ((this.ComboBox1.Items.Count > 0)) {
                                this.ComboBox1.ItemIndex = 0;
                            }
                            this.Panel11.Visible = this.model.PasswordNeeded(this.ComboBox1.Text);
                            this.usersFound = true;
                        }
                        this.usersBusy = false;
                        this.loginShowing = this.GetLoginShowing();
                        this.UpdateStatus();
                    }
                    else {
                        // A change in running, SQL Server, online or authenticated state clears
                        // the busy and failure flags. This lets GetUsersNamesNeeded start a fresh
                        // fetch under the new state.
                        if ((e.PropertyName == "IsRunning")
                                    || (e.PropertyName == "IsSQLServerInstanceRunning")
                                    || (e.PropertyName == "IsOnline")
                                    || (e.PropertyName == "IsAuthenticated")) {
                            this.usersBusy = false;
                            this.gatewayServerException = false;
                        }
                        if ((this.GetUsersNamesNeeded() && (this.usersBusy == false))
                                    && (this.usersFound == false)) {
                            this.ContinueSearchingNames();
                        }
                        this.loginShowing = this.GetLoginShowing();
                        // The error line is cleared on loading progress or once the login area
                        // shows, unless an error is still pending.
                        if (((e.PropertyName == "LoadingStatus") 
                                    || (this.loginShowing == true))) {
                            this.TryClearErrorMessage();
                        }
                        this.UpdateStatus();
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this.@lock);
            }
        }
        
        /// <summary>
        /// Receives message 34127 posted by ErrorReceived; WParam carries the ErrorType and LParam
        /// the message text. While the user is looking at or using the login area, the error pops
        /// up as a dialog. Otherwise it is stored and marked pending, and shown in Panel12 at the
        /// next UpdateStatus; this method does not call UpdateStatus itself.
        /// </summary>
        [Borland.Delphi.MessageMethodAttribute(34127)]
        public virtual void WMGATEWAYERROR(ref Borland.Vcl.TMessage Message) {
            GalreTia.Gateway.Client.Services.ErrorType t;
            t = ((GalreTia.Gateway.Client.Services.ErrorType)(GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.MetaClass.Instance, ref Message.WParam)));
            string msg;
            msg = ((string)(GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.MetaClass.Instance, ref Message.LParam)));
            if (((this.loginShowing == true) 
                        || (this.loginBusy == true))) {
                Borland.Vcl.Units.Dialogs.ShowMessage(msg);
            }
            else {
                this.errorMessage = msg;
                this.errorMessageType = t;
                this.errorPending = true;
            }
        }
        
        /// <summary>
        /// Receives message 1034: WParam is the edit and LParam the caret position. The selection
        /// length is cleared first, so setting SelStart leaves a plain caret with nothing selected.
        /// </summary>
        [Borland.Delphi.MessageMethodAttribute(1034)]
        public virtual void CmSetSelection(ref Borland.Vcl.TMessage Msg) {
            Borland.Vcl.TEdit edit;
            edit = ((Borland.Vcl.TEdit)(GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.MetaClass.Instance, ref Msg.WParam)));
            edit.SelLength = 0;
            edit.SelStart = ((int)(GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.MetaClass.Instance, ref Msg.LParam)));
        }
        
        /// <summary>
        /// Receives message 1026 with a TStringList in WParam. A zero WParam counts as a failed
        /// fetch and an empty list is used. The rest follows the "UserList" branch of
        /// PropertyChanged.
        /// </summary>
        [Borland.Delphi.MessageMethodAttribute(1026)]
        public virtual void OnUsersLoaded(ref Borland.Vcl.TMessage Msg) {
            Borland.Vcl.TStringList list;
            if ((Msg.WParam == System.IntPtr.Zero)) {
                list = new Borland.Vcl.TStringList();
            }
            else {
                list = ((Borland.Vcl.TStringList)(GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.MetaClass.Instance, ref Msg.WParam)));
            }
            this.gatewayServerException = (Msg.WParam == System.IntPtr.Zero);
            if ((this.gatewayServerException == false)) {
                this.ComboBox1.Enabled = true;
                this.ComboBox1.Text = "";
                this.ComboBox1.Items.Clear();
                int count;
                count = ((Borland.Vcl.TStrings)(list)).Count;
                for (int i = 0; i < count; i++) {
                    this.ComboBox1.Items.Add(((Borland.Vcl.TStrings)(list)).get_Strings(i));
                }
                this.ComboBox1.Font.Color = Borland.Vcl.TColor.clBlack;
                if ((this.ComboBox1.Items.Count > 0)) {
                    this.ComboBox1.ItemIndex = 0;
                }
                this.Panel11.Visible = this.model.PasswordNeeded(this.ComboBox1.Text);
                this.usersFound = true;
            }
            this.usersBusy = false;
            this.loginShowing = this.GetLoginShowing();
            this.UpdateStatus();
        }
        
        /// <summary>
        /// While the edit shows its placeholder (EMPTYCOLOR font), posts message 1034 with position
        /// 0 so the caret returns to the start after the current event.
        /// </summary>
        internal void ResetEdit(Borland.Vcl.TEdit Sender) {
            if (made) {
                made = false;
                if ((Sender.Font.Color == this.colorTheme.EMPTYCOLOR)) {
                    Borland.Vcl.Units.Windows.PostMessage(this.Handle, 1034u, GalreTia.TMessageWrapper.GetHandle(GalreTia.TMessageWrapper.MetaClass.Instance, (object)Sender), GalreTia.TMessageWrapper.GetHandle(GalreTia.TMessageWrapper.MetaClass.Instance, (object)0));
                }
                made = true;
            }
        }
        
        internal void UpdateEdit(Borland.Vcl.TEdit Sender) {
            this.ResetEdit(Sender);
        }
        
        /// <summary>
        /// Completion callback of the BeginInvoke in ContinueSearchingNames. EndInvoke returns the
        /// list GetUsers built, or null. No control is touched here: the list is stored in users,
        /// and a "UserList" change is posted with message 1025 to the capture form's window.
        /// </summary>
        internal void UsersLoaded(System.IAsyncResult result) {
            System.Runtime.Remoting.Messaging.AsyncResult r;
            DGetStringList func;
            Borland.Vcl.TStringList ret;
            if (result.IsCompleted) {
                r = ((System.Runtime.Remoting.Messaging.AsyncResult)(result));
                func = ((DGetStringList)(r.AsyncDelegate));
                ret = func.EndInvoke(result);
                this.users = ret;
                Borland.Vcl.Units.Windows.PostMessage(this.messageCapture.Handle, 1025u, GalreTia.TMessageWrapper.GetHandle(GalreTia.TMessageWrapper.MetaClass.Instance, (object)new System.ComponentModel.PropertyChangedEventArgs("UserList")), System.IntPtr.Zero);
            }
        }
        
        /// <summary>
        /// The argument is not read. Copies the model's user names into a new TStringList; any
        /// exception yields null, which PropertyChanged treats as a gateway failure.
        /// </summary>
        internal Borland.Vcl.TStringList GetUsers(int dum) {
            Borland.Vcl.TStringList ret;
            try {
                System.Collections.Generic.List<string> l;
                l = this.model.GetAllUserNames();
                ret = new Borland.Vcl.TStringList();
                for (int i = 0; i < l.Count; i++) {
                    ret.Add(l[i]);
                }
            }
            catch (System.Exception e) {
                Borland.Delphi.Units.System.ExceptObject = e;
                ret = null;
                Borland.Delphi.Units.System.ExceptObject = null;
            }
            return ret;
        }
        
        /// <summary>
        /// Flags are set before BeginInvoke, so UpdateStatus can already show the users row as busy
        /// and GetUsersNamesNeeded refuses to start a second fetch.
        /// </summary>
        internal void ContinueSearchingNames() {
            this.TryClearErrorMessage();
            this.gatewayServerException = false;
            this.usersBusy = true;
            DGetStringList task;
            task = new DGetStringList(this.GetUsers);
            task.BeginInvoke(1, new System.AsyncCallback(this.UsersLoaded), null);
        }
        
        /// <summary>
        /// A fetch is needed only when the service and SQL Server are running, the model is online
        /// and not authenticated, no login or fetch is in progress, and no list has been loaded
        /// yet.
        /// </summary>
        internal bool GetUsersNamesNeeded() {
            bool needed;
            if ((this.model.IsRunning == false)
                        || (this.model.SQLServerRunning == false)
                        || (this.model.IsAuthenticated == true)
                        || (this.model.IsOnline == false)
                        || (this.loginBusy == true)
                        || (this.usersBusy == true)
                        || (this.usersFound == true)) {
                needed = false;
            }
            else {
                needed = true;
            }
            return needed;
        }
        
        /// <summary>
        /// Sends the chosen user name and password to model.RequestLogin. An empty combo box text
        /// only shows a warning (TBDTaalBox text 88) and sends nothing. Exceptions from the request
        /// are swallowed and make the login area visible again.
        /// </summary>
        internal void Login() {
            this.TryClearErrorMessage();
            try {
                try {
                    if (string.IsNullOrEmpty(this.ComboBox1.Text)) {
                        Borland.Vcl.Units.Dialogs.MessageDlg(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 88), Borland.Vcl.TMsgDlgType.mtWarning, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
                    }
                    else {
                        // Hides the login area and marks the login busy, then repaints through
                        // UpdateStatus and ProcessMessages so the busy state is visible before the
                        // request is sent.
                        this.loginBusy = true;
                        this.loginShowing = false;
                        this.UpdateStatus();
                        Borland.Vcl.Units.Forms.Application.ProcessMessages();
                        try {
                            try {
                                string userName;
                                userName = this.ComboBox1.Text;
                                string password;
                                // If edPw still holds the placeholder text, an empty password is
                                // sent; otherwise its text is sent. Null on either side counts as
                                // "".
                                password = Borland.Vcl.Units.StrUtils.IfThen(string.Equals(this.edPw.Text ?? "", this.emptyPW ?? ""), "", this.edPw.Text);
                                this.model.RequestLogin(userName, password);
                            }
                            catch (System.Exception e) {
                                object o;
                                if ((e is System.Runtime.CompilerServices.RuntimeWrappedException)) {
                                    o = ((System.Runtime.CompilerServices.RuntimeWrappedException)(e)).WrappedException;
                                }
                                else {
                                    o = e;
                                }
                                Borland.Delphi.Units.System.ExceptObject = o;
                                this.loginShowing = true;
                                Borland.Delphi.Units.System.ExceptObject = null;
                            }
                        }
                        finally {
                            // Runs whether the request succeeded or threw, so the login row never
                            // stays busy.
                            this.loginBusy = false;
                            this.UpdateStatus();
                        }
                        this.Cursor = Borland.Vcl.TCursor.crHourGlass;
                    }
                }
                catch (System.Exception ex) {
                    object o_;
                    if ((ex is System.Runtime.CompilerServices.RuntimeWrappedException)) {
                        o_ = ((System.Runtime.CompilerServices.RuntimeWrappedException)(ex)).WrappedException;
                    }
                    else {
                        o_ = ex;
                    }
                    Borland.Delphi.Units.System.ExceptObject = o_;
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
            }
            finally {
                this.Cursor = Borland.Vcl.TCursor.crDefault;
            }
        }
        
        /// <summary>
        /// Action behind the login row's fix button: moves focus to the user combo box.
        /// </summary>
        internal void OnGoToLogin(object Sender) {
            this.ComboBox1.SetFocus();
        }
        
        /// <summary>
        /// Same conditions as GetUsersNamesNeeded, except that a user list must already have been
        /// found.
        /// </summary>
        internal bool GetLoginShowing() {
            bool showing;
            if ((this.model.IsRunning == false)
                        || (this.model.SQLServerRunning == false)
                        || (this.model.IsAuthenticated == true)
                        || (this.model.IsOnline == false)
                        || (this.loginBusy == true)
                        || (this.usersFound == false)
                        || (this.usersBusy == true)) {
                showing = false;
            }
            else {
                showing = true;
            }
            return showing;
        }
        
        /// <summary>
        /// Stacks the visible itemN panels at full client width with a 2 pixel gap, starting 2
        /// pixels below Panel9. Hidden panels take no space, but the scan goes on past them. Then
        /// the status text (Panel3), the error line (Panel12, counted only when visible) and the
        /// login area (Panel8) are placed beneath. Example: Panel9 at Top 0 with Height 30 puts
        /// item0 at 32; if item0 is 24 high, the next visible item goes to 58.
        /// </summary>
        internal void UpdateGUI() {
            Borland.Vcl.TPanel cpt;
            int top;
            object found;
            int g;
            cpt = this.item0;
            g = 0;
            top = (this.Panel9.Top + (this.Panel9.Height + 2));
            if ((cpt != null)) {
                do {
                    if (cpt.Visible) {
                        cpt.Top = top;
                        cpt.Width = this.ClientWidth;
                        cpt.Left = 0;
                        top = (top + (cpt.Height + 2));
                    }
                    g = (g + 1);
                    // The scan ends at the first missing name or at a component that is not a
                    // TPanel; for example, when g is 3 it looks up "item3".
                    found = this.FindComponent(System.String.Concat("item", Borland.Vcl.Units.SysUtils.IntToStr(g)));
                    cpt = null;
                    if ((found is Borland.Vcl.TPanel)) {
                        cpt = ((Borland.Vcl.TPanel)(found));
                    }
                }
                while ((cpt != null));
            }
            this.Panel3.Left = 0;
            this.Panel3.Width = this.ClientWidth;
            this.Panel3.Top = top;
            // Label5 is set to alNone so its own height sets the panel height, then returned to
            // alClient to fill the panel; Label9 in Panel12 gets the same treatment below.
            this.Label5.Align = Borland.Vcl.TAlign.alNone;
            this.Panel3.ClientHeight = this.Label5.Height;
            this.Label5.Align = Borland.Vcl.TAlign.alClient;
            top = (top + this.Panel3.Height);
            this.Panel12.Left = 0;
            this.Panel12.Width = this.ClientWidth;
            this.Panel12.Top = top;
            this.Label9.Align = Borland.Vcl.TAlign.alNone;
            this.Panel12.ClientHeight = this.Label9.Height;
            this.Label9.Align = Borland.Vcl.TAlign.alClient;
            if (this.Panel12.Visible) {
                top = (top + (2 + this.Panel12.Height));
            }
            top = (top + this.Panel3.Height);
            this.Panel8.Top = (top + 8);
            this.Panel8.Width = this.ClientWidth;
            this.Panel10.Top = 0;
            // Panel11 sits directly below Panel10, including both panels' margins, and Panel8 is
            // sized to hold both.
            this.Panel11.Top = ((int)(this.Panel10.Margins.Top) + (this.Panel10.Height + (int)(this.Panel10.Margins.Bottom)))
                        + ((int)(this.Panel11.Margins.Top));
            this.Panel8.ClientHeight = ((this.Panel10.Height + this.Panel11.Height)
                        + (((int)(this.Panel10.Margins.Top) + (int)(this.Panel10.Margins.Bottom))
                        + ((int)(this.Panel11.Margins.Top) + (int)(this.Panel11.Margins.Bottom))));
            this.Panel7.Color = this.colorTheme.BTNUPCOLOR;
        }
        
        /// <summary>
        /// Builds one record per row, then walks a fixed decision tree over the model. The order
        /// is: service running, SQL Server running, database loaded, online, authenticated, login
        /// busy, users busy, fetch failed. Each path shows the rows and text lines for that state.
        /// Rows that no path touches keep the defaults below: hidden, enabled and unknown, except
        /// the service row, which stays visible.
        /// </summary>
        internal void UpdateStatus() {
            Borland.Vcl.TStringList description;
            RItemStatus serviceItem;
            serviceItem.description = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 146);
            RItemStatus databaseItem;
            databaseItem.description = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 147);
            RItemStatus loginItem;
            loginItem.description = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 148);
            RItemStatus onlineItem;
            onlineItem.description = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 149);
            RItemStatus sqlServerItem;
            sqlServerItem.description = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 150);
            RItemStatus usersItem;
            usersItem.description = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 151);
            serviceItem.visible = true;
            databaseItem.visible = false;
            loginItem.visible = false;
            onlineItem.visible = false;
            sqlServerItem.visible = false;
            usersItem.visible = false;
            serviceItem.enabled = true;
            databaseItem.enabled = true;
            loginItem.enabled = true;
            onlineItem.enabled = true;
            sqlServerItem.enabled = true;
            usersItem.enabled = true;
            serviceItem.result = EConnectionResult.crUnknown;
            databaseItem.result = EConnectionResult.crUnknown;
            loginItem.result = EConnectionResult.crUnknown;
            onlineItem.result = EConnectionResult.crUnknown;
            sqlServerItem.result = EConnectionResult.crUnknown;
            usersItem.result = EConnectionResult.crUnknown;
            description = new Borland.Vcl.TStringList();
            if (this.model.IsRunning) {
                serviceItem.result = EConnectionResult.crOK;
                if (this.model.SQLServerRunning) {
                    if (this.model.IsDatabaseLoaded) {
                        databaseItem.result = EConnectionResult.crOK;
                        databaseItem.visible = true;
                        description.Add("ONLINE");
                    }
                    else {
                        if (this.model.IsOnline) {
                            if (this.model.IsAuthenticated) {
                                databaseItem.result = EConnectionResult.crBusy;
                                // The loading percentage is floored before display; for example, a
                                // LoadingStatus of 42.7 is shown as "42" followed by "%".
                                databaseItem.description = (Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 152) + (Borland.Vcl.Units.SysUtils.FloatToStr(System.Math.Floor(this.model.LoadingStatus)) + "%"));
                                databaseItem.visible = true;
                                loginItem.result = EConnectionResult.crOK;
                                loginItem.visible = true;
                                onlineItem.result = EConnectionResult.crOK;
                                onlineItem.visible = true;
                                description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 153));
                            }
                            else {
                                if (this.loginBusy) {
                                    loginItem.result = EConnectionResult.crBusy;
                                    loginItem.visible = true;
                                    description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 154));
                                }
                                else {
                                    if (this.usersBusy) {
                                        usersItem.result = EConnectionResult.crBusy;
                                        usersItem.visible = true;
                                        description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 155));
                                    }
                                    else {
                                        if (this.gatewayServerException) {
                                            usersItem.result = EConnectionResult.crNeedsFix;
                                            usersItem.visible = true;
                                            // Replaces the collected lines with the two retry
                                            // lines from GetRetryGlobalStatus.
                                            description = this.GetRetryGlobalStatus();
                                        }
                                        else {
                                            loginItem.result = EConnectionResult.crNotOK;
                                            loginItem.visible = true;
                                            description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 156));
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            onlineItem.result = EConnectionResult.crNeedsFix;
                            onlineItem.visible = true;
                            description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 86));
                        }
                    }
                }
                else {
                    sqlServerItem.result = EConnectionResult.crNeedsFix;
                    sqlServerItem.visible = true;
                    // If reading the instance name or its texts throws, two fallback lines are
                    // shown instead of the message that names the instance.
                    try {
                        description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 157) + (this.model.SQLServerInstanceName + Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 158)));
                    }
                    catch (System.Exception ex) {
                        object o;
                        if ((ex is System.Runtime.CompilerServices.RuntimeWrappedException)) {
                            o = ((System.Runtime.CompilerServices.RuntimeWrappedException)(ex)).WrappedException;
                        }
                        else {
                            o = ex;
                        }
                        Borland.Delphi.Units.System.ExceptObject = o;
                        description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 159));
                        description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 160));
                        Borland.Delphi.Units.System.ExceptObject = null;
                    }
                }
            }
            else {
                // The service row is already visible by default; only its result changes to
                // NeedsFix.
                serviceItem.result = EConnectionResult.crNeedsFix;
                description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 116));
                description.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 160));
            }
            this.Panel8.Visible = this.loginShowing;
            if (!string.IsNullOrEmpty(this.errorMessage)) {
                this.Panel12.Visible = true;
                this.Label9.Caption = this.errorMessage;
                this.Label9.Hint = this.errorMessage;
                this.Label9.ShowHint = true;
            }
            else {
                this.Panel12.Visible = false;
            }
            // Only the database row gets no action, so it never shows a fix button.
            this.SetItem(this.item0, this.Image8, this.SpeedButton5, new Borland.Vcl.TNotifyEvent(this.OnStartServiceTool), this.Label1, this.Image1, this.Panel1, serviceItem);
            this.SetItem(this.item1, this.Image9, this.SpeedButton2, null, this.Label2, this.Image2, this.Panel2, databaseItem);
            this.SetItem(this.item2, this.Image10, this.SpeedButton3, new Borland.Vcl.TNotifyEvent(this.OnGoToLogin), this.Label4, this.Image3, this.Panel5, loginItem);
            this.SetItem(this.item3, this.Image11, this.SpeedButton4, new Borland.Vcl.TNotifyEvent(this.OnStartServiceTool), this.Label3, this.Image4, this.Panel4, onlineItem);
            this.SetItem(this.item4, this.Image5, this.SpeedButton6, new Borland.Vcl.TNotifyEvent(this.OnStartServiceTool), this.Label7, this.Image6, this.Panel13, sqlServerItem);
            this.SetItem(this.item5, this.Image7, this.SpeedButton7, new Borland.Vcl.TNotifyEvent(this.OnStartServiceTool), this.Label8, this.Image12, this.Panel14, usersItem);
            this.UpdateGlobalStatus(description);
            this.UpdateGUI();
            // Cleared last, so an error stored by WMGATEWAYERROR or AddError is shown by this call
            // and can then be removed by a later TryClearErrorMessage.
            this.errorPending = false;
        }
        
        /// <summary>
        /// Joins the lines with "\n\r" between them and none after the last; for example, ["A","B"]
        /// gives "A\n\rB", and an empty list gives "".
        /// </summary>
        internal void UpdateGlobalStatus(Borland.Vcl.TStringList value) {
            string r;
            r = "";
            int count;
            count = ((Borland.Vcl.TStrings)(value)).Count;
            for (int i = 0; i < count; i++) {
                r = (r + (i != 0 ? "\n\r" : "") + ((Borland.Vcl.TStrings)(value)).get_Strings(i));
            }
            this.Label5.Caption = r;
        }
        
        /// <summary>
        /// Status text used when the user fetch failed: two lines, TBDTaalBox texts 85 and 86.
        /// </summary>
        internal Borland.Vcl.TStringList GetRetryGlobalStatus() {
            Borland.Vcl.TStringList ret;
            ret = new Borland.Vcl.TStringList();
            ret.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 85));
            ret.Add(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 86));
            return ret;
        }
        
        /// <summary>
        /// Maps a result to an ImageList1 index from 0 (OK) to 4 (NeedsFix); any other value falls
        /// back to index 0. A new bitmap is created on every call.
        /// </summary>
        internal Borland.Vcl.TBitmap GetImage(EConnectionResult cr) {
            Borland.Vcl.TBitmap ret;
            ret = new Borland.Vcl.TBitmap();
            int imgi;
            imgi = 0;
            switch (cr) {
                case EConnectionResult.crOK:
                    imgi = 0;
                    break;
                case EConnectionResult.crNotOK:
                    imgi = 1;
                    break;
                case EConnectionResult.crUnknown:
                    imgi = 2;
                    break;
                case EConnectionResult.crBusy:
                    imgi = 3;
                    break;
                case EConnectionResult.crNeedsFix:
                    imgi = 4;
                    break;
            }
            this.ImageList1.GetBitmap(imgi, ret);
            return ret;
        }
        
        /// <summary>
        /// Applies one record to its row. A hidden record hides the whole row; otherwise the
        /// caption, its enabled state and the status icon are set, and the icon is also used as the
        /// button glyph. The button replaces the icon only when the row has an action and its
        /// result is NeedsFix.
        /// </summary>
        internal void SetItem(Borland.Vcl.TPanel pnlContainer, Borland.Vcl.TImage imgStatus, Borland.Vcl.TSpeedButton btnStatus, Borland.Vcl.TNotifyEvent actnStatus, Borland.Vcl.TLabel lblText, Borland.Vcl.TImage imgType, Borland.Vcl.TPanel pnlType, RItemStatus status) {
            if (status.enabled) {
                EConnectionResult v;
                v = status.result;
                if ((v == EConnectionResult.crOK)) {
                    pnlType.Color = Borland.Vcl.TColor.clWhite;
                }
                else {
                    pnlType.Color = Borland.Vcl.TColor.clWhite;
                }
            }
            else {
                pnlType.Color = Borland.Vcl.TColor.clWhite;
            }
            if (status.visible) {
                pnlContainer.Visible = true;
                lblText.Enabled = status.enabled;
                lblText.Caption = status.description;
                imgStatus.Picture.Bitmap = this.GetImage(status.result);
                btnStatus.Glyph = imgStatus.Picture.Bitmap;
            }
            else {
                pnlContainer.Visible = false;
            }
            // Centres the button over the status image; for example, an image at Left 10 and Width
            // 24 with a button Width 20 puts the button at Left 12.
            btnStatus.Left = ((int)(System.Math.Round((imgStatus.Left + ((imgStatus.Width - btnStatus.Width) / 2d)))));
            // OnClick is assigned only when an action is passed, so a null action leaves any
            // earlier handler on the button.
            if ((actnStatus != null)) {
                btnStatus.OnClick = actnStatus;
            }
            btnStatus.Visible = ((actnStatus != null) 
                        && (status.result == EConnectionResult.crNeedsFix));
            imgStatus.Visible = (btnStatus.Visible == false);
        }
        
        /// <summary>
        /// Returns Panel10 for the password edit and null for any other sender.
        /// </summary>
        internal Borland.Vcl.TPanel GetParentPanel(object Sender) {
            Borland.Vcl.TPanel ret = null;
            if (Object.Equals(Sender, this.edPw)) {
                ret = this.Panel10;
            }
            return ret;
        }
        
        /// <summary>
        /// Starts GalreTia.Gateway.ConfigurationTool.exe from a ConfigurationTool subfolder next to
        /// the application's executable. If the start fails, the exception is caught and nothing is
        /// shown.
        /// </summary>
        internal void OnStartServiceTool(object Sender) {
            System.Diagnostics.Process p;
            p = new System.Diagnostics.Process();
            string ffn;
            ffn = (Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) + "ConfigurationTool"
                        + "\\"
                        + "GalreTia.Gateway.ConfigurationTool.exe");
            p.StartInfo.FileName = ffn;
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            try {
                p.Start();
            }
            catch (System.Exception ex) {
                object o;
                if ((ex is System.Runtime.CompilerServices.RuntimeWrappedException)) {
                    o = ((System.Runtime.CompilerServices.RuntimeWrappedException)(ex)).WrappedException;
                }
                else {
                    o = ex;
                }
                Borland.Delphi.Units.System.ExceptObject = o;
                Borland.Delphi.Units.System.ExceptObject = null;
            }
        }
        
        /// <summary>
        /// Keeps a pending error so that it is displayed at least once by UpdateStatus.
        /// </summary>
        internal void TryClearErrorMessage() {
            if ((this.errorPending == false)) {
                this.errorMessage = "";
            }
        }
        
        /// <summary>
        /// The first error wins: later calls are ignored until UpdateStatus clears errorPending.
        /// </summary>
        internal void AddError(string value) {
            if ((this.errorPending == false)) {
                this.errorMessage = value;
                this.errorPending = true;
            }
        }
        
        /// <summary>
        /// The capture form is created without an owner and routed to PropertyChanged. The model,
        /// the lock and respond are still unset here, so Setup has to run before notifications can
        /// be processed.
        /// </summary>
        public TSystemStatusFrame(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            this.messageCapture = new MessageCaptureForm.TMessageCaptureForm(null);
            this.messageCapture.PropertyChanged = new System.ComponentModel.PropertyChangedEventHandler(this.PropertyChanged);
            this.users = new Borland.Vcl.TStringList();
        }
        
        /// <summary>
        /// Clears respond first, so any notification that arrives during teardown is ignored, then
        /// unhooks the capture form from the model. Disposed_ makes a second call do nothing.
        /// </summary>
        public override void Destroy() {
            if ((Disposed_ == false)) {
                this.respond = false;
                ((GalreTia.Gateway.Client.Notifier)(this.model)).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.messageCapture.PropertyChangedHandler);
                base.Destroy();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// The model is hooked only when none is stored yet, so calling Setup again refreshes the
        /// theme, placeholder and flags without adding a second subscription. When a user fetch
        /// starts, UpdateStatus is skipped here and runs once the fetch result is handled. Setting
        /// made at the end enables the edit handlers.
        /// </summary>
        public void Setup(GalreTia.Gateway.Client.Delphi.Model model, [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool grayTheme) {
            if (grayTheme) {
                this.colorTheme = FenbeBex.GUI.Units.SystemStatus.GRAYCOLORTHEME;
            }
            else {
                this.colorTheme = FenbeBex.GUI.Units.SystemStatus.BASICCOLORTHEME;
            }
            if ((this.model == null)) {
                this.model = model;
                this.@lock = new object();
                this.respond = true;
                ((GalreTia.Gateway.Client.Notifier)(model)).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.messageCapture.PropertyChangedHandler);
            }
            this.Label6.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 196);
            this.emptyPW = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 189);
            this.edPw.Text = this.emptyPW;
            this.edPw.Font.Color = this.colorTheme.EMPTYCOLOR;
            this.GetParentPanel(this.edPw).Color = this.colorTheme.LEAVECOLOR;
            this.loginBusy = false;
            this.usersBusy = false;
            this.gatewayServerException = false;
            this.usersFound = false;
            if (this.GetUsersNamesNeeded()) {
                this.ContinueSearchingNames();
            }
            this.loginShowing = this.GetLoginShowing();
            if ((this.usersBusy == false)) {
                this.UpdateStatus();
            }
            this.made = true;
        }
        
        /// <summary>
        /// Reapplies the theme and status, then refreshes the placeholder text. If edPw still shows
        /// the old placeholder, it is replaced by the current text 189. made stays false during
        /// this, so the change event it raises is ignored.
        /// </summary>
        public void Update(bool grayTheme) {
            if (grayTheme) {
                this.colorTheme = FenbeBex.GUI.Units.SystemStatus.GRAYCOLORTHEME;
            }
            else {
                this.colorTheme = FenbeBex.GUI.Units.SystemStatus.BASICCOLORTHEME;
            }
            this.UpdateStatus();
            this.made = false;
            try {
                if (string.Equals(this.edPw.Text ?? "", this.emptyPW ?? "")) {
                    this.edPw.Text = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 189);
                }
                this.emptyPW = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 189);
            }
            finally {
                this.made = true;
            }
        }
        
        /// <summary>
        /// Posts message 34127 carrying the type and text, so WMGATEWAYERROR handles them on the
        /// thread that owns this frame's window.
        /// </summary>
        public void ErrorReceived(GalreTia.Gateway.Client.Services.ErrorType t, string msg) {
            Borland.Vcl.Units.Windows.PostMessage(this.Handle, 34127u, GalreTia.TMessageWrapper.GetHandle(GalreTia.TMessageWrapper.MetaClass.Instance, (object)t), GalreTia.TMessageWrapper.GetHandle(GalreTia.TMessageWrapper.MetaClass.Instance, (object)msg));
        }
        
        /// <summary>
        /// Runs the class constructor of FenbeBex.GUI.Units.SystemStatus, so GRAYCOLORTHEME and
        /// BASICCOLORTHEME are initialised before Setup or Update read them.
        /// </summary>
        static TSystemStatusFrame() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.SystemStatus).TypeHandle);
        }
    }
}
